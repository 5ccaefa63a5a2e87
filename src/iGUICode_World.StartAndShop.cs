/*
 * Builds the world screen's startup, settings and shop behaviour on top of shared XML_DB lists,
 * mostly the integer table g_lis_GV_I and the string table g_lis_BaseValue_S. Start does the
 * one-time layout work, and OneByFrame_Start then runs numbered setup steps, one per call. Most of
 * those steps need the UI arrays and the car object that earlier steps create. The shop methods
 * form a pair: setup_shop_item_detail_show stores the price, quantity and item type in fields, and
 * Shop_Buy_Item later charges for them. Coin changes update the labels and save through
 * XML_DB.GV_Save.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{

    #region old StartOneByFrame

    /// <summary>
    /// Runs one numbered setup step per call, using g_n_OneByFrame_Start as the step counter. Steps
    /// must run in order because later ones depend on earlier ones: steps 3 and onward expect the
    /// arrays from step 1 and the car object shown in step 2.
    /// </summary>
    private void OneByFrame_Start()
    {
        // Once the default branch has set the counter to 1000, the increment at the end makes it
        // 1001, so every later call stops here.
        if (g_n_OneByFrame_Start > 800) return;
        // The bar value is twice the step number, so step 20 shows 40.
        progressBar2.value = g_n_OneByFrame_Start * 2;

        // Shows the current step and the sizes of three XML_DB lists on label101.
        label101.label.text = g_n_OneByFrame_Start + "   " + XML_DB.g_lis_BaseValue_I.Count
            + "   " + XML_DB.g_lis_BaseValue_S.Count + "   " + XML_DB.g_lis_Car.Count;

        switch (g_n_OneByFrame_Start)
        {
            case 0:
                if (g_b_Disable_Admob == false)
                {
                }
                break;
            case 1:
                // Copies base string entries 184 to 192 into the posting fields. These entries
                // must exist before step 1 runs, or the indexer throws.
                g_PostScoreT3Url = XML_DB.g_lis_BaseValue_S[184].sValue;
                g_PostOtherT3Url = XML_DB.g_lis_BaseValue_S[185].sValue;
                g_PostAddCoinsUrl = XML_DB.g_lis_BaseValue_S[186].sValue;
                g_PostPurchased = XML_DB.g_lis_BaseValue_S[187].sValue;
                g_PostIndivUrl = XML_DB.g_lis_BaseValue_S[188].sValue;
                g_POst_GameInitUrl = XML_DB.g_lis_BaseValue_S[189].sValue;
                g_PostText = XML_DB.g_lis_BaseValue_S[190].sValue;
                g_GetIndvDailyTotalUrl = XML_DB.g_lis_BaseValue_S[191].sValue;
                g_PostDeviceFileUDID_Url_T2 = XML_DB.g_lis_BaseValue_S[192].sValue;
                welvitra_adv_work.Act_Show_Banner();

                // These banks and rank arrays are created here and nowhere earlier in this method.
                // IGUI_ITEM_Binding and the later steps that fill them need them to exist first.
                g_bank_igui_label = new iGUI.iGUILabel[140];
                g_bank_igui_btn = new iGUI.iGUIButton[95];
                lis_RankData = new List<clsRankData>();
                g_rank_iGUImage = new iGUI.iGUIImage[g_n_LimitScore];
                g_rank_iGUI_Num = new iGUI.iGUILabel[g_n_LimitScore];
                g_rank_iGUI_Name = new iGUI.iGUILabel[g_n_LimitScore];
                g_rank_iGUI_Value = new iGUI.iGUILabel[g_n_LimitScore];
                IGUI_ITEM_Binding();

                // Adds one unused rank entry (bUse false) per slot, so lis_RankData has
                // g_n_LimitScore entries, matching the rank UI arrays.
                int i;
                for (i = 0; i < g_n_LimitScore; i++)
                {
                    clsRankData rankData;
                    rankData = new clsRankData();
                    rankData.bUse = false;
                    lis_RankData.Add(rankData);
                }
                break;

            case 2:
                NetCoreWork.g_n_GameVersion = g_n_NetVersion;
                string sCar;
                // The car tag is base string 78 followed by the selected car index GV_I[33].
                // Car_Skin_Init and Jet_Quality_Update rebuild the same tag to find this car.
                sCar = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
                Show_Car(sCar, true);
                sel_car();
                break;

            case 3:
                // Needs the car shown in step 2, because it looks the car up by tag.
                Car_Skin_Init();
                break;

            case 4:
                Add_Label_To_Bank();
                break;

            case 5:
                Language_Update();
                Change_Drop_Down_List_Text();
                AddCoins_Label_Update();
                break;

            case 6:
                image54.setEnabled(true);
                label120.setEnabled(true);
                label118.setEnabled(true);
                break;

            case 7:
                break;

            case 8:
                button83.passive = true;
                // Ticks count 100-nanosecond units, so dividing by 10,000,000 gives seconds. For
                // example, if GV_LG[0] holds a time 2000 seconds earlier, the gap exceeds 1800 (30
                // minutes), so the stage becomes 1 and button83 becomes active. A 1000-second gap
                // gives stage 2.
                if ((DateTime.Now.Ticks / 10000000) - XML_DB.g_lis_GV_LG[0].lValue > 1800)
                {
                    g_n_InterAdv_Stage = 1;
                    button83.passive = false;
                }
                else
                {
                    g_n_InterAdv_Stage = 2;
                    button83.passive = true;
                }
                
                break;

            case 9:
                if ((g_n_InterAdv_Stage == 1) &&(g_b_Disable_Admob==false))
                {
                }
                break;

            case 10:
                // Copies saved item counts into owner record 0. The index order is not sequential:
                // Gun_S comes from entry 10, while the missile counts come from entries 5 to 9.
                XML_DB.g_lis_Owner[0].nRec_Item_Gun_G = (int)XML_DB.g_lis_GV_I[1].nValue;
                XML_DB.g_lis_Owner[0].nRec_Item_Speed = (int)XML_DB.g_lis_GV_I[2].nValue;
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_G = (int)XML_DB.g_lis_GV_I[3].nValue;
                XML_DB.g_lis_Owner[0].nRec_Item_Mine = (int)XML_DB.g_lis_GV_I[4].nValue;

                XML_DB.g_lis_Owner[0].nRec_Item_Gun_S = (int)XML_DB.g_lis_GV_I[10].nValue;
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_S = (int)XML_DB.g_lis_GV_I[5].nValue; 
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_G = (int)XML_DB.g_lis_GV_I[6].nValue; 
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_S = (int)XML_DB.g_lis_GV_I[7].nValue; 
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_G = (int)XML_DB.g_lis_GV_I[8].nValue; 
                XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_S = (int)XML_DB.g_lis_GV_I[9].nValue;
                break;

            case 11:
                intHorizontalSlider1.max = XML_DB.lis_SceneData.Count;
                intHorizontalSlider1.allowedMax = XML_DB.lis_SceneData.Count;

                intHorizontalSlider2.max = XML_DB.lis_CarData.Count;
                intHorizontalSlider2.allowedMax = XML_DB.lis_CarData.Count;
                // The slider is one-based while the car index is zero-based, so car index 0 shows
                // as 1. setValueSilent is used here, presumably to set the value without firing
                // the change handler.
                intHorizontalSlider2.setValueSilent((int)XML_DB.g_lis_GV_I[33].nValue + 1);
                break;

            case 12:
                break;

            case 13:
                // When add buttons are hidden, four buttons are disabled. The flag is also
                // mirrored into XML_DB so other code can read it.
                if (g_b_Hide_Add_Button)
                {
                    button34.setEnabled(false);
                    button18.setEnabled(false);
                    button32.setEnabled(false);
                    button43.setEnabled(false);
                }
                XML_DB.g_b_Hide_Game_IAP = g_b_Hide_Add_Button;
                break;

            case 14:
                break;

            case 15:
                setup_message_sound_update(false);
                break;

            case 16:
                break;

            case 17:
                break;

            case 18:
                break;

            case 19:
                break;
            case 20:
                Update_Device_Warn();
                break;

            default:
                // Runs for step 21 and every step after. It records billing support and ends the
                // sequence (see the early return above).
                g_b_BillReady = welvitra_iap_work.g_b_Bill_Support;
                g_n_OneByFrame_Start = 1000;
                break;
        }

        g_n_OneByFrame_Start++;
    }

    #endregion old StartOneByFrame


    #region Old Start
    private void Start()
    {
        // Caps the frame rate and resets the time scale, so the scene starts at normal speed even
        // if timeScale was changed before.
        Application.targetFrameRate = 60;
        Time.timeScale = 1.0f;

        // The hide flags and platform ID are configured on this component and copied into XML_DB
        // statics, where other classes read them.
        if (g_b_Hide_Ranking)
        {
            button6.setEnabled(false);
            button70.setEnabled(false);
            button73.setEnabled(false);
        }

        XML_DB.g_b_Hide_FB_Button = g_b_Hide_FB_Button;
        XML_DB.g_b_Hide_Ranking = g_b_Hide_Ranking;
        XML_DB.g_b_Hide_Game_FB = g_b_Hide_Game_FB;
        XML_DB.g_n_PlatformID = g_n_PlatformID;
        XML_DB.g_nSel_PlatformID = g_n_PlatformID;

        print("platform id "+XML_DB.g_n_PlatformID+"  "+g_n_PlatformID);



        if (g_b_Hide_FB_Button)
        {
            button57.enabled = false;
            image178.enabled = false;
        }

        // Only containers 1, 2 and 31 start enabled. Each other container listed here starts
        // disabled.
        g_lis_Lang = new List<clsLang>();
        root1.setEnabled(true);
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();
        g_lis_igui_Container = new List<iGUIContainer>();
        container1.setEnabled(true);
        container2.setEnabled(true);
        container3.setEnabled(false);
        container4.setEnabled(false);
        container5.setEnabled(false);
        container6.setEnabled(false);
        container7.setEnabled(false);
        container8.setEnabled(false);
        container9.setEnabled(false);
        container10.setEnabled(false);
        container11.setEnabled(false);
        container12.setEnabled(false);
        container13.setEnabled(false);
        container14.setEnabled(false);
        container15.setEnabled(false);
        container16.setEnabled(false);
        container17.setEnabled(false);
        container18.setEnabled(false);
        container19.setEnabled(false);
        container20.setEnabled(false);
        container21.setEnabled(false);
        container22.setEnabled(false);
        container23.setEnabled(false);
        container24.setEnabled(false);
        container25.setEnabled(false);
        container26.setEnabled(false);
        container27.setEnabled(false);
        container28.setEnabled(false);
        container29.setEnabled(false);
        container30.setEnabled(false);
        container31.setEnabled(true);
        container32.setEnabled(false);
        container33.setEnabled(false);
        container35.setEnabled(false);
        container36.setEnabled(false);
        container37.setEnabled(false);



        root1.dynamicFontResizing = true;

        // Only IDs 0, 2 and 4 set a platform type and version. Any other ID leaves both fields at
        // their previous values, so label99 shows whatever g_str_PlatformVer already holds.
        switch (XML_DB.g_n_PlatformID)
        {
            case 0:
                g_str_PlatformType = "google";
                g_str_PlatformVer = g_str_0_ver_platform_google;
                break;
            case 1:
                break;
            case 2:
                g_str_PlatformType = "ios";
                g_str_PlatformVer = g_str_2_ver_platform_ios;
                break;
            case 3:
                break;

            case 4:
                g_str_PlatformType = "amazon";
                g_str_PlatformVer = g_str_4_ver_platform_amazon;
                break;
            case 5:
                break;
        }
        label99.label.text = g_str_PlatformVer;



        // Scales the sliders relative to a 984-pixel reference width. A 1968-pixel-wide screen
        // gives 2.0.
        float fScale = (float)Screen.width / 984.0f;
        intHorizontalSlider1.setScale(fScale);
        intHorizontalSlider2.setScale(fScale);

        // Platform ID 2, which the switch above sets to "ios", disables button10 and button112.
        if (XML_DB.g_n_PlatformID == 2)
        {
            button10.setEnabled(false);
            button112.setEnabled(false);
        }
        

        iGUICode_pelsalia.g_str_OnlineRoom_Header = g_str_OnlineRoom_Header;

        // If gpic has already finished its own initialisation, it is asked to refresh its UI.
        if (gpic.g_b_InitDone)
        {
            gpic.g_b_req_UI_Update = true;
        }
    }

    #endregion old Start


    /// <summary>
    /// Fills three labels with summary texts. Each text starts and ends with the same heading
    /// segment (strRow7), joined with three-space gaps.
    /// </summary>
    private void Update_RankShow_Total_Daily_Remain_Text()
    {
        int i;
        int nTotalMap;
        nTotalMap = 0;
        // An entry counts as unlocked when nLock is 0. For example, three scenes with locks 0, 1
        // and 0 give nTotalMap 2.
        for (i = 0; i < XML_DB.lis_SceneData.Count; i++)
        {
            if (XML_DB.lis_SceneData[i].nLock == 0)
            {
                nTotalMap++;
            }
        }

        int nTotalCar;
        nTotalCar = 0;
        for (i = 0; i < XML_DB.lis_CarData.Count; i++)
        {
            if (XML_DB.lis_CarData[i].nLock == 0)
            {
                nTotalCar++;
            }
        }

        string strRow1, strRow2, strRow3, strRow4, strRow5, strRow6, strRow7;
        // Label18 uses the live unlocked counts for cars and maps. Label43 below takes the same
        // two rows from the stored entries 29 and 30 instead. The fifth row uses text index 5 and
        // the sixth uses index 4, each paired with its own value.
        strRow1 = XML_Get_ITEM_Text("LB_T_18", 0) + XML_DB.g_lis_GV_I[18].nValue;
        strRow2 = XML_Get_ITEM_Text("LB_T_18", 1) + nTotalCar;
        strRow3 = XML_Get_ITEM_Text("LB_T_18", 2) + nTotalMap;
        // The "c0" format prints a currency amount with no decimals in the current culture, so the
        // symbol and separators depend on the device.
        strRow4 = XML_Get_ITEM_Text("LB_T_18", 3) + XML_DB.g_lis_GV_I[19].nValue.ToString("c0");
        strRow5 = XML_Get_ITEM_Text("LB_T_18", 5) + XML_DB.g_lis_GV_I[20].nValue;
        strRow6 = XML_Get_ITEM_Text("LB_T_18", 4) + XML_DB.g_lis_GV_I[21].nValue;
        strRow7 = XML_Get_ITEM_Text("LB_T_18", 7);
        label18.label.text = strRow7 + "   " + strRow1 + "   " + strRow2 + "   " + strRow3 +
            "   " + strRow4 + "   " + strRow5 + "   " + strRow6 + "   " + strRow7;

        // Same layout as label18, filled from entries 26 to 31. Entry 26 is the total that
        // CoinsAdd_Update raises, and entry 29 is the one that Buy_Car increments.
        strRow1 = XML_Get_ITEM_Text("LB_T_18", 0) + XML_DB.g_lis_GV_I[31].nValue;
        strRow2 = XML_Get_ITEM_Text("LB_T_18", 1) + XML_DB.g_lis_GV_I[29].nValue;
        strRow3 = XML_Get_ITEM_Text("LB_T_18", 2) + XML_DB.g_lis_GV_I[30].nValue;
        strRow4 = XML_Get_ITEM_Text("LB_T_18", 3) + XML_DB.g_lis_GV_I[26].nValue.ToString("c0");
        strRow5 = XML_Get_ITEM_Text("LB_T_18", 5) + XML_DB.g_lis_GV_I[27].nValue;
        strRow6 = XML_Get_ITEM_Text("LB_T_18", 4) + XML_DB.g_lis_GV_I[28].nValue;
        strRow7 = XML_Get_ITEM_Text("LB_T_43", 3);
        label43.label.text = strRow7 + "   " + strRow1 + "   " + strRow2 + "   " + strRow3 +
            "   " + strRow4 + "   " + strRow5 + "   " + strRow6 + "   " + strRow7;

        // Label46 shows the current coins (entry 0) together with the values of entries 22 and 23.
        int nCoin, nDayGet, nDayPlay;
        nCoin = (int)XML_DB.g_lis_GV_I[0].nValue;
        nDayGet = (int)XML_DB.g_lis_GV_I[22].nValue;
        nDayPlay = (int)XML_DB.g_lis_GV_I[23].nValue;

        strRow5 = XML_Get_ITEM_Text("LB_T_18", 5) + nDayGet;
        strRow6 = XML_Get_ITEM_Text("LB_T_18", 4) + nDayPlay;
        strRow1 = XML_Get_ITEM_Text("LB_T_18", 6) + nCoin.ToString("c0");
        strRow7 = XML_Get_ITEM_Text("LB_T_46", 1);

        label46.label.text = strRow7 + "   " + strRow5 + "   " + strRow6 + "   " + strRow1 + "   " + strRow7;
    }

    /// <summary>
    /// Writes the same money text to five labels, so that each screen showing coins stays in step.
    /// </summary>
    private void Update_Label_money_now()
    {
        int nMon1, nMon2, nMon_Tong_Cong;
        nMon1 = (int)XML_DB.g_lis_GV_I[0].nValue;
        nMon2 = (int)XML_DB.g_lis_GV_I[22].nValue;
        nMon_Tong_Cong = (int)XML_DB.g_lis_GV_I[23].nValue;


        label55.label.text = nMon1.ToString("c0");

        // When ranking is shown, entry 23 is appended after base string 71. When ranking is
        // hidden, the text stops after entry 22.
        if (g_b_Hide_Ranking == false)
        {
            label12.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2 + XML_DB.g_lis_BaseValue_S[71].sValue + nMon_Tong_Cong;
            label38.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2 + XML_DB.g_lis_BaseValue_S[71].sValue + nMon_Tong_Cong;
            label19.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2 + XML_DB.g_lis_BaseValue_S[71].sValue + nMon_Tong_Cong;
            label129.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2 + XML_DB.g_lis_BaseValue_S[71].sValue + nMon_Tong_Cong;
            label135.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2 + XML_DB.g_lis_BaseValue_S[71].sValue + nMon_Tong_Cong;
        }
        else
        {
            label12.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2;
            label38.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2;
            label19.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2;
            label129.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2;
            label135.label.text = nMon1.ToString("c0") + XML_DB.g_lis_BaseValue_S[179].sValue + nMon2;
        }
    }

    /// <summary>
    /// Adds _nValue (negative values subtract) to entries 0, 19 and 26. It then refreshes each
    /// money and summary label, saves, and opens rank input with mode 3.
    /// </summary>
    private void CoinsAdd_Update(int _nValue)
    {
        // Keeps the last amount added in g_n_MoneyAdd_New.
        g_n_MoneyAdd_New = _nValue;

        XML_DB.clsBaseIntValue i;
        i = XML_DB.g_lis_GV_I[0];
        i.nValue += _nValue;
        i = XML_DB.g_lis_GV_I[19];
        i.nValue += _nValue;
        i = XML_DB.g_lis_GV_I[26];
        i.nValue += _nValue;

        int nEventCoin;
        nEventCoin = (int)XML_DB.g_lis_GV_I[0].nValue;

        Update_Label_money_now();
        Update_RankShow_Total_Daily_Remain_Text();

        label45.label.text = XML_DB.g_lis_BaseValue_S[178].sValue + XML_DB.g_lis_GV_I[19].nValue;
        
        
        // Saves only after the labels are updated. The save runs on each call, including when
        // _nValue is 0.
        XML_DB.GV_Save();

        RankInputShow(3);
    }

    /// <summary>
    /// Unity runs Awake before Start, so getInstance can return this object as soon as any Start
    /// runs. Also keeps the screen from sleeping.
    /// </summary>
    void Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Returns the object that Awake last stored, or null if no Awake has run yet.
    /// </summary>
    public static iGUICode_World getInstance()
    {
        return iGUICode_World.instance;
    }

    /// <summary>
    /// Refreshes the sound and setup button texts without saving.
    /// </summary>
    private void setup_message_update()
    {
        setup_message_sound_update(false);
        switch ((int)XML_DB.g_lis_GV_I[11].nValue)
        {
            case 0:
                break;
            case 1:
                break;
        }

        switch ((int)XML_DB.g_lis_GV_I[12].nValue)
        {
            case 0:
                break;
            case 1:
                break;
            case 2:
                break;
        }


        switch (g_nSet_Disp)
        {
            case 0:
                
                break;
            case 1:
                
                break;
        }
    }

    /// <summary>
    /// Refreshes the setup button texts from their stored option values, and saves only when
    /// bSaveReq is true. OneByFrame_Start step 15 calls it with false.
    /// </summary>
    private void setup_message_sound_update(bool bSaveReq)
    {
        // button22, button25 and the music state are updated only while container18 is disabled.
        if (container18.enabled == false) // not setup page;
        {
            button22.label.text = XML_Get_ITEM_Text("button22", (int)XML_DB.g_lis_GV_I[13].nValue);
            button25.label.text = XML_Get_ITEM_Text("button25", (int)XML_DB.g_lis_GV_I[14].nValue);
            // Value 0 stops the background music and 1 plays it. Any other value leaves the music
            // as it is.
            switch ((int)XML_DB.g_lis_GV_I[14].nValue)
            {
                case 0://Mute
                    bgmMusic.Stop();
                    break;
                case 1://NotMute
                    bgmMusic.Play();
                    break;
            }
        }

        button23.label.text = XML_Get_ITEM_Text("button23", (int)XML_DB.g_lis_GV_I[15].nValue);
        button26.label.text = XML_Get_ITEM_Text("button26", (int)XML_DB.g_lis_GV_I[12].nValue);

        button24.label.text = XML_Get_ITEM_Text("button24", (int)XML_DB.g_lis_GV_I[11].nValue);
        // button25 is set again here, so its text is refreshed even while container18 is enabled.
        button25.label.text = XML_Get_ITEM_Text("button25", (int)XML_DB.g_lis_GV_I[14].nValue);

        button56.label.text = XML_Get_ITEM_Text("button56", (int)XML_DB.g_lis_GV_I[34].nValue);


        button80.label.text = XML_Get_ITEM_Text("button80", (int)XML_DB.g_lis_GV_I[17].nValue);
        button81.label.text = XML_Get_ITEM_Text("button81", (int)XML_DB.g_lis_GV_I[16].nValue);
        button27.label.text = XML_Get_ITEM_Text("button27", (int)XML_DB.g_lis_GV_I[55].nValue);

        if (bSaveReq)
            XML_DB.GV_Save();
    }

    /// <summary>
    /// Spends g_nBuy_Amount coins and adds g_nBuy_Qty to the item chosen by g_nItemTypeSel. These
    /// three fields come from setup_shop_item_detail_show, which must run first.
    /// </summary>
    private void Shop_Buy_Item()
    {
        // The coin count must be strictly greater than the cost. With an amount of 100 and exactly
        // 100 coins, nothing is bought.
        if (g_nBuy_Amount < (int)XML_DB.g_lis_GV_I[0].nValue)
        {
            XML_DB.clsBaseIntValue i;
            i = XML_DB.g_lis_GV_I[0];
            i.nValue = i.nValue - g_nBuy_Amount;

            // Item 0 adds to entry 2 and item 1 adds to entry 1. Items 2 to 8 add to entries 3 to
            // 9, one above the item number.
            switch (g_nItemTypeSel)
            {
                case 0:
                    i = XML_DB.g_lis_GV_I[2];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label8.label.text = XML_DB.g_lis_GV_I[2].nValue + "";
                    break;
                case 1:
                    i = XML_DB.g_lis_GV_I[1];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label9.label.text = XML_DB.g_lis_GV_I[1].nValue + "";
                    break;
                case 2:
                    i = XML_DB.g_lis_GV_I[3];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label10.label.text = XML_DB.g_lis_GV_I[3].nValue + "";
                    break;
                case 3:
                    i = XML_DB.g_lis_GV_I[4];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label11.label.text = XML_DB.g_lis_GV_I[4].nValue + "";
                    break;
                case 4:
                    i = XML_DB.g_lis_GV_I[5];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label173.label.text = XML_DB.g_lis_GV_I[5].nValue + "";
                    break;
                case 5:
                    i = XML_DB.g_lis_GV_I[6];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label174.label.text = XML_DB.g_lis_GV_I[6].nValue + "";
                    break;
                case 6:
                    i = XML_DB.g_lis_GV_I[7];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label175.label.text = XML_DB.g_lis_GV_I[7].nValue + "";
                    break;
                case 7:
                    i = XML_DB.g_lis_GV_I[8];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label176.label.text = XML_DB.g_lis_GV_I[8].nValue + "";
                    break;
                case 8:
                    i = XML_DB.g_lis_GV_I[9];
                    i.nValue = i.nValue + g_nBuy_Qty;
                    label177.label.text = XML_DB.g_lis_GV_I[9].nValue + "";
                    break;
            }
        }
        // Saving and refreshing the money labels happen even when the purchase was refused.
        XML_DB.GV_Save();
        Update_Label_money_now();
    }



    /// <summary>
    /// Shows the detail panel for one shop item and prepares the fields that Shop_Buy_Item uses.
    /// </summary>
    private void setup_shop_item_detail_show(int nItemID)
    {
        // Out-of-range item IDs or car indexes return before any field changes, so the previous
        // purchase fields stay in place.
        if (nItemID < 0 || nItemID >= XML_DB.g_lis_Item.Count) return;

        if ((int)XML_DB.g_lis_GV_I[33].nValue < 0 || (int)XML_DB.g_lis_GV_I[33].nValue >= XML_DB.lis_CarData.Count) return;

        label13.label.text = "10";
        container9.passive = true;
        g_nItemTypeSel = nItemID;


        // The image path joins the weapon family and slot with the selected car's level for that
        // weapon. Resources.Load gives null when no asset matches, so the image is then cleared.
        switch (nItemID)
        {
            case 0:
                image88.image = Resources.Load("shop/bonus_nitro") as Texture;
                break;
            case 1:
                image88.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun + "_B") as Texture;
                break;
            case 2:
                image88.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground) as Texture;
                break;
            case 3:
                image88.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine) as Texture;
                break;
            case 4:
                image88.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky) as Texture;
                break;
            case 5:
                image88.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground) as Texture;
                break;
            case 6:
                image88.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky) as Texture;
                break;
            case 7:
                image88.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground) as Texture;
                break;
            case 8:
                image88.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky) as Texture;
                break;
        }



        // Price and quantity come from the item table for nItemID.
        g_nBuy_SinglePrice = (int)XML_DB.g_lis_Item[nItemID].Price;
        g_nBuy_Qty = XML_DB.g_lis_Item[nItemID].Quantity;
        label14.label.text = g_nBuy_Amount + "";

        label13.label.text = g_nBuy_Qty + "";
        // Total cost is quantity times unit price. For example, 10 units at 50 each give 500.
        g_nBuy_Amount = (int)(g_nBuy_Qty * g_nBuy_SinglePrice);
        label14.label.text = g_nBuy_Amount + "";

        // Uses the same strict test as Shop_Buy_Item. With a cost of 500 and exactly 500 coins,
        // button54 stays disabled.
        if (g_nBuy_Amount < (int)XML_DB.g_lis_GV_I[0].nValue)
        {
            button54.setEnabled(true);
        }
        else
        {
            button54.setEnabled(false);
        }
    }

    /// <summary>
    /// Buys the selected car, GV_I[33], which indexes both g_lis_Car (the price) and lis_CarData
    /// (the lock state).
    /// </summary>
    private void Buy_Car()
    {
        // The coins must exceed the price. If the coins only equal the price, nothing changes.
        if ((int)XML_DB.g_lis_GV_I[0].nValue > (int)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].Price)
        {
            XML_DB.clsBaseIntValue i;

            i = XML_DB.g_lis_GV_I[0];
            i.nValue = i.nValue - (int)XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].Price;
            // Unlocking sets nLock to 0, which is the state the summary counts treat as unlocked.
            // Entry 29 is the stored car count that label43 shows.
            XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nLock = 0;
            XML_DB.g_lis_GV_I[29].nValue++;
            sel_car();

            XML_DB.GV_Save();

            // Mode 2 is passed to RankInputShow after a car purchase. CoinsAdd_Update passes 3.
            RankInputShow(2);

        }
    }

    /// <summary>
    /// Sets the default colour for any car whose colour is unset, then styles the selected car's
    /// object.
    /// </summary>
    private void Car_Skin_Init()
    {
        int i;

        // A stored colour of -1 is replaced with the default from g_lis_Car at the same index.
        // This loop assumes g_lis_Car has at least as many entries as lis_CarData.
        for (i = 0; i < XML_DB.lis_CarData.Count; i++)
        {
            int nColor;
            nColor = 0;
            if (XML_DB.lis_CarData[i].nColor != -1)
            {
                nColor = XML_DB.lis_CarData[i].nColor;
            }
            else
            {
                nColor = XML_DB.g_lis_Car[i].nColor;
                XML_DB.lis_CarData[i].nColor = nColor;
            }
        }

        string sCar;

        sCar = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;

        // FindWithTag finds only active objects, so the car tagged in OneByFrame_Start step 2 must
        // already be shown.
        GameObject goCar = GameObject.FindWithTag(sCar);


        int nColorSel;
        nColorSel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor;
        // Only colours 0 to 3 are applied to the skin parts. Any other value leaves the current
        // skin unchanged.
        if (nColorSel >= 0 && nColorSel < 4)
        {
            carSkin[] lsSkin = goCar.GetComponentsInChildren<carSkin>();
            foreach (carSkin cs in lsSkin)
            {
                cs.Skin_Change((int)XML_DB.g_lis_GV_I[33].nValue, nColorSel);
            }
        }

        // The launcher and gun bodies follow the selected car's weapon levels.
        Shoot_Missile[] lsSmiss = goCar.GetComponentsInChildren<Shoot_Missile>();
        foreach (Shoot_Missile sm in lsSmiss)
        {
            sm.BodyShow(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher);
        }

        Shoot_Gun[] lsSgun = goCar.GetComponentsInChildren<Shoot_Gun>();
        foreach (Shoot_Gun sg in lsSgun)
        {
            sg.BodyShow(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun);
        }

        Jet_Quality_Update();
    }


    /// <summary>
    /// Applies the quality setting in entry 55, the same value that button27 displays, to each
    /// Opt_Reflect under the selected car.
    /// </summary>
    private void Jet_Quality_Update()
    {
        string sCar;
        // Builds the same tag as Car_Skin_Init, so the same object must be active here too.
        sCar = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
        GameObject goCar;
        goCar = GameObject.FindWithTag(sCar);

        Opt_Reflect[] op;
        op = goCar.GetComponentsInChildren<Opt_Reflect>();
        foreach (Opt_Reflect o in op)
        {
            o.ShaderUpdate((int)XML_DB.g_lis_GV_I[55].nValue);
        }
    }


}
