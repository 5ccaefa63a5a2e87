/*
 * Drives the car-select, track-select, ranking-list and record-input screens of the world menu.
 * Each refresh method reads a current index or mode from the shared global list XML_DB.g_lis_GV_I:
 * entry 33 holds the car, 51 the track, 50 the race mode and 24 the ranking type. It then reads
 * the per-item tables lis_CarData and lis_SceneData, toggles iGUI widgets and fills labels. Click
 * handlers, Sel_Track_Prev and Sel_Track_Slider change the stored index first and then call the
 * matching refresh, so the refresh sees the new value. Several paths end with
 * Update_Label_money_now, and the ranking refresh saves the globals with GV_Save after starting
 * GetIndvDailyTotal with per-type arguments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using iGUI;

using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {

/// <summary>
/// Rebuilds the car-select panel for the car index in global entry 33: it sets the arrow visibility
/// at the list ends, the localized name, the speed text and the lock state.
/// </summary>
void sel_car(){
	string myTex;
	
	int n=(int)XML_DB.g_lis_GV_I[33].nValue;
	
	image142.setEnabled(true);
	image264.setEnabled(true);
	image143.setEnabled(true);
	image265.setEnabled(true);
	// At index 0 or below there is no earlier car, so the previous-arrow pair is hidden.
	if ((int)XML_DB.g_lis_GV_I[33].nValue<=0){
		image142.setEnabled(false);
		image264.setEnabled(false);
	}
	// Example: with 5 cars and index 4, the check is 4+1 >= 5, so the next-arrow pair is hidden.
	if ((int)XML_DB.g_lis_GV_I[33].nValue+1>= XML_DB.lis_CarData.Count ){
		image143.setEnabled(false);
		image265.setEnabled(false);
			
	}		
	myTex= "car/car_c_0"+XML_DB.lis_CarData[n].nID.ToString();

	
		// Any language value other than "BIG5" or "GB" falls back to the English name field.
		if (XML_DB.g_str_Lang=="BIG5") {
			label47.label.text=XML_DB.g_lis_Car[n].nam_big5;
		} else if (XML_DB.g_str_Lang=="GB") {
			label47.label.text=XML_DB.g_lis_Car[n].nam_gb;
		} else {
			label47.label.text=XML_DB.g_lis_Car[n].nam_eng;
		}
		
	
	int nSpeed=XML_DB.lis_CarData[n].nSpeed;
	label39.label.text = nSpeed.ToString()+ " km/h";
	
	
	 myTex= "car/star_"+XML_DB.lis_CarData[n].nAcc.ToString();
	
	// A locked car (nLock 1) disables both action buttons and shows the image146 overlay; any
	// other lock value enables the buttons and hides the overlay.
	if (XML_DB.lis_CarData[n].nLock==1) {
		button30.setEnabled(false);
		image146.setEnabled(true);
		button74.setEnabled(false);
	} else {
		button30.setEnabled(true);
		image146.setEnabled(false);
		button74.setEnabled(true);
	}
	
	Update_Label_money_now();
}

/// <summary>
/// Rebuilds the track panel for the scene index in global entry 51. It fills a different label
/// group for mode 1, 2 or 3 from entry 50; for any other mode it skips the labels but still updates
/// the map, rank badge and lock state.
/// </summary>
void sel_track_show_map() {
int myScene;
string myTex;
string myCaption;
string[] myPrize;

	myScene=g_nTrackStart;
	myScene=(int)XML_DB.g_lis_GV_I[51].nValue;
	
	image108.setEnabled(true);
	image262.setEnabled(true);
	image109.setEnabled(true);
	image263.setEnabled(true);
	if (myScene==0){
		image108.setEnabled(false);
		image262.setEnabled(false);
	}
	// The next-arrow pair is hidden once the index reaches the last scene, Count-1.
	if (myScene >=XML_DB.lis_SceneData.Count-1){
		image109.setEnabled(false);
		image263.setEnabled(false);
	}
	
	
    string my_Dim="none";
	// Scenes alternate in blocks of three: myScene%6 from 0 to 2 takes text item 2, and 3 to 5
	// takes item 3. For example, scene 7 gives 7%6 = 1, which is item 2.
	if ((myScene%6)<3 ) {
		my_Dim=XML_Get_ITEM_Text("label20",2);
	} else {
		my_Dim=XML_Get_ITEM_Text("label20",3);
	}
	
	
	if ((int)XML_DB.g_lis_GV_I[50].nValue==1) {
		
			// Ranks below 4 show the caption followed by the rank number; rank 4 and above show
			// the alternative caption instead.
			if (XML_DB.lis_SceneData[myScene].nRank<4) {
				label21.label.text=XML_Get_ITEM_Text("label21",0)+" "+XML_DB.lis_SceneData[myScene].nRank;
			} else {
				label21.label.text=XML_Get_ITEM_Text("label21",1);
			}
			// PrizeType0 must split on '_' into at least four parts: three prize values and a
			// suffix that is appended to each of them.
			myPrize=XML_DB.g_lis_Scene[myScene].PrizeType0.Split('_');
			// The displayed track number is 1-based, so index 0 is shown as 1.
			label20.label.text=XML_Get_ITEM_Text("label20",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(((int)XML_DB.g_lis_GV_I[51].nValue)+1).ToString()+"  "+my_Dim;

			label23.label.text=myPrize[0]+myPrize[3];
			label24.label.text=myPrize[1]+myPrize[3];
			label25.label.text=myPrize[2]+myPrize[3];
			// label58 defaults to "3". The switch sets 1 for scenes 0–1, 2 for scenes 2–4 and 3
			// for scenes 5–7; any scene above 7 keeps the default.
			label58.label.text="3";
			switch (myScene){
				case 0:
					label58.label.text="1";
					break ;
				case 1:
					label58.label.text="1";
					break ;
				case 2:
					label58.label.text="2";
					break ;
				case 3:
					label58.label.text="2";
					break ;
				case 4:
					label58.label.text="2";
					break ;
				case 5:
					label58.label.text="3";
					break ;
				case 6:
					label58.label.text="3";
					break ;
				case 7:
					label58.label.text="3";
					break ;
		}
	} else if((int)XML_DB.g_lis_GV_I[50].nValue==2) {
			label26.label.text=XML_Get_ITEM_Text("label26",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(((int)XML_DB.g_lis_GV_I[51].nValue)+1).ToString()+"  "+my_Dim;
			// A stored score of 0 is treated as no recorded time and shows dashes; any other value
			// is formatted by Int_2_Time.
			if (XML_DB.lis_SceneData[myScene].nScore2 != 0) {
				label29.label.text= XML_DB.Int_2_Time(XML_DB.lis_SceneData[myScene].nScore2);
			} else {
				label29.label.text=" - - - ";
			}

			// PrizeType1 needs at least two '_' parts: part 0 is shown with an "M" suffix and part
			// 1 follows the caption.
			myPrize=XML_DB.g_lis_Scene[myScene].PrizeType1.Split('_');
			label31.label.text=myPrize[0]+"M";
			myCaption=XML_Get_ITEM_Text("LB_T_32",0);
			label32.label.text=myCaption+": "+myPrize[1];
		
			
		} else if((int)XML_DB.g_lis_GV_I[50].nValue==3) {
			label33.label.text=XML_Get_ITEM_Text("label33",0)+" : "+XML_Get_ITEM_Text("label20",1)+" "+(((int)XML_DB.g_lis_GV_I[51].nValue)+1).ToString()+"  "+my_Dim;
			
			if (XML_DB.lis_SceneData[myScene].nScore3 != 0) {
				label35.label.text=XML_DB.Int_2_Time(XML_DB.lis_SceneData[myScene].nScore3);
			} else {
				label35.label.text=" - - - ";
			}
			
			
			// PrizeType2 is read in the opposite order to mode 2: part 1 goes to label36 and part
			// 0 to label37.
			myPrize=XML_DB.g_lis_Scene[myScene].PrizeType2.Split('_');
			myCaption=XML_Get_ITEM_Text("LB_T_36",0);
			label36.label.text=myCaption+": "+myPrize[1];
			myCaption=XML_Get_ITEM_Text("LB_T_37",0);
			label37.label.text= myCaption+ ": "+ myPrize[0];
		}
	
	int myRepeat;

	myRepeat=((int)(XML_DB.lis_SceneData[myScene].nID))%16;

	
	// The map texture is loaded from Resources under "map/" plus the scene's map name; the `as
	// Texture` cast yields null if the asset is missing.
	myTex = "map/"+ XML_DB.g_lis_Scene[myScene].PosMapName;	
	image115.image =Resources.Load(myTex) as 	Texture;

	// The rank badge "track/rank_N" appears only in mode 1 with a rank below 4; otherwise it is
	// hidden.
	if (XML_DB.lis_SceneData[myScene].nRank<4 && (int)XML_DB.g_lis_GV_I[50].nValue==1) {
			myTex = "track/rank_"+XML_DB.lis_SceneData[myScene].nRank.ToString();
			image113.image =Resources.Load(myTex) as 	Texture;
			image113.setEnabled(true);
	} else {
			image113.setEnabled(false);			
	}
		
		
	

	myScene=(int)XML_DB.g_lis_GV_I[51].nValue;
	// A locked scene (nLock 1) shows the image104 overlay and disables button16.
	if (XML_DB.lis_SceneData[myScene].nLock==1) {
		image104.setEnabled(true);
	} else {
		image104.setEnabled(false);
	}
	
	myScene=(int)XML_DB.g_lis_GV_I[51].nValue;
	if (XML_DB.lis_SceneData[myScene].nLock==1) {
		button16.setEnabled(false);
	} else {
		button16.setEnabled(true);
	}
	
	
	Update_Label_money_now();
}



public void image5_Click(iGUIImage caller){XML_DB.SndEffect_Play(0);}

public void image8_Click(iGUIImage caller){Buy_Car();}

/// <summary>
/// Loads a scene by build index asynchronously and swaps container15 for the container22 loading
/// screen. Each frame it copies progress × 100 into progressBar1 until isDone, so a progress of
/// 0.45 shows as 45.
/// </summary>
IEnumerator NewLevel(int _nLevel) {
		
		AsyncOperation async = Application.LoadLevelAsync(_nLevel);
		container15.setEnabled(false);
		container22.setEnabled(true);
		while (!async.isDone) {
			float fRate = async.progress * 100;
			progressBar1.value =(int)fRate;
			yield return null;
		}
}

/// <summary>
/// Puts the list controls into passive mode, resets the scroll position and hides all rows. It then
/// chooses a header and GetIndvDailyTotal arguments from the ranking type in entry 24. Type 0 and
/// unknown types start no request.
/// </summary>
void Update_Rank_Sel_Type_Image_data() {

		dropDownList1.passive =true ;
		button47.passive =true ;
		button48.passive =true ;
		button49.passive =true ;
		image233.setEnabled(true);
		label17.label.text=g_str_LB_T_17_0;
		scrollView2.setVerticalScrollPosition(0);
	int i;
	// Rows are hidden up front so entries from the previous type do not stay visible; the three
	// row arrays must hold at least g_n_LimitScore items.
	for (i=0;i<g_n_LimitScore;i++) {
		g_rank_iGUI_Name[i].setEnabled(false);
		g_rank_iGUImage[i].setEnabled(false);
		g_rank_iGUI_Value[i].setEnabled(false);
	}
		label78.setEnabled(false);
	
	switch ((int)XML_DB.g_lis_GV_I[24].nValue) {
		case 0: //Rank_Summmary
		break;

		case 1: //my_rank_per_hour
			label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
			// label78 is shown again only for types 1 and 2, after being hidden above.
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[155].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));			
		break;

		case 2: //my_rank_per_day
			label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
			label78.setEnabled(true);
			StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[156].sValue, XML_DB.g_lis_BaseValue_S[173].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));						
		break;
		
		case 3: //Top_rank_daily_scenes
			label79.label.text=XML_Get_ITEM_Text("LB_T_79",1);
			StartCoroutine(GetIndvDailyTotal("TScenes", XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));				
		break;
		
		case 4: //Top_rank_daily_coins
			label79.label.text=XML_Get_ITEM_Text("LB_T_79",2);
			StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[172].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));				
		break;
		
		case 5: //Top_rank_daily_points
			label79.label.text=XML_Get_ITEM_Text("LB_T_79",3);
			StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[199].sValue, XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));				
		break;

		case 6: //Top_rank_weekly_scenes
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",4);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[149].sValue,  XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue)); break;
		
		case 7: //Top_rank_weekly_coins
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",5);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[150].sValue,  XML_DB.g_lis_BaseValue_S[170].sValue, XML_DB.g_lis_BaseValue_S[171].sValue));				
		break;

		case 8: //my_rank_per_day_scene
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",3);				
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[159].sValue, XML_DB.g_lis_BaseValue_S[160].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));	
				break;

		case 9: //my_rank_per_week_scene
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",4);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[162].sValue, XML_DB.g_lis_BaseValue_S[163].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;

		case 10: //my_rank_per_month_scene
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",5);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[164].sValue, XML_DB.g_lis_BaseValue_S[165].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;

		case 11: //my_rank_per_year_scene
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",2);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[166].sValue, XML_DB.g_lis_BaseValue_S[167].sValue, XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;

		case 12: //my_rank_all_scene
				label79.label.text=XML_Get_ITEM_Text("LB_T_79",1);
				StartCoroutine(GetIndvDailyTotal(XML_DB.g_lis_BaseValue_S[168].sValue, XML_DB.g_lis_BaseValue_S[169].sValue,XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;
		
		case 13: //my_rank_daily_gift
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",6);
				// Types 13–18 pass literal key strings rather than table entries. As the third
				// argument, the odd types use entry 161 and the even types use entry 171.
				StartCoroutine(GetIndvDailyTotal("D_Gift", "D_GiftTimeInt",XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;

		case 14: //ranking for daily gift
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",6);
				StartCoroutine(GetIndvDailyTotal("TGift", "D_GiftTimeInt",XML_DB.g_lis_BaseValue_S[171].sValue));	
		break;
		
		case 15: //my_rank_daily_multi
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
				StartCoroutine(GetIndvDailyTotal("D_Multi", "D_MultiTimeInt",XML_DB.g_lis_BaseValue_S[161].sValue));	
		break;

		case 16: //ranking for daily multi
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
				StartCoroutine(GetIndvDailyTotal("TMulti", "D_MultiTimeInt",XML_DB.g_lis_BaseValue_S[171].sValue));	
		break;
		
		case 17: //my_rank_daily_multi_online
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
				StartCoroutine(GetIndvDailyTotal("D_MultiOnline", "D_MultiOnlineTimeInt",XML_DB.g_lis_BaseValue_S[161].sValue));	
				print(" type 17");
		break;

		case 18: //ranking for daily multi online
                label79.label.text=XML_Get_ITEM_Text("LB_T_79",0);
				StartCoroutine(GetIndvDailyTotal("TMultiOnline", "D_MultiOnlineTimeInt",XML_DB.g_lis_BaseValue_S[171].sValue));	
				print(" type 18");
		break;
		
		default:
        break;
	}

	// The globals are saved for every type, including 0 and unknown values.
	XML_DB.GV_Save();
}




public void image74_Click(iGUIImage caller){
	Application.Quit();
}


/// <summary>
/// Each click advances the step counter g_nSel and hides both six-image rows. For steps 1–5 it
/// shows the matching pair, image18+n and image31+n. At step 6 it swaps container4 for container3,
/// and past 6 nothing is shown.
/// </summary>
public void image30_Click(iGUIImage caller){
	XML_DB.SndEffect_Play(0);
	
	g_nSel=g_nSel+1;
	image18.setEnabled(false);
	image19.setEnabled(false);
	image20.setEnabled(false);
	image21.setEnabled(false);
	image22.setEnabled(false);
	image23.setEnabled(false);

	image31.setEnabled(false);
	image32.setEnabled(false);
	image33.setEnabled(false);
	image34.setEnabled(false);
	image35.setEnabled(false);
	image36.setEnabled(false);

	switch (g_nSel){
		case 1:
			image19.setEnabled(true);
			image32.setEnabled(true);
			break;
		
		case 2:
			image20.setEnabled(true);
			image33.setEnabled(true);
			break;
		
		case 3:
			image21.setEnabled(true);
			image34.setEnabled(true);
			break;
		
		case 4:
			image22.setEnabled(true);
			image35.setEnabled(true);
			break;
		
		case 5:
			image23.setEnabled(true);
			image36.setEnabled(true);
			break;
		
		case 6:
			container3.setEnabled(true);
			container4.setEnabled(false);
			break;
	}
}

public void image52_Click(iGUIImage caller){ //mute
	XML_DB.SndEffect_Play(0);

	// Cycles entry 12 through 0, 1 and 2, then wraps: 2 becomes 3, which resets to 0.
	XML_DB.g_lis_GV_I[12].nValue++;
	if ((int)XML_DB.g_lis_GV_I[12].nValue>2){XML_DB.g_lis_GV_I[12].nValue=0;}
	setup_message_update();
}


public void image53_Click(iGUIImage caller){ //language
	XML_DB.SndEffect_Play(0);
	
	// g_nSet_Disp toggles between 0 and 1.
	g_nSet_Disp++;
	if (g_nSet_Disp >1){g_nSet_Disp=0;}
	setup_message_update();
}


/// <summary>
/// Counts scenes whose nLock is exactly 0; any other lock value counts as locked, and an empty list
/// gives 0.
/// </summary>
int Get_Scenes_unlock() {
	int i;
	int cn=0;
	
	for (i=0;i<XML_DB.lis_SceneData.Count ;i++) {
		if (XML_DB.lis_SceneData[i].nLock==0) {
			cn=cn+1;
		}
	}
	
	return cn;
}

int Get_Cars_unlock() {
	int i;
	int cn=0;
	
	for (i=0;i<XML_DB.lis_CarData.Count;i++) {
		if (XML_DB.lis_CarData[i].nLock==0) {
			cn=cn+1;
		}
	}
	
	return cn;
}

/// <summary>
/// Hides both label groups, then shows the score group for types 0, 15 and 25 or the before/now
/// group for any other type. It prefills the name field with the saved name and fills the values
/// per g_n_Rank_Input_Type.
/// </summary>
void Update_Rank_Input_UI(){

	label68.setEnabled(false);
	label70.setEnabled(false);
	label72.setEnabled(false);
	label2.setEnabled(false);
	label3.setEnabled(false);
	label52.setEnabled(false);

	label69.setEnabled(false);
	label71.setEnabled(false);
	label53.setEnabled(false);
	label54.setEnabled(false);

	if (g_n_Rank_Input_Type==0 || g_n_Rank_Input_Type==15 || g_n_Rank_Input_Type==25) {
		label68.setEnabled(true);
		label70.setEnabled(true);
		label72.setEnabled(true);
		label2.setEnabled(true);
		label3.setEnabled(true);
		label52.setEnabled(true);
		label51.setEnabled(true);
	} else {
		label69.setEnabled(true);
		label71.setEnabled(true);
		label53.setEnabled(true);
		label54.setEnabled(true);
		label51.setEnabled(false);
	} 

	int nBefore=0;
	int nNow=0;


	image188.setEnabled(true);
	button41.setEnabled(true);
	textfield1.value=XML_DB.g_Rec_Name;
	switch (g_n_Rank_Input_Type){
		case 0:
			label67.label.text=XML_Get_ITEM_Text("label67",0);

			break;


		case 1://unlock scene
			label67.label.text=XML_Get_ITEM_Text("label67",3);
			nNow=Get_Scenes_unlock();
			// The previous count is derived as the current count minus one. For example, 6
			// unlocked scenes shows 5 → 6.
			nBefore=nNow-1;
			
			label53.label.text=nBefore.ToString();
			label54.label.text=nNow.ToString();
			break;
		case 2://unlock car
			label67.label.text=XML_Get_ITEM_Text("label67",2);
			nNow=Get_Cars_unlock();
			nBefore=nNow-1;

			label53.label.text=nBefore.ToString();
			label54.label.text=nNow.ToString();
			break;
		case 3://get coin
			label67.label.text=XML_Get_ITEM_Text("label67",1);
			// The previous total is entry 19 minus the newly added coins, so 120 with 20 added
			// shows 100 → 120. The gain is also posted to the server.
			label53.label.text=((int)XML_DB.g_lis_GV_I[19].nValue-g_n_MoneyAdd_New).ToString();
			label54.label.text=((int)XML_DB.g_lis_GV_I[19].nValue).ToString();
			StartCoroutine(PostAddCoins(XML_DB.g_Rec_Name, g_n_MoneyAdd_New));		

			break;
			
			
		case 4://vehicle destroied
			label67.label.text=XML_Get_ITEM_Text("label67",4);
			label53.label.text=((int)XML_DB.g_lis_GV_I[20].nValue-1).ToString();
			label54.label.text=XML_DB.g_lis_GV_I[20].nValue.ToString();
			break;
		case 5://action distance
			label67.label.text=XML_Get_ITEM_Text("label67",5);
			// The previous value is entry 21 minus the pending amount in entry 47. Entry 47 is
			// then reset to 0 so a later display does not subtract the same amount again.
			label53.label.text=((int)XML_DB.g_lis_GV_I[21].nValue-(int)XML_DB.g_lis_GV_I[47].nValue).ToString();
			label54.label.text=XML_DB.g_lis_GV_I[21].nValue.ToString();
			XML_DB.g_lis_GV_I[47].nValue=0;
			break;
		case 6://jump count
            label67.label.text=XML_Get_ITEM_Text("label67",6);
			label53.label.text=((int)XML_DB.g_lis_GV_I[45].nValue-1).ToString();
			label54.label.text=XML_DB.g_lis_GV_I[45].nValue.ToString();		
			break;

		case 15: //multi
            label67.label.text=XML_Get_ITEM_Text("label67",8);
			// The multiplayer types take the score from NetCoreWork; type 15 reads entries 42 and
			// 41, while type 25 reads entries 69 and 68.
			label2.label.text=NetCoreWork.g_Result_Score_Got.ToString();

			label3.label.text=XML_DB.g_lis_GV_I[42].nValue.ToString();
			label52.label.text=XML_DB.g_lis_GV_I[41].nValue.ToString();
			break;

		case 25: //multi remote offline
            label67.label.text=XML_Get_ITEM_Text("label67",9);
			label2.label.text=NetCoreWork.g_Result_Score_Got.ToString();

			label3.label.text=XML_DB.g_lis_GV_I[69].nValue.ToString();
			label52.label.text=XML_DB.g_lis_GV_I[68].nValue.ToString();
			break;

		default:
			break;

	}

}




/// <summary>
/// Acts only when the current scene's nTrial flag is 1. It clears the flag, saves, hides this
/// image, opens the car-select container15 in place of containers 11–14 and refreshes it with
/// sel_car.
/// </summary>
public void image179_Click(iGUIImage caller){ //to start runing
	
		XML_DB.SndEffect_Play(0);

	
		if (XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nTrial==1) {
			XML_DB.lis_SceneData[(int)XML_DB.g_lis_GV_I[51].nValue].nTrial=0; 
	
			string key=XML_DB.g_lis_BaseValue_S[16].sValue+XML_DB.g_lis_GV_I[51].nValue.ToString();
			XML_DB.GV_Save();
			
			image179.setEnabled(false);


			XML_DB.SndEffect_Play(0);
			container15.setEnabled(true);
			container11.setEnabled(false);
			container12.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);
			sel_car();

		}

}

/// <summary>
/// Lowers the quantity with a floor of 1 and recomputes the amount as quantity × unit price. Buying
/// stays enabled only while the amount is strictly below the coins in entry 0: at price 30 and
/// quantity 3, 90 coins gives 90 &lt; 90, which is false, so the button is disabled.
/// </summary>
public void image93_Click(iGUIImage caller){
	XML_DB.SndEffect_Play(0);
	
	g_nBuy_Qty=g_nBuy_Qty-1;
	if (g_nBuy_Qty<1) {g_nBuy_Qty=1;}
	
	g_nBuy_Amount=g_nBuy_Qty*g_nBuy_SinglePrice;
	
	label14.label.text=g_nBuy_Amount.ToString();
	label13.label.text=g_nBuy_Qty.ToString();

	if (g_nBuy_Amount < (int)XML_DB.g_lis_GV_I[0].nValue) {
		button54.setEnabled(true);
	} else {
		button54.setEnabled(false);
	}
	
}
public void image94_Click(iGUIImage caller){
	XML_DB.SndEffect_Play(0);
	
	// The quantity is raised without an upper bound; the coin comparison below is the only limit
	// on buying.
	g_nBuy_Qty=g_nBuy_Qty+1;
	g_nBuy_Amount=g_nBuy_Qty*g_nBuy_SinglePrice;
	
	label14.label.text=g_nBuy_Amount.ToString();
	label13.label.text=g_nBuy_Qty.ToString();

	if (g_nBuy_Amount < (int)XML_DB.g_lis_GV_I[0].nValue) {
		button54.setEnabled(true);
	} else {
		button54.setEnabled(false);
	}
	
}


/// <summary>
/// Steps the track index in entry 51 down with a floor of 0 and refreshes the panel. It then forces
/// the next arrows visible and hides the previous arrows at index 0.
/// </summary>
void Sel_Track_Prev() {
	XML_DB.SndEffect_Play(0);
	XML_DB.g_lis_GV_I[51].nValue=XML_DB.g_lis_GV_I[51].nValue-1;
	
	if ((int)XML_DB.g_lis_GV_I[51].nValue<0) {
	XML_DB.g_lis_GV_I[51].nValue=0;
	}
  
	sel_track_show_map();
	image109.setEnabled(true);
	image263.setEnabled(true);

	if ((int)XML_DB.g_lis_GV_I[51].nValue-1< 0 ){
		image108.setEnabled(false);
		image262.setEnabled(false);
	} 
			
	image112.setEnabled(false);
	// Slider positions are 1-based, so index 2 is shown as position 3.
	intHorizontalSlider1.setValueSilent((int)XML_DB.g_lis_GV_I[51].nValue+1);
	label178.setEnabled(false);
	image114.setEnabled(false);
	
}



public void image108_Click(iGUIImage caller){
	Sel_Track_Prev();
	// After the move, Scene_Action runs twice, with entry 79 paired first with entry 80 and then
	// with entry 81.
	Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
	Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
}

void Sel_Track_Slider() {
	XML_DB.SndEffect_Play(0);
	
	// The 1-based slider value becomes the 0-based index; the refresh runs before the stored index
	// is clamped into 0..Count-1 and the end arrows are hidden.
	XML_DB.g_lis_GV_I[51].nValue=(intHorizontalSlider1.value-1);
	sel_track_show_map();
	print(XML_DB.g_lis_GV_I[51].nValue);	
	
	image108.setEnabled(true);
	image262.setEnabled(true);
	image109.setEnabled(true);
	image263.setEnabled(true);

	if ((int)XML_DB.g_lis_GV_I[51].nValue <=0 ){
		XML_DB.g_lis_GV_I[51].nValue=0;
		image108.setEnabled(false);
		image262.setEnabled(false);
	} 
		
	if ((int)XML_DB.g_lis_GV_I[51].nValue >=XML_DB.lis_SceneData.Count-1  ){
		XML_DB.g_lis_GV_I[51].nValue=XML_DB.lis_SceneData.Count-1;
		image109.setEnabled(false);
		image263.setEnabled(false);
	}
	
}	




}
