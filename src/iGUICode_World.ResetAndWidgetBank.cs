/*
 * Works on the shared XML_DB tables and on menu widgets. DataReset writes every scene record,
 * every car record and a fixed set of integer game values back to starting values.
 * Car_Color_Action reads the selected car's price string from the same tables, first to label and
 * enable button95 and then to charge for the colour and store it. Positions in g_lis_igui_lbl,
 * g_lis_igui_btn and g_lis_igui_Container follow the order of the Add calls in Add_Label_To_Bank.
 * DataReset and Car_Color_Action both end by calling Update_Label_money_now, but only a completed
 * purchase calls XML_DB.GV_Save.
 */
using UnityEngine;


using System.Xml.Serialization; 
using System.Xml.Schema;

using System;


using CodeStage.AntiCheat.ObscuredTypes;

using GoogleMobileAds;
using GoogleMobileAds.Api;
public partial class iGUICode_World : MonoBehaviour
{
    private bool g_b_Internet = true;
    /// <summary>
    /// Colour index written into the selected car's nColor when a purchase succeeds. Its start
    /// value of -1 is the same value DataReset writes into every car's nColor.
    /// </summary>
    private int g_n_Cur_Sel_Car_Color = -1;

    private bool g_b_DailyRewardFirstTime = true;
    private int g_n_InterAd_Mode = -1;
	
    private string g_s_InstallVersion = "0.0.0";

    /// <summary>
    /// Prefix of the language table's resource name: XML_2_LANG loads "xml/" + this + XML_DB.g_str_Lang.
    /// </summary>
    private string g_lang_table_name = "Language_world_";

    public static string screenshotFilename = "Screenshot.png";

    public static string g_str_PlatformType = "google";
    public static string g_str_PlatformVer = string.Empty;
	
	void Register_UID()
	{
		// Exits early when the integer game value at index 25 is positive.
		if((int)XML_DB.g_lis_GV_I[25].nValue > 0) return;
	}

    private int g_n_Car_Detail_Sel = -1;
	
	private bool g_bCheck_FBNew = true;
    private int g_n_Rank_Input_Type = -1;
    private bool g_bReqGameInit = true;
    private bool g_b_InitReq = true;
    private string g_str_last_page = string.Empty;

	/// <summary>
	/// Rewrites progress in memory only. Nothing in this method saves, so the reset values persist
	/// only if something later calls XML_DB.GV_Save. It reads index 0 of both record lists, so an
	/// empty lis_SceneData or lis_CarData throws ArgumentOutOfRangeException.
	/// </summary>
	private void DataReset()
    {
        for (int i = 0; i < XML_DB.lis_SceneData.Count; i++)
        {
            // Every scene starts with nRank 4, locked (nLock 1) and with nTrial 1, whatever it
            // held before.
            XML_DB.lis_SceneData[i].nRank = 4;
            XML_DB.lis_SceneData[i].nLock = 1;
            XML_DB.lis_SceneData[i].nTrial = 1;
        }

        // Runs after the loop so that scene 0 is the one scene left unlocked. If the order were
        // swapped, the loop would lock it again.
        XML_DB.lis_SceneData[0].nLock = 0;

       
        for (int i = 0; i < XML_DB.lis_CarData.Count; i++)
        {

            // Each car is locked and gets nTrial 1. Its colour goes back to -1, the same value
            // g_n_Cur_Sel_Car_Color starts with.
            XML_DB.lis_CarData[i].nLock = 1;
            XML_DB.lis_CarData[i].nTrial = 1;
            XML_DB.lis_CarData[i].nColor = -1;

            // Three groups of six part fields (nL_, nSel_ and nB_ for Engine, Turbo, Gears,
            // Wheels, Brake and Susp) are all zeroed.
            XML_DB.lis_CarData[i].nL_Engine = 0;
            XML_DB.lis_CarData[i].nL_Turbo = 0;
            XML_DB.lis_CarData[i].nL_Gears = 0;

            XML_DB.lis_CarData[i].nL_Wheels = 0;
            XML_DB.lis_CarData[i].nL_Brake = 0;
            XML_DB.lis_CarData[i].nL_Susp = 0;

            XML_DB.lis_CarData[i].nSel_Engine = 0;
            XML_DB.lis_CarData[i].nSel_Turbo = 0;
            XML_DB.lis_CarData[i].nSel_Gears = 0;

            XML_DB.lis_CarData[i].nSel_Wheels = 0;
            XML_DB.lis_CarData[i].nSel_Brake = 0;
            XML_DB.lis_CarData[i].nSel_Susp = 0;

            XML_DB.lis_CarData[i].nB_Engine = 0;
            XML_DB.lis_CarData[i].nB_Turbo = 0;
            XML_DB.lis_CarData[i].nB_Gears = 0;

            XML_DB.lis_CarData[i].nB_Wheels = 0;
            XML_DB.lis_CarData[i].nB_Brake = 0;
            XML_DB.lis_CarData[i].nB_Susp = 0;

            // Weapon fields follow the same pattern: the nWD_L_ group and the nWD_Sel_ group each
            // cover the launcher, six rocket kinds, gun and mine, and all go to 0.
            XML_DB.lis_CarData[i].nWD_L_Launcher = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_SRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_SRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_LRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_LRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_AntiM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_L_Rocket_AntiM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_L_Gun = 0;
            XML_DB.lis_CarData[i].nWD_L_Mine = 0;

            XML_DB.lis_CarData[i].nWD_Sel_Launcher = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_SRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_SRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_LRKM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_LRKM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_AntiM_Ground = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Rocket_AntiM_Sky = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Gun = 0;
            XML_DB.lis_CarData[i].nWD_Sel_Mine = 0;
            
        }
        // Unlocks only car 0 after the loop has locked all cars, so a reset player always owns at
        // least that car.
        XML_DB.lis_CarData[0].nLock = 0;

        // The casts wrap each zero in Anti-Cheat Toolkit's ObscuredInt, which keeps values encoded
        // in memory. Car_Color_Action compares index 0 against the gold price and index 22 against
        // the diamond price, so both balances are cleared here. Index 33, which picks the current
        // car, and index 25 are left as they are.
        XML_DB.g_lis_GV_I[1].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[2].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[3].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[4].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[0].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[23].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[22].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[20].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[21].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[18].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[19].nValue = (ObscuredInt)0;

        XML_DB.g_lis_GV_I[26].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[27].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[28].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[29].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[30].nValue = (ObscuredInt)0;
        XML_DB.g_lis_GV_I[31].nValue = (ObscuredInt)0;

        // Runs after all the values are zeroed, so whatever it reads matches the reset state.
        Update_Label_money_now();
    }
    
    public string g_str_Lang = "ENG";

    public string g_str_OnlineRoom_Header = "ACAR2";

    public string g_str_0_ver_platform_google = "1.1.5";
    public string g_str_2_ver_platform_ios = "1.1.5";
    public string g_str_4_ver_platform_amazon = "1.1.5";

    /// <summary>
    /// ObscuredString fields, all starting empty. OneByFrame_Start fills them with the server
    /// addresses from XML_DB.g_lis_BaseValue_S.
    /// </summary>
    private ObscuredString g_PostScoreT3Url = (ObscuredString)string.Empty;
    private ObscuredString g_PostOtherT3Url = (ObscuredString)string.Empty;
    private ObscuredString g_PostAddCoinsUrl = (ObscuredString)string.Empty;
    private ObscuredString g_PostPurchased = (ObscuredString)string.Empty;
    private ObscuredString g_PostIndivUrl = (ObscuredString)string.Empty;
    private ObscuredString g_POst_GameInitUrl = (ObscuredString)string.Empty;
    private ObscuredString g_PostText = (ObscuredString)string.Empty;
    private ObscuredString g_GetIndvDailyTotalUrl = (ObscuredString)string.Empty;
    private ObscuredString g_PostDeviceFileUDID_Url_T2 = (ObscuredString)string.Empty;
    /// <summary>
    /// Plain integer 10: the number of rows on the ranking board, also sent with the daily total request.
    /// </summary>
    private int g_n_LimitScore = 10;

    private string g_str_AddCoins_PrevMenu = string.Empty;

    private string g_str_facebook_0 = "http://www.WellaDor.com";
    private string g_str_facebook_1 = "Armored Car HD (Racing Game)";
    private string g_str_facebook_2 = "http://www.wellador.com/logoacarhd2.jpg";
    private string g_str_facebook_3 = "The best battle racing game in the world.";

    /// <summary>
    /// Float value 2; Opening_Show counts it down to fade container1 out.
    /// </summary>
    private float g_f_Open_FadeOutRate = 2f;
    private string g_str_Version_Status = "normal";

    /// <summary>
    /// Parses a hard-coded JSON-like sample string by text stripping rather than with a JSON
    /// parser, and logs the results with MonoBehaviour.print. Only '{' is removed, never '}', so a
    /// closing brace stays attached to the last value of each object. For example, one piece comes
    /// out as "PURCHASE_TOKEN_PLACEHOLDER}".
    /// </summary>
    private void test()
    {
        string strTest = @"{\""json\"":\""{\\\""orderId\\\"":\\\""ORDER_ID_PLACEHOLDER\\\"",\\\""packageName\\\"":\\\""com.wellador.armoredcar\\\"",\\\""productId\\\"":\\\""com.wellador.armoredcar.coins50k\\\"",\\\""purchaseTime\\\"":1393900578698,\\\""purchaseState\\\"":0,\\\""purchaseToken\\\"":\\\""PURCHASE_TOKEN_PLACEHOLDER\\\""}\"",\""signature\"":\""SIGNATURE_PLACEHOLDER\""}";
        
        // Strips braces, backslashes, quotes, newlines and tabs in turn. This flattens the nested,
        // escaped object into a single "key:value,key:value" run.
        string sstr    = strTest.Replace("{", string.Empty);
        sstr    = sstr.Replace(@"\", string.Empty);
        sstr            = sstr.Replace("\"", string.Empty);
        sstr             = sstr.Replace("\n", string.Empty);
        sstr             = sstr.Replace("\t", string.Empty);

        // Splitting on both ':' and ',' gives alternating keys and values, except at the start.
        // The first three pieces are "json", "orderId" and "ORDER_ID_PLACEHOLDER", because the
        // outer key has no value of its own. A ':' or ',' inside a value would split that value
        // too.
        string[] sstr2 = sstr.Split(new char[] { ':', ',' });
        

        print("==========");
        print(sstr);
        print("++++++++++");
        for(int i = 0; i < sstr2.Length; i++)
        {
            print(sstr2[i]);
        }
        print("==========");
    }

    /// <summary>
    /// Appends widgets to three lists in a fixed order, so each widget's list position is set by
    /// the order of the calls below. Calling this method twice appends every widget again, because
    /// List.Add does not reject duplicates.
    /// </summary>
    private void Add_Label_To_Bank()
    {
        // label1 through label149 take positions 0 to 148.
        g_lis_igui_lbl.Add(label1);
        g_lis_igui_lbl.Add(label2);
        g_lis_igui_lbl.Add(label3);
        g_lis_igui_lbl.Add(label4);
        g_lis_igui_lbl.Add(label5);
        g_lis_igui_lbl.Add(label6);
        g_lis_igui_lbl.Add(label7);
        g_lis_igui_lbl.Add(label8);
        g_lis_igui_lbl.Add(label9);
        g_lis_igui_lbl.Add(label10);

        g_lis_igui_lbl.Add(label11);
        g_lis_igui_lbl.Add(label12);
        g_lis_igui_lbl.Add(label13);
        g_lis_igui_lbl.Add(label14);
        g_lis_igui_lbl.Add(label15);
        g_lis_igui_lbl.Add(label16);
        g_lis_igui_lbl.Add(label17);
        g_lis_igui_lbl.Add(label18);
        g_lis_igui_lbl.Add(label19);
        g_lis_igui_lbl.Add(label20);

        g_lis_igui_lbl.Add(label21);
        g_lis_igui_lbl.Add(label22);
        g_lis_igui_lbl.Add(label23);
        g_lis_igui_lbl.Add(label24);
        g_lis_igui_lbl.Add(label25);
        g_lis_igui_lbl.Add(label26);
        g_lis_igui_lbl.Add(label27);
        g_lis_igui_lbl.Add(label28);
        g_lis_igui_lbl.Add(label29);
        g_lis_igui_lbl.Add(label30);

        g_lis_igui_lbl.Add(label31);
        g_lis_igui_lbl.Add(label32);
        g_lis_igui_lbl.Add(label33);
        g_lis_igui_lbl.Add(label34);
        g_lis_igui_lbl.Add(label35);
        g_lis_igui_lbl.Add(label36);
        g_lis_igui_lbl.Add(label37);
        g_lis_igui_lbl.Add(label38);
        g_lis_igui_lbl.Add(label39);
        g_lis_igui_lbl.Add(label40);

        g_lis_igui_lbl.Add(label41);
        g_lis_igui_lbl.Add(label42);
        g_lis_igui_lbl.Add(label43);
        g_lis_igui_lbl.Add(label44);
        g_lis_igui_lbl.Add(label45);
        g_lis_igui_lbl.Add(label46);
        g_lis_igui_lbl.Add(label47);
        g_lis_igui_lbl.Add(label48);
        g_lis_igui_lbl.Add(label49);
        g_lis_igui_lbl.Add(label50);

        g_lis_igui_lbl.Add(label51);
        g_lis_igui_lbl.Add(label52);
        g_lis_igui_lbl.Add(label53);
        g_lis_igui_lbl.Add(label54);
        g_lis_igui_lbl.Add(label55);
        g_lis_igui_lbl.Add(label56);
        g_lis_igui_lbl.Add(label57);
        g_lis_igui_lbl.Add(label58);
        g_lis_igui_lbl.Add(label59);
        g_lis_igui_lbl.Add(label60);

        g_lis_igui_lbl.Add(label61);
        g_lis_igui_lbl.Add(label62);
        g_lis_igui_lbl.Add(label63);
        g_lis_igui_lbl.Add(label64);
        g_lis_igui_lbl.Add(label65);
        g_lis_igui_lbl.Add(label66);
        g_lis_igui_lbl.Add(label67);
        g_lis_igui_lbl.Add(label68);
        g_lis_igui_lbl.Add(label69);
        g_lis_igui_lbl.Add(label70);

        g_lis_igui_lbl.Add(label71);
        g_lis_igui_lbl.Add(label72);
        g_lis_igui_lbl.Add(label73);
        g_lis_igui_lbl.Add(label74);
        g_lis_igui_lbl.Add(label75);
        g_lis_igui_lbl.Add(label76);
        g_lis_igui_lbl.Add(label77);
        g_lis_igui_lbl.Add(label78);
        g_lis_igui_lbl.Add(label79);
        g_lis_igui_lbl.Add(label80);

        g_lis_igui_lbl.Add(label81);
        g_lis_igui_lbl.Add(label82);
        g_lis_igui_lbl.Add(label83);
        g_lis_igui_lbl.Add(label84);
        g_lis_igui_lbl.Add(label85);
        g_lis_igui_lbl.Add(label86);
        g_lis_igui_lbl.Add(label87);
        g_lis_igui_lbl.Add(label88);
        g_lis_igui_lbl.Add(label89);
        g_lis_igui_lbl.Add(label90);

        g_lis_igui_lbl.Add(label91);
        g_lis_igui_lbl.Add(label92);
        g_lis_igui_lbl.Add(label93);
        g_lis_igui_lbl.Add(label94);
        g_lis_igui_lbl.Add(label95);
        g_lis_igui_lbl.Add(label96);
        g_lis_igui_lbl.Add(label97);
        g_lis_igui_lbl.Add(label98);
        g_lis_igui_lbl.Add(label99);
        g_lis_igui_lbl.Add(label100);

        g_lis_igui_lbl.Add(label101);
        g_lis_igui_lbl.Add(label102);
        g_lis_igui_lbl.Add(label103);
        g_lis_igui_lbl.Add(label104);
        g_lis_igui_lbl.Add(label105);
        g_lis_igui_lbl.Add(label106);
        g_lis_igui_lbl.Add(label107);
        g_lis_igui_lbl.Add(label108);
        g_lis_igui_lbl.Add(label109);
        g_lis_igui_lbl.Add(label110);

        g_lis_igui_lbl.Add(label111);
        g_lis_igui_lbl.Add(label112);
        g_lis_igui_lbl.Add(label113);
        g_lis_igui_lbl.Add(label114);
        g_lis_igui_lbl.Add(label115);
        g_lis_igui_lbl.Add(label116);
        g_lis_igui_lbl.Add(label117);
        g_lis_igui_lbl.Add(label118);
        g_lis_igui_lbl.Add(label119);
        g_lis_igui_lbl.Add(label120);

        g_lis_igui_lbl.Add(label121);
        g_lis_igui_lbl.Add(label122);
        g_lis_igui_lbl.Add(label123);
        g_lis_igui_lbl.Add(label124);
        g_lis_igui_lbl.Add(label125);
        g_lis_igui_lbl.Add(label126);
        g_lis_igui_lbl.Add(label127);
        g_lis_igui_lbl.Add(label128);
        g_lis_igui_lbl.Add(label129);
        g_lis_igui_lbl.Add(label130);

        g_lis_igui_lbl.Add(label131);
        g_lis_igui_lbl.Add(label132);
        g_lis_igui_lbl.Add(label133);
        g_lis_igui_lbl.Add(label134);
        g_lis_igui_lbl.Add(label135);
        g_lis_igui_lbl.Add(label136);
        g_lis_igui_lbl.Add(label137);
        g_lis_igui_lbl.Add(label138);
        g_lis_igui_lbl.Add(label139);
        g_lis_igui_lbl.Add(label140);

        g_lis_igui_lbl.Add(label141);
        g_lis_igui_lbl.Add(label142);
        g_lis_igui_lbl.Add(label143);
        g_lis_igui_lbl.Add(label144);
        g_lis_igui_lbl.Add(label145);
        g_lis_igui_lbl.Add(label146);
        g_lis_igui_lbl.Add(label147);
        g_lis_igui_lbl.Add(label148);
        g_lis_igui_lbl.Add(label149);

        // label150 to label152 are not added, so label153 lands at position 149 rather than 152.
        // Every label after it is shifted the same way.
        g_lis_igui_lbl.Add(label153);
        g_lis_igui_lbl.Add(label154);
        g_lis_igui_lbl.Add(label155);
        g_lis_igui_lbl.Add(label156);
        g_lis_igui_lbl.Add(label157);
        g_lis_igui_lbl.Add(label158);
        g_lis_igui_lbl.Add(label159);
        g_lis_igui_lbl.Add(label160);
        g_lis_igui_lbl.Add(label161);
        g_lis_igui_lbl.Add(label162);
        
        
        g_lis_igui_lbl.Add(label163);
        
        g_lis_igui_lbl.Add(label164);
        g_lis_igui_lbl.Add(label165);
        g_lis_igui_lbl.Add(label166);
        g_lis_igui_lbl.Add(label167);
        g_lis_igui_lbl.Add(label168);
        g_lis_igui_lbl.Add(label169);
        g_lis_igui_lbl.Add(label170);
        g_lis_igui_lbl.Add(label171);
        g_lis_igui_lbl.Add(label172);


        // label173 to label177 and label184 to label213 are also left out. The indices keep
        // shifting down by one for each widget that is skipped.
        g_lis_igui_lbl.Add(label178);
        g_lis_igui_lbl.Add(label179);
        g_lis_igui_lbl.Add(label180);
        g_lis_igui_lbl.Add(label181);
        g_lis_igui_lbl.Add(label182);
        g_lis_igui_lbl.Add(label183);

        g_lis_igui_lbl.Add(label214);
        g_lis_igui_lbl.Add(label215);
        g_lis_igui_lbl.Add(label216);
        g_lis_igui_lbl.Add(label217);
        
        // button1 through button46 take positions 0 to 45 in g_lis_igui_btn.
        g_lis_igui_btn.Add(button1);
        g_lis_igui_btn.Add(button2);
        g_lis_igui_btn.Add(button3);
        g_lis_igui_btn.Add(button4);
        g_lis_igui_btn.Add(button5);
        g_lis_igui_btn.Add(button6);
        g_lis_igui_btn.Add(button7);
        g_lis_igui_btn.Add(button8);
        g_lis_igui_btn.Add(button9);
        g_lis_igui_btn.Add(button10);
        g_lis_igui_btn.Add(button11);
        g_lis_igui_btn.Add(button12);
        g_lis_igui_btn.Add(button13);
        g_lis_igui_btn.Add(button14);
        g_lis_igui_btn.Add(button15);
        g_lis_igui_btn.Add(button16);
        g_lis_igui_btn.Add(button17);
        g_lis_igui_btn.Add(button18);
        g_lis_igui_btn.Add(button19);
        g_lis_igui_btn.Add(button20);
        g_lis_igui_btn.Add(button21);
        g_lis_igui_btn.Add(button22);
        g_lis_igui_btn.Add(button23);
        g_lis_igui_btn.Add(button24);
        g_lis_igui_btn.Add(button25);
        g_lis_igui_btn.Add(button26);
        g_lis_igui_btn.Add(button27);
        g_lis_igui_btn.Add(button28);
        g_lis_igui_btn.Add(button29);

        g_lis_igui_btn.Add(button30);
        g_lis_igui_btn.Add(button31);
        g_lis_igui_btn.Add(button32);
        g_lis_igui_btn.Add(button33);
        g_lis_igui_btn.Add(button34);
        g_lis_igui_btn.Add(button35);
        g_lis_igui_btn.Add(button36);
        g_lis_igui_btn.Add(button37);
        g_lis_igui_btn.Add(button38);
        g_lis_igui_btn.Add(button39);
        g_lis_igui_btn.Add(button40);
        g_lis_igui_btn.Add(button41);
        g_lis_igui_btn.Add(button42);
        g_lis_igui_btn.Add(button43);
        g_lis_igui_btn.Add(button44);
        g_lis_igui_btn.Add(button45);
        g_lis_igui_btn.Add(button46);
        
        // button47 to button49 are not added, so button50 sits at position 46.
        g_lis_igui_btn.Add(button50);
        g_lis_igui_btn.Add(button51);
        g_lis_igui_btn.Add(button52);
        g_lis_igui_btn.Add(button53);
        g_lis_igui_btn.Add(button54);
        g_lis_igui_btn.Add(button55);
        g_lis_igui_btn.Add(button56);
        g_lis_igui_btn.Add(button57);
        g_lis_igui_btn.Add(button58);
        g_lis_igui_btn.Add(button59);
        g_lis_igui_btn.Add(button60);
        g_lis_igui_btn.Add(button61);
        g_lis_igui_btn.Add(button62);
        g_lis_igui_btn.Add(button63);
        g_lis_igui_btn.Add(button64);
        g_lis_igui_btn.Add(button65);
        g_lis_igui_btn.Add(button66);
        g_lis_igui_btn.Add(button67);
        g_lis_igui_btn.Add(button68);
        g_lis_igui_btn.Add(button69);
        g_lis_igui_btn.Add(button70);
        g_lis_igui_btn.Add(button71);
        g_lis_igui_btn.Add(button72);
        g_lis_igui_btn.Add(button73);
        g_lis_igui_btn.Add(button74);

        g_lis_igui_btn.Add(button75);
        g_lis_igui_btn.Add(button76);
        g_lis_igui_btn.Add(button77);
        g_lis_igui_btn.Add(button78);
        g_lis_igui_btn.Add(button79);
        g_lis_igui_btn.Add(button80);
        g_lis_igui_btn.Add(button81);
        g_lis_igui_btn.Add(button82);
        g_lis_igui_btn.Add(button83);
        g_lis_igui_btn.Add(button84);
        g_lis_igui_btn.Add(button85);
        g_lis_igui_btn.Add(button86);
        g_lis_igui_btn.Add(button87);
        g_lis_igui_btn.Add(button88);
        g_lis_igui_btn.Add(button89);
        g_lis_igui_btn.Add(button90);
        g_lis_igui_btn.Add(button91);
        g_lis_igui_btn.Add(button92);
        g_lis_igui_btn.Add(button93);
        g_lis_igui_btn.Add(button94);
        g_lis_igui_btn.Add(button95);
        g_lis_igui_btn.Add(button96);
        g_lis_igui_btn.Add(button97);
        g_lis_igui_btn.Add(button98);
        g_lis_igui_btn.Add(button99);
        
        // button100 to button102 and button105 to button111 are left out. Each gap moves every
        // later button one position lower for each widget skipped.
        g_lis_igui_btn.Add(button103);
        g_lis_igui_btn.Add(button104);

        g_lis_igui_btn.Add(button112);
        g_lis_igui_btn.Add(button113);
        g_lis_igui_btn.Add(button114);
        g_lis_igui_btn.Add(button115);
        g_lis_igui_btn.Add(button116);
        g_lis_igui_btn.Add(button117);
        g_lis_igui_btn.Add(button118);
        g_lis_igui_btn.Add(button119);
        g_lis_igui_btn.Add(button120);
        g_lis_igui_btn.Add(button121);
        g_lis_igui_btn.Add(button122);
        g_lis_igui_btn.Add(button123);
        g_lis_igui_btn.Add(button124);
        g_lis_igui_btn.Add(button125);
        g_lis_igui_btn.Add(button126);
        g_lis_igui_btn.Add(button127);
        g_lis_igui_btn.Add(button128);
        g_lis_igui_btn.Add(button129);
        g_lis_igui_btn.Add(button130);
        g_lis_igui_btn.Add(button131);
        g_lis_igui_btn.Add(button132);
        g_lis_igui_btn.Add(button133);
        g_lis_igui_btn.Add(button134);
        g_lis_igui_btn.Add(button135);
        g_lis_igui_btn.Add(button136);
        g_lis_igui_btn.Add(button137);
        g_lis_igui_btn.Add(button138);
        g_lis_igui_btn.Add(button139);
        g_lis_igui_btn.Add(button140);
        g_lis_igui_btn.Add(button141);
        g_lis_igui_btn.Add(button142);

        // container1 through container33 take positions 0 to 32 in g_lis_igui_Container.
        g_lis_igui_Container.Add(container1);
        g_lis_igui_Container.Add(container2);
        g_lis_igui_Container.Add(container3);
        g_lis_igui_Container.Add(container4);
        g_lis_igui_Container.Add(container5);
        g_lis_igui_Container.Add(container6);
        g_lis_igui_Container.Add(container7);
        g_lis_igui_Container.Add(container8);
        g_lis_igui_Container.Add(container9);
        g_lis_igui_Container.Add(container10);
        g_lis_igui_Container.Add(container11);
        g_lis_igui_Container.Add(container12);
        g_lis_igui_Container.Add(container13);
        g_lis_igui_Container.Add(container14);
        g_lis_igui_Container.Add(container15);
        g_lis_igui_Container.Add(container16);
        g_lis_igui_Container.Add(container17);
        g_lis_igui_Container.Add(container18);
        g_lis_igui_Container.Add(container19);
        g_lis_igui_Container.Add(container20);
        g_lis_igui_Container.Add(container21);
        g_lis_igui_Container.Add(container22);
        g_lis_igui_Container.Add(container23);
        g_lis_igui_Container.Add(container24);
        g_lis_igui_Container.Add(container25);
        g_lis_igui_Container.Add(container26);
        g_lis_igui_Container.Add(container27);
        g_lis_igui_Container.Add(container28);
        g_lis_igui_Container.Add(container29);
        g_lis_igui_Container.Add(container30);
        g_lis_igui_Container.Add(container31);
        g_lis_igui_Container.Add(container32);
        g_lis_igui_Container.Add(container33);
        

        // container34 is not added, so container35 takes position 33 and the last four containers
        // fill positions 33 to 36.
        g_lis_igui_Container.Add(container35);
        g_lis_igui_Container.Add(container36);
        g_lis_igui_Container.Add(container37);
        g_lis_igui_Container.Add(container38);
    }

    /// <summary>
    /// _Act 0 prices the colour on button95 and enables or disables it. _Act 1 carries out the
    /// purchase. Any other value does nothing. Both modes read the current car's index from the
    /// integer game value at index 33, and its strColor_P must be "gold_diamonds". A string without
    /// '_' throws IndexOutOfRangeException, and a part that is not a number throws FormatException
    /// from int.Parse.
    /// </summary>
    private void Car_Color_Action(int _Act)
    {
        string[] sstr;
        string sstr2;
        int n_Moeny_Gold,n_Moeny_Dia;
        string sstr3;
        if (_Act == 0)
        {
            sstr2 = XML_Get_ITEM_Text("button95", 0);
            // With strColor_P "5000_5", the split gives gold 5000 and diamonds 5.
            sstr3 = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].strColor_P;
            sstr = sstr3.Split(new char[] { '_' });

            n_Moeny_Gold = int.Parse(sstr[0]);
            n_Moeny_Dia = int.Parse(sstr[1]);

            // Builds the label from the item text, a line break, the gold price and a separator
            // taken from g_lis_BaseValue_S[70], then the raw diamond text. The "c0" format is
            // currency with no decimals in the current culture, so 5000 shows as "$5,000" under
            // en-US.
            button95.label.text = sstr2 + "\n" + n_Moeny_Gold.ToString("c0") + (string)XML_DB.g_lis_BaseValue_S[70].sValue + sstr[1];

            // The button is active only when both balances cover their prices. With 4000 gold
            // against a price of 5000, the button turns passive even if diamonds are enough.
            if ((int)XML_DB.g_lis_GV_I[0].nValue >= n_Moeny_Gold && (int)XML_DB.g_lis_GV_I[22].nValue >= n_Moeny_Dia)
            {
                button95.passive = false;
            }
            else
            {
                button95.passive = true;
            }

        }

        if (_Act == 1)
        {
            sstr3 = XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].strColor_P;
            sstr = sstr3.Split(new char[] { '_' });

            n_Moeny_Gold = int.Parse(sstr[0]);
            n_Moeny_Dia = int.Parse(sstr[1]);

            // Besides the two balance checks, the purchase needs the price itself to be at least
            // 3000 gold and at least 3 diamonds. A colour priced "2000_5" can be shown by _Act 0
            // as affordable, yet this branch will not complete it.
            if ((int)XML_DB.g_lis_GV_I[0].nValue >= n_Moeny_Gold && (int)XML_DB.g_lis_GV_I[22].nValue >= n_Moeny_Dia
                && n_Moeny_Gold >= 3000 && n_Moeny_Dia >= 3
                )
            {
                // Both balances are reduced before GV_Save, so the saved data already has the
                // deduction. For example, 8000 gold and 10 diamonds minus a "5000_5" price leaves
                // 3000 and 5.
                XML_DB.g_lis_GV_I[0].nValue -= n_Moeny_Gold;
                XML_DB.g_lis_GV_I[22].nValue -= n_Moeny_Dia;
                // Stores the colour chosen elsewhere in g_n_Cur_Sel_Car_Color on the same car
                // whose price was charged. If no colour has been chosen, it stores -1.
                XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor = g_n_Cur_Sel_Car_Color;
                XML_DB.GV_Save();

                // After a purchase the button is disabled with setEnabled(false), not just set
                // passive, so it stays disabled even when _Act 0 later clears passive.
                button95.setEnabled(false);
            }
            // Runs whether or not the purchase went through, so the money display is refreshed
            // even when nothing was charged.
            Update_Label_money_now();
        }
    }
}
