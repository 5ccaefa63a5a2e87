/*
 * Handles the in-race pause menu, localized UI text, touch steering and firing, the spawning of
 * networked match cars, and the screens shown when the server goes down or a peer leaves. Language
 * XML from Resources is parsed into g_lis_Lang, and lookups find entries there by Name or VAR
 * together with a SEQ number. Persistent settings live in indexed XML_DB.g_lis_GV_I slots and are
 * written with GV_Save after each change. GV slot 50 values of 15, 20 and 25 mark networked modes,
 * which use NetCoreWork room members and stages. Most exits only raise flags such as g_bReq_Quit
 * and g_bReqGotoTrackSel; button5 can also load a level directly.
 */
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
// ReSharper disable CheckNamespace

using iGUI;
// ReSharper disable HeuristicUnreachableCode
// ReSharper disable RedundantJumpStatement

public partial class iGUICode_Scence0 : MonoBehaviour {







	#region BUTTON EVENTS



	/// <summary>
	/// Advances to the next scene if it exists and is unlocked, otherwise returns to track
	/// selection; GV slot 51 is saved on both paths.
	/// </summary>
	public void button5_ClickUp(iGUIButton caller) 
	{
XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);

		int nNext = gDat_Battle.g_s_nSceneID+3;
		// The candidate index is clamped to the last scene, e.g. scene 5 of 6 gives 6, which is
		// clamped to 5.
		int nNextBK = gDat_Battle.g_s_nSceneID+1;
		if( nNextBK >= XML_DB.g_lis_Scene.Count )
			nNextBK = XML_DB.g_lis_Scene.Count-1;

		JetAI player = g_scpt_PlayerAI;
		Save_Weapon();

		XML_DB.g_lis_GV_I[51].nValue = nNextBK;
		string strSceneData = XML_DB.g_lis_BaseValue_S[15].sValue + nNextBK;

		int nSceneLock = 1;
		// The lock is read at the clamped index, so this lookup stays inside the scene count even
		// on the last scene.
		nSceneLock = XML_DB.lis_SceneData[nNextBK].nLock;
		// The first test fails exactly when clamping happened, so the last scene always takes the
		// else branch even if its own lock is 0.
		if( gDat_Battle.g_s_nSceneID+1 < XML_DB.g_lis_Scene.Count && nSceneLock == 0 )
		{
			XML_DB.g_lis_GV_I[51].nValue = gDat_Battle.g_s_nSceneID+1;
			XML_DB.GV_Save();

			// The build index is the next scene modulo 16 plus 2, giving levels 2 to 17; current
			// scene 14 loads 17, and current scene 15 wraps to 2.
			int j0 = (gDat_Battle.g_s_nSceneID+1)%16 + 2;
			Application.LoadLevel(j0);
		}
		else
		{
			XML_DB.g_lis_GV_I[44].nValue = 1;

			XML_DB.GV_Save();
			g_bReqGotoTrackSel = true;
			g_bReq_Quit = true;

		}
	}
	/// <summary>
	/// Resume closes the pause menu container and restores normal time scale.
	/// </summary>
	public void button6_ClickUp(iGUIButton caller) 
	{
		g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
		container3.setEnabled(false);
		Time.timeScale = 1;

		g_nPopUpMenuStage = 0;
	}
	/// <summary>
	/// Restart stops the music and hides the menu before reStartGame, then restores the time scale
	/// afterwards.
	/// </summary>
	public void button14_ClickUp(iGUIButton caller) 
	{
		g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
		bgmMusic.Stop();
		container3.setEnabled(false);

		reStartGame();

		Time.timeScale = 1;
	}
	/// <summary>
	/// Quit from the pause menu; only modes below 5 restore the time scale, save weapons and
	/// request track selection, but every mode sets GV slot 44 and the quit flag.
	/// </summary>
	public void button15_ClickUp(iGUIButton caller) 
	{
		g_nPopUpMenuStage = 0;
		XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
		container3.setEnabled(false);

		if( (int)XML_DB.g_lis_GV_I[50].nValue < 5 )
		{
			Time.timeScale = 1;
			Save_Weapon();
			g_bReqGotoTrackSel = true;
		}
		XML_DB.g_lis_GV_I[44].nValue = 1;

		// In networked modes the room is told the game ended unfinished, and the stage is moved to
		// 10 before quitting.
		if( (int)XML_DB.g_lis_GV_I[50].nValue == 15
			|| (int)XML_DB.g_lis_GV_I[50].nValue == 20
			|| (int)XML_DB.g_lis_GV_I[50].nValue == 25 )
		{
			NetCoreWork.g_n_Stage = 10;
			NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
			NetCoreWork.g_n_OtherGameQuit = 0;
		}

		g_bReq_Quit = true;
	}

    #endregion--- BUTTON EVENTS ----








	/// <summary>
	///  XML Language
	/// </summary>

	private void XML_LOAD_Lang_all() {
		// The list is cleared first, so repeated calls replace entries instead of duplicating
		// them.
		g_lis_Lang.Clear();
		
		XML_LOAD_LANG_INDIV("BTN");
		XML_LOAD_LANG_INDIV("LBL");
	}

	/// <summary>
	/// Loads the same language asset on every call and keeps only elements named strType; a missing
	/// resource gives a null asset and ToString then throws.
	/// </summary>
	private void XML_LOAD_LANG_INDIV(string strType) {
		var xmlAsset = (TextAsset)Resources.Load("xml/Language_game_"+XML_DB.g_str_Lang, typeof(TextAsset));
print("xml/Language_game_"+XML_DB.g_str_Lang);
		string xmlstr = xmlAsset.ToString();
		var xmlin = new XMLInStream(xmlstr);
		xmlin.List(strType, entryStream => {
			string strName;
			int nSeq;
			string strVar;
			float fDFS;
			string sTEXT;
			// Each entry's TEXT goes through the tilde-to-newline conversion before it is stored.
			entryStream.Attribute("Name", out strName).Attribute("Var", out strVar).Attribute("SEQ", out nSeq).Attribute("DFS", out fDFS).Attribute("TEXT", out sTEXT);
				
			var lang = new clsLang
			{
				Name = strName,
				SEQ = nSeq,
				VAR = strVar,
				fDFS = fDFS,
				sTEXT = XML_TO_STRING_ADD_LineBreak(sTEXT)
			};
			
			g_lis_Lang.Add(lang);
		});
	}


	/// <summary>
	/// Turns each '~' into a line break, e.g. "Start~Game" becomes "Start\nGame"; text with no
	/// tilde, or an empty string, comes back unchanged.
	/// </summary>
	private string XML_TO_STRING_ADD_LineBreak(string strSource ) {
		string aR;
		string[] split = strSource.Split(new[] { '~' });
		aR = split[0];
		for( int i=1; i<split.Length; i++ ) {
			aR = aR + "\n" + split[i];
		}
		return aR;
	}


	//======= FUNC at PROAW ==========
	private void Update_Direct_Button_Change() {
		// Font sizes are scaled by aspect ratio relative to 16:9, e.g. 1920x1080 gives 1.0 and
		// 1024x768 gives about 0.75.
		float fScaleUI = (float)Screen.width/(float)Screen.height/1.777f;
		
		//========= BUTTON ==========
		for( int j=0; j<g_lis_igui_btn.Count; j++ ) {
			// Unity object truthiness skips destroyed or null button entries.
			if( g_lis_igui_btn[j] ) {
				for( int i=0; i<g_lis_Lang.Count; i++ ) {
					// A Name match sets both text and font size, and a VAR match sets only the
					// size; only SEQ 0 entries apply, and a later match overrides an earlier one.
					if( g_lis_Lang[i].Name == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_btn[j].label.text = g_lis_Lang[i].sTEXT;
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS*fScaleUI);
					}
					if( g_lis_Lang[i].VAR == g_lis_igui_btn[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_btn[j].setDynamicFontSize(g_lis_Lang[i].fDFS*fScaleUI);
					}
				}
			}
		}
	}

	//======= FUNC at PROAW ==========
	private void Update_Direct_Label_Change() {
		// Same matching as the button pass, applied to labels.
		float fScaleUI = (float)Screen.width/(float)Screen.height/1.777f;
		
		//========= LABEL ==========
		for( int j=0; j<g_lis_igui_lbl.Count; j++ ) {
			if( g_lis_igui_lbl[j] ) {
				for( int i=0; i<g_lis_Lang.Count; i++ ) {
					if( g_lis_Lang[i].Name == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_lbl[j].label.text = g_lis_Lang[i].sTEXT;
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS*fScaleUI);
					}
					if( g_lis_Lang[i].VAR == g_lis_igui_lbl[j].variableName && g_lis_Lang[i].SEQ == 0) {
						g_lis_igui_lbl[j].setDynamicFontSize(g_lis_Lang[i].fDFS*fScaleUI);
					}
				}
			}
		}
	}


	
	/// <summary>
	/// Toggles the anti-slip-out setting between 0 and 1 and stores it in GV slot 34; it is ignored
	/// while the popup menu stage is 1.
	/// </summary>
	public void image29_Click(iGUIImage caller) {
		if( g_nPopUpMenuStage==1 ) return; //====== no slip out
		XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
		if( g_nAntiSlipOut == 0 ) g_nAntiSlipOut = 1; else g_nAntiSlipOut = 0;
		XML_DB.g_lis_GV_I[34].nValue = g_nAntiSlipOut;

		XML_DB.GV_Save();

		AntiSlipOut_Update();
	}

	/// <summary>
	/// Returns the first entry matching both Name and SEQ, or "none" when nothing matches.
	/// </summary>
	private string XML_Get_ITEM_Text(string strName, int nSeq ) {
		string strR = "none";
		for( int i=0; i<g_lis_Lang.Count; i++ ) {
			if( g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq ) {
				strR = g_lis_Lang[i].sTEXT;
				return strR;
			}
		}
		return strR;
	}

	//======= FACEBOOK ======
	public void button16_ClickUp(iGUIButton caller) 
	{
		// Offline devices get message SEQ 2 in label23 and stop here; otherwise a valid stored ID
		// is required, and the button alternates between requesting a screen capture (stage 0) and
		// publishing it (any other stage).
		XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);

		if( Application.internetReachability == NetworkReachability.NotReachable ) {
			label23.opacity = 1.0f;
			label23.setEnabled(true);
			label23.label.text = XML_Get_ITEM_Text("label23", 2);
			return;
		}

		label23.setEnabled(false);

		//====== Load Facebook from save data
		welvitra_fb_work.Act_LoadUserData();

		if( !welvitra_fb_work.Act_Check_Valid_ID() )
			return;

		//======= FB login stage 0
		if( g_n_Facebook_Stage == 0 ) {	
				// Only raises the capture request flag; the button becomes passive until later
				// code changes it.
				g_n_Start_Screen_Capture = 1;
				button16.label.text = XML_Get_ITEM_Text("button16", 1);
				button16.passive = true;
		}
		else {					//==== posting image on FB stage 1
			image33.setEnabled(false);
			button16.passive = true;
			Publish_Image_On_Facebook();
			g_nFB_Share_Status = 1;
			button16.label.text = XML_Get_ITEM_Text("button16", 6);
			// Publishing resets the stage to 0, so the next press starts a new capture.
			g_n_Facebook_Stage = 0;
			if( !XML_DB.g_b_Hide_Ranking )
				label23.label.text = XML_Get_ITEM_Text("label23", 0);
			else
				label23.label.text = XML_Get_ITEM_Text("label23", 3);

			g_n_Facebook_logon_status = 0;
		}
	}

	/// <summary>
	/// Always returns false.
	/// </summary>
	private bool Check_Valid_Permission() {
		return false;
	}


	//====== TOOLS
	public string GetHtmlFromUri(string resource) {
		// Makes a blocking request and returns at most the first 80 characters of the body;
		// non-success statuses and any exception give an empty string.
		string html = string.Empty;
		var req = (HttpWebRequest)WebRequest.Create(resource);
		try {
		    using (var resp = (HttpWebResponse)req.GetResponse()) {
		        // Success means status 200 through 298.
		        bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
		        if (isSuccess) {
		            using (var reader = new StreamReader(resp.GetResponseStream())) {
		            	//We are limiting the array to 80 just so the page doesn't scroll
		                //forever. There is probably a better way to handle this.
		                var cs = new char[80];
		                // A single Read call can return fewer than 80 characters, and only those
		                // are appended.
		                int nRead = reader.Read(cs, 0, cs.Length);
		                for (int i = 0; i < nRead; i++) {
		                    html +=cs[i];
		                }
		            }
		        }
		    }
		}
		catch { return string.Empty; }
		return html;
	}





	// ********** obsolete
	public void button17_ClickUp(iGUIButton caller) 
	{
	}


    // encript
    public string Md5Sum(string input) {

    	// Computes SHA-256 of the input's ASCII bytes, so non-ASCII characters are encoded as '?',
    	// and returns 64 uppercase hex characters.
    	SHA256 md5 = SHA256.Create();
    	byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
    	byte[] hash = md5.ComputeHash(inputBytes);
 
    	// convert byte array to hex string
    	StringBuilder sb = new StringBuilder();
    	for (int i = 0; i < hash.Length; i++) {
        	// "X2" writes each byte as two uppercase hex digits, e.g. 10 becomes "0A".
        	sb.Append(hash[i].ToString("X2"));
    	}

        return sb.ToString();
    }
    
	// photo image
	public void button18_ClickUp(iGUIButton caller) {

		// Toggles the profile picture with the same offline and ID checks as button16; showing
		// starts the download, and hiding only disables image34.
		XML_DB.SndEffect_Play(0);

		if( Application.internetReachability == NetworkReachability.NotReachable ) {
			label23.opacity = 1.0f;
			label23.setEnabled(true);
			label23.label.text = XML_Get_ITEM_Text("label23", 2);
			return;
		}

		label23.setEnabled(false);

		//====== Load Facebook from save data
		welvitra_fb_work.Act_LoadUserData();
		if( !welvitra_fb_work.Act_Check_Valid_ID() )
			return;

		if( g_n_Show_FB_Profile_Pic == 0 ) {
			g_n_Show_FB_Profile_Pic = 1;
			button18.label.text = XML_Get_ITEM_Text("button18", 1);
			string strFBid = welvitra_fb_work.Act_Get_ID();

			StartCoroutine(Load_Facebook_Image(strFBid));
		}
		else {
			button18.label.text = XML_Get_ITEM_Text("button18", 0);
			g_n_Show_FB_Profile_Pic = 0;
			image34.setEnabled(false);
		}
	}
	/// <summary>
	/// Downloads the large profile picture once; the loop always breaks after its first pass.
	/// </summary>
	private IEnumerator Load_Facebook_Image(string _strFBID) {
		// The texture is created once and reused; the 4x4 size is only initial, because
		// LoadImageIntoTexture resizes it to the image.
		if (tex_FBProfilePic == null) tex_FBProfilePic = new Texture2D(4, 4);
		string url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";

		while(true) {
	    	WWW www = new WWW(url);
			yield return www;
			www.LoadImageIntoTexture(tex_FBProfilePic);
			image34.image = tex_FBProfilePic;

			image34.setEnabled(true);

		    break;
		}
	}




	/// <summary>
	/// Reads all touches each frame into a virtual pedal and button states, then applies steering
	/// and edge-triggered press or release actions to the player's jet.
	/// </summary>
	private void AndroidControlling_T2() {
		bool bLeft = false;
		bool bRight = false;
		bool bAcc = false;
		bool bBrake = false;
		bool bGun = false;
		bool bMissile = false;
		bool bMine = false;

		bool bPedalBt3 = false;

		// check pedal area
		bool bPedalTouch = false;
		
		Rect rPedal = image96.getAbsoluteRect();
		Rect rBallPos = image97.getAbsoluteRect();
		
		// vPos starts at the pedal origin and becomes the knob's top-left corner once a pedal
		// touch is found.
		Vector2 vPos = rPedal.position;
		Vector3 tPos = rPedal.position;

		foreach( Touch touch in Input.touches ){
			tPos = touch.position;
			// Touch y counts from the bottom of the screen, and GUI rects count from the top, so y
			// is flipped before hit tests.
			tPos.y = Screen.height-tPos.y;
		
			if( g_nPlayerControlType == 0 ) { //// console

				//=========================== find touch input belong to spaceship left-right
				if( image96.rect.Contains(tPos) ) {
					bPedalTouch = true;
					vPos.x = tPos.x-rBallPos.width/2.0f;
					vPos.y = tPos.y-rBallPos.height/2.0f;

					// Delta is normalized to about -1..1 around the pedal centre, e.g. pedal x 100
					// with width 200 and touch x 250 gives (250-100-100)/100 = 0.5.
					g_v2_DeltaTouch.x = (tPos.x-rPedal.x-rPedal.width/2.0f)/(rPedal.width/2.0f);
					// Multiplying by -1 makes upward movement on screen positive; with several
					// pedal touches, the last one wins.
					g_v2_DeltaTouch.y = ((tPos.y-rPedal.y-rPedal.height/2.0f)/(rPedal.height/2.0f))*-1.0f;						
				}

				if( image8.rect.Contains(tPos) ) {
					bPedalBt3 = true;
				}

				//=========================== find touch input belong to jet throttle
				if( button10.rect.Contains(tPos) ) {
					bAcc = true;
				}
				else if( button11.rect.Contains(tPos) ) {
					bGun = true;
				}
				else if( button12.rect.Contains(tPos) ) {
					bMissile = true;
				}
				else if( button13.rect.Contains(tPos) ) {
					bMine = true;
				}

				if( image41.rect.Contains(tPos) ) {
					bBrake = true;
				}
			} /// end if( g_nPlayerControlType == 0 )
			//==============================================


		} //=================================== end foreach()

		// These returns come before knob and steering updates, so nothing moves before battle
		// starts.
		if(gobjs_Car.Length <= 0) return;
		if( g_nBattleStart!=1 ) return;

		JetAI scpZeroAI = g_scpt_PlayerAI;

		if( !scpZeroAI.g_bRun ) return;
		// The knob recentres and delta is zeroed only when neither the pedal nor image8 is
		// touched; an image8 touch alone keeps the previous delta.
		if( !bPedalTouch && !bPedalBt3 ) {   //========= if no input then back to origin
			vPos.x = rPedal.x+rPedal.width/2.0f-rBallPos.width/2.0f;
			vPos.y = rPedal.y+rPedal.height/2.0f-rBallPos.height/2.0f;
			g_v2_DeltaTouch = Vector2.zero;
		}

		// Flying mode 1 eases steering 5% toward the delta each call; other modes add to the chase
		// point every frame, e.g. delta x 0.5 adds about 0.167 per call while held.
		if( scpZeroAI.flight.g_nFlyingMode == 1 )  //======  as flyer
			scpZeroAI.flight.g_v2_SteerDir = Vector2.Lerp(scpZeroAI.flight.g_v2_SteerDir, g_v2_DeltaTouch, 0.05f);
		else {
			scpZeroAI.flight.g_v2_ChasePointSpline.x += (g_v2_DeltaTouch.x)/3.0f;
			scpZeroAI.flight.g_v2_ChasePointSpline.y += ( (g_v2_DeltaTouch.y)/5.0f )*-1.0f;

			scpZeroAI.flight.g_v2_SteerDirManual = g_v2_DeltaTouch;
		}

		image97.setPosition(vPos);


		//====================== fired ================
		if( bAcc && !g_b_button10_lock ) {
			g_b_button10_lock = true;
			Act_SpeedUp_KeyDown();
		}
		if( bGun && !g_b_button11_lock ) {
			g_b_button11_lock = true;
			Act_Gun_KeyDown(0);
		}
		if( bMissile && !g_b_button12_lock ) {
			g_b_button12_lock = true;
			Act_Missile_KeyDown(0, 0);
		}
		if( bMine && !g_b_button13_lock ) {
			g_b_button13_lock = true;
			Act_Mine_KeyDown();
		}

		if( !bAcc && g_b_button10_lock ) {
			g_b_button10_lock = false;
			Act_SpeedUp_KeyUp();
		}
		if( !bGun && g_b_button11_lock ) {
			g_b_button11_lock = false;
			Act_Gun_KeyUp();
		}
		if( !bMissile && g_b_button12_lock ) {
			g_b_button12_lock = false;
			Act_Missile_KeyUp();
		}
		if( !bMine && g_b_button13_lock ) {
			g_b_button13_lock = false;
			Act_Mine_KeyUp();
		}
		// The brake image is enlarged to 1.2 while held and set back to 1.0 on release.
		if( bBrake && !g_b_image41_lock ) {
			g_b_image41_lock = true;
			image41.setScale(1.2f);
			Act_Brake_KeyDown();
		}
		if( !bBrake && g_b_image41_lock ) {
			g_b_image41_lock = false;
			image41.setScale(1.0f);
			Act_Brake_KeyUp();
		}
	}



	/// <summary>
	/// Maps left and right touch buttons to move actions in control type 0.
	/// </summary>
	private void AndroidControlling() {
		if(gobjs_Car.Length <= 0) return;
		if( g_nBattleStart!=1 ) return;

		JetAI scpZeroAI = g_scpt_PlayerAI;

		if( !scpZeroAI.g_bRun ) return;

		bool bLeft = false;
		bool bRight = false;
		bool bAcc = false;

		Vector3 touchPos;
		
		foreach( Touch touch in Input.touches ){
			touchPos = touch.position;
			touchPos.y = Screen.height-touchPos.y;
		
			if( g_nPlayerControlType == 0 ) { //// console
				//=========================== find touch input belong to spaceship left-right
				if( button1.rect.Contains(touchPos) ) {
					// else-if gives left priority within one touch; if different touches set both
					// flags, the left branch below still wins.
					bLeft = true;
				}
				else if( button2.rect.Contains(touchPos) ) {
					bRight = true;
				}

			} /// end if( g_nPlayerControlType == 0 )
			//==============================================

			if( button8.rect.Contains(touchPos) ) {
				bAcc = true;
			}
		} //=================================== end foreach()

		if( Input.touches.Length==0 ) {
			bLeft = false;
			bRight = false;
		}

		if( g_nPlayerControlType == 0 ) { //// console
			// Inside this branch both flags are false, so both KeyUp calls run and the move
			// direction resets to 0.
			if( (!bLeft && !bRight) || Input.touches.Length==0 ) {		
				if( !bLeft ) Act_Move_Left_KeyUp();
				if( !bRight ) Act_Move_Right_KeyUp();

				g_nPlayerMoveDir = 0;
			}
			else if( bLeft ) {
				// KeyDown is called on every frame the button is held, not only on the first
				// press.
				Act_Move_Left_KeyDown();
				Act_Move_Right_KeyUp();
			}
			else if( bRight ) {
				Act_Move_Left_KeyUp();
				Act_Move_Right_KeyDown();
			}
		} /// end if( g_nPlayerControlType == 0 )
		//==============================================
	}



	private void Create_Cars_Mode10() {
	}

	/// <summary>
	/// Runs only for networked modes 15, 20 and 25, and spawns one car for each in-use room member
	/// with status 2.
	/// </summary>
	private void Create_Cars_Mode15() {
		if( (int)XML_DB.g_lis_GV_I[50].nValue != 15
			&& (int)XML_DB.g_lis_GV_I[50].nValue != 20
			&& (int)XML_DB.g_lis_GV_I[50].nValue != 25 ) return;

		// GV slot 11 is reset to 0 before spawning.
		XML_DB.g_lis_GV_I[11].nValue = 0;

		GameObject obj;
		int i;
		string[] split;
		int nSceneID = gDat_Battle.g_s_nSceneID;
		int nIDEquipCar = 0;
		int nCarReady = 0;   //=======   JetAI of all Players
		
		int nSelfID = -1;  //======   selfMachine
		int nCarTotal = 0;  //======= total number for dynamic carGameObj

		for( i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++ ) {
			// Members with status 1 are promoted to 2, so they are both counted and spawned.
			if( NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].nStatus == 1 )
				NetCoreWork.g_lis_RoomMember[i].nStatus = 2;    //==== initial at stage==2
		}

		g_nTotalCar = 0;
		g_n_InitTotal = 0;
		// Totals are counted before spawning, so every car receives the final g_nTotalCar.
		for( i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++ ) {       //==== total prefab
			if( NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].nStatus == 2 )     //==== user1
			{
				g_nTotalCar ++;
				g_n_InitTotal ++;
			}
		}


		// This range check guards the g_lis_Scene lookups below.
		if( nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count )	{
		for( i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++ ) {
			if( NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].nStatus == 2 ) {     //==== user1 
				// Spawn points are chosen by room slot i, not by spawn order, so slot 3 always
				// uses "Pos3".
				obj = GameObject.FindWithTag("Pos"+i.ToString());
					Vector3 pos = obj.transform.position;

					// Only yaw is kept from the spawn marker, and the position is raised 1 unit.
					Vector3 rot = new Vector3(0, obj.transform.eulerAngles.y, 0);
					Quaternion rotation = Quaternion.Euler(rot);

					string strLineID;
					int nSelSceneID = gDat_Battle.g_s_nSceneID;

					pos.y += 1.0f;

					// The equip string is '_'-separated; field 0 is the car index, and fields 1 to
					// 8, 12 and 13 set parts and weapons.
					split = NetCoreWork.g_lis_RoomMember[i].strEquip.Split(new Char[] { '_' });
					nIDEquipCar = Parse_Equip_Field(split, 0);
					// Car indexes outside the car table fall back to car 0.
					if( nIDEquipCar < 0 || nIDEquipCar >= XML_DB.g_lis_Car.Count )
						nIDEquipCar = 0;
					string str3DModelName = "PreFab/"+XML_DB.g_lis_Car[nIDEquipCar].PreFabName;
					// When GV slot 55 is 1, an "s" is appended to the prefab path.
					if( (int)XML_DB.g_lis_GV_I[55].nValue == 1 ) 
						str3DModelName = str3DModelName+"s";
					GameObject objCarPrefab = Resources.Load(str3DModelName, typeof(GameObject)) as GameObject;

					// gobjs_Car is filled compactly by nCarReady, while g_list_scp_Player and room
					// members are indexed by slot i.
					gobjs_Car[nCarReady] = Instantiate(objCarPrefab, pos, rotation) as GameObject;
					// The name gets "ID"+slot+"_", e.g. slot 2 adds "ID2_".
					gobjs_Car[nCarReady].name = gobjs_Car[nCarReady].name+"ID"+i.ToString()+"_";  //====is multiplayer mode, B1,B2 for NetManager
					NetCoreWork.g_lis_RoomMember[i].g_obj = gobjs_Car[nCarReady];
					gDat_Battle.g_lis_gameobj.Add(gobjs_Car[nCarReady]);

					int j = 0;

					JetAI scpCarAI = gobjs_Car[nCarReady].GetComponent<JetAI>();
					NetCoreWork.g_lis_RoomMember[i].g_scp_RCar2 = scpCarAI;
					g_list_scp_Player[i] = scpCarAI;

					scpCarAI.g_bClockWise = gDat_Battle.g_st_bClockWise;
					scpCarAI.g_nTotalCar = g_nTotalCar;
					scpCarAI.g_nCurID = nCarReady;
					scpCarAI.g_nRunStage = 0;
					scpCarAI.Set_Init_Rot(obj.transform.eulerAngles.y);
					scpCarAI.g_n_Car_Sel = nIDEquipCar;
					scpCarAI.nLine = i;
					// Starting accumulated distance grows with slot, e.g. slot 3 gives 6.
					scpCarAI.g_Race_fAccDistance = (float)i*2.0f;
					scpCarAI.g_str_DriverName = NetCoreWork.g_lis_RoomMember[i].strName;
					scpCarAI.Init_Set_TargetPos();
					// The local player is found by a substring match of the player ID inside the
					// member UID.
					if( NetCoreWork.g_lis_RoomMember[i].strUID.Contains(NetCoreWork.g_str_PlayerID) ) {
						scpCarAI.g_bPlayerControl = true;
						scpCarAI.flight.g_nFlyingMode = 0; //======= flyable
					} else {
						scpCarAI.g_bPlayerControl = false;
						scpCarAI.flight.g_nFlyingMode = 2; //======= flyable as freedom
						// Remote cars fly in free mode with gravity off.
						scpCarAI.rigidbody.useGravity = false;
					}


					scpCarAI.g_nSet_SW_Snd = (int)XML_DB.g_lis_GV_I[13].nValue;
					scpCarAI.g_nSet_SW_Vibra = (int)XML_DB.g_lis_GV_I[15].nValue;
					scpCarAI.SetCarKit_Sound_Flag( (int)XML_DB.g_lis_GV_I[13].nValue );
					scpCarAI.g_nRace_TotalCircle = NetCoreWork.g_n_Laps;

					scpCarAI.g_nArmorDefend = XML_DB.g_lis_Car[nIDEquipCar].nArmor;
					scpCarAI.g_nArmorDefendMax = XML_DB.g_lis_Car[nIDEquipCar].nArmor;

					if( NetCoreWork.g_lis_RoomMember[i].strUID.Contains(NetCoreWork.g_str_PlayerID) ) {
						scpCarAI.g_PlayerControlType = (int)XML_DB.g_lis_GV_I[12].nValue;
					}

					scpCarAI.g_n_CS0_Color = Parse_Equip_Field(split, 1);
					scpCarAI.g_n_CS1_Engine = Parse_Equip_Field(split, 2);
					scpCarAI.g_n_CS2_Turbo = Parse_Equip_Field(split, 3);
					scpCarAI.g_n_CS3_Gear = Parse_Equip_Field(split, 4);
					scpCarAI.g_n_CS4_Wheel = Parse_Equip_Field(split, 5);
					scpCarAI.g_n_CS5_brake = Parse_Equip_Field(split, 6);    ///「底盤煞車系統
					scpCarAI.g_n_CS6_susp = Parse_Equip_Field(split, 7);
					scpCarAI.g_nWD_L_Launcher = Parse_Equip_Field(split, 8);
					scpCarAI.g_nWD_L_Gun = Parse_Equip_Field(split, 12);
					scpCarAI.g_nWD_L_Mine = Parse_Equip_Field(split, 13);

					scpCarAI.Update_Inside_Property();//====== inside property
					// Armor and control are set again after Update_Inside_Property, so the car
					// table values are what remain.
					scpCarAI.g_nArmorDefend = XML_DB.g_lis_Car[nIDEquipCar].nArmor;
					scpCarAI.g_nArmorDefendMax = XML_DB.g_lis_Car[nIDEquipCar].nArmor;
					scpCarAI.g_nControl = XML_DB.g_lis_Car[nIDEquipCar].Control;

					if( NetCoreWork.g_lis_RoomMember[i].strUID.Contains(NetCoreWork.g_str_PlayerID) ) {
						g_scpt_PlayerAI = scpCarAI;
						scpCarAI.g_nItem_Gun = (int)XML_DB.g_lis_GV_I[1].nValue;
						scpCarAI.g_nItem_Speed = (int)XML_DB.g_lis_GV_I[2].nValue;
						scpCarAI.g_nItem_Missile = (int)XML_DB.g_lis_GV_I[3].nValue;
						scpCarAI.g_nItem_Mine = (int)XML_DB.g_lis_GV_I[4].nValue;
						scpCarAI.g_nItem_Gun_S = (int)XML_DB.g_lis_GV_I[10].nValue;
						scpCarAI.g_nItem_Missile_SRAM_S = (int)XML_DB.g_lis_GV_I[5].nValue;
						scpCarAI.g_nItem_Missile_LRCM_G = (int)XML_DB.g_lis_GV_I[6].nValue;
						scpCarAI.g_nItem_Missile_LRCM_S = (int)XML_DB.g_lis_GV_I[7].nValue;
						scpCarAI.g_nItem_Missile_AMM_G = (int)XML_DB.g_lis_GV_I[8].nValue;
						scpCarAI.g_nItem_Missile_AMM_S = (int)XML_DB.g_lis_GV_I[9].nValue;
						scpCarAI.g_bPlayerControl = true;

						scpCarAI.g_PlayerControlType = (int)XML_DB.g_lis_GV_I[12].nValue;

						camfollow cam = (camfollow)Camera.main.GetComponent(typeof(camfollow));
						cam.target = gobjs_Car[nCarReady].transform;
						g_scpt_PlayerAI.g_bReqUIUpdate = true;
					} else {
						// Remote cars get large fixed item stocks instead of saved counts.
						scpCarAI.g_nItem_Gun = 10000;
						scpCarAI.g_nItem_Speed = 1000;
						scpCarAI.g_nItem_Missile = 1000;
						scpCarAI.g_nItem_Mine = 1000;
						scpCarAI.g_nItem_Gun_S = 1000;
					}
					scpCarAI.g_nGameMode = 15;


					// Field i of the scene's Car_LineID picks the track line, e.g. "0_1.5_-1.5"
					// gives slot 1 the value 1.5; a missing field or a non-number throws.
					split = XML_DB.g_lis_Scene[nSceneID].Car_LineID.Split(new Char[] { '_' });
					strLineID = split[i];
					scpCarAI.g_fRaceTrackLineID = float.Parse(split[i]);
					scpCarAI.flight.g_v2_ChasePointSpline.x = float.Parse(split[i]);

					scpCarAI.g_nAntiSODir = XML_DB.g_lis_Scene[nSelSceneID].AntiSODir;

					nCarReady++;
			}
		}
		} /// end  if( nSceneID >= 0 && nSceneID < XML_DB.g_lis_Scene.Count ) {
		Check_Missile_Trigger_allow();
	}

	/// <summary>
	/// Returns the integer at idx, or 0 when idx is out of range or the text is not an integer;
	/// e.g. ["5","x"] gives 0 for idx 1 and idx 2.
	/// </summary>
	private static int Parse_Equip_Field(string[] parts, int idx) {
		int n;
		if( idx >= 0 && idx < parts.Length && int.TryParse(parts[idx], out n) )
			return n;
		return 0;
	}


	//========== LANG
	private void Language_Update() {
		XML_2_LANG();
	}
	
	/// <summary>
	/// Unlike XML_LOAD_Lang_all, this uses the g_lang_table_name prefix and loads only BTN
	/// elements.
	/// </summary>
	private void XML_2_LANG() {
		g_lis_Lang.Clear();
		
		var xmlAsset = (TextAsset)Resources.Load("xml/"+g_lang_table_name+XML_DB.g_str_Lang, typeof(TextAsset));
		string xmlstr = xmlAsset.ToString();
		var xmlin = new XMLInStream(xmlstr);
		xmlin.List("BTN", entryStream => {
			string strName;
			int nSeq;
			string strVar;
			float fDFS;
			string sTEXT;
			entryStream.Attribute("Name", out strName).Attribute("Var", out strVar).Attribute("SEQ", out nSeq).Attribute("DFS", out fDFS).Attribute("TEXT", out sTEXT);
			
			var lang = new clsLang
			{
				Name = strName,
				SEQ = nSeq,
				VAR = strVar,
				fDFS = fDFS,
				sTEXT = XML_TO_STRING_ADD_LineBreak(sTEXT)
			};
			
			g_lis_Lang.Add(lang);
		});
	}

	/// <summary>
	/// Matches on VAR rather than Name, together with SEQ.
	/// </summary>
	public bool CHK_VAR_Exist(string strVar, int nSeq) {
		for( int i=0; i<g_lis_Lang.Count; i++ ) {
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq ) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first VAR and SEQ match, or "none" if there is none.
	/// </summary>
	public string Get_VAR_Text(string strVar, int nSeq) {
		string strR = "none";
		for( int i=0; i<g_lis_Lang.Count; i++ ) {
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq ) {
				strR = g_lis_Lang[i].sTEXT;
				return strR;
			}
		}
		return strR;
	}

	/// <summary>
	/// A found size is scaled by aspect, e.g. 0.6 on 4:3 gives about 0.45; the 0.5 default is
	/// returned unscaled.
	/// </summary>
	public float Get_VAR_DFS(string strVar, int nSeq) {
		float DFSR = 0.5f;
		float fScaleUI = (float)Screen.width/(float)Screen.height;
		fScaleUI = fScaleUI/1.777f;
		for( int i=0; i<g_lis_Lang.Count; i++ ) {
			if( g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq ) {
				DFSR = g_lis_Lang[i].fDFS*fScaleUI;
				return DFSR;
			}
		}
		return DFSR;
	}



	/// <summary>
	/// Shows the server-down dialog and applies the mode penalty when NetCoreWork reports the
	/// server down.
	/// </summary>
	private void Check_Server_Down() {
		if( g_bReq_Quit ) return;
		if( NetCoreWork.g_n_Stage >= 10 ) return;          //========= structoring already

		// container6 is enabled inside this block, so later calls fail this test and the penalty
		// is applied only once.
		if( NetCoreWork.g_n_ServerDown == 1 
			&& !container6.enabled && !container2.enabled ) {   //======== not anymore NEXT opening
			container1.passive = true;
			container2.passive = true;
			container3.passive = true;
			container4.passive = true;
			container5.passive = true;
			container7.setEnabled(false);
			container8.setEnabled(false);

			container6.setEnabled(true);

					//=== no other choice
			label52.label.text = XML_Get_ITEM_Text("label52", 1);


			// Modes 15 and 20 decrement GV slot 62, and mode 25 decrements GV slot 65; the change
			// is saved immediately.
			if( (int)XML_DB.g_lis_GV_I[50].nValue == 15
				|| (int)XML_DB.g_lis_GV_I[50].nValue == 20 ) {
				XML_DB.g_lis_GV_I[62].nValue -= 1;   //======= punish as winer
			}
			if( (int)XML_DB.g_lis_GV_I[50].nValue == 25 )
				XML_DB.g_lis_GV_I[65].nValue -= 1;

			XML_DB.GV_Save();
		}
	}
	/// <summary>
	/// Treats a point as visible if it lies within 300 units and in the half-space in front of the
	/// camera; e.g. 100 units behind gives an angle of 180 and false.
	/// </summary>
	private bool Check_Visible_In_Camera(Vector3 vPosObj) {
		Vector3 dist = vPosObj-Camera.main.transform.position;
		float fAngle = Vector3.Angle(Camera.main.transform.forward, dist);
		if( dist.magnitude > 300.0f ) return false;
		if( fAngle < 90.0f ) return true;

		return false;
	}



	/// <summary>
	/// Both network checks are independent; if the server is down and a peer quit, the stage ends
	/// at 10 because that assignment comes second.
	/// </summary>
	public void button21_ClickUp(iGUIButton caller) 
	{
		if( (int)XML_DB.g_lis_GV_I[50].nValue == 15
			|| (int)XML_DB.g_lis_GV_I[50].nValue == 20
			|| (int)XML_DB.g_lis_GV_I[50].nValue == 25 )
		{
			if( NetCoreWork.g_n_ServerDown == 1 ) {
				NetCoreWork.g_n_Stage = 30; //==== reboot game
			}
			if( NetCoreWork.g_n_OtherGameQuit == 1 || NetCoreWork.g_n_OtherGameQuit == 2 ) {
				NetCoreWork.g_n_Stage = 10; //==== change to chatroom
				NetCoreWork.Send2All_Back2ChatRoom_UnfinishedGame();
				NetCoreWork.g_n_OtherGameQuit = 0;
			}
		}

		g_bReq_Quit = true;
	}
}
