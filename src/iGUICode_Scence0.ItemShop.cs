/*
 * Runs the item shop and option buttons on the scene's iGUI controls, along with a few in-race
 * helpers. Option buttons cycle a stored index, relabel themselves with XML_Get_ITEM_Text and push
 * the value into the player's JetAI or XML_DB. Clicking a shop image records which of nine item
 * kinds was chosen in g_n_1dollarItemType and starts a purchase. Once welvitra_iap_work reports
 * completion, a platform-specific Check_* method calls OneDollarItemAdd, which reads that recorded
 * kind. Item counts live in three places: the JetAI fields, the g_nRec_ mirrors and
 * XML_DB.g_lis_GV_I. Each writer updates all three and then calls XML_DB.GV_Save.
 */
using UnityEngine;

using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using CodeStage.AntiCheat.ObscuredTypes;
using PreviewLabs;
 


using iGUI;
 



public partial class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Plain data record with public fields and no behaviour; nothing in this part reads or writes
	/// its members.
	/// </summary>
	public class clsLang
	{
        public string   Name;   //string
        public int      SEQ;
        public string   VAR;    //string
        public float    fDFS;
        public string   sTEXT;  //string
	}

    /// <summary>
    /// Holds a single image reference; nothing in this part creates or uses it.
    /// </summary>
    public class clsGGSGUIItems
    {
        public iGUIImage img_Pic;
    }

	/// <summary>
	/// Groups the controls and values for one entry in a result list: picture, name label, score
	/// label, participant string and a race length.
	/// </summary>
	public class clsResultGUIItems
	{
        public iGUIImage img_Pic;       
        public iGUILabel lblName;
        public iGUILabel lblScore;      
	    public string strParticipant;
        public float    fRaceLength;
	}

    /// <summary>
    /// Fades out container4 by counting g_f_Open_FadeOutRate down. Does nothing while container4 is
    /// disabled or while g_nBattleStartCountDownStage is 20.
    /// </summary>
    private void Opening_Show()
    {
        if (container4.enabled == false)
        {
            return;
        }
        if (g_nBattleStartCountDownStage == 20)
        {
            return;
        }

        // The rate drops by one frame's time on every call and by a second frame's time when the
        // progress value is not 10. At 0.02 s per frame with progress not 10, a rate of 1.5
        // reaches 1.0 after about 13 frames.
        g_f_Open_FadeOutRate -= Time.deltaTime;
        if ((int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCurProgress].nValue != 10)
        {
            g_f_Open_FadeOutRate -= Time.deltaTime;
        }
        // Opacity only follows the rate once it falls to 1.0 or below, so a larger start value
        // holds the container fully visible for a while first.
        if (g_f_Open_FadeOutRate <= 1.0)
        {
            container4.opacity = g_f_Open_FadeOutRate;
        }
        // Once the rate goes negative, the container is disabled, and the early return above stops
        // any further fading.
        if (g_f_Open_FadeOutRate < 0)
        {
            container4.setEnabled(false);
        }
    }
     

    private void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot, int nP0, int nP1, int nP2)
    {
    }
        
    /// <summary>
    /// Cycles the recorded sensitivity index through 0..4, wrapping back to 0. It then maps the
    /// index onto the player AI's steering sensitivity in steps of 0.25. For example, pressing at
    /// index 4 wraps to 0 and sets 0.5; pressing at index 1 moves to 2 and sets 1.0.
    /// </summary>
    public void button20_ClickUp(iGUIButton caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        g_nRec_Sensitive++;
        if (g_nRec_Sensitive > 4)
        {
            g_nRec_Sensitive = 0;
        }
            // XML_Get_ITEM_Text takes the control name plus the index and returns the label for
            // that state, so the button text always matches the new index.
            button20.label.text = XML_Get_ITEM_Text( "button20",g_nRec_Sensitive );

        JetAI temp_ai = g_scpt_PlayerAI;
        switch (g_nRec_Sensitive)
        {
            case 0: temp_ai.g_f_Sensitive = 0.5f; break;
            case 1: temp_ai.g_f_Sensitive = 0.75f; break;
            case 2: temp_ai.g_f_Sensitive = 1f; break;
            case 3: temp_ai.g_f_Sensitive = 1.25f; break;
            case 4: temp_ai.g_f_Sensitive = 1.5f; break;
        }
	}
	 
    /// <summary>
    /// Reads the saved screenshot from persistentDataPath and passes it to welvitra_fb_work as a
    /// texture. File.ReadAllBytes throws if the file is not there.
    /// </summary>
    void Publish_Image_On_Facebook()
    {
        string fullPath = Application.persistentDataPath + "/" + screenshotFilename;
        Texture2D tex = null;
        byte[] fileData;

        fileData = File.ReadAllBytes(fullPath);
        // The 2x2 size is only a starting value; Unity's LoadImage resizes the texture to the
        // decoded image.
        tex = new Texture2D(2, 2);
        tex.LoadImage(fileData);

        welvitra_fb_work.Act_Post_Image(tex);
    }
     

    void Checking_FB_UserInfo()
    {
    }
     

    /// <summary>
    /// Toggles the accelerometer axis-swap flag between 0 and 1. It copies the new value to the
    /// player AI so steering input picks it up.
    /// </summary>
    public void button22_ClickUp(iGUIButton caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        g_nSet_Accelero_Axis_Swap++;
        if (g_nSet_Accelero_Axis_Swap > 1)
        {
            g_nSet_Accelero_Axis_Swap = 0;
        }
        button22.label.text = XML_Get_ITEM_Text( "button22",g_nSet_Accelero_Axis_Swap );

        g_scpt_PlayerAI.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap;
	}
	 
	
	/// <summary>
	/// The five missile buttons below each call Act_Missile_KeyDown with a fixed pair of arguments.
	/// Those pairs are (1,0), (1,1), (0,1), (1,2) and (0,2).
	/// </summary>
	public void button24_ClickDown( iGUIButton caller ){
		Act_Missile_KeyDown( 1, 0 ) ;
	}
 
	public void button25_ClickDown( iGUIButton caller )
	{
		Act_Missile_KeyDown( 1, 1 ) ;
	}
 
    public void button26_ClickDown(iGUIButton caller)
    {
        Act_Missile_KeyDown(0, 1);
	}
	
	public void button27_ClickDown( iGUIButton caller ){
		Act_Missile_KeyDown(1, 2);
	}
	
	public void button28_ClickDown( iGUIButton caller ){
		Act_Missile_KeyDown(0, 2);
	}
	 
	/// <summary>
	/// Closes the item shop panel that button29 opens.
	/// </summary>
	public void button19_ClickDown(iGUIButton caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	container7.setEnabled( false );
	} 
    
    /// <summary>
    /// Fills the shop panel with item pictures and labels. Weapon pictures come from Resources
    /// paths built from the selected car's weapon-level fields, so each car shows its own art.
    /// </summary>
    void Items_Display()
    {
        //GUI Item image...        
        image35.image = Resources.Load("shop/bonus_nitro") as Texture;
        image54.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Gun + "_B") as Texture;
        image38.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Mine) as Texture;

        image81.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_SRKM_Ground) as Texture;
        image82.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_SRKM_Sky) as Texture;
        image83.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_LRKM_Ground) as Texture;
        image84.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_LRKM_Sky) as Texture;
        image85.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_AntiM_Ground) as Texture;
        image86.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nCarSelected].nValue].nWD_L_Rocket_AntiM_Sky) as Texture;

        int temp_Num;
        // Index 1 of label25's text is the shared caption for the owned count and is reused in all
        // nine labels.
        string temp_tag_cnt = XML_Get_ITEM_Text("label25",1);
        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Alpha].nValue;
        // Each label reads "<name> (+bonus)" followed by "[ caption: owned ]" on a second line.
        // With a bonus of 5, a caption "x" and 3 owned, the result is "<name> (+5)\n[ x: 3 ]".
        // Some owned counts come from g_lis_GV_I and others from the g_nRec_ fields, so those
        // fields must be current before this runs.
        label25.label.text = XML_Get_ITEM_Text("label25", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Speed].nValue + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Betha].nValue;
        label26.label.text = XML_Get_ITEM_Text("label26", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Mine + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Gamma].nValue;
        label27.label.text = XML_Get_ITEM_Text("label27", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Gun].nValue + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Zeta].nValue;
        label54.label.text = XML_Get_ITEM_Text("label54", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile].nValue + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Epsilon].nValue;
        label55.label.text = XML_Get_ITEM_Text("label55", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Missile_SRAM_S + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Yota].nValue;
        label56.label.text = XML_Get_ITEM_Text("label56", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Missile_LRCM_G + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Kappa].nValue;
        label57.label.text = XML_Get_ITEM_Text("label57", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Missile_LRCM_S + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Lamda].nValue;
        label58.label.text = XML_Get_ITEM_Text("label58", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Missile_AMM_G + " ]";

        temp_Num = (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Omega].nValue;
        label59.label.text = XML_Get_ITEM_Text("label59", 0) + " (+" + temp_Num + ")\n[ " + temp_tag_cnt + ": " + g_nRec_Item_Missile_AMM_S + " ]";

    }
	
	
	/// <summary>
	/// Opens the shop panel, clears any enlarged item picture and then refreshes pictures and
	/// counts.
	/// </summary>
	public void button29_ClickDown(iGUIButton caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	container7.setEnabled( true );
    Items_Image_Reset();
    Items_Display();
	}
	
    /// <summary>
    /// Copies every item count from the player AI into the g_nRec_ mirrors and the g_lis_GV_I
    /// table, then saves the table.
    /// </summary>
    void Save_Weapon()
    {
        JetAI temp_ai = g_scpt_PlayerAI;

        g_nRec_Item_Mine = temp_ai.g_nItem_Mine;
        g_nRec_Item_Gun_S = temp_ai.g_nItem_Gun_S;

        g_nRec_Item_Missile_SRAM_S = temp_ai.g_nItem_Missile_SRAM_S;
        g_nRec_Item_Missile_LRCM_G = temp_ai.g_nItem_Missile_LRCM_G;
        g_nRec_Item_Missile_LRCM_S = temp_ai.g_nItem_Missile_LRCM_S;
        g_nRec_Item_Missile_AMM_G = temp_ai.g_nItem_Missile_AMM_G;
        g_nRec_Item_Missile_AMM_S = temp_ai.g_nItem_Missile_AMM_S;

        // Gun, speed and missile counts are written straight from the AI; the remaining counts go
        // through their g_nRec_ mirrors, which were just refreshed above.
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Gun].nValue = temp_ai.g_nItem_Gun;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Speed].nValue = temp_ai.g_nItem_Speed;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile].nValue = temp_ai.g_nItem_Missile;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Mine].nValue = g_nRec_Item_Mine;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Gun_S].nValue = g_nRec_Item_Gun_S;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_SRAM_S].nValue = g_nRec_Item_Missile_SRAM_S;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_LRCM_G].nValue = g_nRec_Item_Missile_LRCM_G;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_LRCM_S].nValue = g_nRec_Item_Missile_LRCM_S;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_AMM_G].nValue = g_nRec_Item_Missile_AMM_G;
        XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_AMM_S].nValue = g_nRec_Item_Missile_AMM_S;
        XML_DB.GV_Save();
    }
     
    
    /// <summary>
    /// Grants one purchased item bundle. g_n_1dollarItemType, set by the image clicked before the
    /// purchase, picks one of nine counts. That count is raised by its BaseValue bonus and written
    /// back to the AI, the g_lis_GV_I table and its button label. For any other type value no count
    /// changes, but the table is still saved and container8 still opens.
    /// </summary>
    void OneDollarItemAdd()
    {
        JetAI temp_ai = g_scpt_PlayerAI;
        switch (g_n_1dollarItemType)
        {
            case 0:
                {
                    // ObscuredInt values are cast to int for the addition and back for storage.
                    // With 3 owned and a bonus of 5, the stored count becomes 8.
                    temp_ai.g_nItem_Speed = (ObscuredInt)((int)temp_ai.g_nItem_Speed + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Alpha].nValue);
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Speed].nValue = temp_ai.g_nItem_Speed;
                    button10.label.text = XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Speed].nValue.ToString();
                    break;
                }
            case 1:
                {
                    // The mirror is reloaded from the AI before adding, so the bonus goes on top
                    // of the live count and not a stale copy.
                    g_nRec_Item_Mine = temp_ai.g_nItem_Mine;
                    g_nRec_Item_Mine = (ObscuredInt)((int)g_nRec_Item_Mine + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Betha].nValue);
                    temp_ai.g_nItem_Mine = g_nRec_Item_Mine;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Mine].nValue = g_nRec_Item_Mine;
                    button13.label.text = g_nRec_Item_Mine.ToString();
                    break;
                }
            case 2:
                {
                    temp_ai.g_nItem_Gun = (ObscuredInt)((int)temp_ai.g_nItem_Gun + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Gamma].nValue);
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Gun].nValue = temp_ai.g_nItem_Gun;
                    button11.label.text = XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Gun].nValue.ToString();
                    break;
                }
            case 3:
                {
                    temp_ai.g_nItem_Missile = (ObscuredInt)((int)temp_ai.g_nItem_Missile + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Zeta].nValue);
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile].nValue = temp_ai.g_nItem_Missile;
                    button12.label.text = XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile].nValue.ToString();
                    break;
                }
            case 4:
                {
                    g_nRec_Item_Missile_SRAM_S = temp_ai.g_nItem_Missile_SRAM_S;
                    g_nRec_Item_Missile_SRAM_S = (ObscuredInt)((int)g_nRec_Item_Missile_SRAM_S + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Epsilon].nValue);
                    temp_ai.g_nItem_Missile_SRAM_S = g_nRec_Item_Missile_SRAM_S;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_SRAM_S].nValue = g_nRec_Item_Missile_SRAM_S;
                    button24.label.text = g_nRec_Item_Missile_SRAM_S.ToString();
                    break;
                }
            case 5:
                {
                    g_nRec_Item_Missile_LRCM_G = temp_ai.g_nItem_Missile_LRCM_G;
                    g_nRec_Item_Missile_LRCM_G = (ObscuredInt)((int)g_nRec_Item_Missile_LRCM_G + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Yota].nValue);
                    temp_ai.g_nItem_Missile_LRCM_G = g_nRec_Item_Missile_LRCM_G;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_LRCM_G].nValue = g_nRec_Item_Missile_LRCM_G;
                    button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString();
                    break;
                }
            case 6:
                {
                    g_nRec_Item_Missile_LRCM_S = temp_ai.g_nItem_Missile_LRCM_S;
                    g_nRec_Item_Missile_LRCM_S = (ObscuredInt)((int)g_nRec_Item_Missile_LRCM_S + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Kappa].nValue);
                    temp_ai.g_nItem_Missile_LRCM_S = g_nRec_Item_Missile_LRCM_S;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_LRCM_S].nValue = g_nRec_Item_Missile_LRCM_S;
                    button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString();
                    break;
                }
            case 7:
                {
                    g_nRec_Item_Missile_AMM_G = temp_ai.g_nItem_Missile_AMM_G;
                    g_nRec_Item_Missile_AMM_G = (ObscuredInt)((int)g_nRec_Item_Missile_AMM_G + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Lamda].nValue);
                    temp_ai.g_nItem_Missile_AMM_G = g_nRec_Item_Missile_AMM_G;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_AMM_G].nValue = g_nRec_Item_Missile_AMM_G;
                    button28.label.text = g_nRec_Item_Missile_AMM_G.ToString();
                    break;
                }
            case 8:
                {
                    g_nRec_Item_Missile_AMM_S = temp_ai.g_nItem_Missile_AMM_S;
                    g_nRec_Item_Missile_AMM_S = (ObscuredInt)((int)g_nRec_Item_Missile_AMM_S + (int)XML_DB.g_lis_BaseValue_I[(int)XML_DB.BASE_VALUE_I.g_nItem_Omega].nValue);
                    temp_ai.g_nItem_Missile_AMM_S = g_nRec_Item_Missile_AMM_S;
                    XML_DB.g_lis_GV_I[(int)XML_DB.CELL_VALUE_I.g_nItem_Missile_AMM_S].nValue = g_nRec_Item_Missile_AMM_S;
                    button27.label.text = g_nRec_Item_Missile_AMM_S.ToString();
                    break;
                }
        }
        // Saves every grant straight away and shows container8, which button30 closes again.
        XML_DB.GV_Save();
        container8.setEnabled(true);
    }

     

    /// <summary>
    /// Completes purchases when XML_DB.g_n_PlatformID is 0. Grants only happen while g_n_complete
    /// is 1 and one of the post flags is raised.
    /// </summary>
    private void Check_IAB_Done()
    {
        if (XML_DB.g_n_PlatformID != 0) { return; }

        if (welvitra_iap_work.g_n_complete == 1) //Buy IAP Success~!!======
        {
            if (welvitra_iap_work.g_n_post_pass == 1)
            {
                // The pass flag is cleared first so a later call does not handle the same
                // verification result again.
                welvitra_iap_work.g_n_post_pass = 0;
                string temp_strOneDollar_ResultCode = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.BASE_VALUE_S.PurchaseOnedollar_Code].sValue;
                string temp_strOneDollar_Marked = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.BASE_VALUE_S.PurchaseOnedollar_Cafe24_OrderID_Is_Pre].sValue;
                string temp_strBcat_ResultCode_First = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.BASE_VALUE_S.Purchase_BodyCat_Code_2000].sValue;
                string temp_strBcat_ResultCode_Second = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.BASE_VALUE_S.Purchase_BodyCat_Code_5000].sValue;

                // If the verification text holds either of the two other purchase codes, the
                // purchase state is cleared without granting any item.
                if (welvitra_iap_work.g_str_server_verify.Contains(temp_strBcat_ResultCode_First) || welvitra_iap_work.g_str_server_verify.Contains(temp_strBcat_ResultCode_Second))
                {
                    welvitra_iap_work.g_n_post_pass = 0;
                    welvitra_iap_work.g_n_complete = 0;    // success~
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                    welvitra_iap_work.g_itm_sku = string.Empty;
                }

                // The item is granted only when the verification text contains the code configured
                // for this bundle. The purchase fields are then cleared and the shop labels
                // refreshed.
                if (welvitra_iap_work.g_str_server_verify.Contains(temp_strOneDollar_ResultCode))
                {
                    welvitra_iap_work.g_n_complete = 0;    // success~
                    OneDollarItemAdd();
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                    welvitra_iap_work.g_itm_sku = string.Empty;
                    Items_Display();
                }
            }
            // When posting fails, the item is still granted if the order ID contains the
            // configured marker string.
            if (welvitra_iap_work.g_n_post_fail == 1)  //Define.. Just for one dollar items~
            {
                welvitra_iap_work.g_n_post_fail = 0;
                string temp_strOneDollar_Marked = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.BASE_VALUE_S.PurchaseOnedollar_Cafe24_OrderID_Is_Pre].sValue;
                if (welvitra_iap_work.g_item_orderID.Contains(temp_strOneDollar_Marked))
                {
                    welvitra_iap_work.g_n_complete = 0;    // success~
                    OneDollarItemAdd();
                    welvitra_iap_work.g_item_purchaseTime = string.Empty;
                    welvitra_iap_work.g_item_orderID = string.Empty;
                    welvitra_iap_work.g_item_payload = string.Empty;
                    welvitra_iap_work.g_str_server_verify = string.Empty;
                }
            }
        }
    }
     

    /// <summary>
    /// Completes purchases when g_n_PlatformID is 4. Unlike the platform 0 path, it grants as soon
    /// as g_n_complete is 1, with no check of the verification text.
    /// </summary>
    private void Check_IAP_AMZ_Done()
    {
        if (XML_DB.g_n_PlatformID != 4) { return; }


        if (welvitra_iap_work.g_n_complete == 1) //Buy IAP Success~!!======
        {
            // g_n_complete is cleared before the grant so the same purchase is applied only once
            // per completion.
            welvitra_iap_work.g_n_complete = 0;    // success~
            OneDollarItemAdd();
            welvitra_iap_work.g_item_purchaseTime = string.Empty;
            welvitra_iap_work.g_item_orderID = string.Empty;
            welvitra_iap_work.g_item_payload = string.Empty;
            welvitra_iap_work.g_str_server_verify = string.Empty;
            welvitra_iap_work.g_itm_sku = string.Empty;
            Items_Display();
        }
    }
     

    /// <summary>
    /// Same flow as the method above, but for g_n_PlatformID 2: grant on completion, clear the
    /// purchase fields, then refresh the shop display.
    /// </summary>
    private void Check_IAP_IOS_Done()
    {
        if (XML_DB.g_n_PlatformID != 2) { return; }

        if (welvitra_iap_work.g_n_complete == 1) //Buy IAP Success~!!======
        {
            welvitra_iap_work.g_n_complete = 0;    // success~
            OneDollarItemAdd();
            welvitra_iap_work.g_item_purchaseTime = string.Empty;
            welvitra_iap_work.g_item_orderID = string.Empty;
            welvitra_iap_work.g_item_payload = string.Empty;
            welvitra_iap_work.g_str_server_verify = string.Empty;
            welvitra_iap_work.g_itm_sku = string.Empty;
            Items_Display();
        }
    }

    /// <summary>
    /// Returns all nine shop pictures to normal size so only the next selection stays enlarged.
    /// </summary>
    void Items_Image_Reset() {
        image35.setScale(1);
        image38.setScale(1);
        image54.setScale(1);
        image81.setScale(1);
        image82.setScale(1);
        image83.setScale(1);
        image84.setScale(1);
        image85.setScale(1);
        image86.setScale(1);
    }

    /// <summary>
    /// Each of the nine image handlers below plays the click sound and enlarges its own picture. It
    /// then stores its item kind (0..8) and starts the same purchase product. The kind has to be
    /// stored before the purchase completes, because OneDollarItemAdd reads it at that point to
    /// decide what to grant.
    /// </summary>
    public void image35_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image35.setScale(1.5f);
        g_n_1dollarItemType = 0;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
	
	public void image38_Click(iGUIImage caller)
	{ 
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image38.setScale(1.5f); 
        g_n_1dollarItemType = 1;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
	
	public void image54_Click(iGUIImage caller)
	{ 
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image54.setScale(1.5f); 
        g_n_1dollarItemType = 2;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
	
	public void image81_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image81.setScale(1.5f); 
        g_n_1dollarItemType = 3;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
	
	public void image82_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image82.setScale(1.5f); 
        g_n_1dollarItemType = 4;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
 
	public void image83_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image83.setScale(1.5f); 
        g_n_1dollarItemType = 5;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
 
	public void image84_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image84.setScale(1.5f); 
        g_n_1dollarItemType = 6;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
 
	public void image85_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image85.setScale(1.5f); 
        g_n_1dollarItemType = 7;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}
 
	public void image86_Click(iGUIImage caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	
        Items_Image_Reset();
        image86.setScale(1.5f); 
        g_n_1dollarItemType = 8;
        welvitra_iap_work.Act_Purchase("com.wellador.aircombatracing.1usditems");
	}

	/// <summary>
	/// Closes container8, the panel that OneDollarItemAdd opens after a grant.
	/// </summary>
	public void button30_ClickDown(iGUIButton caller)
	{
	XML_DB.SndEffect_Play( (int)XML_DB.SND_LIST.btn_1_sawtooth );
	container8.setEnabled( false );
	}

    /// <summary>
    /// Turns the stored move direction into a touch-control call on the player AI, only when
    /// g_nPlayerControlType is 0. Direction -1 passes 0, direction 1 passes 1 and direction 0
    /// passes -1. Any other direction makes no call.
    /// </summary>
    void Car_Moving()
    {
        JetAI temp_ai = g_scpt_PlayerAI;
        if (g_nPlayerControlType == 0)
        {
            if(g_nPlayerMoveDir == -1)
            {
                temp_ai.Car_Touch_Ctrl(0, 0, 0, 0);
            }
            if(g_nPlayerMoveDir == 1)
            {
                temp_ai.Car_Touch_Ctrl(1, 0, 0, 0);
            }
            if(g_nPlayerMoveDir == 0)
            {
                temp_ai.Car_Touch_Ctrl(-1, 0, 0, 0);
            }
        }
    }
    
    /// <summary>
    /// Toggles the anti-slip setting between 0 and 1 and relabels the button. It saves the value in
    /// slot 34 of g_lis_GV_I and then calls AntiSlipOut_Update, so the saved value is already set
    /// when that update runs.
    /// </summary>
    public void button31_ClickUp( iGUIButton caller )
	{ //Anti-sliping out sw.
		g_nAntiSlipOut++;
		if(g_nAntiSlipOut > 1){
			g_nAntiSlipOut = 0;
		}
        button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);
		XML_DB.g_lis_GV_I[34].nValue = g_nAntiSlipOut;
		XML_DB.GV_Save();
		AntiSlipOut_Update();
	}
}
