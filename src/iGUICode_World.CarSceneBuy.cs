/*
 * Runs the garage purchase screen for cars and tracks inside the iGUICode_World partial class.
 * Car_Action and Scene_Action each take an action string and a price-type string, and both are
 * compared against entries of XML_DB.g_lis_BaseValue_S. One action value writes the price onto a
 * buy button's label. It then sets which buttons are enabled or passive from the item's nLock
 * flag, its EnB flag and the balances in XML_DB.g_lis_GV_I. The other action value checks the same
 * balances, deducts the price, clears the lock, increments a counter and saves through
 * XML_DB.GV_Save. After that attempt, each method calls itself with the display action. Prices are
 * underscore-separated strings, parsed with int.Parse every time they are used.
 */
using UnityEngine;
using iGUI;


///////////////////////////////////////////////////////
/////  iGUI Main
///////////////////////////////////////////////////////
public partial class iGUICode_World : MonoBehaviour {
	
    /// <summary>
    /// Works on the car whose index is held in g_lis_GV_I[33]. That index is used in both g_lis_Car
    /// (prices, EnB) and lis_CarData (nLock), so both lists must be long enough to contain it. An
    /// _actType matching neither BaseValue_S[79] nor BaseValue_S[114] does nothing.
    /// </summary>
    void Car_Action(string _actType,string _PriceType){ 
        string[] split ; string Text ;
        int nPrice,nPrice2,nPrice3;
        string L_sPrice_PLAY;
        // Display branch: the label text is written first, whatever the lock state, and the
        // control states are set afterwards.
        if(_actType == XML_DB.g_lis_BaseValue_S[79].sValue){
            Text = XML_Get_ITEM_Text("button66",0);
            // PriceT0 holds three underscore parts. For example, "900_4_2" shows $900, then the
            // separator string from BaseValue_S[70], then 4, then FBs: 2. A string with fewer than
            // three parts throws IndexOutOfRangeException at split[2].
            if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){ 	L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT0;	split = L_sPrice_PLAY.Split('_');	 button66.label.text = Text + " $" + split[0] + XML_DB.g_lis_BaseValue_S[70].sValue + split[1]+ " FBs: " + split[2];}
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){ L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT1;	split = L_sPrice_PLAY.Split('_');   button67.label.text = Text + " $" + split[0] + XML_DB.g_lis_BaseValue_S[70].sValue + split[1];}
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[183].sValue){ 								button67.label.text = Text + " $" + (XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price);}
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue) 	button66.label.text = Text + " " + (XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price).ToString("c0");
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue) { 
                // Only the first part is parsed, so that it can be currency-formatted; the second
                // part is shown as raw text. A non-numeric first part makes int.Parse throw
                // FormatException.
                L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price_PLAY; 	split = L_sPrice_PLAY.Split('_');	 nPrice = int.Parse (split[0]);
			    button67.label.text = Text + " " + nPrice.ToString("c0")+ XML_DB.g_lis_BaseValue_S[70].sValue + split[1];
            }
            // An nLock of 0 turns off every buy control and button31. Values other than 0 and 1
            // match none of the three blocks, so the control states stay as they were.
            if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock == 0){ 
                button31.setEnabled(false);button66.setEnabled(false);button67.setEnabled(false);label122.setEnabled(false);button32.setEnabled(false);
            }
            // Locked with EnB set to 1: only button31 is enabled, and every buy control stays off.
            if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock == 1 && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].EnB == 1){ 
                button31.setEnabled(true);	button66.setEnabled(false);button67.setEnabled(false);label122.setEnabled(false); button32.setEnabled(false);
            }
            // Locked with EnB set to 0 is the buy path. button32 is enabled unless
            // g_b_Hide_Add_Button is set. The buy button matching _PriceType is enabled but starts
            // passive. It becomes active only when each balance covers its part of the price.
            if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock == 1 && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].EnB == 0){
                button31.setEnabled(false);	if(!g_b_Hide_Add_Button){	button32.setEnabled(true);}
                if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue){
                    button66.setEnabled(true); button66.passive = true;
                    // The Price > 0 check means a zero-priced car never becomes active. Example:
                    // balance 1200 and Price 1000 makes it active; balance 900 leaves it passive.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price > 0){ 	button66.passive = false;}
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
                    button67.passive = true;button67.setEnabled(true);label122.setEnabled(true);
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price_PLAY; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    // Both balances must cover their parts. With Price_PLAY "500_3", GV_I[0]=800
                    // and GV_I[22]=2, the second check fails and button67 stays passive.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 	button67.passive = false;
                        // label122 follows button66's enabled flag only when button67 has just
                        // become active. Otherwise it keeps the enabled state set three lines
                        // above.
                        if(button66.enabled){ label122.setEnabled(true);
                        }else{ label122.setEnabled(false);}
                    }
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
                    button66.setEnabled(true); button66.passive = true;
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT0; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);nPrice3=int.Parse (split[2]);
                    // Three balances are checked, GV_I[0], GV_I[22] and GV_I[23], against the
                    // three PriceT0 parts in order. The first part must also be above zero.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && (int)XML_DB.g_lis_GV_I[23].nValue >= nPrice3 && nPrice > 0){ 	button66.passive = false;}
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
                    button67.passive = true;button67.setEnabled(true);label122.setEnabled(true);
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT1; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 	button67.passive = false;
                        if(button66.enabled){ label122.setEnabled(true);
                        }else{ label122.setEnabled(false);}
                    }
                }
            }
        }
        // Purchase branch. button32 is enabled here before the lock is checked, so this happens
        // even for an unlocked car.
        if(_actType == XML_DB.g_lis_BaseValue_S[114].sValue){
            if(!g_b_Hide_Add_Button){	button32.setEnabled(true);}
            if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock == 1){ 
                // These conditions mirror the display branch, so a purchase goes through only when
                // the matching buy button would have been active.
                if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue && (int)XML_DB.g_lis_GV_I[0].nValue >= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price > 0){ 
                    // The balance is deducted and the lock cleared before GV_Save, so the saved
                    // state includes both. RankInputShow(2) runs only after the save.
                    XML_DB.g_lis_GV_I[0].nValue -= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price;
                    XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock = 0;
                    // g_lis_GV_I[29] is incremented once per successful car purchase, whichever
                    // price type was used.
                    XML_DB.g_lis_GV_I[29].nValue++;
                    XML_DB.GV_Save();
                    RankInputShow(2);
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].Price_PLAY; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    // Example: Price_PLAY "500_3" with balances 800 and 5 leaves 300 and 2 after
                    // the deduction.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock = 0;XML_DB.g_lis_GV_I[29].nValue++;XML_DB.GV_Save();
                        RankInputShow(2);
                    }
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT0; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);nPrice3=int.Parse (split[2]);
                    // All three balances must cover their parts before any of them is deducted, so
                    // a failed check leaves every balance unchanged.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && (int)XML_DB.g_lis_GV_I[23].nValue >= nPrice3 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;
                        XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.g_lis_GV_I[23].nValue -= nPrice3;
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock = 0;XML_DB.g_lis_GV_I[29].nValue++;XML_DB.GV_Save();
                        RankInputShow(2);
                    }
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[33].nValue].PriceT1; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.lis_CarData[XML_DB.g_lis_GV_I[33].nValue].nLock = 0;XML_DB.g_lis_GV_I[29].nValue++;XML_DB.GV_Save();
                        RankInputShow(2);
                    }
                }
                // Runs after every purchase attempt, successful or not. It re-enters the display
                // branch with the same _PriceType, so labels and enabled/passive flags reflect the
                // new balances and nLock. The recursion stops after one level because the display
                // action never reaches this line.
                Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
                Update_Label_money_now();
                sel_car();
            }
        }
    }
	/// <summary>
	/// Mirrors Car_Action for the track whose index is held in g_lis_GV_I[51]. It uses g_lis_Scene
	/// and lis_SceneData, buttons 68 and 69 with label123, and button17, button18 and button16 as
	/// companion controls. There is no BaseValue_S[183] label case here.
	/// </summary>
	void Scene_Action(string _actType,string _PriceType){ 
            string[] split ; string Text ;
            int nPrice,nPrice2,nPrice3;
            string L_sPrice_PLAY;
            if(_actType == XML_DB.g_lis_BaseValue_S[79].sValue){
                Text = XML_Get_ITEM_Text("button68",0);
            // Same three-part PriceT0 label as for cars; a string with fewer than three parts
            // throws IndexOutOfRangeException.
            if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){ 	L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT0;	split = L_sPrice_PLAY.Split('_');	 button68.label.text = Text + " $" + split[0] + XML_DB.g_lis_BaseValue_S[70].sValue + split[1]+ " FBs: " + split[2];}
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){ L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT1;	split = L_sPrice_PLAY.Split('_');	 button69.label.text = Text + " $" + split[0] + XML_DB.g_lis_BaseValue_S[70].sValue + split[1];}
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue) 	button68.label.text = Text + " " + (XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price).ToString("c0");
            else if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue) { L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price_PLAY;	split = L_sPrice_PLAY.Split('_');	 nPrice = int.Parse (split[0]);
				button69.label.text = Text + " " + nPrice.ToString("c0")+ XML_DB.g_lis_BaseValue_S[70].sValue + split[1];
            }
            // Unlike the car screen, button16 is also toggled here: it is enabled only when nLock
            // is 0 and disabled in both locked cases.
            if(XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock == 0){ button17.setEnabled(false);button68.setEnabled(false);button69.setEnabled(false);label123.setEnabled(false); button18.setEnabled(false); button16.setEnabled(true);}
            if(XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].EnB == 1){ button17.setEnabled(true);button68.setEnabled(false);button69.setEnabled(false);label123.setEnabled(false);button18.setEnabled(false);button16.setEnabled(false);}
            // Locked with EnB set to 0 is the buy path: button17 and button16 are turned off, and
            // button18 is turned on unless g_b_Hide_Add_Button is set.
            if(XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].EnB == 0){ button17.setEnabled(false);if(!g_b_Hide_Add_Button){ button18.setEnabled(true);} button16.setEnabled(false);
                if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue){
                    button68.setEnabled(true); button68.passive = true;
                    // Same zero-price rule as for cars: a Price of 0 keeps button68 passive
                    // whatever the balance.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price > 0){ 	button68.passive = false;}
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
                    button69.passive = true;button69.setEnabled(true);label123.setEnabled(true);
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price_PLAY; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    // Example: Price_PLAY "300_1" with balances 300 and 1 activates button69,
                    // because the checks use >=.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 	button69.passive = false;
                        if(button68.enabled){ label123.setEnabled(true);
                        }else{ label123.setEnabled(false);}
                    }
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
                    button68.setEnabled(true);button68.passive = true;
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT0; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);nPrice3=int.Parse (split[2]);
                    // All three balances must reach their parts, and the first part must be
                    // positive, before button68 becomes active.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && (int)XML_DB.g_lis_GV_I[23].nValue >= nPrice3 && nPrice > 0){ 	button68.passive = false;}
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
                    button69.passive = true;button69.setEnabled(true);label123.setEnabled(true);
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT1; 	split = L_sPrice_PLAY.Split('_');	 
				    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 	button69.passive = false;
                        if(button68.enabled){ label123.setEnabled(true);
                        }else{ label123.setEnabled(false);}
                    }
                }
            }
        }
		// Here the nLock check is part of the action condition, so for an unlocked track nothing
		// runs, not even the refresh at the end.
		if(_actType == XML_DB.g_lis_BaseValue_S[114].sValue && XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock == 1){ 
                if(_PriceType == XML_DB.g_lis_BaseValue_S[80].sValue && (int)XML_DB.g_lis_GV_I[0].nValue >= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price > 0){ 
                    XML_DB.g_lis_GV_I[0].nValue -= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price;
                    XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock = 0;
                    // g_lis_GV_I[30] counts track purchases. sel_track_show_map runs before
                    // GV_Save, and RankInputShow(1) runs last.
                    XML_DB.g_lis_GV_I[30].nValue++;
                    sel_track_show_map();
                    XML_DB.GV_Save();
                    RankInputShow(1);
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[81].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].Price_PLAY; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    // Example: Price_PLAY "500_3" with balances 800 and 5 leaves 300 and 2, then
                    // the track is unlocked and saved.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock = 0;XML_DB.g_lis_GV_I[30].nValue++;
                        sel_track_show_map();
                        XML_DB.GV_Save();
                        RankInputShow(1);
                    }
                }
                if(_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT0; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);nPrice3=int.Parse (split[2]);
                    // The three balances are deducted only together; if any check fails, none of
                    // them changes.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && (int)XML_DB.g_lis_GV_I[23].nValue >= nPrice3 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;
                        XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.g_lis_GV_I[23].nValue -= nPrice3;
                        XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock = 0;XML_DB.g_lis_GV_I[30].nValue++;
                        sel_track_show_map();
                        XML_DB.GV_Save();
                        RankInputShow(1);
                    }
            }
            if(_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue){
                    L_sPrice_PLAY = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[51].nValue].PriceT1; 	split = L_sPrice_PLAY.Split('_');	 
                    nPrice = int.Parse (split[0]); nPrice2=int.Parse (split[1]);
                    // PriceT1 uses only its first two parts, so any third part in the string is
                    // ignored here.
                    if((int)XML_DB.g_lis_GV_I[0].nValue >= nPrice && (int)XML_DB.g_lis_GV_I[22].nValue >= nPrice2 && nPrice > 0){ 
                        XML_DB.g_lis_GV_I[0].nValue -= nPrice;XML_DB.g_lis_GV_I[22].nValue -= nPrice2;
                        XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[51].nValue].nLock = 0;XML_DB.g_lis_GV_I[30].nValue++;
                        sel_track_show_map();
                        XML_DB.GV_Save();
                        RankInputShow(1);
                    }
                }
                // Refreshes the display branch after any purchase attempt on a locked track, so
                // the buttons reflect the new balances and nLock.
                Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,_PriceType);
                Update_Label_money_now();
            }
        }
    }
