/*
 * Shows and resets the detail page for the car whose index is held in XML_DB.g_lis_GV_I[33], and
 * charges for a part purchase. CarDetail_Sel_Reset copies each stored nL_ level back into the
 * matching nSel_ field. CarDetail_Display_Update reads those nSel_ levels and the nB_ levels to
 * choose which tab, part text and buy, reset or alternate buttons are shown. CarDetail_Buying
 * checks the balances in XML_DB and deducts them, then saves. All three methods share state only
 * through the static XML_DB lists and g_n_Car_Detail_Sel, so the car index must be set before any
 * of them runs.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
	/// <summary>
	/// Makes every nSel_ selection of the current car equal to its stored nL_ value, so the page
	/// again shows the stored setup; CarDetail_Display_Update offers button102 only while an nL_
	/// and nSel_ pair differ.
	/// </summary>
	void CarDetail_Sel_Reset()
	{
		//Attention!!!!
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Engine;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Turbo;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Gears;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Wheels;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Brake;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Susp;
		
		//Weapons
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun)
		{
			// The gun is reapplied through Change_Car_Gun only when the selection actually differs
			// from nWD_L_Gun, so an unchanged gun is not rebuilt.
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun;
			Change_Car_Gun(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Gun);
		}
		
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher)
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher;
			// Same rule as the gun: Change_Car_MLauncher runs only when the launcher selection
			// changed.
			Change_Car_MLauncher(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Launcher);
		}
		
		// Mines and the six rocket kinds are copied unconditionally and trigger no follow-up call.
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Mine = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_AntiM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_LRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Ground = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;
		XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_Sel_Rocket_SRKM_Sky = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky;
	}
	
	/// <summary>
	/// Rebuilds the car detail page for tab _type: 0 weapons, 1 engine, 2 turbo, 3 gears, 4 wheels,
	/// 5 brake, 6 suspension, 7 paints. Tabs 1 to 6 search g_lis_cardetail for the entry at the
	/// selected level, fill label153 and choose buy or reset buttons. The arrow buttons are set
	/// last from that level.
	/// </summary>
	void CarDetail_Display_Update(int _type)
	{
		//Reset UI
		button90.style.normal.background = button90.style.onNormal.background;
		button91.style.normal.background = button91.style.onNormal.background;
		button92.style.normal.background = button92.style.onNormal.background;
		button93.style.normal.background = button93.style.onNormal.background;
		// Each tab button in this block returns to its onNormal look; the switch below gives only
		// the chosen tab its onHover look.
		button96.style.normal.background = button96.style.onNormal.background;
		button97.style.normal.background = button97.style.onNormal.background;
		button3.style.normal.background = button3.style.onNormal.background;
		button99.style.normal.background = button99.style.onNormal.background;
		
		//Apply detail
		if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nColor != -1)
		{
			// An nColor of -1 skips Change_Car_Skin, so the car keeps whatever skin it already
			// has.
			Change_Car_Skin(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nColor);
		}
		
		//Reset Container/label/button enabled/disabled
		g_n_Car_Detail_Sel = _type;

		// To Save Memory
		if( (_type>=1)&&(_type<7) )
		{
			// Part tabs 1 to 6 hide container33 and show container35; case 0 reverses this below,
			// and case 7 leaves both as they were.
			container33.setEnabled(false);
			container35.setEnabled(true);
			button95.setEnabled(false);
		}
		
		// These labels and images are switched back on at every call because case 7 turns them
		// off; without this they would stay hidden after leaving the paint tab.
		container36.setEnabled(false);
		label48.setEnabled(true);
		label47.setEnabled(true);
		label41.setEnabled(true);
		image126.setEnabled(true);
		image1.setEnabled(true);
		label39.setEnabled(true);
		label5.setEnabled(true);
		
		//Reset Parts
		string strDetail_Text = string.Empty;
		string strTitle_Text = string.Empty;
		
		string[] strDetail_Split;
		
		// Stays -1 for tabs 0 and 7, so neither arrow button is disabled for those tabs below.
		int nL_Val = -1;
		int nPrice_Text;
		int nPaint_Process;
		int nBuying;
		
		// button102 starts disabled on every call and is turned back on only in a part tab whose
		// selection is not above the nB_ level but differs from nL_.
		button102.setEnabled(false);
		
		switch(_type)
		{
			// Weapons tab: shows container33 instead of the part panel and builds no part text.
			case 0:
				//Weapons
				container33.setEnabled(true);
				container35.setEnabled(false);
				button95.setEnabled(false);
				button90.style.normal.background = button90.style.onHover.background;
				break;
			case 1:
				// nL_Val keeps the selected engine level for the arrow checks after the switch.
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine;
				
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					// An entry matches on part type nT and level nLv. The loop does not stop at a
					// match, so the last matching entry sets the text and buttons. With no match,
					// label153 and the buy controls keep their previous state.
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						// strContent holds '_'-separated values. The engine text reads only field
						// 0, so a content string of "180_x" shows 180 km/h.
						strDetail_Split = strDetail_Text.Split('_');
						
						// Levels are stored from 0, so the shown level is one higher: nSel_Engine
						// 2 is displayed as 3.
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 2) + " "
						+ strDetail_Split[0] + " km/h" + "\n";
						
						label153.label.text = strTitle_Text;
						
						// A selected level above the nB_Engine level gets the purchase controls.
						// Otherwise the buy controls are hidden.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Engine)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							//Check Buying Button EnableEnable==0 -> can buy.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							// button103 shows the full nP price formatted "c0", currency with no
							// decimals. This option uses half of nP with integer division, so nP
							// 1501 shows 750. That is the same halving CarDetail_Buying applies
							// for _buyT 1.
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								// With EnB equal to 1 only button142 is offered, and the label and
								// both buy buttons are hidden again.
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								// Otherwise the buy buttons stay visible and
								// CarDetail_Check_enough_money receives the current tab index just
								// stored in g_n_Car_Detail_Sel.
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							// Level at or below nB_Engine: nothing to buy, so all purchase
							// controls including button142 are hidden.
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							//Reset button
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Engine != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Engine)
							{
								// The reset button appears only when the selection differs from
								// the stored nL_Engine level.
								button102.setEnabled(true);
							}
						}
					}
				}
				button91.style.normal.background = button91.style.onHover.background;
				break;
			case 2:
				// Turbo follows the engine flow with its own nSel_Turbo, nB_Turbo and nL_Turbo
				// fields.
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo;
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						strDetail_Split = strDetail_Text.Split('_');
						
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						// Turbo text reads fields 0 and 2 of strContent, so the content string
						// needs at least three '_'-separated parts or indexing throws.
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 6) + " "
						+ strDetail_Split[0] + "%" + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 7) + " "
						+ strDetail_Split[2] + "\n";
						
						label153.label.text = strTitle_Text;
						
						// Same purchase rule as the engine tab, compared against nB_Turbo.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Turbo)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Turbo != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo)
							{
								button102.setEnabled(true);
							}
						}
					}
				}
				button92.style.normal.background = button92.style.onHover.background;
				break;
			case 3:
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears;
				// For gears, wheels, brake and suspension the tab highlight is set before the loop
				// instead of after it. Only the final look is drawn, so the order does not change
				// what is shown.
				button93.style.normal.background = button93.style.onHover.background;
				
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						strDetail_Split = strDetail_Text.Split('_');
						
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						// Gears list five values, fields 0 to 4, each prefixed with the same text
						// entry and its index, so the content string needs five parts.
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 11) + "[0]: "
						+ strDetail_Split[0] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 11) + "[1]: "
						+ strDetail_Split[1] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 11) + "[2]: "
						+ strDetail_Split[2] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 11) + "[3]: "
						+ strDetail_Split[3] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 11) + "[4]: "
						+ strDetail_Split[4] + "\n";
						
						label153.label.text = strTitle_Text;
						
						// Same purchase rule, compared against nB_Gears.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Gears)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							
							//Check Buying Button EnableEnable==0 -> can buy.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							//Reset button
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Gears != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Gears)
							{
								button102.setEnabled(true);
							}
						}
					}
				}
				break;
			case 4:
				// Wheels use one field, text entry 13, and the nSel_Wheels, nB_Wheels and
				// nL_Wheels fields.
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels;
				button96.style.normal.background = button96.style.onHover.background;
				
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						strDetail_Split = strDetail_Text.Split('_');
						
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 13) + " "
						+ strDetail_Split[0] + "\n";
						
						label153.label.text = strTitle_Text;
						
						// Same purchase rule, compared against nB_Wheels.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Wheels)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							
							//Check Buying Button EnableEnable==0 -> can buy.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							//Reset button
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Wheels != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels)
							{
								button102.setEnabled(true);
							}
						}
					}
				}
				break;
			case 5:
				// Brake uses one field, text entry 15, and the nSel_Brake, nB_Brake and nL_Brake
				// fields.
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake;
				button97.style.normal.background = button97.style.onHover.background;
				
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						strDetail_Split = strDetail_Text.Split('_');
						
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 15) + " "
						+ strDetail_Split[0] + "\n";
						
						label153.label.text = strTitle_Text;
						
						// Same purchase rule, compared against nB_Brake.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Brake)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							
							//Check Buying Button EnableEnable==0 -> can buy.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							//Reset button
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Brake != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Brake)
							{
								button102.setEnabled(true);
							}
						}
					}
				}
				break;
			case 6:
				// Suspension uses the nSel_Susp, nB_Susp and nL_Susp fields.
				nL_Val = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp;
				button3.style.normal.background = button3.style.onHover.background;
				
				//First Label display show
				for(int i=0; i < XML_DB.g_lis_cardetail.Count; i++)
				{
					if(XML_DB.g_lis_cardetail[i].nT == _type && (int)XML_DB.g_lis_cardetail[i].nLv  == XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp)
					{
						strDetail_Text = XML_DB.g_lis_cardetail[i].strContent;
						strDetail_Split = strDetail_Text.Split('_');
						
						nPrice_Text = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp + 1;
						strTitle_Text = XML_Get_ITEM_Text("label6", 0) + " " + nPrice_Text + "\n";
						// Suspension reads three fields with text entries 17, 18 and 19, so the
						// content string needs three parts.
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 17) + " "
						+ strDetail_Split[0] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 18) + " "
						+ strDetail_Split[1] + "\n";
						strTitle_Text = strTitle_Text + XML_Get_ITEM_Text("label6", 19) + " "
						+ strDetail_Split[2] + "\n";
						
						label153.label.text = strTitle_Text;
						
						// Same purchase rule, compared against nB_Susp.
						if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp > XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nB_Susp)
						{
							label150.setEnabled(true);
							button103.setEnabled(true);
							button104.setEnabled(true);
							button102.setEnabled(false);
							
							//Check Buying Button EnableEnable==0 -> can buy.
							button103.label.text = XML_Get_ITEM_Text("button103", 0) + "\n( " + ((int)XML_DB.g_lis_cardetail[i].nP).ToString("c0") + " )";
							nBuying = XML_DB.g_lis_cardetail[i].nP/2;
							button104.label.text = XML_Get_ITEM_Text("button104", 0) + "\n( " + (nBuying).ToString("c0") + " & ADc: " + "5" + " )";
							
							//Enable Repair Button - have to be check over amount. first...
							//Check EnableEnable and decide button displayable.
							if(XML_DB.g_lis_cardetail[i].EnB == 1)
							{
								button142.setEnabled(true);
								label150.setEnabled(false);
								button103.setEnabled(false);
								button104.setEnabled(false);
							}
							else
							{
								button142.setEnabled(false);
								CarDetail_Check_enough_money(g_n_Car_Detail_Sel);
							}
						}
						else
						{
							label150.setEnabled(false);
							button103.setEnabled(false);
							button104.setEnabled(false);
							
							button142.setEnabled(false);
							//Reset button
							if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nL_Susp != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nSel_Susp)
							{
								button102.setEnabled(true);
							}
						}
					}
				}
				break;
			case 7:
				// Paint tab: hides the part labels and images re-enabled near the top of this
				// method, and builds no part text.
				button99.style.normal.background = button99.style.onHover.background;
				
				label48.setEnabled(false);
				label47.setEnabled(false);
				label41.setEnabled(false);
				image126.setEnabled(false);
				image1.setEnabled(false);
				label39.setEnabled(false);
				label5.setEnabled(false);
				//Paints
				break;
		}
		
		//Attention!!!! cardetail values and xml be different!!
		//When occured this problem, xml levels plus +1.
		//Reset Arrow Button
		button100.setEnabled(true);
		// Both arrows are enabled first; then at most one is disabled, depending on the level and
		// the Get_Max_CarDetail_Parts count for this tab. With 5 levels, level 0 disables
		// button100 and level 4 disables button101.
		button101.setEnabled(true);
		int nMax_Val = XML_DB.Get_Max_CarDetail_Parts(_type);
		//XML Level -1, button Level +1
		if (nL_Val == 0)
		{
			button100.setEnabled(false);
		}
		else if (nL_Val == (nMax_Val - 1))
		{
			button101.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Charges for a purchase and reports success. Type 0 takes _Amount from g_lis_GV_I[0]. Type 1
	/// takes half of _Amount from g_lis_GV_I[0] plus g_lis_BaseValue_I[10] from g_lis_GV_I[22]. Any
	/// other type returns false and changes nothing.
	/// </summary>
	bool CarDetail_Buying(int _buyT, int _Amount)
	{
		if(_buyT == 0)
		{
			// The check comes before any deduction, so on false nothing is subtracted and nothing
			// is saved.
			if(XML_DB.g_lis_GV_I[0].nValue >= _Amount)
			{
				XML_DB.g_lis_GV_I[0].nValue -= (ObscuredInt)_Amount;
				
				//Save to xml (PC)
				XML_DB.GV_Save();
				// After a successful deduction the values are written by GV_Save before the
				// on-screen amount is refreshed.
				Update_Label_money_now();
				
				//Return true : OK
				return true;
			}
			else
			{
				//Return false : Not enough money
				return false;
			}
		}
		else if(_buyT == 1)
		{
			// Both balances are checked before either is changed, so a shortfall in one leaves
			// both untouched. The half uses integer division.
			if( (XML_DB.g_lis_GV_I[0].nValue >= (_Amount)/2)&&
			    (XML_DB.g_lis_GV_I[22].nValue >= XML_DB.g_lis_BaseValue_I[10].nValue) )
			{
				// For _Amount 1501 this deducts 750 from g_lis_GV_I[0], the same half shown on
				// button104.
				XML_DB.g_lis_GV_I[0].nValue -= (ObscuredInt)((_Amount) / 2);
				XML_DB.g_lis_GV_I[22].nValue -= (ObscuredInt)(XML_DB.g_lis_BaseValue_I[10].nValue);
				
				//Save to xml (PC)
				XML_DB.GV_Save();
				Update_Label_money_now();

				//Return true : OK
				return true;
			}
			else
			{
				//Return false : Not enough money
				return false;
			}
		}
		else
		{
			// Unknown purchase types fail without touching any balance.
			return false;
		}
	}
}
