/*
 * Handles cloud backup and restore of saved data, and the arrow touches that step through tracks
 * and cars. It also sets upgrade button states on the car detail screen and refreshes advert
 * images. The two cloud coroutines post an ID and an MD5 hash, and restore also reloads and saves
 * the data; the result is shown in label216. Touch_MouseClick passes each screen point to both
 * arrow detectors, which share the g_nTouchFreq counter. The car detail methods find the
 * g_lis_cardetail entries that match a part type and the selected car's level for that part.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour
{

	/// <summary>
	/// A plain holder: SEQ and fDFS start at 0, and the string fields start as null.
	/// </summary>
	public class clsLang
	{
		public String Name;
		public int SEQ = 0;
		public String VAR;
		public float fDFS = 0;
		public String sTEXT;
	}
	/// <summary>
	/// bUse starts false and every counter starts at 0; nID and strName keep their defaults until
	/// they are set.
	/// </summary>
	public class clsRankData
	{
		public bool bUse = false;
		public int nID;
		public int nCarPicID = 0;
		public String strName;
		public int nScore = 0;
		public int nScenes = 0;
		public int nCars = 0;
		public int nAddCoins = 0;
	}
	
	
	#region cloud
	/////// Cloud //////
	IEnumerator Cloud_Backup()
	{
		String strSave = String.Empty;
		// The same string is sent as datainfo and fed into the hash, so the hash covers exactly
		// the data posted.
		strSave = XML_DB.Data_Int_set_Get();
		String strDataInfo = strSave;
		// The ID is fetched again before hashing, so the FBID field and the hash use the same
		// value.
		welvitra_fb_work.g_str_User_ID = welvitra_fb_work.Act_Get_ID();
		// The hash is the lower-case MD5 of the ID, the data and BaseValue_S[235], joined in that
		// order; the last part is hashed but not posted.
		string hash = Md5Sum(welvitra_fb_work.g_str_User_ID + strDataInfo + (String)XML_DB.g_lis_BaseValue_S[235].sValue).ToLower();

		WWWForm form = new WWWForm();
		form.AddField("FBID", welvitra_fb_work.g_str_User_ID);
		form.AddField("datainfo", strDataInfo);
		form.AddField("hash", hash);
 
		WWW www = new WWW("http://www.gamestudio.example/app_db/aircombatracing/dataBackup.php", form);
		
		// Yielding the WWW pauses this coroutine until the request finishes, so it only works when
		// started through StartCoroutine.
		yield return www;
		
		print(www.text);
		
		// A reply containing either marker picks message 2, and any other reply picks message 5.
		if(www.text.Contains("000P") || www.text.Contains("001P"))
		{
			label216.label.text = XML_Get_ITEM_Text("label216", 2);
		}
		else
		{
			label216.label.text = XML_Get_ITEM_Text("label216", 5);
		}
	}
	IEnumerator Cloud_Restore()
	{
		welvitra_fb_work.g_str_User_ID = welvitra_fb_work.Act_Get_ID();
		String strC = (String)XML_DB.g_lis_BaseValue_S[235].sValue;
		// No data is sent on restore, so the hash covers only the ID and BaseValue_S[235].
		string hash = Md5Sum(welvitra_fb_work.g_str_User_ID + strC).ToLower();
		
		WWWForm form = new WWWForm();
		form.AddField("FBID", welvitra_fb_work.g_str_User_ID);
		form.AddField("hash", hash);
 
		WWW www = new WWW("http://www.gamestudio.example/app_db/aircombatracing/dataRestore.php", form);
		
		yield return www;
		
		print(www.text);
		
		// A reply without Done changes no label. A reply with Done but not Done0 shows message 6.
		if(www.text.Contains("Done"))
		{	
			if(www.text.Contains("Done0"))
			{			
				// The reply is split on '%' and its third field is the data. A reply with fewer
				// than three fields throws IndexOutOfRangeException at strSplit_In[2].
				String[] strSplit_In = www.text.Split(new Char[]{'%'});
				for(int id=0; id<strSplit_In.Length; id++)
				{
					print(strSplit_In[id]);
				}

				// The data is loaded first, so the car display and save below work on the restored
				// values.
				XML_DB.Data_Int_set_To(strSplit_In[2]);
				
				print("load ");
				String strSelCar = "";
				
				// g_strUDID is rebuilt from the device model and the graphics device name and
				// vendor before GV_Save writes the state.
				String strTmpUDID = SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
				XML_DB.g_strUDID = strTmpUDID;
			
				// Every car is shown with false first. Then the car indexed by g_lis_GV_I[33] is
				// passed true last. Each name is BaseValue_S[78] followed by the index, so index 3
				// appends "3".
				for(int n=0; n<XML_DB.g_lis_Car.Count; n++)
				{
					strSelCar = (String)XML_DB.g_lis_BaseValue_S[78].sValue + n;
					Show_Car(strSelCar, false);
				}
				strSelCar = (String)XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
				Show_Car(strSelCar, true);
				sel_car();
				
				
				Car_Skin_Init();
				// The save comes after the skins are reinitialised, and the success message 4 is
				// set last.
				XML_DB.GV_Save();		
				label216.label.text = XML_Get_ITEM_Text("label216", 4);				
			}
			else
			{
				label216.label.text = XML_Get_ITEM_Text("label216", 6);
			}
		}
	}

	#endregion
	
	#region touch	

	/// <summary>
	/// Does nothing unless container38 is enabled. With no network, button140 is disabled and
	/// g_b_Internet is cleared.
	/// </summary>
	void Check_Connection_EnB()
	{
		if(!container38.enabled) return;
		// 인터넷 연결 유무 판단 //
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			label217.label.text = XML_Get_ITEM_Text("label217", 2);
			button140.setEnabled(false);
			g_b_Internet = false;
		}
		else
		{
			// On the first call after the network comes back, the reload timer is set to 2, so the
			// countdown below starts by showing 3 (5 - 2).
			if(!g_b_Internet)
			{
				g_b_Internet = true;
				welvitra_adv_work.g_f_Time2ReloadInterAdv = 2;
			}
			
			// Once g_b_Adv_Click_Done is set, label217 and button140 are left alone while online.
			// Example: a timer of 3.6 shows "(1)", because 1.4 is formatted with F0.
			if(!g_b_Adv_Click_Done)
			{
				if(welvitra_adv_work.g_f_Time2ReloadInterAdv < 5)
				{
					float fRemain = 5 - welvitra_adv_work.g_f_Time2ReloadInterAdv;
					label217.label.text = XML_Get_ITEM_Text("label217", 3) + " (" + fRemain.ToString("F0") + ")";
					button140.setEnabled(false);
				}
				else
				{
					label217.label.text = XML_Get_ITEM_Text("label217", 0);
					button140.setEnabled(true);
				}
			}
		}
	}
	
	/// <summary>
	/// _type 1 to 6 selects which nSel_ field of the selected car is matched against nLv (Engine,
	/// Turbo, Gears, Wheels, Brake, Susp). Each matching entry's nP is checked, so with several
	/// matches the last one decides. The part's button takes its hover background as its normal
	/// one. Other values do nothing.
	/// </summary>
	void CarDetail_Check_enough_money(int _type)
	{
		switch (_type)
		{
		case 1:
			// 다음레벨 코인 필요 판단 //
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Engine) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case 2:
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Turbo) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
		case 3:
			button93.style.normal.background = button93.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Gears) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}

			break;
		case 4:
			button96.style.normal.background = button96.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Wheels) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}

			break;
		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Brake) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}

			break;
		case 6:
			button3.style.normal.background = button3.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Susp) {
					CarDetail_check_money_amount ((int)XML_DB.g_lis_cardetail [i].nP);
				}
			}

			break;
		}
	}
	
	/// <summary>
	/// button103 needs the full amount in GV_I[0]. button104 needs half of it, by integer division,
	/// plus at least 5 in GV_I[22]. Example: an amount of 1001 with a balance of 500 leaves
	/// button103 passive but can activate button104, since 1001/2 is 500.
	/// </summary>
	void CarDetail_check_money_amount(int _Amount)
	{
		if((int)XML_DB.g_lis_GV_I[0].nValue >= _Amount)
		{
			button103.passive = false;
		}
		else
		{
			button103.passive = true;
		}

		if ((int)XML_DB.g_lis_GV_I [0].nValue >= _Amount / 2 && (int)XML_DB.g_lis_GV_I [22].nValue >= 5) {
			button104.passive = false;
		} else {
			button104.passive = true;
		}
	}
	
	/// <summary>
	/// Matches entries the same way as CarDetail_Check_enough_money, but sets EnB to 0 on every
	/// match instead of checking balances. Afterwards it always redraws through
	/// CarDetail_Display_FULL.
	/// </summary>
	void CarDetail_Enable(int _type)
	{
		switch (_type)
		{
		case 1:
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Engine) {
					XML_DB.g_lis_cardetail [i].EnB = 0;
				}
			}
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case 2:

			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Turbo) {
					XML_DB.g_lis_cardetail [i].EnB = 0;
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
			
		case 3:	
			button93.style.normal.background = button93.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Gears) {
					XML_DB.g_lis_cardetail [i].EnB = 0;
				}
			}

			break;	

		case 4:

			button96.style.normal.background = button96.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Wheels) {
					XML_DB.g_lis_cardetail [i].EnB = 0;
				}
			}
			break;	

		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Brake) {
					XML_DB.g_lis_cardetail [i].EnB = 0; 
				}
			}

			break;
		case 6:	
			button3.style.normal.background = button3.style.onHover.background;
			for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++) {
				if (XML_DB.g_lis_cardetail [i].nT == _type && XML_DB.g_lis_cardetail [i].nLv == XML_DB.lis_CarData [(int)XML_DB.g_lis_GV_I [33].nValue].nSel_Susp) {
					XML_DB.g_lis_cardetail [i].EnB = 0;
				}
			}
			break;		
		}

		CarDetail_Display_FULL();
	}
	#endregion
	
	#region track_car_sel
	/// <summary>
	/// The y coordinate is flipped against Screen.height because input positions count from the
	/// bottom while GUI rects count from the top. The mouse is read only when there are no touches,
	/// so one press is not counted twice.
	/// </summary>
	void Touch_MouseClick()
	{
			bool bTouch = false;
			Vector3 vScreen;
			foreach(Touch touch in Input.touches)
			{
				bTouch = true;
				vScreen = (Vector3)touch.position;
				vScreen.y = Screen.height - vScreen.y;
				Touch_Arrow_Detect_Track(vScreen);
				Touch_Arrow_Detect_Cars(vScreen);
			}
			
			
			if(!bTouch && Input.GetMouseButton(0))
			{
				vScreen = Input.mousePosition;
				vScreen.y = Screen.height - vScreen.y;
				Touch_Arrow_Detect_Track(vScreen);
				Touch_Arrow_Detect_Cars(vScreen);
			}
	}

	/// <summary>
	/// Needs container11 enabled and not passive. The counter must pass nMax, so the third counted
	/// hit changes the track and resets it. The counter is shared across both arrows and the car
	/// detector, so their hits add up. After a change, both the Price and Price_PLAY displays are
	/// redrawn.
	/// </summary>
	void Touch_Arrow_Detect_Track(Vector3 vScreen)
	{
		if(!container11.enabled) return;
		
		if(container11.passive) return;
		
		int nMax = 2;
		// Arrow left //
		if(this.image262.enabled && this.image262.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMax)
			{
				Sel_Track_Prev();
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
				g_nTouchFreq = 0;
			}
		}
		
		// Arrow right //
		if(this.image263.enabled && this.image263.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMax)
			{
				Sel_Track_Next();
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
				Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
				g_nTouchFreq = 0;
			}
		}
	}
	
	
	/// <summary>
	/// Needs container15 and container31 enabled and container15 not passive. With nMax at 3, the
	/// fourth counted hit changes the car.
	/// </summary>
	void Touch_Arrow_Detect_Cars(Vector3 vScreen)
	{
		if(!container15.enabled) return;
		if(!container31.enabled) return;
		
		if(container15.passive) return;
		
		
		int nMax = 3;
		// Arrow left //
		if(this.image264.enabled && this.image264.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMax)
			{
				Car_Sel_Prev();
				g_nTouchFreq = 0;
			}
		}
		
		// Arrow right //
		if(this.image265.enabled && this.image265.rect.Contains(vScreen))
		{
			g_nTouchFreq++;
			if(g_nTouchFreq > nMax)
			{
				Car_Sel_Next();
				g_nTouchFreq = 0;
			}
		}
	}
	#endregion
	
	#region iGuiCustomschedule
	
	/// <summary>
	/// Images 225, 266 and 267 open local URL indices 6, 7 and 8. These are the same advert slots
	/// whose textures GPIC_Update puts on these images.
	/// </summary>
	public void image225_Click(iGUIImage caller)
	{
		OpenGameURLLocal(6);
	}
	public void image266_Click(iGUIImage caller)
	{
		OpenGameURLLocal(7);
	}
	public void image267_Click(iGUIImage caller)
	{
		OpenGameURLLocal(8);
	}
	#endregion
	
	#region GPIC
	/// <summary>
	/// Works only when g_b_req_UI_Update is set, and clears the flag first, so each request is
	/// handled once. Slots 0 to 8 map to fixed images. A slot whose visibility is not 1 keeps its
	/// previous texture.
	/// </summary>
	void GPIC_Update()
	{
		if(gpic.g_b_req_UI_Update == false) return;
		print("world check gpic");
		gpic.g_b_req_UI_Update = false;
		
		if(gpic.Get_b_Visible_ADV(0) == 1) this.image38.image = gpic.Get_Tex2D_ADV(0);
		if(gpic.Get_b_Visible_ADV(1) == 1) this.image83.image = gpic.Get_Tex2D_ADV(1);
		if(gpic.Get_b_Visible_ADV(2) == 1) this.image17.image = gpic.Get_Tex2D_ADV(2);
		if(gpic.Get_b_Visible_ADV(3) == 1) this.image79.image = gpic.Get_Tex2D_ADV(3);
		if(gpic.Get_b_Visible_ADV(4) == 1) this.image80.image = gpic.Get_Tex2D_ADV(4);
		if(gpic.Get_b_Visible_ADV(5) == 1) this.image77.image = gpic.Get_Tex2D_ADV(5);
		if(gpic.Get_b_Visible_ADV(6) == 1) this.image225.image = gpic.Get_Tex2D_ADV(6);
		if(gpic.Get_b_Visible_ADV(7) == 1) this.image266.image = gpic.Get_Tex2D_ADV(7);
		if(gpic.Get_b_Visible_ADV(8) == 1) this.image267.image = gpic.Get_Tex2D_ADV(8);
	}
	#endregion
	
}
