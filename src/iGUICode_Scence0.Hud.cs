/*
 * Runs the race HUD's per-frame parts. These cover setup in Start, minimap icon placement for
 * offline cars or online room members, CPU speed balancing, the start countdown and boost
 * flashing. They also cover item counts, speed, armor and lap time, and the result screen's
 * screenshot-and-share flow. Most methods are small state machines driven by integer fields shared
 * across the partial class, such as g_n_Start_Screen_Capture, g_n_Facebook_Stage,
 * g_nFB_Share_Status and JetAI.g_nTimeCountDown. Each call advances them one step, so they expect
 * to be called once per frame. Several early returns test XML_DB.g_lis_GV_I[50], and values of 10
 * or more skip the offline-only parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using iGUI;
using UnityEngine;

public partial class iGUICode_Scence0 : MonoBehaviour {
	/// <summary>
	/// Caps rendering at 30 fps and sets timeScale back to 1. Time.timeScale is global and survives
	/// Application.LoadLevel, so a restart from the paused popup would otherwise stay frozen.
	/// </summary>
	private void Start() {
		Application.targetFrameRate = 30;
		Time.timeScale = 1;

		welvitra_fb_work.g_n_loginFail = 0; //fb server error
		// The capture texture is sized to the screen at the moment Start runs.
		tex_ScreenCapture = new Texture2D(Screen.width, Screen.height);

		if (XML_DB.g_b_Hide_Game_FB) {
			button16.setEnabled(false);
			button18.setEnabled(false);
		}
		
		if(XML_DB.g_b_Hide_Game_IAP) {
			button29.setEnabled(false); //Store
		}
	
		// Both lists must exist before Add_LabBtn_To_Bank fills them.
		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		Add_LabBtn_To_Bank();


		// Only containers 1 and 4 start visible.
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container4.setEnabled(true);
		container5.setEnabled(false);
		container6.setEnabled(false);
		container7.setEnabled(false);
		container8.setEnabled(false);
		g_f_Open_FadeOutRate = 2.0f;

		#region language
		g_lis_Lang = new List<clsLang>();
		root1.dynamicFontResizing = true;
		#endregion


		#region setup

		image13.setEnabled(false);
		image14.setEnabled(false);
		#endregion

		#region PELSALIA GUI 
		g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
		// Six slots each get one fixed image, and all six start hidden.
		for (int i=0;i<6;i++) {
			clsGGSGUIItems pelsaliaUIitems = new clsGGSGUIItems();
			g_lis_GGSGUIItems.Add(pelsaliaUIitems);
		}
		g_lis_GGSGUIItems[0].img_Pic = image60;
		g_lis_GGSGUIItems[1].img_Pic = image61;
		g_lis_GGSGUIItems[2].img_Pic = image62;
		g_lis_GGSGUIItems[3].img_Pic = image63;
		g_lis_GGSGUIItems[4].img_Pic = image64;
		g_lis_GGSGUIItems[5].img_Pic = image65;

		for(int i=0;i<g_lis_GGSGUIItems.Count;i++) {
			g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
		}
		#endregion

		#region  Result screen GUI
		g_lis_ResultGUIItems = new List<clsResultGUIItems>();
		// Six result rows are built, each with an image, a name label and a score label, and all
		// are cleared and hidden until results are shown.
		for (int i=0;i<6;i++) {
			clsResultGUIItems resultUIitems = new clsResultGUIItems();
			g_lis_ResultGUIItems.Add(resultUIitems);
		}
		g_lis_ResultGUIItems[0].img_Pic = image67;
		g_lis_ResultGUIItems[1].img_Pic = image68;
		g_lis_ResultGUIItems[2].img_Pic = image69;
		g_lis_ResultGUIItems[3].img_Pic = image70;
		g_lis_ResultGUIItems[4].img_Pic = image71;
		g_lis_ResultGUIItems[5].img_Pic = image72;

		g_lis_ResultGUIItems[0].lblName = label39; 
		g_lis_ResultGUIItems[1].lblName = label40; 
		g_lis_ResultGUIItems[2].lblName = label41; 
		g_lis_ResultGUIItems[3].lblName = label42; 
		g_lis_ResultGUIItems[4].lblName = label43; 
		g_lis_ResultGUIItems[5].lblName = label44; 
		g_lis_ResultGUIItems[0].lblScore = label45; 
		g_lis_ResultGUIItems[1].lblScore = label46; 
		g_lis_ResultGUIItems[2].lblScore = label47; 
		g_lis_ResultGUIItems[3].lblScore = label48; 
		g_lis_ResultGUIItems[4].lblScore = label49; 
		g_lis_ResultGUIItems[5].lblScore = label50; 
		
		for(int i=0;i<g_lis_ResultGUIItems.Count;i++) {
			g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
			g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
			g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
		}
		#endregion
	}
	private void Meter_update() {
	}

	/// <summary>
	/// Places up to seven minimap icons, image15 to image21, for gobjs_Car indices 0 to 6. World x
	/// and z are scaled by the ratios, x is negated, and both are offset by the map midpoint minus
	/// half the icon size. With ratio 0.1, midpoint 100 and a 20-wide icon, x = 50 gives -5 + 100 -
	/// 10 = 85.
	/// </summary>
	private void MapPos_update() {
		// Returns for GV_I[50] of 10 or more; MapPos_update_Multi places the icons for the values
		// 15, 20 and 25.
		if (XML_DB.g_lis_GV_I[50].nValue >= 10) return;

		Rect rPos;
		float fX,fY;
		Vector2 v_Pos = new Vector2();
		rPos = image15.getAbsoluteRect();
		for(int i=0;i<g_nTotalCar;i++) {
			switch(i) {
			case 0: 
				rPos = image15.getAbsoluteRect();
				break;
			case 1: 
				rPos = image16.getAbsoluteRect();
				break;
			case 2: 
				rPos = image17.getAbsoluteRect();
				break;
			case 3: 
				rPos = image18.getAbsoluteRect();
				break;
			case 4: 
				rPos = image19.getAbsoluteRect();
				break;
			case 5: 
				rPos = image20.getAbsoluteRect();
				break;
			case 6: 
				rPos = image21.getAbsoluteRect();
				break;
			}
			fX = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
			fY = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;
			rPos.x = fX;
			rPos.y = fY;
			v_Pos.x = -rPos.x + g_fMap_Mid_X - rPos.width/2;
			v_Pos.y = rPos.y + g_fMap_Mid_Y - rPos.height/2;
			
			switch(i) {
			case 0: 
				image15.setPosition(v_Pos);
				break;
			case 1: 
				image16.setPosition(v_Pos);
				break;
			case 2: 
				image17.setPosition(v_Pos);
				break;
			case 3: 
				image18.setPosition(v_Pos);
				break;
			case 4: 
				image19.setPosition(v_Pos);
				break;
			case 5: 
				image20.setPosition(v_Pos);
				break;
			case 6: 
				image21.setPosition(v_Pos);
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same mapping as MapPos_update, but for network room members and their g_obj
	/// positions. Slot i keeps icon i, and a member that is not in use or whose nStatus is not 2
	/// leaves its icon where it was.
	/// </summary>
	private void MapPos_update_Multi() {
		if (XML_DB.g_lis_GV_I[50].nValue == 15 || XML_DB.g_lis_GV_I[50].nValue == 20 || XML_DB.g_lis_GV_I[50].nValue == 25) {
			
			Rect rPos;
			float fX,fY;
			Vector2 v_Pos = new Vector2();
			rPos = image15.getAbsoluteRect();
			for(int i=0;i<NetCoreWork.g_lis_RoomMember.Count;i++) {
				if (NetCoreWork.g_lis_RoomMember[i].bUse == true && NetCoreWork.g_lis_RoomMember[i].nStatus == 2 && NetCoreWork.g_lis_RoomMember[i].bUse == true) {
					switch(i) {
					case 0: 
						rPos = image15.getAbsoluteRect();
						break;
					case 1: 
						rPos = image16.getAbsoluteRect();
						break;
					case 2: 
						rPos = image17.getAbsoluteRect();
						break;
					case 3: 
						rPos = image18.getAbsoluteRect();
						break;
					case 4: 
						rPos = image19.getAbsoluteRect();
						break;
					case 5: 
						rPos = image20.getAbsoluteRect();
						break;
					case 6: 
						rPos = image21.getAbsoluteRect();
						break;
					}
					fX = NetCoreWork.g_lis_RoomMember[i].g_obj.transform.position.x * g_fMap_Mid_X_Ratio;
					fY = NetCoreWork.g_lis_RoomMember[i].g_obj.transform.position.z * g_fMap_Mid_Y_Ratio;
					rPos.x = fX;
					rPos.y = fY;
					v_Pos.x = -rPos.x + g_fMap_Mid_X - rPos.width/2;
					v_Pos.y = rPos.y + g_fMap_Mid_Y - rPos.height/2;
					
					switch(i) {
					case 0: 
						image15.setPosition(v_Pos);
						break;
					case 1: 
						image16.setPosition(v_Pos);
						break;
					case 2: 
						image17.setPosition(v_Pos);
						break;
					case 3: 
						image18.setPosition(v_Pos);
						break;
					case 4: 
						image19.setPosition(v_Pos);
						break;
					case 5: 
						image20.setPosition(v_Pos);
						break;
					case 6: 
						image21.setPosition(v_Pos);
						break;
					}
				}
			}
		}
	}
	private void Sim_Keyboard() {
	}
	/// <summary>
	/// Balances CPU car speed against the player's rank. Nothing happens until the player's last
	/// block passes half the waypoint count, for example past 10 of 20. After that,
	/// g_n_CPU_CAR_Speed flips to 1 (rate 1.5) when _PlayerRank is below 2, and back to -1 (rate
	/// 0.9) when it is above 3.
	/// </summary>
	private void Monitor_CPU_Car_Speed(int _PlayerRank) {
		if (XML_DB.g_lis_GV_I[50].nValue >= 10) return;
		if (g_b_Monitor_Speed_Start == false) {
			if (g_scpt_PlayerAI.g_Race_nLastSetBlock > gDat_Battle.lis_WayPoint.Count / 2) {
				g_b_Monitor_Speed_Start = true;
			}
			return;
		}
		
		bool b_set = false;
		float fSpeedRate = 1.0f;
		if (g_n_CPU_CAR_Speed == -1 && _PlayerRank < 2) {
			g_n_CPU_CAR_Speed = 1;
			b_set = true;
			fSpeedRate = 1.5f;
		}
		else if (g_n_CPU_CAR_Speed == 1 && _PlayerRank > 3) {
			g_n_CPU_CAR_Speed = -1;
			b_set = true;
			fSpeedRate = 0.9f;
		}
		
		// The rate is written only when the state changes, to every car from index 1, leaving
		// index 0 untouched.
		if (b_set) {
			JetAI scptAI;
			for(int i=1;i<g_nTotalCar;i++) {
				scptAI = gobjs_Car[i].GetComponent<JetAI>();
				scptAI.g_f_CPU_Car_Speed_T2 = fSpeedRate;
			}
		}
	}

	/// <summary>
	/// Drives the screenshot capture and the post. g_n_Start_Screen_Capture goes from 1 to 2 on the
	/// next call, and 2 captures and sets 999. 999 waits over 0.1 s and then becomes 10, and 10
	/// shows progress for 0.2 s before returning to 0 and setting g_n_Facebook_Stage to 1.
	/// </summary>
	private void Check_FB_Share() {
		if(XML_DB.g_b_Hide_Game_FB == true) {
			return;
		}
		
		if (g_n_Start_Screen_Capture == 999) {
			g_f_WaitTimeShowPreview += Time.deltaTime;
			if (g_f_WaitTimeShowPreview > 0.1f) {
				g_f_WaitTimeShowPreview = 0;
				g_n_Start_Screen_Capture = 10;
				label23.setEnabled(true);
			}
		}

		// Step 1 only advances to 2, so the capture happens one call after it is requested.
		if (g_n_Start_Screen_Capture == 1) {
			g_n_Start_Screen_Capture = 2;
		}
		else if (g_n_Start_Screen_Capture == 2) {
			label23.label.text = XML_Get_ITEM_Text("label23",1); 
			label23.setOpacity(1.0f);
			label23.setEnabled(false);
			Application.CaptureScreenshot(screenshotFilename);
			g_n_Start_Screen_Capture = 999;
		}
		int n;
		if (g_n_Start_Screen_Capture == 10) {
			// Progress is the elapsed time over 0.2 s, as a percent; 0.1 s gives 50.
			n = (int)(g_f_CapturingTime * 100 / 0.2f);
			label23.label.text = XML_Get_ITEM_Text("label23",1) + " ( " + n + " %)"; 
			g_f_CapturingTime += Time.deltaTime;
			if (g_f_CapturingTime > 0.2f) {
				g_f_CapturingTime = 0;
				g_n_Start_Screen_Capture = 0;
				g_n_Facebook_Stage = 1;
				// Resets the call counter that ResultMenu_Anim_Capture uses to time loading the
				// saved image.
				g_nScreenCapture_TimeCount = 0;
			}
		}

		// While a post is pending and not yet done, button16 shows a waiting text with 0 to 5
		// trailing dots, cycling each call. A login failure replaces that text and clears passive
		// so the button can be pressed again.
		if (g_nFB_Share_Status == 1 && welvitra_fb_work.g_n_imagepost != 1 && welvitra_fb_work.g_n_imagepostfail != 10) {
			g_nWaitDot++;
			int d = g_nWaitDot % 6;
			button16.label.text  = XML_Get_ITEM_Text("button16",6); 
			for (int j=0;j<d;j++) {
				button16.label.text += "."; 
			}
			if (welvitra_fb_work.g_n_loginFail == 1) {
				button16.label.text = XML_Get_ITEM_Text("button16",8); 
				button16.passive = false;
			}
		}
		
		if (g_nFB_Share_Status == 1 && welvitra_fb_work.g_n_imagepostfail == 10) {
			g_nWaitDot++;
			int d = g_nWaitDot % 6;
			button16.label.text  = XML_Get_ITEM_Text("button16",7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )"; 
			for (int j=0;j<d;j++) {
				button16.label.text += "."; 
			}
		}

		// A failed post (imagepostfail 1) is retried. The flag moves to 10 first, so the retry is
		// not repeated on every call, and the retry count shown on button16 grows.
		if (g_nFB_Share_Status == 1 && welvitra_fb_work.g_n_imagepostfail == 1) {
			welvitra_fb_work.g_n_imagepostfail = 10;
			Publish_Image_On_Facebook();
			g_n_FB_Fail_Post_Count++;
			button16.label.text  = XML_Get_ITEM_Text("button16",7) + " ( " + g_n_FB_Fail_Post_Count.ToString() + " )"; 
		}
		
		// On success the share buttons are disabled, GV_I entries 21, 23, 28 and 47 each rise by 1
		// and are saved, and the done message starts fading in.
		if (g_nFB_Share_Status == 1 && welvitra_fb_work.g_n_imagepost == 1) {
			button16.passive = true;
			button16.setEnabled(false);
			button18.setEnabled(false);
			
			g_n_FB_Fail_Post_Count = 0;
			g_nFB_Share_Status = 2;
			welvitra_fb_work.g_n_imagepost = 2;
			g_n_Start_Screen_Capture = 0;

			XML_DB.g_lis_GV_I[21].nValue += 1;
			XML_DB.g_lis_GV_I[23].nValue += 1;
			XML_DB.g_lis_GV_I[28].nValue += 1;
			XML_DB.g_lis_GV_I[47].nValue += 1;
			
			XML_DB.GV_Save();

			g_f_FB_ShareDone_Opacity = 0;
			label23.setOpacity(0f);
			label23.setEnabled(true);
		}
		else if (g_nFB_Share_Status == 2) {
			g_f_FB_ShareDone_Opacity += 0.1f;
			if (g_f_FB_ShareDone_Opacity < 1.0f) {
				label23.setOpacity(g_f_FB_ShareDone_Opacity);
			}
			else {
				label23.setOpacity(1.0f);
			}
			
			button16.setEnabled(false);
			button18.setEnabled(false);

			n = (int)((2f - g_f_FB_ShareDone_Opacity) * 10);
			button16.label.text = XML_Get_ITEM_Text("button16", 0) + "(" + n.ToString() + ")"; 
			
			if (g_f_FB_ShareDone_Opacity > 2.0f) {
				g_nFB_Share_Status = 3;
				label23.setOpacity(0f);
				label23.setEnabled(false);
				button16.passive = false;
				button16.label.text = XML_Get_ITEM_Text("button16", 0); 
			}
		}
		
	}	

	private void Editor_Input() {
	}

	/// <summary>
	/// Runs once, on the first call after g_bInitPlay is set. It creates the cars for each mode and
	/// places the map icons. For GV_I[50] values 2 and 3 it reads the scene's PrizeType1 or
	/// PrizeType2 as "distance_award", so "500_20" gives g_nTg_Dist 500 and g_nTg_Award 20.
	/// int.Parse throws if either part is not a number.
	/// </summary>
	private void InitPlaySet() {
		if (g_bInitPlay == true) {
			g_bInitPlay = false;
			
			Create_Cars();
			Create_Cars_Mode10();
			Create_Cars_Mode15();
			Update_Image_PosMap();
			
			string[] str_type;
			int m;
			m = gDat_Battle.g_s_nSceneID ;
			if (XML_DB.g_lis_GV_I[50].nValue == 2) {
				str_type = XML_DB.g_lis_Scene[m].PrizeType1.Split('_');
				g_nTg_Dist = int.Parse(str_type[0]);
				g_nTg_Award = int.Parse(str_type[1]);
			}
			else if (XML_DB.g_lis_GV_I[50].nValue == 3) {
				str_type = XML_DB.g_lis_Scene[m].PrizeType2.Split('_');
				g_nTg_Dist = int.Parse(str_type[0]);
				g_nTg_Award = int.Parse(str_type[1]);
			}
			
			if (g_nPlayerControlType == 1) {
				Touch_Disp_Update();
			}
		}
	
	}
	
	private void Arrow_Anim() {
	}

	private void AndroidSpecKey() {
	 }

	/// <summary>
	/// While the result container is shown, image27 pulses. Its scale rises by 0.05 per call, is
	/// drawn at no more than 1, and restarts at 0.2 after passing 2.5, so each cycle holds full
	/// size for a while. It stays at 1 during a capture.
	/// </summary>
	private void ResultMenu_Anim_Capture() {
		if (container2.enabled == true) {
			g_f_Anim_Scale += 0.05f;
			if (g_f_Anim_Scale > 2.5f)
				g_f_Anim_Scale = 0.2f;

			if (g_f_Anim_Scale < 1.0f) {
				image27.setScale(g_f_Anim_Scale);
			}
			else {
				image27.setScale(1f);
			}
			
			if (g_n_Start_Screen_Capture > 0) {
				image27.setScale (1.0f);
			}
			
			// In Facebook stage 1, label23 appears when the counter reaches 10. After 30, the
			// saved screenshot is read from persistentDataPath into image33 and the stage moves to
			// 2; File.ReadAllBytes throws if the file is missing.
			g_nScreenCapture_TimeCount++;
			if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 10) {
				label23.setOpacity(1.0f);
				label23.setEnabled(true);
			}
			if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 30) {
				label23.setOpacity(0f);
				label23.setEnabled(false);
				g_n_Facebook_Stage = 2;
				button16.passive = false;
				string path = Application.persistentDataPath + "/" + screenshotFilename; 
				byte[] bytes = File.ReadAllBytes(path);
				// LoadImage resizes the 4x4 placeholder to the loaded image's own size.
				Texture2D tex = new Texture2D(4,4);
				tex.LoadImage(bytes);
				image33.image =  tex;
				image33.setEnabled(true);
				g_n_Facebook_logon_status = 1;
				button16.label.text = XML_Get_ITEM_Text("button16", 5); 
			}
		}
	}

	/// <summary>
	/// Shows the missile buttons according to the launcher's weapon detail string, split on '_'.
	/// Field 2 equal to "1" enables buttons 24 and 25 with their images, and field 3 equal to "1"
	/// enables buttons 27 and 28. With fewer than four fields, all stay hidden.
	/// </summary>
	private void Check_Missile_Trigger_allow() {
		string strT;
		strT = XML_DB.Get_WeaponDetail_Content(0, 0, g_scpt_PlayerAI.g_nWD_L_Launcher);
		string[] strTemp;
		strTemp = strT.Split('_');
		
		button24.setEnabled(false);
		image76.setEnabled(false);
		button25.setEnabled(false);
		image75.setEnabled(false);
		button27.setEnabled(false);
		image74.setEnabled(false);
		button28.setEnabled(false);
		image78.setEnabled(false);
		
		if (strTemp.Length >= 4) {
			strT = strTemp[2];
			if (strT == "1") {
				button24.setEnabled(true);
				image76.setEnabled(true);
				button25.setEnabled(true);
				image75.setEnabled(true);
			}
			strT = strTemp[3];
			if (strT == "1") {
				button27.setEnabled(true);
				image74.setEnabled(true);
				button28.setEnabled(true);
				image78.setEnabled(true);
			}
		}
		
		
		//----- Check Missile Image
		image74.image = Resources.Load ( "weap/weap_1_5_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky) as Texture;
		// Each icon path is a weapon prefix plus the current car's level for that weapon, with the
		// car picked by GV_I[33].
		image78.image = Resources.Load ( "weap/weap_1_4_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground) as Texture;
		image75.image = Resources.Load ( "weap/weap_1_3_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky) as Texture;
		image79.image = Resources.Load ( "weap/weap_1_2_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground) as Texture;
		image76.image = Resources.Load ( "weap/weap_1_1_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky) as Texture;
		image57.image = Resources.Load ( "weap/weap_1_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground) as Texture;
		image77.image = Resources.Load ( "weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun) as Texture;
		image56.image = Resources.Load ( "weap/weap_2_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun + "_B") as Texture;
		image58.image = Resources.Load ( "weap/weap_3_0_" + XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine) as Texture;

		// Below scene 16, buttons 24, 25 and 27 and their images are hidden again even if enabled
		// above; button28 and image78 keep their state.
		if (gDat_Battle.g_s_nSceneID < 16) {
			button24.setEnabled(false);
			image76.setEnabled(false);
			button25.setEnabled(false);
			image75.setEnabled(false);
			button27.setEnabled(false);
			image74.setEnabled(false);
		}

	}

	private void CountDown_Bluetooth() {
	}

	/// <summary>
	/// Shows the 3-2-1 start countdown from the player's g_nTimeCountDown. Each of 3, 2, 1 and 0 is
	/// handled once by moving it to 13, 12, 11 or 10, so later calls skip it. At 0 every car gets
	/// RunStart(1), g_nBattleStart becomes 1 and traps are allowed.
	/// </summary>
	private void CountDown_TimeBlock() {
		JetAI scpt;
		scpt = g_scpt_PlayerAI;
		if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9) {
			if (scpt.g_nTimeCountDown == 3) {
				scpt.g_nTimeCountDown = 13;
				image11.setEnabled(true);
				image11.setOpacity(1.0f);
				image11.image = Resources.Load ("game/CoutDown_3") as Texture;

				image11.fadeTo(0f, 1.0f);
				XML_DB.SndEffect_Play(0);
			}
			if (scpt.g_nTimeCountDown == 2) {
				scpt.g_nTimeCountDown = 12;
				image11.setOpacity(1.0f);
				image11.image = Resources.Load ("game/CoutDown_2") as Texture;
				image11.fadeTo(0f, 1.0f);
				g_nBattleStartCountDownStage = 2;
				XML_DB.SndEffect_Play(1);
			}
			if (scpt.g_nTimeCountDown == 1) {
				scpt.g_nTimeCountDown = 11;
				image11.setOpacity(1.0f);
				image11.image = Resources.Load ("game/CoutDown_1") as Texture;
				image11.fadeTo(0f, 1.0f);
				g_nBattleStartCountDownStage = 3;
				XML_DB.SndEffect_Play(2);
			}
			if (scpt.g_nTimeCountDown == 0) {
				scpt.g_nTimeCountDown = 10;
				for(int i=0;i<g_nTotalCar;i++) {
					JetAI scptAI;
					scptAI = gobjs_Car[i].GetComponent<JetAI>();
					scptAI.RunStart(1);
					g_nBattleStart = 1;
				}
				CreateTraps.g_b_Allow = true;
				image11.setEnabled(false);
				image12.setEnabled(true);
				image12.setOpacity(1.0f);
				image12.setScale(1.0f);
				image12.fadeTo(0f, 1.0f);
				image12.scaleTo(3f, 1.0f);
				XML_DB.SndEffect_Play(3);
			}

			if (scpt.g_nTimeCountDown == 10) {
				g_fBattleStartCountDown += Time.deltaTime;
				if (g_fBattleStartCountDown > 2.0f) {
					g_nBattleStartCountDownStage = 9;
					image12.setEnabled(false);
				}
			}

		}
		
	}

	/// <summary>
	/// Flashes the boost images while boost time remains after the start. image13 shows when the
	/// shared counter is a multiple of 6, image14 at remainder 3, and neither otherwise, so each
	/// shows on one call in six.
	/// </summary>
	private void SpeedUP_Menu_Effect() {
		JetAI scpt;
		scpt = g_scpt_PlayerAI;
		if (scpt.g_f_BoostTime > 0 && g_nBattleStart == 1) {
			g_nGlobalRunCount++;
			if (g_nGlobalRunCount % 6 == 0) {
				image13.setEnabled(true);
				image14.setEnabled(false);
			}
			else if (g_nGlobalRunCount % 6 == 3) {
				image13.setEnabled(false);
				image14.setEnabled(true);
			}
			else {
				image13.setEnabled(false);
				image14.setEnabled(false);
			}
		}
		else {
			image13.setEnabled(false);
			image14.setEnabled(false);
		}
	}

	private void Racing_Menu_Info() {
		JetAI scpt;
		scpt = g_scpt_PlayerAI;
		// Item labels are refreshed only when JetAI raises g_bReqUIUpdate, and the flag is cleared
		// here. Lap, speed, armor and time update on every call.
		if (scpt.g_bReqUIUpdate == true) {
			scpt.g_bReqUIUpdate = false;
			g_nRec_Item_Mine = scpt.g_nItem_Mine;
			g_nRec_Item_Missile_SRAM_S = scpt.g_nItem_Missile_SRAM_S;
			g_nRec_Item_Missile_LRCM_G = scpt.g_nItem_Missile_LRCM_G;
			g_nRec_Item_Missile_LRCM_S = scpt.g_nItem_Missile_LRCM_S;
			g_nRec_Item_Missile_AMM_G = scpt.g_nItem_Missile_AMM_G;
			g_nRec_Item_Missile_AMM_S = scpt.g_nItem_Missile_AMM_S;

			button10.label.text = scpt.g_nItem_Speed.ToString();
			button11.label.text = scpt.g_nItem_Gun.ToString();
			button12.label.text = scpt.g_nItem_Missile.ToString();
			button13.label.text = g_nRec_Item_Mine.ToString();
			button24.label.text = g_nRec_Item_Missile_SRAM_S.ToString();
			button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString();
			button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString();
			button28.label.text = g_nRec_Item_Missile_AMM_G.ToString();
			button27.label.text = g_nRec_Item_Missile_AMM_S.ToString();

		}

		label1.label.text = scpt.g_nCircle.ToString() + "  /  " + scpt.g_nRace_TotalCircle.ToString();
		// Velocity in m/s times 3.6 gives km/h.
		label4.label.text = Mathf.Round(scpt.rigidbody.velocity.magnitude*3.6f).ToString() + " km/h";
		
		label64.label.text = scpt.g_nArmorDefend.ToString();
		// The 1.0f forces float division, so armor 25 of 100 gives 0.25. Below half the colour is
		// lerped red to yellow (0.25 gives 0.5 of the way), and above half it goes yellow to
		// green.
		float fT1 = 1.0f * scpt.g_nArmorDefend / scpt.g_nArmorDefendMax;
		if (fT1 < 0.5f) {
			label64.color = Color.Lerp(Color.red, Color.yellow, fT1 * 2.0f);
		}
		else {
			label64.color = Color.Lerp(Color.yellow, Color.green, (fT1 - 0.5f) * 2.0f);
		}
		label63.color = label64.color;
		// While the armor text time is positive, the two labels toggle on every call so they
		// blink; afterwards they are left on.
		if (scpt.g_f_Time2ShowArmorText > 0) {
			if (g_b_Flap == true) {
				g_b_Flap = false;
				label63.setEnabled(false);
				label64.setEnabled(false);
			}
			else {
				g_b_Flap = true;
				label63.setEnabled(true);
				label64.setEnabled(true);
			}
		}
		else {
			if (g_b_Flap == false) {
				g_b_Flap = true;
				label63.setEnabled(true);
				label64.setEnabled(true);
			}
			
		}

		//========= Time
		float fMinutes = Mathf.FloorToInt(scpt.g_fCircleTime / 60F);
		// Splits the lap seconds into minutes, seconds and hundredths: 75.5 s gives 1, 15 and 50,
		// shown as 1:15:50.
		float fSeconds = Mathf.FloorToInt(scpt.g_fCircleTime - fMinutes * 60);
		float fFraction = Mathf.FloorToInt((scpt.g_fCircleTime - fMinutes*60 - fSeconds) * 100f);
		g_str_niceTime =  string.Format("{0:0}:{1:00}:{2:00}", fMinutes, fSeconds,fFraction);
		label3.label.text = g_str_niceTime;
	}
	/// <summary>
	/// Formats a time given in hundredths of a second: 12345 gives mm 2, ss 3 and rr 45, that is
	/// "2:03:45".
	/// </summary>
	private string Int_2_Time(int _nTime)
	{
		int mm=_nTime/6000;
		int ss=(_nTime-mm*6000)/100;
		int rr=(_nTime-mm*6000-ss*100)%100;
		return string.Format("{0:0}:{1:00}:{2:00}", mm, ss,rr);
	}
}
