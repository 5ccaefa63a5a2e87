/*
 * Handles swipe navigation, the timed splash and opening fade, the settings and cloud backup
 * buttons, and the POST requests to the game server. Each Post coroutine builds a WWWForm whose
 * field names come from XML_DB.g_lis_BaseValue_S. It adds a hash from Md5Sum over the concatenated
 * values plus base-value entry 235, waits for the WWW and then branches on the reply text. Replies
 * that carry a UID or the server time are split on '_' and newline, written into XML_DB globals
 * and saved with GV_Save. The timed screens advance by Time.deltaTime on each call and return
 * early unless their container is enabled. Compiler warning 618, for use of obsolete members, is
 * suppressed for this file.
 */
#pragma warning disable 618

using System;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

using CodeStage.AntiCheat.ObscuredTypes;


public partial class iGUICode_World:MonoBehaviour
{
	/// <summary>
	/// Angles from 45 to 135 count as up, 135 to 225 as left, 225 to 315 as down, and everything
	/// else, below 45 or from 315, as right. Left and right act only while none of containers 21,
	/// 19 and 27–30 is open.
	/// </summary>
	private void OnSwipe(SwipeInfo sw)
	{
		
		if(sw.angle >= 45f && sw.angle < 135f){
			
			Debug.Log("swipe up");
			
		}else if( sw.angle >= 135f && sw.angle < 225f ){
			
			if( !container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled )
			{
				Debug.Log("swipe left");
				
				// On a left swipe the car step and the track step are checked independently, so
				// both can run; on a right swipe the car case takes precedence through else-if.
				if( container31.enabled && container15.enabled && image143.enabled ){
						Car_Sel_Next();
				}
				
				if( container11.enabled && image109.enabled ){
						Sel_Track_Next();
						Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue );
						Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue ); 
				}
				
			}
			
		}else if( sw.angle >= 225f && sw.angle < 315f ){
			
			Debug.Log("swipe down");
			
		}else{
			
			if( !container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled )
			{
				if( container31.enabled && container15.enabled ){
					if( image142.enabled )
							Car_Sel_Prev();
				}else if( container11.enabled && image108.enabled ){
						Sel_Track_Prev();
						Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue );
						Scene_Action( XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue ); 
				}
				
				Debug.Log("swipe right");	
			}
		}
	}
	

	void OnEnable () {
	}
	
	void OnDisable () {
	}

	void OnOn(Vector2 pos){
	}
	
	//////~~~~~~~~~~Default~~~~~~~~~~~~~~
	
	///////~~~China Mobile~~~~~~~
	private void ChinaMobile_SlotShow()   //——— China Mobile
	{
		// Runs as a per-call state machine. Stage 0 resets the timer; stage 5 waits over 1 s, then
		// hides image172; stage 10 starts three animations. Stage 15 swaps each animation for a
		// still image at 0.7, 1.0 and 1.3 s, and after 4 s replaces container17 with container1
		// and resets to stage 0.
		if( !container17.enabled )
			return;
		
		switch( g_CMobile_nStage )
		{
		  case 0 :
			g_CMobile_fTime = 0f;
			g_CMobile_nStage = 5;
			break;
			
		  case 5 :
			 g_CMobile_fTime += Time.deltaTime;
			if(g_CMobile_fTime > 1f){
				image172.setEnabled(false);
				g_CMobile_fTime = 0f;
				g_CMobile_nStage = 10;
			}
			
			break;
			
		  case 10 :
			
			image166.setEnabled(true);
			iGUITextureAnimation ani_al = image166.getTextureAnimation("animation1");
			ani_al.playFromStart();
			
			image167.setEnabled(true);
			ani_al = image167.getTextureAnimation("animation1");
			ani_al.playFromStart();
			
			image168.setEnabled(true);
			ani_al = image168.getTextureAnimation("animation1");
			ani_al.playFromStart();
										
			g_CMobile_nStage = 15;
			
			g_CMobile_fTime = 0f;
			
			break;
			
		  case 15 :
			
			g_CMobile_fTime += Time.deltaTime;
			
			// The enabled checks make each swap happen once, even though stage 15 runs on every
			// call.
			if(g_CMobile_fTime > 0.7 && !image169.enabled){
				ani_al = image166.getTextureAnimation("animation1");
				ani_al.stop();
				image166.setEnabled(false);
				image169.setEnabled(true);
			}
			
			if(g_CMobile_fTime > 1.0 && !image170.enabled){
				ani_al = image167.getTextureAnimation("animation1");
				ani_al.stop();
				image167.setEnabled(false);
				image170.setEnabled(true);
			}
			
			if(g_CMobile_fTime > 1.3 && !image171.enabled){
				ani_al = image168.getTextureAnimation("animation1");
				ani_al.stop();
				image168.setEnabled(false);
				image171.setEnabled(true);
			}
			
			
			if(g_CMobile_fTime > 4.0f){

				container17.setEnabled(false);
				container1.setEnabled(true);
				
				g_CMobile_fTime = 0f;
				g_CMobile_nStage = 0;
				setup_message_sound_update(false);
			}
			
			break;
				
		}
	}
	
	//// Opening Slot Start	
	private void Opening_Show() {
		
		// Waits until container1 is open and g_b_DynamCreate is set, then lowers
		// g_f_Open_FadeOutRate by the frame time. Opacity follows the rate once it drops below 1,
		// so a start value of 3 holds full opacity for 2 s and then fades over 1 s.
		if( !container1.enabled )
			return;
	 
		if( !g_b_DynamCreate )
			return;	
		
				g_f_Open_FadeOutRate -=Time.deltaTime;
				if( g_f_Open_FadeOutRate < 1f ){
					container1.opacity= g_f_Open_FadeOutRate;					
				}
				if(g_f_Open_FadeOutRate <0f){
					// Once the rate goes below 0, the opening closes, the main container2 accepts
					// input again and the banner is shown.
					container1.setEnabled(false);
					container2.passive = false;
					welvitra_adv_work.Act_Show_Banner();
				}
	}
	//// Opening Slot End	

	/////// Game Main Slot Start
	
	public void button134_ClickUp(iGUIButton caller)  //——  Setting
	{
		XML_DB.SndEffect_Play(0);
		container37.setEnabled(true);		
		// Making container2 passive stops the main menu from taking input while the settings panel
		// is open; button137 undoes the settings panel, container2 and banner changes.
		container2.passive = true;
		welvitra_adv_work.Act_Hide_Banner();
		
		label185.label.text = XML_Get_ITEM_Text("label185", 0);
	}
	
	public void button137_ClickUp(iGUIButton caller)  //- Setting
	{
		XML_DB.SndEffect_Play(0);
		container37.setEnabled(false);
		container2.passive = false;
		welvitra_adv_work.Act_Show_Banner();
	}
	
	public void button135_ClickUp(iGUIButton caller)    // Backup
	{
		XML_DB.SndEffect_Play(0);
		// The offline check comes first, so no user data is loaded without a connection.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			label216.label.text = XML_Get_ITEM_Text("label216", 7);
			return;
		}
		
		label216.label.text = XML_Get_ITEM_Text("label216", 0);
		welvitra_fb_work.Act_LoadUserData();
		// With an invalid ID the method returns without starting the backup, leaving status text 0
		// on screen.
		if(!welvitra_fb_work.Act_Check_Valid_ID())
			return;	
		
		StartCoroutine( Cloud_Backup() );

		// The button is disabled once the backup coroutine starts, so the backup cannot be started
		// twice.
		button135.setEnabled(false);		
		label216.label.text = XML_Get_ITEM_Text("label216", 1);
	}
	
	public void button136_ClickUp(iGUIButton caller)  // Restore
	{
		XML_DB.SndEffect_Play( 0 );
		if(Application.internetReachability == NetworkReachability.NotReachable){
			label216.label.text = XML_Get_ITEM_Text("label216", 7);
			return;
		}
		
		
		label216.label.text = XML_Get_ITEM_Text("label216", 0);
		welvitra_fb_work.Act_LoadUserData();
		if(!welvitra_fb_work.Act_Check_Valid_ID())
			return;
		
		StartCoroutine( Cloud_Restore() );
		
				
		button136.setEnabled(false);		
		label216.label.text = XML_Get_ITEM_Text("label216", 3);
	}
	
	///////

	public void button1_ClickUp(iGUIButton caller) {
		// Stores 1 in both entries 13 and 14, saves, and opens container17, which lets the splash
		// state machine run; button2 does the same but stores 0.
		XML_DB.g_lis_GV_I[13].nValue = 1;
		XML_DB.g_lis_GV_I[14].nValue = 1;
     	XML_DB.GV_Save();
		container17.setEnabled( true );
		container18.setEnabled( false );
		XML_DB.SndEffect_Play( 1 );
	}	

	public void button2_ClickUp(iGUIButton caller) {
		XML_DB.g_lis_GV_I[13].nValue = 0;
		XML_DB.g_lis_GV_I[14].nValue = 0;
     	XML_DB.GV_Save();
		container17.setEnabled( true );
		container18.setEnabled( false );
		XML_DB.SndEffect_Play( 1 );
	}
		
	//// Game Main Slot End
	
	////////////////////----- Normal
	IEnumerator PostText(string strText) {
	
		// The hash covers base-value entry 235 alone, not the posted text, and the reply is not
		// read.
		string PlayersScorehash =  Md5Sum(XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField(XML_DB.g_lis_BaseValue_S[158].sValue, strText);
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScorehash);
	
		WWW www = new WWW(g_PostText, form);
		yield return www;
	}
	
	
	
	//////////////////// --- Normal
	IEnumerator PostAddCoins(string name, int _coins) 
	{
		// The hash is the coin count in decimal followed by entry 235, so 20 coins hashes "20"
		// plus that string. The reply is only printed.
		string PlayersScoreHash =  Md5Sum( _coins + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
    
		WWWForm form = new WWWForm();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_lis_GV_I[25].nValue );  // UID
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );
	
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, XML_DB.g_Rec_Name );
		form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _coins );
	
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		
	    form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash);

		WWW www = new WWW(g_PostAddCoinsUrl, form);
		yield return www;
		
		print(www.text);
		
		if (www.text == "done") {    //-done
			
		
			
		}
	}

		
	////////////////////////-----Normal
	IEnumerator PostPurchased(string _orderID, string _productID, string _strPTime) {
		// The hash is the order ID followed by entry 235; the reply is only printed.
		string PlayersScoreHash =  Md5Sum(_orderID + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
    
		WWWForm form = new WWWForm();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_lis_GV_I[25].nValue );  // UID
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );
	
		form.AddField(XML_DB.g_lis_BaseValue_S[98].sValue, _orderID );
		form.AddField(XML_DB.g_lis_BaseValue_S[99].sValue, _productID );
		form.AddField(XML_DB.g_lis_BaseValue_S[100].sValue, _strPTime );
	
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType );
		form.AddField(XML_DB.g_lis_BaseValue_S[101].sValue, g_str_PlatformVer );
		
	    form.AddField( XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash );

		WWW www = new WWW(g_PostPurchased, form);
		yield return www;
		
		print(www.text);
		
		if (www.text == "done") {    //-done
			
			
		}
	}
	
	//////////////////////////// ---  T3 score
	IEnumerator PostScoreT3(int _UID, string _name, int TScore, int DScore, int ncarID)  
	{
		// Hides image203, which the failure branch shows, before sending. The hash joins UID,
		// name, both scores and car ID with no separators, in that order.
		image203.setEnabled(false);
		
		string PlayersScoreHash =  Md5Sum(_UID + _name + TScore + DScore + ncarID + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
		
		WWWForm form = new WWWForm();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _UID );  // UID
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );  
	
		form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _name );
		form.AddField(XML_DB.g_lis_BaseValue_S[155].sValue, TScore);
		form.AddField(XML_DB.g_lis_BaseValue_S[156].sValue, DScore);
		form.AddField(XML_DB.g_lis_BaseValue_S[157].sValue, ncarID);  // CarID
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType);
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		
		int nT = XML_DB.g_lis_GV_I[0].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, nT);  // Total Coins
		
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash);
		
		WWW www = new WWW(g_PostScoreT3Url, form);
		yield return www;
			
		// "done0" is checked before "done1", so a reply containing both takes the first branch.
		if (www.text.Contains("done0")) {
			///////////// Success True

			image188.setEnabled(false);
			// Waits one second before setting entry 44 to 1 and saving.
			yield return new WaitForSeconds(1.0f);
			
			XML_DB.g_lis_GV_I[44].nValue = 1;
			XML_DB.GV_Save();
			
		}else if(www.text.Contains("done1")){          //done1 new UID comming 
				///////////// Success False 
				/////PHP 에서 돌려보내주는 값을 UID로 설정한다.
			string[] arr = www.text.Split(new char[] {'_', '\n'} );
			// For a reply such as "done1_1234", the split gives "1234" at index 1, which becomes
			// the new UID; int.Parse throws if that part is not numeric.
			XML_DB.g_lis_GV_I[25].nValue = int.Parse( arr[1] );
			print( "New UID ___ " + XML_DB.g_lis_GV_I[25].nValue );
			
			image188.setEnabled(false);
			yield return new WaitForSeconds(1.0f);
			
			XML_DB.g_lis_GV_I[44].nValue = 1;  // T3_Score    
			XML_DB.GV_Save();
			
		}else{    // server error
			
			// On any other reply the error image returns and button41 is re-enabled so the player
			// can send again.
			image203.setEnabled(true);
			button41.setEnabled(true);
			
		}
		
	}
	
	/////////////////// ------Normal
	IEnumerator Post_DeviceFileUDID(string _file, string _device, string _appVersion) {
		string PlayersScoreHash =  Md5Sum(_file + _device + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
    
		WWWForm form = new WWWForm();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_lis_GV_I[25].nValue );  // UID
		form.AddField(XML_DB.g_lis_BaseValue_S[152].sValue, _file );
		form.AddField(XML_DB.g_lis_BaseValue_S[153].sValue, _device );
		form.AddField(XML_DB.g_lis_BaseValue_S[154].sValue, _appVersion );
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash);

		WWW www = new WWW(g_PostDeviceFileUDID_Url_T2, form);
		yield return www;
		
		print(www.text);
		
		if (www.text == "done") {    //-done
			
			
		}
	}
	
	//////////////////// ---Other
	void Set_All_Container_Passive( bool _bPassive ){
		// Sets the same passive flag on every registered container; passing true blocks input to
		// all of them, and false restores it.
		for(int i=0; i<g_lis_igui_Container.Count; i++ )
			g_lis_igui_Container[i].passive = _bPassive;
	}
	
	
	///////////////////
	IEnumerator PostOtherT3(int _nUID, string _Name, int _nScenes, int _nCars, int _nCoins, int _Adv, int _FB) {
		
			// Follows the same pattern as PostScoreT3 with overall counts. Both success replies
			// close container19, unblock all containers and show the banner; "done1" also stores
			// and saves the new UID.
			image203.setEnabled(false);	
		
			string PlayersScoreHash =  Md5Sum(_nUID + _Name + _nScenes + _nCars + _nCoins + _Adv + _FB + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
    
			WWWForm form = new WWWForm();
			
			form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _nUID );  // UID
			form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );	
			form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name );
			form.AddField(XML_DB.g_lis_BaseValue_S[147].sValue, _nScenes ); 
			form.AddField(XML_DB.g_lis_BaseValue_S[148].sValue, _nCars );
			form.AddField(XML_DB.g_lis_BaseValue_S[96].sValue, _nCoins);
			form.AddField(XML_DB.g_lis_BaseValue_S[149].sValue, _Adv );
			form.AddField(XML_DB.g_lis_BaseValue_S[150].sValue, _FB );
			form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType );
			form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer);
		
			int nT = XML_DB.g_lis_GV_I[0].nValue;
			form.AddField(XML_DB.g_lis_BaseValue_S[151].sValue, nT );  // Total Coins
			form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash );
		
			print( g_PostOtherT3Url );
			WWW www = new WWW(g_PostOtherT3Url, form);
			yield return www;
		
			print(www.text);
	
		if (www.text.Contains("done0")) {       //done0 
			
			image188.setEnabled(false);
			Set_All_Container_Passive( false );
			container19.setEnabled(false);
			
			welvitra_adv_work.Act_Show_Banner();
			
		}else if(www.text.Contains("done1")){  //done1 new UID comming
			string[] arr = www.text.Split(new char[] {'_', '\n'} );
			XML_DB.g_lis_GV_I[25].nValue = int.Parse( arr[1] );
			
			XML_DB.GV_Save();
			
			image188.setEnabled(false);
			Set_All_Container_Passive( false );
			container19.setEnabled(false);
			
			welvitra_adv_work.Act_Show_Banner();
			
		}else{    // server error
			
			image203.setEnabled(true);
			button41.setEnabled(true);
			
		}
		
	}
	
	

	///////////////////// ----Indivi
	IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value) {
		
		image203.setEnabled(false);
		
			string PlayersScoreHash =  Md5Sum(_nUID + _Name + _Type + _Total_Value + _Daily_Value + XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
		
			WWWForm form = new WWWForm();
			
			form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, _nUID );  // UID
			form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );	
			form.AddField(XML_DB.g_lis_BaseValue_S[95].sValue, _Name );
			form.AddField(XML_DB.g_lis_BaseValue_S[132].sValue, _Type); 
			form.AddField(XML_DB.g_lis_BaseValue_S[144].sValue, _Total_Value );
			form.AddField(XML_DB.g_lis_BaseValue_S[145].sValue, _Daily_Value );
			form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType );
			form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer );
		
			form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash );
			
			WWW www = new WWW(g_PostIndivUrl, form);
			yield return www;
		
		// In this method "done0" itself carries the UID, so the reply must contain '_' followed by
		// an integer.
		if (www.text.Contains("done0")) {       //done0 
			string[] arr = www.text.Split(new char[] {'_', '\n'} );
			XML_DB.g_lis_GV_I[25].nValue = int.Parse( arr[1] );

			XML_DB.GV_Save();
			
			image188.setEnabled(false);
			Set_All_Container_Passive( false );
			container19.setEnabled(false);
			
			welvitra_adv_work.Act_Show_Banner();
			
			if(g_b_Return2Main_HaveScore){
				g_b_Return2Main_HaveScore = false;
				Set_All_Container_Passive( false );
				
				print("return2main have score");
			}
			
		}else{    // server error
			
			image203.setEnabled(true);
			button41.setEnabled(true);
			
		}
		
	}
	
	/// <summary>
	/// Returns early unless label50 or label51 is visible. The server time is rebuilt as local
	/// seconds plus the offset in LG entry 2 that Post_GameInit stores, and the seconds left in the
	/// day are 86400 minus the time modulo 86400.
	/// </summary>
	private void Update_Daily_Remain_Hours()
	{
		
	  	if ( label50.enabled == false && label51.enabled == false )
			return;
		
		long localTime = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
		long Server_current_time = localTime + XML_DB.g_lis_GV_LG[2].lValue;
		
		long Server_time_res = 60L*60L*24L - Server_current_time%(60L*60L*24L);
	
		// Example: a time of day of 3600 s leaves 82800 s, which is 23 h 0 min 0 s.
		int hour = (int)Server_time_res / (60*60);
		int remainder = (int)Server_time_res % ( 60*60 );
		int min = remainder / 60;
		int second = remainder % 60;
		
		
		// Only the hour is shifted, back by 8 modulo 24, so 23 becomes 15; minutes and seconds are
		// unchanged.
		hour = (hour - 8 + 24) % 24; 
		g_str_Daily_Remain_Time = g_str_dailyTime_0 + hour + " \" " + min + " ' " + second + g_str_dailyTime_1;

		label50.label.text = g_str_Daily_Remain_Time;
		
		label51.label.text = g_str_Daily_Remain_Time;

	}
	
	void Update_version_status()
	{
				
		// The status "upgrade" comes from the Post_GameInit reply. Checking that container24 is
		// still closed makes this run once: every container is blocked except container24, which
		// stays active.
		if( g_str_Version_Status == "upgrade" && container24.enabled == false ){
			
			label115.label.text = XML_Get_ITEM_Text("LB_T_115" , 1); // Forced Upgrade
			label116.label.text = XML_Get_ITEM_Text("LB_T_116"  , 1); //Exiting Game
			button60.label.text = XML_Get_ITEM_Text("button60" , 1); // Exit

			
			Set_All_Container_Passive( true );
			container24.passive = false;  // Exit....
			
			container24.setEnabled(true);
			container26.setEnabled(false);
	  	}
	}
	
	//////////// --- Normal
	IEnumerator Post_GameInit(){
		
		
		// Entry 43 takes the result of Get_Server_Time before the request is sent.
		XML_DB.g_lis_GV_I[43].nValue = Get_Server_Time(); 
				
		WWWForm form = new WWWForm();
		
		form.AddField(XML_DB.g_lis_BaseValue_S[94].sValue, XML_DB.g_strUDID.ToString() );
		form.AddField(XML_DB.g_lis_BaseValue_S[93].sValue, XML_DB.g_lis_GV_I[25].nValue );  // UID
		form.AddField(XML_DB.g_lis_BaseValue_S[97].sValue, g_str_PlatformType );
		form.AddField(XML_DB.g_lis_BaseValue_S[136].sValue, g_str_PlatformVer );
		
		int nT1 = XML_DB.g_lis_GV_I[0].nValue;  // purchaese total coins
		form.AddField(XML_DB.g_lis_BaseValue_S[137].sValue, nT1 ); 
		
		int nT2 = XML_DB.g_lis_GV_I[22].nValue;  // total adv coins  - adv
		form.AddField(XML_DB.g_lis_BaseValue_S[138].sValue, nT2 );
		
		int nT3 = XML_DB.g_lis_GV_I[23].nValue;
		form.AddField(XML_DB.g_lis_BaseValue_S[139].sValue, nT3);
	
	
		form.AddField(XML_DB.g_lis_BaseValue_S[140].sValue, g_s_InstallVersion);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[141].sValue, XML_DB.g_lis_GV_I[35].nValue); 
		
		int nSum = XML_DB.g_lis_GV_I[36].nValue + XML_DB.g_lis_GV_I[19].nValue;  // Spent Test Coins + Free Coins
		form.AddField(XML_DB.g_lis_BaseValue_S[142].sValue, nSum);
		
		form.AddField(XML_DB.g_lis_BaseValue_S[143].sValue, XML_DB.g_lis_GV_I[18].nValue);

		// The hash must concatenate the values in exactly this order, with no separators, ending
		// with entry 235.
		string PlayersScoreHash =  Md5Sum(  XML_DB.g_strUDID + XML_DB.g_lis_GV_I[25].nValue + g_str_PlatformType + g_str_PlatformVer+ nT1 +nT2 + nT3 + g_s_InstallVersion + XML_DB.g_lis_GV_I[35].nValue + nSum + XML_DB.g_lis_GV_I[18].nValue +  XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();
		form.AddField(XML_DB.g_lis_BaseValue_S[146].sValue, PlayersScoreHash);
		
		WWW www = new WWW(g_POst_GameInitUrl, form);
		yield return www;
		print(www.text);

		int nReduceCoins = 0;
		// Reply parts after the split: 1 is the server seconds, 2 the server version, 4–7 are text
		// strings, 8 is the coins to deduct and 10 is the version status.
		if(	www.text.Contains("PassInit0_")||www.text.Contains("PassInit1_")  ){
			
			/////ex) PassInit0_169520_5.2_43_39_6.2.0_70_1222__
			string[] arr = www.text.Split(new char[] {'_', '\n'} );
			
			long seconds = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond; 
			// The offset is server seconds minus local seconds; Update_Daily_Remain_Hours adds it
			// back to the local clock.
			XML_DB.g_lis_GV_LG[2].lValue = ( long.Parse( arr[1] ) - seconds );

			int nSecInOneDay = int.Parse( arr[1] )%86400;

			int nHourNow = nSecInOneDay/3600;
			int nSecNow = nSecInOneDay%3600;
			

			string strVerServer = arr[2];
			// The version notice shows only when the server version is higher and the ranking is
			// not hidden.
			if( NewVersionCome( g_str_PlatformVer, strVerServer ) && !g_b_Hide_Ranking ) {
				label57.setEnabled(true);
				string strT0 = XML_Get_ITEM_Text("LB_T_57" , 0);
				string strT1 = XML_Get_ITEM_Text("LB_T_57" , 1);
				
				label57.label.text = strT0 + arr[2]+ strT1;
			}
			
			///페이쓰북 전체글
			g_str_facebook_0 = arr[4];
			g_str_facebook_1 = arr[5];
			g_str_facebook_2 = arr[6];
			g_str_facebook_3 = arr[7];     
			
			nReduceCoins = int.Parse(arr[8]); 
			// The coin count from part 8 is subtracted from the coin total in entry 0 before
			// saving.
			XML_DB.g_lis_GV_I[0].nValue -= nReduceCoins;
			
			
		/////// 옹근 성공
			XML_DB.g_lis_GV_LG[3].lValue = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
			
			g_str_Version_Status = arr[10]; 
			XML_DB.GV_Save();
			Update_Label_money_now();/////// update
			// The flag is cleared only on a PassInit reply; any other reply leaves it set.
			g_bReqGameInit = false;
			
	  	}
	}
	
	
	void Update_Device_Warn(){
			// Level 0 hides the warning, and level 1 shows it in yellow. Levels 2 and 3 show it in
			// red with different text and disable button43 and button34. Other values change
			// nothing.
			switch(g_nRec_Device_Warn_Level){
			 case 0 : 
					image16.setEnabled(false);
					label113.setEnabled(false);
					break;
			 case 1 : 
					image16.setEnabled(true);
					label113.setEnabled(true);
				
					image16.image = Resources.Load("warn/warn_yellow") as Texture;
				
				
					label113.label.text = XML_Get_ITEM_Text("label113" , 0);
				
					break;
			 case 2 : 	
					image16.setEnabled(true);
					label113.setEnabled(true);
					image16.image = Resources.Load("warn/warn_red") as Texture;
				
					label113.label.text = XML_Get_ITEM_Text("label113" , 1);
	
					button43.setEnabled(false);
					button34.setEnabled(false);
					break;
				
			 case 3 : 	
					image16.setEnabled(true);
					label113.setEnabled(true);
					image16.image = Resources.Load("warn/warn_red") as Texture;
				
					label113.label.text = XML_Get_ITEM_Text("label113" , 2);
				
					button43.setEnabled(false);
					button34.setEnabled(false);
					break;
				
			}
	}
	
	//////////--- New Version Come   
	bool NewVersionCome(string strVer_Prog, string strVer_Server) {
		
		// Each version string needs at least three numeric parts split on '.'. They are packed as
		// major×10000 + minor×100 + patch, so "6.2.0" becomes 60200, and true is returned only
		// when the server value is strictly higher.
		string[] arr_Prog = strVer_Prog.Split('.');
		string[] arr_Ser = strVer_Server.Split('.');
		
		int prog_ver = int.Parse(arr_Prog[0])*10000 + int.Parse(arr_Prog[1])*100 + int.Parse(arr_Prog[2]);
		int server_ver = int.Parse(arr_Ser[0])*10000 + int.Parse(arr_Ser[1])*100 + int.Parse(arr_Ser[2]);
		
		print( prog_ver + " ============  " + server_ver );
		if(server_ver > prog_ver)
			return true;
		
		return false;
        
	}
	
	public String Md5Sum(string input){

		// Use input string to calculate SHA256 hash
		SHA256 shaM = new SHA256Managed();
		// Encoding.ASCII turns every non-ASCII character into '?', so such characters do not
		// change the hash individually.
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
		byte[] hash = shaM.ComputeHash(inputBytes);
        
		// Create a new Stringbuilder to collect the bytes
		// and create a string.
		StringBuilder sb = new StringBuilder();
		// Loop through each byte of the hashed data 
		// and format each one as a hexadecimal string.
		for (int i = 0; i < hash.Length; i++)
		{
		    // The result is SHA-256 as 64 uppercase hex characters; every caller in this class
		    // lowercases it.
		    sb.Append(hash[i].ToString("X2"));
		}
		
		return sb.ToString();
	}
}
