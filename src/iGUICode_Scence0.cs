/*
 * Holds the scene's iGUI widget references and the per-session state of a race screen, and
 * refreshes parts of that screen from game data. Update_Image_PosMap reads the current scene index
 * from gDat_Battle, takes the map texture and size from XML_DB, caches the map's on-screen centre
 * and scale, and then shows or hides the per-slot markers image15 to image21. AntiSlipOut_Update
 * swaps the control icon and copies g_nAntiSlipOut into the player's JetAI flight mode.
 * Touch_Disp_Update lays out button9 and the related images from g_nPlayerControlType. Awake
 * stores the component in a static field that getInstance returns, so callers get null until Awake
 * has run.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;
using System.Collections.Generic;
using UnityEngine;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Public widget references are kept out of the Inspector with HideInInspector, but Unity still
	/// serializes them because they are public. The methods here assume they are assigned; if one
	/// is missing, the call that uses it throws NullReferenceException.
	/// </summary>
	[HideInInspector]
	public iGUIButton button31;
	[HideInInspector]
	public iGUIImage image97;
	[HideInInspector]
	public iGUIImage image96;
	[HideInInspector]
	public iGUILabel label68;
	[HideInInspector]
	public iGUIImage image95;
	[HideInInspector]
	public iGUILabel label67;
	[HideInInspector]
	public iGUIImage image94;
	[HideInInspector]
	public iGUILabel label66;
	[HideInInspector]
	public iGUIImage image93;
	[HideInInspector]
	public iGUILabel label65;
	[HideInInspector]
	public iGUIImage image92;
	[HideInInspector]
	public iGUILabel label64;
	[HideInInspector]
	public iGUILabel label63;
	[HideInInspector]
	public iGUIImage image91;
	[HideInInspector]
	public iGUILabel label62;
	[HideInInspector]
	public iGUIButton button30;
	[HideInInspector]
	public iGUILabel label61;
	[HideInInspector]
	public iGUIContainer container8;
	[HideInInspector]
	public iGUILabel label60;
	[HideInInspector]
	public iGUILabel label59;
	[HideInInspector]
	public iGUILabel label58;
	[HideInInspector]
	public iGUILabel label57;
	[HideInInspector]
	public iGUILabel label56;
	[HideInInspector]
	public iGUILabel label55;
	[HideInInspector]
	public iGUIImage image90;
	[HideInInspector]
	public iGUIImage image89;
	[HideInInspector]
	public iGUIImage image88;
	[HideInInspector]
	public iGUIImage image87;
	[HideInInspector]
	public iGUIImage image86;
	[HideInInspector]
	public iGUIImage image85;
	[HideInInspector]
	public iGUIImage image84;
	[HideInInspector]
	public iGUIImage image83;
	[HideInInspector]
	public iGUIImage image82;
	[HideInInspector]
	public iGUIImage image81;
	[HideInInspector]
	public iGUIImage image38;
	[HideInInspector]
	public iGUIImage image35;
	[HideInInspector]
	public iGUILabel label54;
	[HideInInspector]
	public iGUILabel label27;
	[HideInInspector]
	public iGUILabel label26;
	[HideInInspector]
	public iGUILabel label25;
	[HideInInspector]
	public iGUILabel label53;
	[HideInInspector]
	public iGUIImage image80;
	[HideInInspector]
	public iGUIContainer container7;
	[HideInInspector]
	public iGUIImage image79;
	[HideInInspector]
	public iGUIImage image78;
	[HideInInspector]
	public iGUIImage image77;
	[HideInInspector]
	public iGUIImage image76;
	[HideInInspector]
	public iGUIImage image75;
	[HideInInspector]
	public iGUIImage image74;
	[HideInInspector]
	public iGUIButton button29;
	[HideInInspector]
	public iGUIButton button28;
	[HideInInspector]
	public iGUIButton button27;
	[HideInInspector]
	public iGUIButton button26;
	[HideInInspector]
	public iGUIButton button25;
	[HideInInspector]
	public iGUIButton button24;
	[HideInInspector]
	public iGUIButton button23;
	[HideInInspector]
	public iGUIButton button22;
	[HideInInspector]
	public iGUIButton button20;
	[HideInInspector]
	public iGUILabel label28;
	[HideInInspector]
	public iGUIImage image65;
	[HideInInspector]
	public iGUIImage image64;
	[HideInInspector]
	public iGUIImage image63;
	[HideInInspector]
	public iGUIImage image62;
	[HideInInspector]
	public iGUIImage image61;
	[HideInInspector]
	public iGUIImage image60;
	[HideInInspector]
	public iGUIButton button21;
	[HideInInspector]
	public iGUILabel label52;
	[HideInInspector]
	public iGUILabel label51;
	[HideInInspector]
	public iGUIImage image73;
	[HideInInspector]
	public iGUIContainer container6;
	[HideInInspector]
	public iGUILabel label50;
	[HideInInspector]
	public iGUILabel label49;
	[HideInInspector]
	public iGUILabel label48;
	[HideInInspector]
	public iGUILabel label47;
	[HideInInspector]
	public iGUILabel label46;
	[HideInInspector]
	public iGUILabel label45;
	[HideInInspector]
	public iGUILabel label44;
	[HideInInspector]
	public iGUILabel label43;
	[HideInInspector]
	public iGUILabel label42;
	[HideInInspector]
	public iGUILabel label41;
	[HideInInspector]
	public iGUILabel label40;
	[HideInInspector]
	public iGUILabel label39;
	[HideInInspector]
	public iGUIImage image72;
	[HideInInspector]
	public iGUIImage image71;
	[HideInInspector]
	public iGUIImage image70;
	[HideInInspector]
	public iGUIImage image69;
	[HideInInspector]
	public iGUIImage image68;
	[HideInInspector]
	public iGUIImage image67;
	[HideInInspector]
	public iGUILabel label38;
	[HideInInspector]
	public iGUILabel label37;
	[HideInInspector]
	public iGUILabel label36;
	[HideInInspector]
	public iGUILabel label35;
	[HideInInspector]
	public iGUILabel label34;
	[HideInInspector]
	public iGUILabel label33;
	[HideInInspector]
	public iGUILabel label32;
	[HideInInspector]
	public iGUILabel label31;
	[HideInInspector]
	public iGUILabel label30;
	[HideInInspector]
	public iGUIImage image66;
	[HideInInspector]
	public iGUIContainer container5;
	[HideInInspector]
	public iGUIImage image53;
	[HideInInspector]
	public iGUIImage image40;
	[HideInInspector]
	public iGUIImage image39;
	[HideInInspector]
	public iGUIContainer container4;
	[HideInInspector]
	public iGUILabel label29;
	[HideInInspector]
	public iGUIButton button19;
	[HideInInspector]
	public iGUIButton button18;
	[HideInInspector]
	public iGUIImage image34;
	[HideInInspector]
	public iGUIButton button17;
	[HideInInspector]
	public iGUILabel label24;
	[HideInInspector]
	public iGUILabel label23;
	[HideInInspector]
	public iGUIImage image33;
	[HideInInspector]
	public iGUIImage image32;
	[HideInInspector]
	public iGUIImage image30;
	[HideInInspector]
	public iGUIButton button16;
	[HideInInspector]
	public iGUILabel label22;
	[HideInInspector]
	public iGUIImage image29;
	[HideInInspector]
	public iGUIButton button15;
	[HideInInspector]
	public iGUIButton button14;
	[HideInInspector]
	public iGUIButton button6;
	[HideInInspector]
	public iGUIButton button5;
	[HideInInspector]
	public iGUIButton button4;
	[HideInInspector]
	public iGUIButton button3;
	[HideInInspector]
	public iGUILabel label21;
	[HideInInspector]
	public iGUILabel label20;
	[HideInInspector]
	public iGUILabel label19;
	[HideInInspector]
	public iGUILabel label18;
	[HideInInspector]
	public iGUILabel label17;
	[HideInInspector]
	public iGUILabel label16;
	[HideInInspector]
	public iGUIImage image59;
	[HideInInspector]
	public iGUIImage image58;
	[HideInInspector]
	public iGUIImage image57;
	[HideInInspector]
	public iGUIImage image56;
	[HideInInspector]
	public iGUIImage image55;
	[HideInInspector]
	public iGUIImage image54;
	[HideInInspector]
	public iGUIImage image52;
	[HideInInspector]
	public iGUIImage image51;
	[HideInInspector]
	public iGUIImage image50;
	[HideInInspector]
	public iGUIImage image49;
	[HideInInspector]
	public iGUIImage image48;
	[HideInInspector]
	public iGUIImage image47;
	[HideInInspector]
	public iGUIImage image46;
	[HideInInspector]
	public iGUIButton button13;
	[HideInInspector]
	public iGUIButton button12;
	[HideInInspector]
	public iGUIButton button11;
	[HideInInspector]
	public iGUIImage image45;
	[HideInInspector]
	public iGUIButton button10;
	[HideInInspector]
	public iGUIImage image44;
	[HideInInspector]
	public iGUIImage image43;
	[HideInInspector]
	public iGUIImage image42;
	[HideInInspector]
	public iGUIButton button9;
	[HideInInspector]
	public iGUIButton button8;
	[HideInInspector]
	public iGUIProgressBar progressBar1;
	[HideInInspector]
	public iGUIImage image41;
	[HideInInspector]
	public iGUISwitch switch1;
	[HideInInspector]
	public iGUIContainer container3;
	[HideInInspector]
	public iGUIButton button7;
	[HideInInspector]
	public iGUILabel label15;
	[HideInInspector]
	public iGUILabel label14;
	[HideInInspector]
	public iGUILabel label13;
	[HideInInspector]
	public iGUIButton button2;
	[HideInInspector]
	public iGUIButton button1;
	[HideInInspector]
	public iGUIImage image37;
	[HideInInspector]
	public iGUIImage image36;
	[HideInInspector]
	public iGUILabel label12;
	[HideInInspector]
	public iGUILabel label11;
	[HideInInspector]
	public iGUILabel label10;
	[HideInInspector]
	public iGUILabel label9;
	[HideInInspector]
	public iGUILabel label8;
	[HideInInspector]
	public iGUILabel label7;
	[HideInInspector]
	public iGUILabel label6;
	[HideInInspector]
	public iGUILabel label5;
	[HideInInspector]
	public iGUIImage image31;
	[HideInInspector]
	public iGUIImage image28;
	[HideInInspector]
	public iGUIImage image27;
	[HideInInspector]
	public iGUIImage image26;
	[HideInInspector]
	public iGUIContainer container2;
	[HideInInspector]
	public iGUIImage image25;
	[HideInInspector]
	public iGUIImage image24;
	[HideInInspector]
	public iGUIImage image23;
	[HideInInspector]
	public iGUIImage image22;
	[HideInInspector]
	public iGUILabel label4;
	[HideInInspector]
	public iGUILabel label3;
	[HideInInspector]
	public iGUILabel label2;
	[HideInInspector]
	public iGUILabel label1;
	[HideInInspector]
	public iGUIImage image21;
	[HideInInspector]
	public iGUIImage image20;
	[HideInInspector]
	public iGUIImage image19;
	[HideInInspector]
	public iGUIImage image18;
	[HideInInspector]
	public iGUIImage image17;
	[HideInInspector]
	public iGUIImage image16;
	[HideInInspector]
	public iGUIImage image15;
	[HideInInspector]
	public iGUIImage image14;
	[HideInInspector]
	public iGUIImage image13;
	[HideInInspector]
	public iGUIImage image12;
	[HideInInspector]
	public iGUIImage image11;
	[HideInInspector]
	public iGUIImage image10;
	[HideInInspector]
	public iGUIImage image9;
	[HideInInspector]
	public iGUIImage image8;
	[HideInInspector]
	public iGUIImage image7;
	[HideInInspector]
	public iGUIImage image6;
	[HideInInspector]
	public iGUIImage image5;
	[HideInInspector]
	public iGUIImage image4;
	[HideInInspector]
	public iGUIImage image3;
	[HideInInspector]
	public iGUIImage image2;
	/// <summary>
	/// image4 holds the position map that Update_Image_PosMap textures and measures, and image15 to
	/// image21 are the seven slot markers that it enables and colours.
	/// </summary>
	[HideInInspector]
	public iGUIImage image1;
	[HideInInspector]
	public iGUIContainer container1;
	[HideInInspector]
	public iGUIRoot root1;

	public AudioSource bgmMusic;

	private Texture2D tex_FBProfilePic;

	/// <summary>
	/// Static, so its value is shared by every instance and is not reset when a scene loads again.
	/// </summary>
	public static string screenshotFilename = "Screenshot.png";

	private string g_lang_table_name = "Language_game_";

	private int g_nSet_Accelero_Axis_Swap;

	/// <summary>
	/// These two fields hold the map's centre in screen coordinates, and the two ratio fields below
	/// hold pixels per map unit. Update_Image_PosMap sets all four; until it runs they stay 0.
	/// </summary>
	private float g_fMap_Mid_X;

	private float g_fMap_Mid_Y;

	private float g_fMap_Mid_X_Ratio;

	private float g_fMap_Mid_Y_Ratio;

	private bool g_b_Hide_FB_Button;

	public int g_n_SB_Capture;

	private int g_n_FB_Fail_Post_Count;

	private int g_nMultiplayer_Start_CountDownCount;

	private int g_n_Facebook_Stage;

	private int g_n_Facebook_logon_status;

	private int g_n_FB_wait_login_count;

	private List<iGUILabel> g_lis_igui_lbl;

	private List<iGUIButton> g_lis_igui_btn;

	private int g_n_Show_FB_Profile_Pic;

	private float g_f_CapturingTime;

	private int g_n_Start_Screen_Capture;

	private bool g_b_Monitor_Speed_Start;

	private bool g_bReq_Quit;

	private float g_f_WaitTimeShowPreview;

	private string g_str_User_Profile;

	private bool g_b_Flap;

	private bool g_b_button10_lock;

	private bool g_b_button11_lock;

	private bool g_b_button12_lock;

	private bool g_b_button13_lock;

	private bool g_b_image41_lock;

	private bool g_b_OpenShow_Allow;

	private List<iGUICode_Scence0.clsLang> g_lis_Lang;

	public static List<iGUICode_Scence0.clsGGSGUIItems> g_lis_GGSGUIItems;

	/// <summary>
	/// These lists are static, so all instances share them and their contents outlive this
	/// component.
	/// </summary>
	public static List<iGUICode_Scence0.clsResultGUIItems> g_lis_ResultGUIItems;

	private GameObject[] gobjs_Car;

	/// <summary>
	/// Used without a null check by AntiSlipOut_Update, so it must be assigned before that method
	/// is called.
	/// </summary>
	private JetAI g_scpt_PlayerAI;

	private JetAI[] g_list_scp_Player;

	private bool g_b_All_Net_InGameReady;

	private int g_nPlayerMoveDir;

	private bool g_bReqGotoTrackSel;

	private int g_n_No_Restart;

	private int g_nScreenCapture_TimeCount;

	private bool g_b_AutoRun;

	private int g_nRec_Sensitive = 2;

	private int g_nWaitDot;

	private int g_nPlayer_Rank;

	private int g_nPlayerControlType;

	private int g_nAntiSlipOut;

	private Texture2D tex_ScreenCapture;

	private string g_str_niceTime = "none";

	private int g_nGlobalRunCount;

	private int g_nBattleStart;

	private int g_nPopUpMenuStage;

	private string g_strPlayer_Time;

	private float g_f_FB_ShareDone_Opacity;

	private int g_nPrev_View_Type;

	private int g_nSpeedUpStage;

	private int g_nFB_Share_Status;

	private float g_f_Anim_Scale;

	private float g_f_Open_FadeOutRate = 2f;

	private int g_nRunCount;

	private bool g_bReq_Init = true;

	private float g_fBattleStartCountDown;

	private int g_nBattleStartCountDownStage;

	private Vector2 g_v2_DeltaTouch = Vector2.zero;

	/// <summary>
	/// Update_Image_PosMap starts its marker-hiding loop at this value. At the default of 6 the
	/// loop does not run, so no marker is hidden.
	/// </summary>
	private int g_nTotalCar = 6;

	private int g_n_InitTotal = 6;

	private int g_nTg_Dist;

	private int g_nTg_Award;

	private int g_n_1dollarItemType;

	/// <summary>
	/// The ObscuredInt type from CodeStage Anti-Cheat keeps these counters encoded in memory. The
	/// literal 0 converts to it implicitly.
	/// </summary>
	private ObscuredInt g_nRec_Item_Mine = 0;

	private ObscuredInt g_nRec_Item_Gun_S = 0;

	private ObscuredInt g_nRec_Item_Missile_SRAM_S = 0;

	private ObscuredInt g_nRec_Item_Missile_LRCM_G = 0;

	private ObscuredInt g_nRec_Item_Missile_LRCM_S = 0;

	private ObscuredInt g_nRec_Item_Missile_AMM_G = 0;

	private ObscuredInt g_nRec_Item_Missile_AMM_S = 0;

	private bool g_bInitPlay = true;

	/// <summary>
	/// Set in Awake and read through getInstance. If a second instance wakes, it replaces the
	/// first.
	/// </summary>
	private static iGUICode_Scence0 instance;

	private float g_fEduOpt = 1.5f;

	/// <summary>
	/// Default map size in map units. Update_Image_PosMap overwrites it with the scene's PosMapSize
	/// before computing the ratios.
	/// </summary>
	private float g_fMapWidth = 100f;

	private float g_f_Time2StartNet;

	private int g_nCarSel;

	private float g_f_Pic_tiring_angle;

	private bool g_bBrake;

	private string g_strLabel4content;

	private int g_nLang;

	private int g_n_CPU_CAR_Speed = -1;

	private bool g_bWin;

	/// <summary>
	/// Must run after image4 has a laid-out rect, because it measures that rect. It reads
	/// gDat_Battle.g_s_nSceneID as an index into XML_DB.g_lis_Scene, so an index outside the list
	/// throws.
	/// </summary>
	private void Update_Image_PosMap()
	{
		int nSceneID = gDat_Battle.g_s_nSceneID;
		// Resources.Load with the as-cast gives null if the asset is missing or is not a Texture,
		// and the map image is then left blank.
		this.image4.image = (Resources.Load("map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture);
		this.g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;
		// Example: if the rect is x=100, width=200 and PosMapSize is 400, then the centre X is 100
		// + 200/2 = 200 and the X ratio is 200/400 = 0.5 pixels per map unit. The Y axis uses the
		// same map width, so a non-square rect gives different X and Y ratios.
		Rect absoluteRect = this.image4.getAbsoluteRect();
		this.g_fMap_Mid_X = absoluteRect.x + absoluteRect.width / 2f;
		this.g_fMap_Mid_Y = absoluteRect.y + absoluteRect.height / 2f;
		this.g_fMap_Mid_X_Ratio = absoluteRect.width / this.g_fMapWidth;
		this.g_fMap_Mid_Y_Ratio = absoluteRect.height / this.g_fMapWidth;
		// When this game value, cast to int, is below 10, markers for slots from g_nTotalCar up to
		// 5 are disabled. Example: with g_nTotalCar = 4 the loop runs for i = 4 and 5 and hides
		// image19 and image20. Slots 0 and 1 have no case here, so they are never hidden by this
		// loop.
		if ((int)XML_DB.g_lis_GV_I[50].nValue < 10)
		{
			for (int i = this.g_nTotalCar; i < 6; i++)
			{
				switch (i)
				{
				case 2:
					this.image17.setEnabled(false);
					break;
				case 3:
					this.image18.setEnabled(false);
					break;
				case 4:
					this.image19.setEnabled(false);
					break;
				case 5:
					this.image20.setEnabled(false);
					break;
				case 6:
					this.image21.setEnabled(false);
					break;
				}
			}
		}
		// Only for the values 15, 20 or 25 are the markers driven by room membership. Slot i maps
		// to image15 plus i, and any member index above 6 matches no case and is skipped.
		if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 || (int)XML_DB.g_lis_GV_I[50].nValue == 20 || (int)XML_DB.g_lis_GV_I[50].nValue == 25)
		{
			for (int i = 0; i < NetCoreWork.g_lis_RoomMember.Count; i++)
			{
				// A marker is shown only when its member has nStatus 2 and bUse set. Any other
				// member hides its marker in the else branch.
				if (NetCoreWork.g_lis_RoomMember[i].nStatus == 2 && NetCoreWork.g_lis_RoomMember[i].bUse)
				{
					switch (i)
					{
					case 0:
						this.image15.setEnabled(true);
						// The slot equal to NetCoreWork.g_n_ChatRoomSeqID gets the red texture and
						// layer 1, and the other active slots get yellow. Example: with three
						// active members and sequence ID 1, image15 and image17 turn yellow and
						// image16 turns red on layer 1.
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image15.image = (Resources.Load("game/red") as Texture);
							this.image15.layer = 1;
						}
						else
						{
							this.image15.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 1:
						this.image16.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image16.image = (Resources.Load("game/red") as Texture);
							this.image16.layer = 1;
						}
						else
						{
							this.image16.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 2:
						this.image17.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image17.image = (Resources.Load("game/red") as Texture);
							this.image17.layer = 1;
						}
						else
						{
							this.image17.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 3:
						this.image18.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image18.image = (Resources.Load("game/red") as Texture);
							this.image18.layer = 1;
						}
						else
						{
							this.image18.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 4:
						this.image19.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image19.image = (Resources.Load("game/red") as Texture);
							this.image19.layer = 1;
						}
						else
						{
							this.image19.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 5:
						this.image20.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image20.image = (Resources.Load("game/red") as Texture);
							this.image20.layer = 1;
						}
						else
						{
							this.image20.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					case 6:
						this.image21.setEnabled(true);
						if (i == NetCoreWork.g_n_ChatRoomSeqID)
						{
							this.image21.image = (Resources.Load("game/red") as Texture);
							this.image21.layer = 1;
						}
						else
						{
							this.image21.image = (Resources.Load("game/yellow") as Texture);
						}
						break;
					}
				}
				else
				{
					// Members that are inactive or unused have their marker hidden, so a marker
					// that an earlier call showed is cleared when its slot drops out.
					switch (i)
					{
					case 0:
						this.image15.setEnabled(false);
						break;
					case 1:
						this.image16.setEnabled(false);
						break;
					case 2:
						this.image17.setEnabled(false);
						break;
					case 3:
						this.image18.setEnabled(false);
						break;
					case 4:
						this.image19.setEnabled(false);
						break;
					case 5:
						this.image20.setEnabled(false);
						break;
					case 6:
						this.image21.setEnabled(false);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the value 1 selects the control_manual icon; every other value shows the control icon.
	/// Whatever the value is, it is copied unchanged into the flight component, so the icon and the
	/// flying mode are changed together.
	/// </summary>
	private void AntiSlipOut_Update()
	{
		if (this.g_nAntiSlipOut == 1)
		{
			this.image29.image = (Resources.Load("game/control_manual") as Texture);
		}
		else
		{
			this.image29.image = (Resources.Load("game/control") as Texture);
		}
		this.g_scpt_PlayerAI.flight.g_nFlyingMode = this.g_nAntiSlipOut;
	}

	/// <summary>
	/// Starts from the absolute rects of button8 and button9 and rewrites button9's position,
	/// opacity and scale for the current control type.
	/// </summary>
	private void Touch_Disp_Update()
	{
		Rect rAccel = this.button8.getAbsoluteRect();
		Rect rBrake = this.button9.getAbsoluteRect();
		Vector2 v2Accel;
		v2Accel.x = rAccel.x;
		v2Accel.y = rAccel.y;
		Vector2 v2Brake;
		v2Brake.x = rBrake.x;
		v2Brake.y = rBrake.y;
		if (this.g_nPlayerControlType == 1)
		{
			this.image37.image = (Resources.Load("game/zhongli") as Texture);
			// All screen arithmetic here is integer division on int sizes before the cast to
			// float, so remainders are dropped. Example: a width of 1000 gives 1000/64 = 15, not
			// 15.625.
			v2Accel.x = (float)(Screen.width / 35);
			v2Accel.y = (float)(Screen.height - Screen.width / 8);
			v2Accel.x -= (float)(Screen.width / 64);
			v2Accel.y -= (float)(Screen.height / 4);
			// For control type 1, button9 moves right by width/64 and up by height/4 from its
			// absolute position. Example: on a 1280x720 screen that is 20 pixels right and 180 up.
			// It is then drawn at 0.1 opacity and 1.5 scale.
			v2Brake.x += (float)(Screen.width / 64);
			v2Brake.y -= (float)(Screen.height / 4);
			this.button9.setPosition(v2Brake);
			this.button9.setOpacity(0.1f);
			this.button9.setScale(1.5f);
			// Type 1 hides image8 and image9 and shows image2. The else branch hides image2 but
			// does not re-enable image8 or image9.
			this.image8.setEnabled(false);
			this.image9.setEnabled(false);
			this.g_fEduOpt = 1.5f;
			this.image2.setEnabled(true);
		}
		else
		{
			// Any control type other than 1 uses the chuping icon. In that case button9 moves left
			// by width/64 and down by height/5, with full opacity and normal scale restored.
			this.image37.image = (Resources.Load("game/chuping") as Texture);
			v2Accel.x = (float)(Screen.width / 35);
			v2Accel.y = (float)(Screen.height - Screen.width / 8);
			v2Brake.x -= (float)(Screen.width / 64);
			v2Brake.y += (float)(Screen.height / 5);
			this.button9.setPosition(v2Brake);
			this.button9.setOpacity(1f);
			this.button9.setScale(1f);
			this.g_fEduOpt = 1.5f;
			this.image2.setEnabled(false);
		}
	}

	/// <summary>
	/// Awake runs before Start, so once it has run, other scripts' Start methods can reach this
	/// component through getInstance.
	/// </summary>
	private void Awake()
	{
		iGUICode_Scence0.instance = this;
		// A sleep timeout of -1 is Unity's SleepTimeout.NeverSleep, which keeps the device screen
		// on while this scene runs.
		Screen.sleepTimeout = -1;
	}

	/// <summary>
	/// Returns whichever instance ran Awake last, or null if none has.
	/// </summary>
	public static iGUICode_Scence0 getInstance()
	{
		return iGUICode_Scence0.instance;
	}
}
