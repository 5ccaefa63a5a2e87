/*
 * Click handlers for the main menu, its submenus and the settings page, plus helpers that push
 * language text into widgets. Most handlers play sound effect 0, disable the panel's container and
 * enable the next one, so navigation is a matter of which iGUI containers are enabled. XML_DB's
 * global value lists (g_lis_GV_I, g_lis_BaseValue_S) carry the shared state these handlers read
 * and write. Track selection runs through button98, buttons 12 to 14, button15 and button16.
 * Buttons 22 to 26 cycle settings and pass the result to setup_message_sound_update.
 * Language_Update and the two Update_Direct_* methods copy entries of g_lis_Lang into button and
 * label texts and dynamic font sizes.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Opens container6 in place of container2 and runs Scene_Action with BaseValue_S[79], first
	/// paired with [80] and then with [81]. It then copies item counts from g_lis_GV_I into the
	/// first owner record and positions the slider.
	/// </summary>
	public void button98_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(false);
		container6.setEnabled(true);
		Scene_Action (XML_DB.g_lis_BaseValue_S [79].sValue, XML_DB.g_lis_BaseValue_S [80].sValue);
		Scene_Action (XML_DB.g_lis_BaseValue_S [79].sValue, XML_DB.g_lis_BaseValue_S [81].sValue);
		
		long nTicks = 0;
		
		#region ===以前一定要計算回來的～但現已不需要===
		XML_DB.g_lis_Owner[0].nRec_Item_Gun_G = (int)XML_DB.g_lis_GV_I[1].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Speed = (int)XML_DB.g_lis_GV_I[2].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_G = (int)XML_DB.g_lis_GV_I[3].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Mine = (int)XML_DB.g_lis_GV_I[4].nValue; 
		#endregion
		
		// The indices do not run in order: Gun_S comes from GV_I[10], while SRAM_S through AMM_S
		// come from GV_I[5] to GV_I[9].
		XML_DB.g_lis_Owner[0].nRec_Item_Gun_S = (int)XML_DB.g_lis_GV_I[10].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_SRAM_S = (int)XML_DB.g_lis_GV_I[5].nValue;
		
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_G = (int)XML_DB.g_lis_GV_I[6].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_LRCM_S = (int)XML_DB.g_lis_GV_I[7].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_G = (int)XML_DB.g_lis_GV_I[8].nValue;
		XML_DB.g_lis_Owner[0].nRec_Item_Missile_AMM_S = (int)XML_DB.g_lis_GV_I[9].nValue;
		
		// The slider is set to the stored scene index GV_I[51] plus one, so index 0 shows as 1.
		// button16 reads the same index to look up lis_SceneData.
		intHorizontalSlider1.setValueSilent((int)XML_DB.g_lis_GV_I[51].nValue + 1);
	}
	/// <summary>
	/// Opens the item panel container9 with camera rotation turned off, refreshes the money and
	/// count labels, and loads each weapon icon from Resources.
	/// </summary>
	public void button4_ClickUp (iGUIButton caller)
	{
		RTSCam.g_b_AllowRot = false;
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(false);
		container9.setEnabled(true);
		Update_Label_money_now ();
		label8.label.text = XML_DB.g_lis_GV_I[2].nValue.ToString();
		label9.label.text = XML_DB.g_lis_GV_I[1].nValue.ToString();
		label10.label.text = XML_DB.g_lis_GV_I[3].nValue.ToString();
		label11.label.text = XML_DB.g_lis_GV_I[4].nValue.ToString();

		// GV_I[33] selects the current car in lis_CarData. Each icon path is a fixed prefix plus
		// that car's level for the weapon, and only this one adds "_B", e.g. gun level 2 gives
		// "weap/weap_2_0_2_B". A missing resource makes the cast yield null.
		image6.image = Resources.Load("weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun + "_B") as Texture;
		image7.image = Resources.Load("weap/weap_1_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground) as Texture;
		image8.image = Resources.Load("weap/weap_3_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine) as Texture;

		image245.image = Resources.Load("weap/weap_1_1_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky) as Texture;
		image246.image = Resources.Load("weap/weap_1_2_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground) as Texture;
		image247.image = Resources.Load("weap/weap_1_3_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky) as Texture;
		image248.image = Resources.Load("weap/weap_1_4_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground) as Texture;
		image249.image = Resources.Load("weap/weap_1_5_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky) as Texture;
		
		label173.label.text = XML_DB.g_lis_GV_I[5].nValue.ToString();
		label174.label.text = XML_DB.g_lis_GV_I[6].nValue.ToString();
		label175.label.text = XML_DB.g_lis_GV_I[7].nValue.ToString();
		label176.label.text = XML_DB.g_lis_GV_I[8].nValue.ToString();
		label177.label.text = XML_DB.g_lis_GV_I[9].nValue.ToString();
	}
	/// <summary>
	/// Opens the car panel container15. Car_Action runs with the same BaseValue_S pairs that
	/// button98 passes to Scene_Action, then sel_car runs and the full detail text is rebuilt.
	/// </summary>
	public void button5_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(false);
		container15.setEnabled(true);
		Car_Action (XML_DB.g_lis_BaseValue_S [79].sValue, XML_DB.g_lis_BaseValue_S [80].sValue);
		Car_Action (XML_DB.g_lis_BaseValue_S [79].sValue, XML_DB.g_lis_BaseValue_S [81].sValue);
		sel_car ();
		
		long nTicks = System.DateTime.Now.Ticks / 10000000;

		CarDetail_Display_FULL ();


	}
	/// <summary>
	/// Opens the ranking panel container20 after building its header line and refreshing the rank
	/// type drop-down.
	/// </summary>
	public void button6_ClickUp (iGUIButton caller)
	{
		RTSCam.g_b_AllowRot = false;
		XML_DB.SndEffect_Play (0);
		string sText = XML_Get_ITEM_Text("LB_T_56", 0);
		label56.label.text = XML_DB.g_Rec_Name;
		Update_RankShow_Total_Daily_Remain_Text ();
		int nTotal = (int)XML_DB.g_lis_GV_I[0].nValue;
		int nRemainDaily = (int)XML_DB.g_lis_GV_I[22].nValue;
		int nRemainType = (int)XML_DB.g_lis_GV_I[23].nValue;
		string sTextA = XML_Get_ITEM_Text("LB_T_18", 5) + nRemainDaily;
		string sTextB = XML_Get_ITEM_Text("LB_T_18", 4) + nRemainType;
		// "c0" formats the total as currency with no decimals in the current culture, e.g. 1234567
		// becomes $1,234,567 under en-US.
		string sTextC = XML_Get_ITEM_Text("LB_T_18", 6) + nTotal.ToString("c0");
		string sTextD = XML_Get_ITEM_Text("LB_T_46", 1);
		// The header puts sTextD at both ends, with three spaces between parts: D, total, daily
		// remain, type remain, D.
		label46.label.text = sTextD + "   " 
			+ sTextC + "   "
				+ sTextA + "   " 
				+ sTextB + "   " 
				+ sTextD;
		// The drop-down is filled before DropDownList_TriggerAction runs on it.
		RankSelType_2_DropDownList ();
		DropDownList_TriggerAction ();
		container2.setEnabled(false);
		container20.setEnabled(true);
	}
	public void button7_ClickUp (iGUIButton caller)
	{
		// Records BaseValue_S[129] as the page to return to from container7; button16 sets the
		// same field to "track" instead.
		g_str_last_page = XML_DB.g_lis_BaseValue_S[129].sValue;
		
		XML_DB.SndEffect_Play (0);
		setup_message_update ();
		container2.setEnabled(false);
		container7.setEnabled(true);
	}
	public void button8_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(false);
		container3.setEnabled(true);
	}
	public void button9_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(false);
		container5.setEnabled(true);
		
	}
	public void button10_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// Makes every container passive, then re-activates only container26 so that it alone takes
		// input; button64 undoes this.
		Set_All_Container_Passive (true);
		container26.setEnabled(true);
		container26.passive = false;
	}
	public void button11_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(true);
		container6.setEnabled(false);
	}
	public void button12_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// Buttons 12, 13 and 14 differ only in the category stored in GV_I[50] (1, 2 or 3) and the
		// map container they enable. The choice is saved at once.
		XML_DB.g_lis_GV_I[50].nValue = 1;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container12.setEnabled(true);
		sel_track_show_map();
		XML_DB.GV_Save ();
	}
	public void button13_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[50].nValue = 2;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container13.setEnabled(true);
		sel_track_show_map();
		XML_DB.GV_Save ();
	}
	public void button14_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[50].nValue = 3;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container14.setEnabled(true);
		sel_track_show_map();
		XML_DB.GV_Save ();
	}
	public void button15_ClickUp (iGUIButton caller)
	{
		// Backs out of any track category by closing container11 and all three map containers,
		// whichever one was open.
		XML_DB.SndEffect_Play (0);
		container6.setEnabled(true);
		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
	}
	public void button16_ClickUp (iGUIButton caller)
	{
		// A locked scene (nLock == 1) swallows the click with no sound and no navigation; the
		// scene index comes from GV_I[51].
		if ((int)XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nLock == 1)
			return;
		
		XML_DB.SndEffect_Play (0);
		g_str_last_page = "track";
		container11.setEnabled(false);
		container12.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		container7.setEnabled(true);
		button29.setEnabled(true);
	}
	public void button17_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		label217.label.text = XML_Get_ITEM_Text ("label217", 0);
		// Sets the interstitial ad type to 3 before showing container38; button83 uses type 1 for
		// the same field.
		g_n_InterAdType = 3;
		button140.setEnabled(true);
		container11.passive = true;
		container38.setEnabled(true);

	}
	public void button18_ClickUp (iGUIButton caller)
	{
		// Opens the coin screen container21 over container11; a device warn level of 2 or above
		// blocks it entirely.
		if (g_nRec_Device_Warn_Level >= 2)
			return;

		XML_DB.SndEffect_Play (0);
		Update_Label_money_now ();
		// Stores BaseValue_S[122] as the menu the coin screen was opened from.
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[122].sValue;
		container11.passive = true;
		container21.setEnabled(true);
		// The purchase buttons are first made active, then made passive again with label125 shown
		// when billing is not ready, so their final state depends only on g_b_BillReady.
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		if (g_b_BillReady  == false) {
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
		}
	}
	
	
	/// <summary>
	/// Reloads g_lis_Lang through XML_2_LANG, then sets text and dynamic font size on each button
	/// and label for which CHK_VAR_Exist finds its variableName at index 0. Destroyed or null
	/// widgets test false and are skipped. Cached strings and the drop-down text follow.
	/// </summary>
	private void Language_Update ()
	{
		g_lis_Lang.Clear ();
		XML_2_LANG ();
		float fFontSize;
		for (int i = 0; i < g_lis_igui_btn.Count; i++) {
			if (g_lis_igui_btn[i] && CHK_VAR_Exist(g_lis_igui_btn[i].variableName, 0))
			{
				g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName, 0);
				fFontSize = Get_VAR_DFS(g_lis_igui_btn[i].variableName, 0);
				g_lis_igui_btn[i].setDynamicFontSize(fFontSize);
				
			}
			
		}
		for (int i = 0; i < g_lis_igui_lbl.Count; i++) {
			if (g_lis_igui_lbl[i] && CHK_VAR_Exist(g_lis_igui_lbl[i].variableName, 0))
			{
				g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName, 0);
				fFontSize = Get_VAR_DFS(g_lis_igui_lbl[i].variableName, 0);
				g_lis_igui_lbl[i].setDynamicFontSize(fFontSize);
			}
		}

		// These strings are cached in fields so that they follow the new language.
		g_str_dailyTime_0 = XML_Get_ITEM_Text("DailyTime", 0);
		g_str_dailyTime_1 = XML_Get_ITEM_Text("DailyTime", 1);
		
		g_str_LB_T_17_0 = XML_Get_ITEM_Text("LB_T_17", 0);
		g_str_LB_T_17_1 = XML_Get_ITEM_Text("LB_T_17", 1);
		g_str_LB_T_17_2 = XML_Get_ITEM_Text("LB_T_17", 2);
		
		Change_Drop_Down_List_Text ();
	}
	
	
	/// <summary>
	/// Applies g_lis_Lang to every label in g_bank_igui_label. A sequence 0 entry whose Name
	/// matches sets both text and font size; one whose VAR matches sets only the font size. All
	/// entries are scanned, so when several match, the last one wins.
	/// </summary>
	private void Update_Direct_Label_Change ()
	{
		int i, j;
		
		// Font sizes are scaled by the screen ratio divided by 1.777: 1920x1080 gives about
		// 1.0004, and 1024x768 gives about 0.75.
		float aspect = (float)Screen.width / (float)Screen.height / 1.777f;
		for (j = 0; j < g_bank_igui_label.Length; j++) {
			if (g_bank_igui_label[j] )
			{
				for (i = 0; i < g_lis_Lang.Count; i++) {
					//Update Text
					if ( (g_lis_Lang[i].Name == g_bank_igui_label[j].variableName)
				    && (g_lis_Lang[i].SEQ == 0) )
					{
						g_bank_igui_label[j].label.text = g_lis_Lang[i].sTEXT;
						g_bank_igui_label[j].setDynamicFontSize(g_lis_Lang[i].fDFS * aspect);
					}
					//Update DFS
					if ( (g_lis_Lang[i].VAR == g_bank_igui_label[j].variableName)
				    && (g_lis_Lang[i].SEQ == 0) )
					{
						g_bank_igui_label[j].setDynamicFontSize(g_lis_Lang[i].fDFS * aspect);
					}
				}
			}
		}
	}
	/// <summary>
	/// Uses the same matching and scaling as Update_Direct_Label_Change, applied to
	/// g_bank_igui_btn.
	/// </summary>
	private void Update_Direct_Button_Change ()
	{
		int i, j;
		
		float aspect = (float)Screen.width / (float)Screen.height / 1.777f;
		for (j = 0; j < g_bank_igui_btn.Length; j++) {
			if (g_bank_igui_btn[j] )
			{
				for (i = 0; i < g_lis_Lang.Count; i++) {
					//Update Text
					if ( (g_lis_Lang[i].Name == g_bank_igui_btn[j].variableName)
				    && (g_lis_Lang[i].SEQ == 0) )
					{
						g_bank_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
						g_bank_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * aspect);
						if (g_bank_igui_btn[j].variableName == "button96")
							print ("aaaaaaaaaaa");
					}
					//Update DFS
					if ( (g_lis_Lang[i].VAR == g_bank_igui_btn[j].variableName)
				    && (g_lis_Lang[i].SEQ == 0) )
					{
						g_bank_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS * aspect);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Turns each '~' into a newline, so "A~B~C" becomes A, newline, B, newline, C. A string with
	/// no '~', or an empty one, comes back unchanged, and null throws at Split.
	/// </summary>
	private string XML_TO_STRING_ADD_LineBreak (string strSource)
	{
		string strReturn;
		string[] strParaA = strSource.Split ('~');
		strReturn = strParaA [0];
		for (int i = 1; i < strParaA.Length; i++)
		{
			strReturn = strReturn + "\n" + strParaA[i];
		}
		return  strReturn;
	}

	public void button19_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(true);
		container3.setEnabled(false);
		image14.setEnabled(true);
		label62.setEnabled(true);
		container23.setEnabled(false);
	}
	public void button20_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		// label62 and image14 form one side of a two-state view and container23 the other; the
		// current visibility of label62 decides which side is shown next.
		if (label62.enabled)
		{
			label62.setEnabled (false);
			image14.setEnabled(false);
			container23.setEnabled(true);
		}
		else
		{
			image14.setEnabled(true);
			label62.setEnabled (true);
			container23.setEnabled(false);
		}
	}
	public void button21_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		container2.setEnabled(true);
		container5.setEnabled(false);
	}
	public void button22_ClickUp (iGUIButton caller)
	{
		// Each settings button cycles its GV_I entry and wraps. GV_I[13], [15], [14] and [12] go
		// 0, 1, 0, while GV_I[11] in button24 goes 0, 1, 2, 0. Because the check is a greater-than
		// on the int value, a value already past the limit also resets to 0.
		XML_DB.g_lis_GV_I[13].nValue ++;
		if ((int)XML_DB.g_lis_GV_I[13].nValue > 1)
			XML_DB.g_lis_GV_I[13].nValue = 0;
		setup_message_sound_update (true);
		XML_DB.SndEffect_Play (0);
	}
	public void button23_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[15].nValue ++;
		if ((int)XML_DB.g_lis_GV_I[15].nValue > 1)
			XML_DB.g_lis_GV_I[15].nValue = 0;
		setup_message_sound_update (true);
	}
	public void button24_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[11].nValue ++;
		if ((int)XML_DB.g_lis_GV_I[11].nValue > 2)
			XML_DB.g_lis_GV_I[11].nValue = 0;
		setup_message_sound_update (true);
	}
	public void button25_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[14].nValue ++;
		if ((int)XML_DB.g_lis_GV_I[14].nValue > 1)
			XML_DB.g_lis_GV_I[14].nValue = 0;
		setup_message_sound_update (true);
	}
	public void button26_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play (0);
		XML_DB.g_lis_GV_I[12].nValue ++;
		if ((int)XML_DB.g_lis_GV_I[12].nValue > 1)
			XML_DB.g_lis_GV_I[12].nValue = 0;
		setup_message_sound_update (true);
		
	}
}
