// IGUI v1, code file for gui contents management
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Drives one multiplayer lobby screen built with iGUI. It asks for a player name, offers create
/// and join for the Bluetooth (mode value 15), Wi-Fi (20) and Photon (25) paths, and shows the room
/// with members, chat, car, track, laps and control choices. Update polls static state in
/// NetCoreWork, XML_DB, PhotonCore and the ad and share helpers each frame and switches containers
/// to match. Button and image handlers write back into that shared state. All visible text comes
/// from a per-language XML table held in g_lis_Lang.
/// </summary>
public class iGUICode_pelsalia : MonoBehaviour {
	// auto-generated
	[HideInInspector] public iGUITextfield textfield6;
	[HideInInspector] public iGUITextfield textfield5;
	[HideInInspector] public iGUITextfield textfield4;
	[HideInInspector] public iGUITextfield textfield3;
	[HideInInspector] public iGUITextfield textfield2;
	[HideInInspector] public iGUITextfield textfield1;
	[HideInInspector] public iGUIScrollView scrollView1;
	[HideInInspector] public iGUIContainer container14;
	[HideInInspector] public iGUIContainer container13;
	[HideInInspector] public iGUIContainer container12;
	[HideInInspector] public iGUIContainer container11;
	[HideInInspector] public iGUIContainer container10;
	[HideInInspector] public iGUIContainer container9;
	[HideInInspector] public iGUIContainer container8;
	[HideInInspector] public iGUIContainer container7;
	[HideInInspector] public iGUIContainer container6;
	[HideInInspector] public iGUIContainer container5;
	[HideInInspector] public iGUIContainer container4;
	/// <summary>
	/// Static, so other classes can test or toggle the room container directly; Update,
	/// Check_Launch, Check_GameVersion and the touch code all treat its enabled flag as "the player
	/// is inside a room".
	/// </summary>
	[HideInInspector] public static iGUIContainer container3;
	[HideInInspector] public iGUIContainer container2;
	/// <summary>
	/// Static like container3; this is the name-entry panel, the only container Start leaves
	/// enabled and the one every full reset returns to.
	/// </summary>
	[HideInInspector] public static iGUIContainer container1;
	[HideInInspector] public iGUILabel label144;
	[HideInInspector] public iGUILabel label143;
	[HideInInspector] public iGUILabel label142;
	[HideInInspector] public iGUILabel label141;
	[HideInInspector] public iGUILabel label140;
	[HideInInspector] public iGUILabel label139;
	[HideInInspector] public iGUILabel label138;
	[HideInInspector] public iGUILabel label137;
	[HideInInspector] public iGUILabel label136;
	[HideInInspector] public iGUILabel label135;
	[HideInInspector] public iGUILabel label134;
	[HideInInspector] public iGUILabel label133;
	[HideInInspector] public iGUILabel label132;
	[HideInInspector] public iGUILabel label131;
	[HideInInspector] public iGUILabel label130;
	[HideInInspector] public iGUILabel label129;
	[HideInInspector] public iGUILabel label128;
	[HideInInspector] public iGUILabel label127;
	[HideInInspector] public iGUILabel label126;
	[HideInInspector] public iGUILabel label125;
	[HideInInspector] public iGUILabel label124;
	[HideInInspector] public iGUILabel label123;
	[HideInInspector] public iGUILabel label122;
	[HideInInspector] public iGUILabel label121;
	[HideInInspector] public iGUILabel label120;
	[HideInInspector] public iGUILabel label119;
	[HideInInspector] public iGUILabel label118;
	[HideInInspector] public iGUILabel label117;
	[HideInInspector] public iGUILabel label116;
	[HideInInspector] public iGUILabel label115;
	[HideInInspector] public iGUILabel label114;
	[HideInInspector] public iGUILabel label113;
	[HideInInspector] public iGUILabel label112;
	[HideInInspector] public iGUILabel label111;
	[HideInInspector] public iGUILabel label110;
	[HideInInspector] public iGUILabel label109;
	[HideInInspector] public iGUILabel label108;
	[HideInInspector] public iGUILabel label107;
	[HideInInspector] public iGUILabel label106;
	[HideInInspector] public iGUILabel label105;
	[HideInInspector] public iGUILabel label104;
	[HideInInspector] public iGUILabel label103;
	[HideInInspector] public iGUILabel label102;
	[HideInInspector] public iGUILabel label101;
	[HideInInspector] public iGUILabel label100;
	[HideInInspector] public iGUILabel label99;
	[HideInInspector] public iGUILabel label98;
	[HideInInspector] public iGUILabel label97;
	[HideInInspector] public iGUILabel label96;
	[HideInInspector] public iGUILabel label95;
	[HideInInspector] public iGUILabel label94;
	[HideInInspector] public iGUILabel label93;
	[HideInInspector] public iGUILabel label92;
	[HideInInspector] public iGUILabel label91;
	[HideInInspector] public iGUILabel label90;
	[HideInInspector] public iGUILabel label89;
	[HideInInspector] public iGUILabel label88;
	[HideInInspector] public iGUILabel label87;
	[HideInInspector] public iGUILabel label86;
	[HideInInspector] public iGUILabel label85;
	[HideInInspector] public iGUILabel label84;
	[HideInInspector] public iGUILabel label83;
	[HideInInspector] public iGUILabel label82;
	[HideInInspector] public iGUILabel label81;
	[HideInInspector] public iGUILabel label80;
	[HideInInspector] public iGUILabel label79;
	[HideInInspector] public iGUILabel label78;
	[HideInInspector] public iGUILabel label77;
	[HideInInspector] public iGUILabel label76;
	[HideInInspector] public iGUILabel label75;
	[HideInInspector] public iGUILabel label74;
	[HideInInspector] public iGUILabel label73;
	[HideInInspector] public iGUILabel label72;
	[HideInInspector] public iGUILabel label71;
	[HideInInspector] public iGUILabel label70;
	[HideInInspector] public iGUILabel label69;
	[HideInInspector] public iGUILabel label68;
	[HideInInspector] public iGUILabel label67;
	[HideInInspector] public iGUILabel label66;
	[HideInInspector] public iGUILabel label65;
	[HideInInspector] public iGUILabel label64;
	[HideInInspector] public iGUILabel label63;
	[HideInInspector] public iGUILabel label62;
	[HideInInspector] public iGUILabel label61;
	[HideInInspector] public iGUILabel label60;
	[HideInInspector] public iGUILabel label59;
	[HideInInspector] public iGUILabel label58;
	[HideInInspector] public iGUILabel label57;
	[HideInInspector] public iGUILabel label56;
	[HideInInspector] public iGUILabel label55;
	[HideInInspector] public iGUILabel label54;
	[HideInInspector] public iGUILabel label53;
	[HideInInspector] public iGUILabel label52;
	[HideInInspector] public iGUILabel label51;
	[HideInInspector] public iGUILabel label50;
	[HideInInspector] public iGUILabel label49;
	[HideInInspector] public iGUILabel label48;
	[HideInInspector] public iGUILabel label47;
	[HideInInspector] public iGUILabel label46;
	[HideInInspector] public iGUILabel label45;
	[HideInInspector] public iGUILabel label44;
	[HideInInspector] public iGUILabel label43;
	[HideInInspector] public iGUILabel label42;
	[HideInInspector] public iGUILabel label41;
	[HideInInspector] public iGUILabel label40;
	[HideInInspector] public iGUILabel label39;
	[HideInInspector] public iGUILabel label38;
	[HideInInspector] public iGUILabel label37;
	[HideInInspector] public iGUILabel label36;
	[HideInInspector] public iGUILabel label35;
	[HideInInspector] public iGUILabel label34;
	[HideInInspector] public iGUILabel label33;
	[HideInInspector] public iGUILabel label32;
	[HideInInspector] public iGUILabel label31;
	[HideInInspector] public iGUILabel label30;
	[HideInInspector] public iGUILabel label29;
	[HideInInspector] public iGUILabel label28;
	[HideInInspector] public iGUILabel label27;
	[HideInInspector] public iGUILabel label26;
	[HideInInspector] public iGUILabel label25;
	[HideInInspector] public iGUILabel label24;
	[HideInInspector] public iGUILabel label23;
	[HideInInspector] public iGUILabel label22;
	[HideInInspector] public iGUILabel label21;
	[HideInInspector] public iGUILabel label20;
	[HideInInspector] public iGUILabel label19;
	[HideInInspector] public iGUILabel label18;
	[HideInInspector] public iGUILabel label17;
	[HideInInspector] public iGUILabel label16;
	[HideInInspector] public iGUILabel label15;
	[HideInInspector] public iGUILabel label14;
	[HideInInspector] public iGUILabel label13;
	[HideInInspector] public iGUILabel label12;
	[HideInInspector] public iGUILabel label11;
	[HideInInspector] public iGUILabel label10;
	[HideInInspector] public iGUILabel label9;
	[HideInInspector] public iGUILabel label8;
	[HideInInspector] public iGUILabel label7;
	[HideInInspector] public iGUILabel label6;
	[HideInInspector] public iGUILabel label5;
	[HideInInspector] public iGUILabel label4;
	[HideInInspector] public iGUILabel label3;
	[HideInInspector] public iGUILabel label2;
	[HideInInspector] public iGUILabel label1;
	[HideInInspector] public iGUIImage image62;
	[HideInInspector] public iGUIImage image61;
	[HideInInspector] public iGUIImage image60;
	[HideInInspector] public iGUIImage image59;
	[HideInInspector] public iGUIImage image58;
	[HideInInspector] public iGUIImage image57;
	[HideInInspector] public iGUIImage image56;
	[HideInInspector] public iGUIImage image55;
	[HideInInspector] public iGUIImage image54;
	[HideInInspector] public iGUIImage image53;
	[HideInInspector] public iGUIImage image52;
	[HideInInspector] public iGUIImage image51;
	[HideInInspector] public iGUIImage image50;
	[HideInInspector] public iGUIImage image49;
	[HideInInspector] public iGUIImage image48;
	[HideInInspector] public iGUIImage image47;
	[HideInInspector] public iGUIImage image46;
	[HideInInspector] public iGUIImage image45;
	[HideInInspector] public iGUIImage image44;
	[HideInInspector] public iGUIImage image43;
	[HideInInspector] public iGUIImage image42;
	[HideInInspector] public iGUIImage image41;
	[HideInInspector] public iGUIImage image40;
	[HideInInspector] public iGUIImage image39;
	[HideInInspector] public iGUIImage image38;
	[HideInInspector] public iGUIImage image37;
	[HideInInspector] public iGUIImage image36;
	[HideInInspector] public iGUIImage image35;
	[HideInInspector] public iGUIImage image34;
	[HideInInspector] public iGUIImage image33;
	[HideInInspector] public iGUIImage image32;
	[HideInInspector] public iGUIImage image31;
	[HideInInspector] public iGUIImage image30;
	[HideInInspector] public iGUIImage image29;
	[HideInInspector] public iGUIImage image28;
	[HideInInspector] public iGUIImage image27;
	[HideInInspector] public iGUIImage image26;
	[HideInInspector] public iGUIImage image25;
	[HideInInspector] public iGUIImage image24;
	[HideInInspector] public iGUIImage image23;
	[HideInInspector] public iGUIImage image22;
	[HideInInspector] public iGUIImage image21;
	[HideInInspector] public iGUIImage image20;
	[HideInInspector] public iGUIImage image19;
	[HideInInspector] public iGUIImage image18;
	[HideInInspector] public iGUIImage image17;
	[HideInInspector] public iGUIImage image16;
	[HideInInspector] public iGUIImage image15;
	[HideInInspector] public iGUIImage image14;
	[HideInInspector] public iGUIImage image13;
	[HideInInspector] public iGUIImage image12;
	[HideInInspector] public iGUIImage image11;
	[HideInInspector] public iGUIImage image10;
	[HideInInspector] public iGUIImage image9;
	[HideInInspector] public iGUIImage image8;
	[HideInInspector] public iGUIImage image7;
	[HideInInspector] public iGUIImage image6;
	[HideInInspector] public iGUIImage image5;
	[HideInInspector] public iGUIImage image4;
	[HideInInspector] public iGUIImage image3;
	[HideInInspector] public iGUIImage image2;
	[HideInInspector] public iGUIImage image1;
	[HideInInspector] public iGUIButton button28;
	[HideInInspector] public iGUIButton button27;
	[HideInInspector] public iGUIButton button26;
	[HideInInspector] public iGUIButton button25;
	[HideInInspector] public iGUIButton button24;
	[HideInInspector] public iGUIButton button23;
	[HideInInspector] public iGUIButton button22;
	[HideInInspector] public iGUIButton button21;
	[HideInInspector] public iGUIButton button20;
	[HideInInspector] public iGUIButton button19;
	[HideInInspector] public iGUIButton button18;
	[HideInInspector] public iGUIButton button17;
	[HideInInspector] public iGUIButton button16;
	[HideInInspector] public iGUIButton button15;
	[HideInInspector] public iGUIButton button14;
	[HideInInspector] public iGUIButton button13;
	[HideInInspector] public iGUIButton button12;
	[HideInInspector] public iGUIButton button11;
	[HideInInspector] public iGUIButton button10;
	[HideInInspector] public iGUIButton button9;
	[HideInInspector] public iGUIButton button8;
	[HideInInspector] public iGUIButton button7;
	[HideInInspector] public iGUIButton button6;
	[HideInInspector] public iGUIButton button5;
	[HideInInspector] public iGUIButton button4;
	[HideInInspector] public iGUIButton button3;
	[HideInInspector] public iGUIButton button2;
	[HideInInspector] public iGUIButton button1;
	/// <summary>
	/// root2 is the static root of this whole screen; Start disables it and Update returns at once
	/// while it is disabled, so nothing below runs until other code enables the root.
	/// </summary>
	[HideInInspector] 
	
	public static iGUIRoot root2;
	///////////////////////

	private static iGUICode_pelsalia instance;
	
	/// <summary>
	/// Prefix of the language resource: XML_2_LANG appends XML_DB.g_str_Lang and loads "xml/" plus
	/// the result from Resources.
	/// </summary>
	private string g_lang_table_name  = "Language_pelsalia_";
	private string g_str_Lang         = "XXX";
	/// <summary>
	/// True until the first Update that gets past the early-return gates; that frame loads the
	/// language table and copies the saved name into textfield2, then clears the flag so this
	/// happens once.
	/// </summary>
	private bool   g_b_InitReq        = true;
	/// <summary>
	/// Seconds since the last status broadcast from the room screen. Starting at 10 (above the 3 s
	/// period) makes the first room frame send at once instead of waiting three seconds.
	/// </summary>
	private float  g_fPeriod_Send     = 10.0f;
	
	/// <summary>
	/// One counter shared by all four held-arrow hit areas in Touch_Arrow_Detect_car_Track; it
	/// throttles repeat steps while a finger or mouse stays down.
	/// </summary>
	private int   g_nTouchFreq        = 0;
	private int   g_nRunCheck         = 0;
	
	/// <summary>
	/// Index of the highlighted row in the nine-row online room list, or -1 for none;
	/// OnlineRoom_Disp enables the join button only for a valid index whose row shows a non-full
	/// count.
	/// </summary>
	private int   g_n_OnlineRoom_Sel  = -1;
	/// <summary>
	/// Room name copied from the selected row's label; join paths prefix it with the header and '$'
	/// to rebuild the full Photon room name.
	/// </summary>
	private string g_str_Room_Sel     = "none";
	/// <summary>
	/// Set true by button9 and false by button27 before the same app-request call;
	/// Check_Admob_Click reads it to decide whether a finished share should also join the selected
	/// room.
	/// </summary>
	private bool  g_b_RoomMasterInvite= false;
	private Texture2D g_User_Tex2D;  // fb icon 
	private int       g_n_UserTexDone;
	/// <summary>
	/// Every room this screen creates or lists is named header + "$" + user text. Rooms whose first
	/// '$'-separated part differs from this header are ignored when listing, checking duplicates or
	/// joining.
	/// </summary>
	public  static string g_str_OnlineRoom_Header = "ACAR2";
	
	///////////////

	
	// ADMOB
	private bool g_b_Req_InterAdv_Load                      = false;
	
	/// <summary>
	/// Static language table rebuilt by XML_2_LANG; the static lookup methods scan it linearly, so
	/// until the first load they find nothing and return their fallbacks.
	/// </summary>
	public static List<clsLang> g_lis_Lang;
	/// <summary>
	/// Six member slots; slot i always displays NetCoreWork.g_lis_RoomMember[i], so the member list
	/// must not be longer than six.
	/// </summary>
	public static List<clsRoomGUIItems> g_lis_RoomGUIItems;
	/// <summary>
	/// Twenty chat rows filled one-to-one from NetCoreWork.g_lis_ChatMsg by Update_Change_Chat.
	/// </summary>
	public static List<clsChatGUIItems> g_lis_ChatGUIItems;
	/// <summary>
	/// Labels and buttons whose text and font size Update_IGUI_ITEMS replaces from the language
	/// table, matched by their iGUI variableName.
	/// </summary>
	private List<iGUILabel> g_lis_igui_lbl;
	private List<iGUIButton> g_lis_igui_btn;
	private List<iGUIContainer> g_lis_igui_Container;
	private List<clsOnlineRoomList> g_lis_OnlineRoom;
	public List<clsOnlineRoomGUIItems> g_lis_OnlineRoomGUIItems;
	/// <summary>
	/// Nine row background images of the online room list; index i is row i, the same index used in
	/// g_lis_OnlineRoomGUIItems.
	/// </summary>
	private List<iGUIImage> g_lis_igui_image_OnlineRoom_bar;

	/// <summary>
	/// Any code may set this to make the next Update reload the language table; Update clears it
	/// before reloading.
	/// </summary>
	public static bool g_bReq_LangUpdate                    = false;
	private int g_nUpdateCount                              = 0;
	/// <summary>
	/// Countdown in seconds to the next room-list rebuild. Setting it to 0 forces a rebuild on the
	/// next frame that shows the list, because the rebuild runs once the value drops below zero.
	/// </summary>
	private float g_f_OnlineRoom_Time2Refresh               = 0;
	/// <summary>
	/// Zero-based page of the room list; page p shows matching rooms p*9+1 to p*9+9. Only the
	/// previous-page button clamps it at zero.
	/// </summary>
	private int g_n_OnlineRoom_Page                         = 0;
	

	/// <summary>
	/// One BTN entry of the language XML. Name is matched by XML_Get_ITEM_Text, VAR by the
	/// Get_VAR_* helpers, SEQ picks a variant of the same key, fDFS is the base dynamic font size
	/// and sTEXT the text with '~' already turned into line breaks.
	/// </summary>
	public class clsLang{
		public string Name;
		public int SEQ;
		public string VAR;
		public float fDFS;
		public string sTEXT;
	}
	/// <summary>
	/// Widgets of one room-member slot. bUsed is reset to false but not otherwise read here;
	/// visibility is driven by the member's bUse flag in RoomMember_Change.
	/// </summary>
	public class clsRoomGUIItems{
		public bool bUsed;
		public iGUIImage img_Pic;
		public iGUIImage img_Host;
		public iGUIImage img_Car;
		public iGUILabel lblName;
		public iGUILabel lblInfo;
		public iGUILabel lblStatus;
	}
	/// <summary>
	/// Name and message labels of one chat row.
	/// </summary>
	public class clsChatGUIItems{
		public bool bUsed;
		public iGUILabel lblName;
		public iGUILabel lblMsg;
	}
	public class clsOnlineRoomList{
		public bool   bUsed;
		public string strName;
		public int    nCur;
	}
	/// <summary>
	/// Number, name and "players / max" labels of one row in the online room browser.
	/// </summary>
	public class clsOnlineRoomGUIItems{
		public bool   bUsed;
		public iGUILabel lblNo;
		public iGUILabel lblName;
		public iGUILabel lblQty;
	}
	
	/// <summary>
	/// Sets the singleton in Awake so other scripts can reach it from their own Start; if several
	/// instances exist the last one to wake wins.
	/// </summary>
	void Awake(){
		instance = this;		

	}
	
	/// <summary>
	/// Returns null until Awake has run.
	/// </summary>
	public static iGUICode_pelsalia getInstance(){
		return instance;
	}

	// Use this for initialization	
	void Start () {
		// The static lists are rebuilt each time Start runs, so any language data or widget
		// mappings from an earlier instance are dropped.
		g_lis_Lang                   = new List<clsLang>();
		root2.setEnabled(false);
		g_lis_RoomGUIItems           = new List<clsRoomGUIItems>();
		// Exactly six slots are created; the assignments below fill every widget of each slot, so
		// indexes 0 to 5 are always complete.
		for (int i=0;i<6;i++){
			clsRoomGUIItems RoomGUIItem   = new clsRoomGUIItems();
			RoomGUIItem.bUsed             = false;
			g_lis_RoomGUIItems.Add(RoomGUIItem);
		}
		// Slot i uses image(5+i) for the picture, image(11+i) for the host mark, image(17+i) for
		// the car, label(16+i) for the name, label(22+i) for the status and label(138+i) for the
		// info text.
		g_lis_RoomGUIItems[0].img_Pic     = image5;
		g_lis_RoomGUIItems[1].img_Pic     = image6;
		g_lis_RoomGUIItems[2].img_Pic     = image7;
		g_lis_RoomGUIItems[3].img_Pic     = image8;
		g_lis_RoomGUIItems[4].img_Pic     = image9;
		g_lis_RoomGUIItems[5].img_Pic     = image10;
		g_lis_RoomGUIItems[0].img_Host    = image11;
		g_lis_RoomGUIItems[1].img_Host    = image12;
		g_lis_RoomGUIItems[2].img_Host    = image13;
		g_lis_RoomGUIItems[3].img_Host    = image14;
		g_lis_RoomGUIItems[4].img_Host    = image15;
		g_lis_RoomGUIItems[5].img_Host    = image16;
		g_lis_RoomGUIItems[0].img_Car     = image17;
		g_lis_RoomGUIItems[1].img_Car     = image18;
		g_lis_RoomGUIItems[2].img_Car     = image19;
		g_lis_RoomGUIItems[3].img_Car     = image20;
		g_lis_RoomGUIItems[4].img_Car     = image21;
		g_lis_RoomGUIItems[5].img_Car     = image22;
		g_lis_RoomGUIItems[0].lblName     = label16;
		g_lis_RoomGUIItems[1].lblName     = label17;
		g_lis_RoomGUIItems[2].lblName     = label18;
		g_lis_RoomGUIItems[3].lblName     = label19;
		g_lis_RoomGUIItems[4].lblName     = label20;
		g_lis_RoomGUIItems[5].lblName     = label21;
		g_lis_RoomGUIItems[0].lblStatus   = label22;
		g_lis_RoomGUIItems[1].lblStatus   = label23;
		g_lis_RoomGUIItems[2].lblStatus   = label24;
		g_lis_RoomGUIItems[3].lblStatus   = label25;
		g_lis_RoomGUIItems[4].lblStatus   = label26;
		g_lis_RoomGUIItems[5].lblStatus   = label27;
		g_lis_RoomGUIItems[0].lblInfo     = label138;
		g_lis_RoomGUIItems[1].lblInfo     = label139;
		g_lis_RoomGUIItems[2].lblInfo     = label140;
		g_lis_RoomGUIItems[3].lblInfo     = label141;
		g_lis_RoomGUIItems[4].lblInfo     = label142;
		g_lis_RoomGUIItems[5].lblInfo     = label143;

		// Twenty chat rows: row i uses label(29+i) for the sender name and label(49+i) for the
		// message.
		g_lis_ChatGUIItems                = new List<clsChatGUIItems>();
		for (int i=0;i<20;i++){
			clsChatGUIItems ChatGUIitem   = new clsChatGUIItems();
			g_lis_ChatGUIItems.Add(ChatGUIitem);
		}
		g_lis_ChatGUIItems[0].lblName     = label29;
		g_lis_ChatGUIItems[1].lblName     = label30;
		g_lis_ChatGUIItems[2].lblName     = label31;
		g_lis_ChatGUIItems[3].lblName     = label32;
		g_lis_ChatGUIItems[4].lblName     = label33;
		g_lis_ChatGUIItems[5].lblName     = label34;
		g_lis_ChatGUIItems[6].lblName     = label35;
		g_lis_ChatGUIItems[7].lblName     = label36;
		g_lis_ChatGUIItems[8].lblName     = label37;
		g_lis_ChatGUIItems[9].lblName     = label38;
		g_lis_ChatGUIItems[10].lblName    = label39;
		g_lis_ChatGUIItems[11].lblName    = label40;
		g_lis_ChatGUIItems[12].lblName    = label41;
		g_lis_ChatGUIItems[13].lblName    = label42;
		g_lis_ChatGUIItems[14].lblName    = label43;
		g_lis_ChatGUIItems[15].lblName    = label44;
		g_lis_ChatGUIItems[16].lblName    = label45;
		g_lis_ChatGUIItems[17].lblName    = label46;
		g_lis_ChatGUIItems[18].lblName    = label47;
		g_lis_ChatGUIItems[19].lblName    = label48;
		g_lis_ChatGUIItems[0].lblMsg      = label49;
		g_lis_ChatGUIItems[1].lblMsg      = label50;
		g_lis_ChatGUIItems[2].lblMsg      = label51;
		g_lis_ChatGUIItems[3].lblMsg      = label52;
		g_lis_ChatGUIItems[4].lblMsg      = label53;
		g_lis_ChatGUIItems[5].lblMsg      = label54;
		g_lis_ChatGUIItems[6].lblMsg      = label55;
		g_lis_ChatGUIItems[7].lblMsg      = label56;
		g_lis_ChatGUIItems[8].lblMsg      = label57;
		g_lis_ChatGUIItems[9].lblMsg      = label58;
		g_lis_ChatGUIItems[10].lblMsg     = label59;
		g_lis_ChatGUIItems[11].lblMsg     = label60;
		g_lis_ChatGUIItems[12].lblMsg     = label61;
		g_lis_ChatGUIItems[13].lblMsg     = label62;
		g_lis_ChatGUIItems[14].lblMsg     = label63;
		g_lis_ChatGUIItems[15].lblMsg     = label64;
		g_lis_ChatGUIItems[16].lblMsg     = label65;
		g_lis_ChatGUIItems[17].lblMsg     = label66;
		g_lis_ChatGUIItems[18].lblMsg     = label67;
		g_lis_ChatGUIItems[19].lblMsg     = label68;
		
		// Must run after both widget lists are filled, because it walks and dereferences every
		// slot and row; it also hides the room buttons and arrows.
		MemberGUIItems_Reset();
		
		// The banks must exist before Add_Label_To_Bank fills them and before the first Update
		// loads the language, which reads them.
		g_lis_igui_lbl = new List<iGUILabel>();
		g_lis_igui_btn = new List<iGUIButton>();
		g_lis_igui_Container = new List<iGUIContainer>();
		Add_Label_To_Bank();
		
		// Only the name panel starts visible; containers 4, 5, 6 and 12 are left as the scene has
		// them.
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);		
		container7.setEnabled(false);		
		container8.setEnabled(false);
		container9.setEnabled(false);
		container10.setEnabled(false);
		container11.setEnabled(false);
		container13.setEnabled(false);
		container14.setEnabled(false);
		
		// Builds the room-list rows and bar images; it has to run before Update calls
		// OnlineRoom_Disp or any handler calls OnlineRoom_Bar_Click.
		InitOnlineRoom();
	}

	/// <summary>
	/// Copies chat text only when both lists hold exactly twenty entries; with any other count the
	/// labels keep their previous text.
	/// </summary>
	private void Update_Change_Chat(){
		if (g_lis_ChatGUIItems.Count==20 && NetCoreWork.g_lis_ChatMsg.Count == 20){		
			for (int i=0;i<20;i++){		
				g_lis_ChatGUIItems[i].lblName.label.text = NetCoreWork.g_lis_ChatMsg[i].strName;	
				g_lis_ChatGUIItems[i].lblMsg.label.text  = NetCoreWork.g_lis_ChatMsg[i].strMsg;	
			}
		}
	}
	
	
	
	/// <summary>
	/// Finds the highest game version among used members other than the local seat
	/// g_n_ChatRoomSeqID. If it beats the local version, sets the download flag once, shows the
	/// warning label, disables Fight and Ready, and a ready player (stage 2) drops back to stage 1
	/// and tells everyone. Example: others on 3 and 5, local 4, so 5 &gt; 4 triggers.
	/// </summary>
	private void Check_GameVersion(){
		if (!container3.enabled) return;
		
		int n_nHigh_Version=0;
		for (int i=0;i<NetCoreWork.g_lis_RoomMember.Count;i++){
			if (NetCoreWork.g_lis_RoomMember[i].bUse){
				if (i!=NetCoreWork.g_n_ChatRoomSeqID){
					if (NetCoreWork.g_lis_RoomMember[i].nGameVersion>n_nHigh_Version)
					n_nHigh_Version = NetCoreWork.g_lis_RoomMember[i].nGameVersion;
				}
			}
		}
		// While no newer version has been seen the warning label is hidden each frame; once the
		// flag is set this stops and the label stays shown.
		if (!NetCoreWork.g_b_ReqDownloadNewGameVersion){
			label71.setEnabled(false);	
		}
		// The flag check makes the switch one-way: later frames skip this block, so the not-ready
		// broadcast is sent only once.
		if ((n_nHigh_Version>NetCoreWork.g_n_GameVersion) && !NetCoreWork.g_b_ReqDownloadNewGameVersion){
			NetCoreWork.g_b_ReqDownloadNewGameVersion = true;
			label71.setEnabled(true);	
			button10.setEnabled(false);
			button11.setEnabled(false);
			if (NetCoreWork.g_n_Stage == 2){
			  NetCoreWork.g_n_Stage = 1;
			  NetCoreWork.Send2All_notReady();					
			}
		}
	}
	
	/// <summary>
	/// Host-only check for the Fight button while inside a room and before launch. It is enabled
	/// when at least two used members have status 1, the host is at stage 2, nobody has status 2
	/// and no newer version is pending. Example: statuses 1, 1, 0 give two ready members, so at
	/// stage 2 the button appears.
	/// </summary>
	private void Check_Launch(){
		if (NetCoreWork.g_b_BattleLaunch) return;
		if (NetCoreWork.g_n_Server != 1) return;
		if (!container3.enabled) return;
		
		int n_Ready=0;
		bool b_Fight=false;
		for (int i=0;i<NetCoreWork.g_lis_RoomMember.Count;i++){
			if (NetCoreWork.g_lis_RoomMember[i].bUse){
				if (NetCoreWork.g_lis_RoomMember[i].nStatus == 1) n_Ready++;
				if (NetCoreWork.g_lis_RoomMember[i].nStatus == 2) b_Fight=true;
			}
		}
		if (n_Ready>=2 && NetCoreWork.g_n_Stage == 2 && !b_Fight
			&& !NetCoreWork.g_b_ReqDownloadNewGameVersion ){
			button10.setEnabled(true);
		}else{
			button10.setEnabled(false);
		}
			
	}

	/// <summary>
	/// Per-frame driver. It does nothing while the screen root is hidden or the XML data is not
	/// loaded, and it skips the whole frame in Bluetooth mode once the server is marked down (value
	/// 2).
	/// </summary>
	void Update () {
		if (!root2.enabled) return;	
		if (!XML_DB.g_bLoad_Done) return;
		if (NetCoreWork.g_n_ServerDown == 2){
			if (XML_DB.g_lis_GV_I[ 50].nValue==15) return;
		}
		// Counts frames that got past the gates.
		g_nRunCheck++;
		// Reloads the language when another script requested it; the flag is cleared first, so one
		// request gives one reload.
		if (g_bReq_LangUpdate){
			g_bReq_LangUpdate = false;
			Language_Update();
		}
		
		if (g_b_InitReq){
			g_b_InitReq = false;
			Language_Update();
			textfield2.value = XML_DB.g_Rec_Name;			
		}
		// These three run every frame: reward handling after ad or share returns, the room-list
		// refresh (only while that list is shown) and held-arrow touch input.
		Check_Admob_Click();
		OnlineRoom_Disp();
		Touch_MouseClick();
		// Name panel: label1 shows the mode title, and label89 shows the network state or the
		// name-length rule; name lengths 6 to 18 are accepted.
		if (container1.enabled){
			label1.label.text = XML_Get_ITEM_Text("label1", XML_DB.g_lis_GV_I[50].nValue);
			if (XML_DB.g_lis_GV_I[50].nValue == 20 || XML_DB.g_lis_GV_I[50].nValue == 25){
				label89.label.text = Network.player.ipAddress;
				if (Network.player.ipAddress == "0.0.0.0"){
				   label89.labelColor = Color.red;	
				   label89.label.text = XML_Get_ITEM_Text("label89", 1);					
					label2.passive = true;
					textfield2.passive = true;
					button1.passive = true;
				}else{
					label89.labelColor = Color.yellow;	
				    label89.label.text = XML_Get_ITEM_Text("label89", 0);										
					label2.passive = false;
					textfield2.passive = false;
					button1.passive = false;
					// Same rule that button1 enforces: "abc" (3 chars) shows message 2 in red, a
					// 20-char name shows message 3, and 6 to 18 chars show message 0 in yellow.
					if (textfield2.value.Length<6){
						label89.setColor(Color.red);
						label89.label.text = XML_Get_ITEM_Text("label89", 2);						
					}else if (textfield2.value.Length>18){
						label89.setColor(Color.red);
						label89.label.text = XML_Get_ITEM_Text("label89", 3);						
					}else{
						label89.setColor(Color.yellow);
						label89.label.text = XML_Get_ITEM_Text("label89", 0);
					}
				}
			}else{
				// Bluetooth and other modes skip the network check and only validate the name
				// length, keeping the controls active.
				if (textfield2.value.Length<6){
					label89.setColor(Color.red);
					label89.label.text = XML_Get_ITEM_Text("label89", 2);						
					}else if (textfield2.value.Length>18){
						label89.setColor(Color.red);
						label89.label.text = XML_Get_ITEM_Text("label89", 3);						
					}else{
						label89.setColor(Color.yellow);
						label89.label.text = XML_Get_ITEM_Text("label89", 0);
					}
					label2.passive = false;
					textfield2.passive = false;
					button1.passive = false;					
			}
			
		}
		
		// Mode menu: create and join texts follow the mode value, and button24 (direct IP join)
		// exists only in Wi-Fi mode.
		if (container2.enabled){
			button4.label.text = XML_Get_ITEM_Text("button4", XML_DB.g_lis_GV_I[ 50].nValue);
			button5.label.text = XML_Get_ITEM_Text("button5", XML_DB.g_lis_GV_I[ 50].nValue);
			if (XML_DB.g_lis_GV_I[ 50].nValue == 20){
				button24.label.text = XML_Get_ITEM_Text("button24", 20);
				button24.setEnabled(true);
			}else{
				button24.setEnabled(false);
			}
			// Photon mode waits for PhotonCore.g_n_PhotonInit: 1 unlocks create, join and back and
			// hides label87; 0 locks them and shows message 1 in yellow; any other value shows
			// message 2 in magenta and frees only the back button.
			if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
			  if (PhotonCore.g_n_PhotonInit==1){
				button4.passive = false;
				button5.passive = false;
				button6.passive = false;
				label87.setEnabled(false);				  
			  }else if (PhotonCore.g_n_PhotonInit == 0){
				button4.passive = true;
				button5.passive = true;
				button6.passive = true;
				label87.setEnabled(true);		
				label87.label.text = XML_Get_ITEM_Text("label87", 1);
				label87.labelColor = Color.yellow;
			  }else{
				label87.label.text = XML_Get_ITEM_Text("label87", 2);		
				label87.labelColor = Color.magenta;			
				button6.passive = false;				  
			  }				
			}
		}
		
		// Room screen: sets the Bluetooth lock flag every frame and broadcasts this player's
		// status whenever more than 3 s have gathered.
		if (container3.enabled){
			NetCoreWork.g_b_BToothLock = true;
			g_fPeriod_Send += Time.deltaTime;	
			if (g_fPeriod_Send>3.0f){
				g_fPeriod_Send = 0;
				NetCoreWork.Send2All_MyStatus();
				
				label128.label.text = "IP: " + Network.player.ipAddress;
				if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
					label128.label.text+="\nRoom: " + NetCoreWork.g_str_RoomName_Disp;
					// In Photon mode, losing both the local address and the Photon connection
					// marks the server down (1) and this client as not hosting (0); the
					// server-down block further down then opens container7 in this same frame.
					if (Network.player.ipAddress == "0.0.0.0" && !PhotonNetwork.connected){
						NetCoreWork.g_n_ServerDown = 1;
						NetCoreWork.g_n_Server     = 0;
						label74.label.text         = XML_Get_ITEM_Text("label74", 1);
						label75.label.text         = XML_Get_ITEM_Text("label75", 1);
						
					}
				}
			}
		}
	
		// label129 is hidden while a banner or interstitial ad is reported shown, and visible
		// otherwise.
		if (root2.enabled){
			if (welvitra_adv_work.g_n_BannerShow    == 1 || welvitra_adv_work.g_n_InterReceive == 1){
				label129.setEnabled(false);
			}else{
				label129.setEnabled(true);
			}
		}

		// Host entering its new room: the server is up, this device hosts and the stage is still
		// 0. Stage becomes 1, the track arrows are shown (only the host may change track), and the
		// current picks are pushed over the network.
		if (NetCoreWork.g_n_ServerInitialized == 1 && NetCoreWork.g_n_Server == 1 &&
			!container3.enabled && NetCoreWork.g_n_Stage == 0){
			/////////// ROOM CONTAINER INIT////////
			container3.setEnabled(true);
			container2.setEnabled(false);
			NetCoreWork.g_n_Stage = 1;
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion){
				button11.setEnabled(true);
			}

			image30.setEnabled(true);
			image61.setEnabled(true);
			image32.setEnabled(true);
			image62.setEnabled(true);

			// Appends a marker to NetCoreWork.g_str_Msg1.
			NetCoreWork.g_str_Msg1 += "000\n";
			Sel_Car(0, true);
			Sel_Scene(0, true);	
			Sel_Control(0);	
			Sel_Laps(0, true);
			NetCoreWork.g_b_ReqUpdate = true;
			label70.label.text = NetCoreWork.g_str_Name;			
		}
		
		// Client entering a room after connecting: the same setup as the host, but the track
		// arrows stay hidden and the browser and IP panels are closed.
		if (NetCoreWork.g_n_Connect2Server == 1 && 
			!container3.enabled && NetCoreWork.g_n_Stage == 0){
			/////////// ROOM CONTAINER INIT////////
			container11.setEnabled(false);
			container3.setEnabled(true);
			container2.setEnabled(false);
			container8.setEnabled(false);
			NetCoreWork.g_n_Stage = 1;
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion){
				button11.setEnabled(true);
			}
			image30.setEnabled(false);
			image61.setEnabled(false);
			image32.setEnabled(false);
			image62.setEnabled(false);
			NetCoreWork.g_str_Msg1 += "111\n";
			Sel_Car(0, true);
			Sel_Scene(0, true);
			Sel_Control(0);			
			Sel_Laps(0, true);
			NetCoreWork.g_b_ReqUpdate = true;
			label70.label.text = NetCoreWork.g_str_Name;			
		}		
		
		// A dropped connection while in a room (stage 1 to 9) and not hosting: stage goes back to
		// 0, the flags are cleared and the down state becomes 2 so this block does not run again;
		// container7 replaces the room.
		if (NetCoreWork.g_n_ServerDown == 1 && !container7.enabled &&
			NetCoreWork.g_n_Server == 0 &&
			NetCoreWork.g_n_Stage > 0 && NetCoreWork.g_n_Stage<10){
			NetCoreWork.g_n_Stage = 0;
			NetCoreWork.g_n_ServerDown = 2;
			NetCoreWork.g_n_Connect2Server = 0;
			NetCoreWork.g_n_ServerInitialized = 0;
			container7.setEnabled(true);
			container3.setEnabled(false);
		}
		// Down state 3 is a full exit: the network flags are cleared, the world root and banner
		// come back, this screen's root is hidden and the containers return to the start layout.
		if (NetCoreWork.g_n_ServerDown == 3){
			NetCoreWork.g_n_Stage = 0;
			NetCoreWork.g_n_ServerDown = 2;
			NetCoreWork.g_n_Connect2Server = 0;
			NetCoreWork.g_n_ServerInitialized = 0;
			iGUICode_World.root1.setEnabled(true);
			welvitra_adv_work.Act_Show_Banner();
			root2.setEnabled(false);
			container1.setEnabled(true);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container11.setEnabled(false);
			container13.setEnabled(false);
			container14.setEnabled(false);

		}		
		
		// The host mark image26 mirrors g_n_Server every frame.
		label70.label.text = NetCoreWork.g_str_Name;			
		if (NetCoreWork.g_n_Server==1){
			image26.setEnabled(true);
		}else{
		    image26.setEnabled(false);	
		}
		
		// Any code may set g_b_ReqUpdate; it is consumed here once, and refreshes the map, the
		// title and the statistics block.
		if (NetCoreWork.g_b_ReqUpdate){
			NetCoreWork.g_b_ReqUpdate = false;
			string strMap;
		
			strMap = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].PosMapName;
			image31.image = Resources.Load("map/" + strMap) as Texture;
			label3.label.text = XML_Get_ITEM_Text("label3", XML_DB.g_lis_GV_I[50].nValue);
			// Rates default to 100 so a player with no games shows 100% instead of dividing by
			// zero. Example: total 10, win 4, lose 3 gives W = 40% and R = (4+3)/10 = 70%.
			float n_Win_Rate = 100;
			float n_Rep_Rate = 100;
			
			// Photon mode reads the online counters (65 to 69); other modes read the offline set
			// (62 to 64, 41, 42).
			if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
				label77.label.text = "Online Mode Statistics:\n";
				label77.label.text += " Total(T): " + XML_DB.g_lis_GV_I[ 65].nValue + "   Win: " + XML_DB.g_lis_GV_I[66].nValue + "   Lose: " + XML_DB.g_lis_GV_I[67].nValue + "\n";				
				if (XML_DB.g_lis_GV_I[ 65].nValue >0) {n_Win_Rate = 100.0f*(float)XML_DB.g_lis_GV_I[ 66].nValue/(float)XML_DB.g_lis_GV_I[ 65].nValue;}
				if (XML_DB.g_lis_GV_I[ 65].nValue >0) {n_Rep_Rate = 100.0f*(float)(XML_DB.g_lis_GV_I[66].nValue + XML_DB.g_lis_GV_I[67].nValue)/(float)XML_DB.g_lis_GV_I[ 65].nValue;}				
				label77.label.text += " Win Rate(W): " + n_Win_Rate.ToString("F0") + "%    Reputation(R): " + n_Rep_Rate.ToString("F0") + "%\n";
				label77.label.text += " Daily scores: " + XML_DB.g_lis_GV_I[ 68].nValue.ToString() + "   Total scores: " + XML_DB.g_lis_GV_I[ 69].nValue.ToString();
			}else{
				label77.label.text = "Offline Mode Statistics:\n";
				label77.label.text += " Total(T): " + XML_DB.g_lis_GV_I[ 62].nValue + "   Win: " + XML_DB.g_lis_GV_I[63].nValue + "   Lose: " + XML_DB.g_lis_GV_I[64].nValue + "\n";
				if (XML_DB.g_lis_GV_I[ 62].nValue >0) {n_Win_Rate = 100.0f*(float)XML_DB.g_lis_GV_I[ 63].nValue/(float)XML_DB.g_lis_GV_I[ 62].nValue;}
				if (XML_DB.g_lis_GV_I[ 62].nValue >0) {n_Rep_Rate = 100.0f*(float)(XML_DB.g_lis_GV_I[63].nValue + XML_DB.g_lis_GV_I[64].nValue)/(float)XML_DB.g_lis_GV_I[ 62].nValue;}				
				label77.label.text += " Win Rate(W): " + n_Win_Rate.ToString("F0") + "%    Reputation(R): " + n_Rep_Rate.ToString("F0") + "%\n";				
				label77.label.text += " Daily scores: " + XML_DB.g_lis_GV_I[ 41].nValue.ToString() + "   Total scores: " + XML_DB.g_lis_GV_I[ 42].nValue.ToString();				
			}
			
			// Inside a room the member slots, chat and pick labels are also redrawn. bNetSend is
			// false here so a refresh caused by network data is not echoed back out.
			if (container3.enabled){
				RoomMember_Change();
				Update_Change_Chat();	
				Sel_Car(0, false);
				Sel_Control(0);				
				Sel_Scene(0, false);
				Sel_Laps(0, false);
				label70.label.text = NetCoreWork.g_str_Name;			
			}			
		}
		
		// Launch and version checks run last, after this frame's member data has been applied.
		if (container3.enabled){
			Check_Launch();
			Check_GameVersion();
		}
	}
	
	/// <summary>
	/// Writes every room member's fields to label1. Pressing M fills the first two member slots
	/// with fixed test data, with slot 0 as host and local player, sets stage 3 with track and car
	/// 0, and loads that track's scene.
	/// </summary>
	private void Test_Run(){
		label1.label.text = string.Empty;
		for (int i=0;i<NetCoreWork.g_lis_RoomMember.Count;i++){
			label1.label.text += NetCoreWork.g_lis_RoomMember[i].bUse + " " + NetCoreWork.g_lis_RoomMember[i].nHost + "  " + 
						NetCoreWork.g_lis_RoomMember[i].nStatus + "  " +
			NetCoreWork.g_lis_RoomMember[i].strUID + "  "+NetCoreWork.g_lis_RoomMember[i].strName +
			"   "+NetCoreWork.g_lis_RoomMember[i].strEquip + "\n";
		}
		if (Input.GetKeyDown(KeyCode.M)){
			for (int i=0;i<2;i++){
				NetCoreWork.g_lis_RoomMember[i].bUse     = true;
				NetCoreWork.g_lis_RoomMember[i].nHost    = 0;
				if (i==0){
					NetCoreWork.g_lis_RoomMember[i].nHost    = 1;
				}
				NetCoreWork.g_lis_RoomMember[i].nStatus  = 2;
				NetCoreWork.g_lis_RoomMember[i].strUID   = "QPAIR";
			    NetCoreWork.g_lis_RoomMember[i].strName  = "OtherP";
				if (i==0){
					NetCoreWork.g_lis_RoomMember[i].strUID   = "NEXUS";
				    NetCoreWork.g_str_PlayerID = "NEXUS";						
					NetCoreWork.g_lis_RoomMember[i].strName  = "ThisP";
				}
				NetCoreWork.g_lis_RoomMember[i].strEquip = "0_0_0_0_0_0_0_0_0_0_0_0_0_0_";				
			}
			NetCoreWork.g_n_Stage = 3;
			NetCoreWork.g_n_Sel_Track = 0;
			NetCoreWork.g_n_Sel_Car = 0;
			string str_Level_Name = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
			Application.LoadLevel(str_Level_Name);
		}		
	}
	
	/// <summary>
	/// Redraws all six slots from NetCoreWork.g_lis_RoomMember by index. Used members show name,
	/// car image, parsed statistics and status; unused ones are blanked and their car and status
	/// hidden. The host mark follows nHost in both cases.
	/// </summary>
	private void RoomMember_Change(){
		for (int i=0;i<NetCoreWork.g_lis_RoomMember.Count;i++){
			if (NetCoreWork.g_lis_RoomMember[i].nHost == 1){
				g_lis_RoomGUIItems[i].img_Host.setEnabled(true);
			}else{
				g_lis_RoomGUIItems[i].img_Host.setEnabled(false);
			}
			if (NetCoreWork.g_lis_RoomMember[i].bUse){
				g_lis_RoomGUIItems[i].lblName.label.text = NetCoreWork.g_lis_RoomMember[i].strName;
				g_lis_RoomGUIItems[i].img_Car.image      = Resources.Load("car/rank_car" + NetCoreWork.g_lis_RoomMember[i].nSelCar) as Texture;
				g_lis_RoomGUIItems[i].img_Car.setEnabled(true);
				g_lis_RoomGUIItems[i].lblInfo.label.text = string.Empty;
				string[] arr; string str;
				str = NetCoreWork.g_lis_RoomMember[i].strStatistics;
				// strStatistics is '_'-separated: fields 0 to 2 hold offline total, win and lose,
				// 3 to 5 the online ones and field 6 the game version. Fewer than six fields leave
				// the counts at 0. Example "10_4_3_20_8_6_7": in Photon mode T 20, W 40%, R 70%
				// and version 7.
				arr= str.Split(new char[] {'_'}); 
				int n_Total    = 0;
				int n_Win      = 0;
				int n_Lose     = 0;
				float n_Win_Rate   = 100.0f;
				float n_Rep_Rate   = 100.0f;
				if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
					// The raw string placed here is replaced a few lines below by the formatted
					// T/W/R text.
					g_lis_RoomGUIItems[i].lblInfo.label.text = NetCoreWork.g_lis_RoomMember[i].strStatistics;
					if (arr.Length>=6){
						if (!int.TryParse(arr[3], out n_Total)) n_Total = 0;
						if (!int.TryParse(arr[4], out n_Win))   n_Win   = 0;
						if (!int.TryParse(arr[5], out n_Lose))  n_Lose  = 0;
					}
				}else{
					if (arr.Length>=6){
						if (!int.TryParse(arr[0], out n_Total)) n_Total = 0;
						if (!int.TryParse(arr[1], out n_Win))   n_Win   = 0;
						if (!int.TryParse(arr[2], out n_Lose))  n_Lose  = 0;
					}					
				}
				// Stores the member's version so Check_GameVersion can compare it; an unparsable
				// field keeps the old value.
				if (arr.Length >=7){
					int n_GameVersion;
					if (int.TryParse(arr[6], out n_GameVersion)){
						NetCoreWork.g_lis_RoomMember[i].nGameVersion = n_GameVersion;
					}
				}
				if (n_Total>0) {n_Win_Rate = 100.0f*(float)n_Win/(float)n_Total;}
				if (n_Total>0) {n_Rep_Rate = 100.0f*(float)(n_Win+n_Lose)/(float)n_Total;}				
				g_lis_RoomGUIItems[i].lblInfo.label.text = "T: " + n_Total.ToString() +"\n";
				g_lis_RoomGUIItems[i].lblInfo.label.text+= "W: " + n_Win_Rate.ToString("F0") +"%\n";
				g_lis_RoomGUIItems[i].lblInfo.label.text+= "R: " + n_Rep_Rate.ToString("F0") +"%\n";
				g_lis_RoomGUIItems[i].lblStatus.setEnabled(true);
				// Status values other than 0, 1 and 2 leave the previous status text in place.
				switch(NetCoreWork.g_lis_RoomMember[i].nStatus){
				  case 0:
					g_lis_RoomGUIItems[i].lblStatus.label.text = string.Empty;
					break;
				  case 1:
					g_lis_RoomGUIItems[i].lblStatus.label.text = "Ready";
					break;	
				  case 2:
					g_lis_RoomGUIItems[i].lblStatus.label.text = "Fight";
					break;					
				}
			}else{
				g_lis_RoomGUIItems[i].lblName.label.text = string.Empty;
				g_lis_RoomGUIItems[i].img_Car.setEnabled(false);
				g_lis_RoomGUIItems[i].lblStatus.label.text = string.Empty;
				g_lis_RoomGUIItems[i].lblStatus.setEnabled(false);
				g_lis_RoomGUIItems[i].lblInfo.label.text = string.Empty;
			}
		}
		
	}
	
	/// <summary>
	/// Posts a one-field form to a fixed address, waits for it and prints the reply text.
	/// </summary>
	IEnumerator GetProfileURL(string _ID) {  
		WWWForm form = new WWWForm();  
		form.AddField("abc", 123);  
		WWW www = new WWW("http://picasaweb.google.com/data/entry/api/user/" + "123456789012345678901" + "?alt=json" , form);   
		yield return www;  
		print(www.text);
		if (www.text == string.Empty){
		}		
	}
	
	/// <summary>
	/// Puts the room view back to empty: every slot and chat row is cleared, Fight and Ready are
	/// hidden, the track arrows are hidden, and the host mark and car arrows are shown again.
	/// </summary>
	private void MemberGUIItems_Reset(){
		for (int i=0;i<g_lis_RoomGUIItems.Count;i++){
			g_lis_RoomGUIItems[i].bUsed = false;
			g_lis_RoomGUIItems[i].img_Pic.setEnabled(false);
		    g_lis_RoomGUIItems[i].img_Host.setEnabled(false);
		    g_lis_RoomGUIItems[i].img_Car.setEnabled(false);
			g_lis_RoomGUIItems[i].lblName.label.text = string.Empty;
     		g_lis_RoomGUIItems[i].lblStatus.label.text = string.Empty;
		}			
		for (int i=0;i<g_lis_ChatGUIItems.Count;i++){
			g_lis_ChatGUIItems[i].lblMsg.label.text = string.Empty;
			g_lis_ChatGUIItems[i].lblName.label.text = string.Empty;
		}
		button10.setEnabled(false);
		button11.setEnabled(false);
		image30.setEnabled(false);
		image61.setEnabled(false);
		image32.setEnabled(false);
		image62.setEnabled(false);
		image26.setEnabled(true);
		image27.setEnabled(true);
		image59.setEnabled(true);
		image29.setEnabled(true);
		image60.setEnabled(true);
	}
	
	/// <summary>
	/// Continue from the name panel. The typed name is stored in NetCoreWork first, but saving and
	/// moving on happen only for 6 to 18 characters. The saved car index from XML_DB becomes the
	/// current pick.
	/// </summary>
	public void button1_ClickUp (iGUIButton caller)
	{	
	    XML_DB.SndEffect_Play(0);
		NetCoreWork.g_str_Name = textfield2.value;
		if (NetCoreWork.g_str_Name.Length<6 || NetCoreWork.g_str_Name.Length>18){
			return;
		}
		XML_DB.g_Rec_Name         = NetCoreWork.g_str_Name;
		NetCoreWork.g_n_Sel_Car   = XML_DB.g_lis_GV_I[33].nValue;
		XML_DB.GV_Save();
		container1.setEnabled(false);
		container2.setEnabled(true);
		///////////////////////////////////////////////////////		
		if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
			container2.setEnabled(true);
			button4.passive=true;
			button5.passive=true;
			button15.setEnabled(true);
			if (PhotonCore.g_n_PhotonInit == 0){
				PhotonCore.Init();		
				button4.passive=true;
				button5.passive=true;				
			}
		}else{
			container1.setEnabled(false);			
			container2.setEnabled(true);			
		}
	}
	
	/// <summary>
	/// Closes container9 and makes the room browser container11 clickable again.
	/// </summary>
	public void button16_ClickUp(iGUIButton caller)
	{	
	    XML_DB.SndEffect_Play(0);
		container9.setEnabled(false);
		container11.passive=false;
	}	
	
	/// <summary>
	/// Hides its own button and asks the ad helper to start and show an interstitial; the result
	/// comes back through g_n_InterLeaveApp in Check_Admob_Click, which re-enables this button on a
	/// short visit.
	/// </summary>
	public void button15_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		button15.setEnabled(false);
		welvitra_adv_work.Act_Start_InterAd();
		welvitra_adv_work.Act_Show_InterAd();
	}
	
	public void button2_ClickUp (iGUIButton caller)
	{
	}
	
	/// <summary>
	/// Leaves this screen for the world screen and shows the banner again.
	/// </summary>
	public void button3_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		iGUICode_World.root1.setEnabled(true);
		root2.setEnabled(false);	
		welvitra_adv_work.Act_Show_Banner();
	}
	
	/// <summary>
	/// Create a room. NetCoreWork is reset first, then mode 15 starts a Bluetooth server, mode 20
	/// starts Wi-Fi stage 1, and mode 25 opens the room-name panel prefilled with the last name,
	/// but only while Photon is connected.
	/// </summary>
	public void button4_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Reset();
		if (XML_DB.g_lis_GV_I[ 50].nValue == 15){
			LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.CreateServer();
		}
		if (XML_DB.g_lis_GV_I[ 50].nValue == 20){
			NetCoreWork.g_n_WIFI_ConStage = 1;
		}
		if (XML_DB.g_lis_GV_I[ 50].nValue == 25 && PhotonNetwork.connected){
			textfield5.value = XML_DB.g_strOnlineRoomName;
			container2.setEnabled(false);
			container10.setEnabled(true);
			
		}		
	}

	/// <summary>
	/// Live check of the typed room name. Reports "taken" (message 1) when a listed room with our
	/// header has the same name; otherwise applies the 3 to 18 length rule. Example: "ab" shows
	/// message 2 in red.
	/// </summary>
	public void textfield5_ValueChange(iGUITextfield caller)
	{
		string str;
		string[] arr;
		bool b_Result=false;
		foreach (RoomInfo room in PhotonNetwork.GetRoomList()) {
			str = room.name;
			arr = str.Split('$');
			if (arr[0] == g_str_OnlineRoom_Header){
				if (arr[1] == textfield5.value){	
					label94.label.text = XML_Get_ITEM_Text("label94", 1);					
					b_Result=true;
					break;
				}else{
					label94.label.text = XML_Get_ITEM_Text("label94", 0);
				}
			}
		}	
		if (!b_Result){
			if (textfield5.value.Length<3){
				label94.setColor(Color.red);
				label94.label.text = XML_Get_ITEM_Text("label94", 2);
			}else if (textfield5.value.Length>18){
				label94.setColor(Color.red);
				label94.label.text = XML_Get_ITEM_Text("label94", 3);
			}else{
				label94.setColor(Color.yellow);
				label94.label.text = XML_Get_ITEM_Text("label94", 0);
			}
		}		
	}

	/// <summary>
	/// Create the Photon room. Names with '$' are refused because '$' separates the header from the
	/// name; lengths outside 3 to 18 are refused too. Example: "Fast" becomes "ACAR2$Fast".
	/// </summary>
	public void button17_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		label94.label.text = XML_Get_ITEM_Text("label94", 0);
		if (textfield5.value.Contains("$")) return;
		if (textfield5.value.Length<3) return;
		if (textfield5.value.Length > 18) return;
		XML_DB.g_strOnlineRoomName = textfield5.value;
		string str_RoomName = g_str_OnlineRoom_Header+"$"+ textfield5.value;		// create room in def
		NetCoreWork.g_str_RoomName_Disp = textfield5.value;
		
		bool b_Result = false;

		string str;
		string[] arr;
		// An existing room with the same name stops creation and leaves the panel open with
		// message 1; otherwise the room is created, the panel closed and the name saved.
		foreach (RoomInfo room in PhotonNetwork.GetRoomList()) {
				str = room.name;
				arr = str.Split('$');
				b_Result = false;
				if (arr[0] == g_str_OnlineRoom_Header){
					if (arr[1] == textfield5.value) {								
						 b_Result = true;
						label94.label.text = XML_Get_ITEM_Text("label94", 1);
					}
				}
				if (b_Result) return;
		}
		PhotonCore.CreateRoom(str_RoomName);
		container10.setEnabled(false);	
		XML_DB.GV_Save();
	}
	
	/// <summary>
	/// Back from the room-name panel to the mode menu.
	/// </summary>
	public void button18_ClickUp(iGUIButton caller)
	{
        XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container10.setEnabled(false);
	}
	
	/// <summary>
	/// Join a room. NetCoreWork is reset, then mode 15 connects over Bluetooth, mode 20 starts
	/// Wi-Fi stage 11, and mode 25 opens the room browser with no row selected.
	/// </summary>
	public void button5_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);	
		NetCoreWork.Reset();
		if (XML_DB.g_lis_GV_I[ 50].nValue==15){
		  LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.ConnectServer();
		}
		if (XML_DB.g_lis_GV_I[ 50].nValue == 20){
			NetCoreWork.g_n_WIFI_ConStage = 11;
		}		
		if (XML_DB.g_lis_GV_I[ 50].nValue == 25 && PhotonNetwork.connected){
			container2.setEnabled(false);
			container11.setEnabled(true);
			OnlineRoom_Bar_Click(-1);
		}
	}	

	public void button24_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Reset();
		container2.setEnabled(false);
		container8.setEnabled(true);
		if (XML_DB.g_strWIFI_IP_Join.Contains(".")){
			textfield3.value = XML_DB.g_strWIFI_IP_Join;
		}else{
			string[] arr = Network.player.ipAddress.Split(new char[] {'.'});
			if (arr.Length>=4){
				textfield3.value = arr[0] + "." + arr[1] + "." + arr[2] + ".";	
			}
		}
	}

	/// <summary>
	/// Closes container13 and makes containers 1 to 12 clickable again, undoing the lock set in
	/// Check_Admob_Click.
	/// </summary>
	public void button25_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		welvitra_adv_work.Act_Show_Banner();
		container1.passive = false;
		container2.passive = false;
		container3.passive = false;
		container4.passive = false;
		container5.passive = false;
		container6.passive = false;
		container7.passive = false;
		container8.passive = false;
		container9.passive = false;
		container10.passive = false;
		container11.passive = false;
		container12.passive = false;
		
		container13.setEnabled(false);
	}
	
	/// <summary>
	/// Sends an app request with the invite flag cleared, so a finished share is treated as a
	/// room-entry reward in Check_Admob_Click.
	/// </summary>
	public void button27_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_b_RoomMasterInvite = false;
		welvitra_fb_work.Act_Send_App_Request();
	}

	/// <summary>
	/// Submits the name from textfield6 with the total and daily scores; names outside 3 to 12
	/// characters are not sent.
	/// </summary>
	public void button26_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
			XML_DB.g_Rec_Name 	    = textfield6.value;
			
			if (XML_DB.g_Rec_Name.Length<3 || XML_DB.g_Rec_Name.Length>12){
				return;
			}
	  StartCoroutine(PostIndiv(XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, (string)XML_DB.g_lis_BaseValue_S[  119].sValue, XML_DB.g_lis_GV_I[20].nValue,XML_DB.g_lis_GV_I[27].nValue));
	}

	/// <summary>
	/// Sends this player's name and scores as a form. Field names, the target address and an extra
	/// string appended to the hash input all come from XML_DB.g_lis_BaseValue_S. The hash covers
	/// the values joined in order and is sent in lower case.
	/// </summary>
	IEnumerator PostIndiv(int _nUID, string _Name, 
		string _Type, int _Total_Value, int _Daily_Value) {  
		string _name = name;
	    string hash = Md5Sum(_nUID + _Name + _Type + _Total_Value + _Daily_Value 
			+ (string)XML_DB.g_lis_BaseValue_S[  235].sValue).ToLower();

		WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S[  93].sValue, _nUID);  	
		form.AddField((string)XML_DB.g_lis_BaseValue_S[  94].sValue, (string)XML_DB.g_strUDID);  
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[  95].sValue, _Name);  
		form.AddField((string)XML_DB.g_lis_BaseValue_S[ 132].sValue, _Type);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[ 144].sValue, _Total_Value);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[ 145].sValue, _Daily_Value);
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[  97].sValue, iGUICode_World.g_str_PlatformType);  
		form.AddField((string)XML_DB.g_lis_BaseValue_S[ 136].sValue, iGUICode_World.g_str_PlatformVer);  
		form.AddField((string)XML_DB.g_lis_BaseValue_S[ 146].sValue, hash);  
		
		WWW www = new WWW((string)XML_DB.g_lis_BaseValue_S[  188].sValue, form);
		yield return www;
		// Success means the reply contains "done0". The reply is split on '_' and newlines and
		// token 1 is stored as the user id, for example "done0_123" gives 123; then the panel
		// closes and the containers unlock. Any other reply keeps the panel and shows "Network
		// error".
		if (www.text.Contains("done0")){
			string[] arr = www.text.Split(new char[] {'_','\n'});
			XML_DB.g_lis_GV_I[25].nValue = int.Parse(arr[1]);
			XML_DB.GV_Save();
			welvitra_adv_work.Act_Show_Banner();
			container1.passive = false;
			container2.passive = false;
			container3.passive = false;
			container4.passive = false;
			container5.passive = false;
			container6.passive = false;
			container7.passive = false;
			container8.passive = false;
			container9.passive = false;
			container10.passive = false;
			container11.passive = false;
			container12.passive = false;
			container14.setEnabled(false);
			button26.setEnabled(true);
		}else{
			button26.setEnabled(true);			
			label136.label.text = "Network error";
		}	
	}

	/// <summary>
	/// Returns SHA-256 of the ASCII bytes of the input as 64 upper-case hex digits. Characters
	/// outside ASCII are encoded as '?' before hashing, so such input must be hashed the same way
	/// by the receiver.
	/// </summary>
	public string Md5Sum(string input){  
		System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create();  
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);  
		byte[] hash = sha.ComputeHash(inputBytes);  
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int i = 0; i < hash.Length; i++)  
		{     
			sb.Append(hash[i].ToString("X2"));  
		}  
		return sb.ToString(); 
	}    
	
	/// <summary>
	/// Closes the score panel container14 without submitting and unlocks containers 1 to 12.
	/// </summary>
	public void image57_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		welvitra_adv_work.Act_Show_Banner();
		container1.passive = false;
		container2.passive = false;
		container3.passive = false;
		container4.passive = false;
		container5.passive = false;
		container6.passive = false;
		container7.passive = false;
		container8.passive = false;
		container9.passive = false;
		container10.passive = false;
		container11.passive = false;
		container12.passive = false;
		container14.setEnabled(false);
	}

	/// <summary>
	/// Saves the typed address and connects with Unity's legacy networking on NetCoreWork's port;
	/// the room opens later when Update sees g_n_Connect2Server become 1.
	/// </summary>
	public void button13_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		XML_DB.g_strWIFI_IP_Join = textfield3.value;
		Network.Connect(textfield3.value, NetCoreWork.server_port);
		XML_DB.GV_Save();
	}

	/// <summary>
	/// Back from the IP panel to the mode menu.
	/// </summary>
	public void button14_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container8.setEnabled(false);
	}
	
	/// <summary>
	/// Rechecks the selected name against the live room list before joining, so a room that
	/// vanished or filled since the last refresh is not joined; in that case the button hides and
	/// the list refreshes on the next frame.
	/// </summary>
	public void button19_ClickUp (iGUIButton caller){   // JOIN SELECTED ROOM
		XML_DB.SndEffect_Play(0);
		if (Check_OnlineRoom_Existing(g_str_Room_Sel)){
			container11.setEnabled(false);
			string str_RoomName = g_str_OnlineRoom_Header+"$"+ g_str_Room_Sel;		// create room in def
			NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;			
			PhotonCore.JoinRoom(str_RoomName);
		}else{
			button19.setEnabled(false);
			g_f_OnlineRoom_Time2Refresh  = 0;
		}
	}
	
	/// <summary>
	/// Previous page, clamped at 0, with an immediate refresh.
	/// </summary>
	public void button21_ClickUp (iGUIButton caller)
	{  // REFRESH LIST
		XML_DB.SndEffect_Play(0);
		g_n_OnlineRoom_Page-- ;
		if (g_n_OnlineRoom_Page<0) g_n_OnlineRoom_Page=0;
		g_f_OnlineRoom_Time2Refresh  = 0;
	}

	/// <summary>
	/// Next page with an immediate refresh; there is no upper bound, so paging past the last room
	/// gives empty rows.
	/// </summary>
	public void button22_ClickUp (iGUIButton caller)
	{   // REFRESH LIST
		XML_DB.SndEffect_Play(0);
		g_n_OnlineRoom_Page++ ;
		g_f_OnlineRoom_Time2Refresh  = 0;
	}
		
	/// <summary>
	/// Back from the room browser to the mode menu.
	/// </summary>
	public void button23_ClickUp (iGUIButton caller)
	{  // BACK
		XML_DB.SndEffect_Play(0);
		container11.setEnabled(false);
		container2.setEnabled(true);
	}

	/// <summary>
	/// Back from the mode menu to the name panel.
	/// </summary>
	public void button6_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container1.setEnabled(true);
	}

	/// <summary>
	/// Leave the room. Down state 2 (not 1) keeps the lost-connection block in Update from opening
	/// container7. Bluetooth and Wi-Fi return to the world screen and disconnect; Photon leaves the
	/// room and returns to the mode menu. NetCoreWork.Reset runs last, after the mode branches.
	/// </summary>
	public void button7_ClickUp (iGUIButton caller){
		XML_DB.SndEffect_Play(0);
		NetCoreWork.g_n_Stage             = 0;
		NetCoreWork.g_n_ServerInitialized = 0;
		NetCoreWork.g_n_Connect2Server    = 0;
		NetCoreWork.g_n_ChatRoomSeqID     = -1;
		NetCoreWork.g_n_ServerDown        = 2;
		NetCoreWork.g_b_WiFIUDP_BroadCast = false;
		NetCoreWork.g_b_Req_Del_UDP       = true;
		
		g_f_OnlineRoom_Time2Refresh       = 0;
		button19.setEnabled(false);
		if (XML_DB.g_lis_GV_I[ 50].nValue == 15){
			LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth.BT_Disconnect();
		}
		if (XML_DB.g_lis_GV_I[ 50].nValue == 15 || XML_DB.g_lis_GV_I[ 50].nValue == 20){
			welvitra_adv_work.Act_Show_Banner();
			iGUICode_World.root1.setEnabled(true);
			root2.setEnabled(false);
			XML_DB.SndEffect_Play(0);
			container3.setEnabled(false);
			container2.setEnabled(false);
			container1.setEnabled(true);
			Network.Disconnect();
		}
		if (XML_DB.g_lis_GV_I[ 50].nValue == 25){
			PhotonNetwork.LeaveRoom();
			XML_DB.SndEffect_Play(0);
			container3.setEnabled(false);
			container2.setEnabled(true);			
		}
		NetCoreWork.Reset();
	}
	
	/// <summary>
	/// Sends the chat line and clears the field.
	/// </summary>
	public void button8_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send_Chat_Msg(textfield1.value);
		textfield1.value = string.Empty;
	}

	public void button28_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		welvitra_fb_work.ShareMessage(XML_DB.g_nSel_PlatformID);
	}

	/// <summary>
	/// Sends an app request with the invite flag set, so a finished share only clears the share
	/// state and joins nothing.
	/// </summary>
	public void button9_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		g_b_RoomMasterInvite = true;
		welvitra_fb_work.Act_Send_App_Request();
	}

	/// <summary>
	/// Starts the race for everyone; Check_Launch only shows this button to a host whose conditions
	/// are met.
	/// </summary>
	public void button10_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		NetCoreWork.Send2AllFight();
	}

	/// <summary>
	/// Ready: the button hides itself, the host first pushes the track settings, then the stage
	/// becomes 2 and the car choice is sent. All eight car and track arrows are hidden; Sel_Car and
	/// Sel_Scene keep them hidden after this because they show them only at stage 1.
	/// </summary>
	public void button11_ClickUp (iGUIButton caller)
	{    // READY CLICK
		XML_DB.SndEffect_Play(0);
		button11.setEnabled(false);

		if (NetCoreWork.g_n_Server == 1){
		   NetCoreWork.S2C_Track_Set();
		}
		NetCoreWork.g_n_Stage = 2;
		NetCoreWork.Send2All_Car_Set();
		
		image27.setEnabled(false);
		image59.setEnabled(false);
		image29.setEnabled(false);
		image60.setEnabled(false);
		image30.setEnabled(false);
		image61.setEnabled(false);
		image32.setEnabled(false);
		image62.setEnabled(false);
	}

	/// <summary>
	/// Back from the room: the slots are cleared, the network state reset, the broadcast stopped,
	/// and the player returns to the world screen with the name panel as the next start view.
	/// </summary>
	public void button12_ClickUp (iGUIButton caller)
	{    //Back
		XML_DB.SndEffect_Play(0);
		MemberGUIItems_Reset();
		NetCoreWork.Reset();
		NetCoreWork.g_b_WiFIUDP_BroadCast = false;
		NetCoreWork.g_b_Req_Del_UDP       = true;
		iGUICode_World.root1.setEnabled(true);
		welvitra_adv_work.Act_Show_Banner();
		root2.setEnabled(false);
		container1.setEnabled(true);
		container2.setEnabled(false);
		container3.setEnabled(false);
		container7.setEnabled(false);
	}

	/// <summary>
	/// The laps arrows share Sel_Laps; -1 and +1 step within 1 to 6 and push the change over the
	/// network when hosting.
	/// </summary>
	public void image37_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		Sel_Laps(-1, true);
	}

	public void image38_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		Sel_Laps(1, true);
	}

	/// <summary>
	/// Control arrows step a setting that stays on this device; Sel_Control sends nothing.
	/// </summary>
	public void image35_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		Sel_Control(-1);
	}

	public void image36_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		Sel_Control(1);
	}

	/// <summary>
	/// Image27 and image29 step the car on a click; image59 and image60 step it while held, through
	/// Touch_Arrow_Detect_car_Track.
	/// </summary>
	public void image27_Click (iGUIImage caller)
	{     // CAR SEL
		XML_DB.SndEffect_Play(0);
		Sel_Car(-1, true);
	}

	public void image29_Click (iGUIImage caller)
	{   // CAR SEL
		XML_DB.SndEffect_Play(0);
		Sel_Car(1, true);
	}

	/// <summary>
	/// Track arrows; Sel_Scene sends the change only when this device hosts.
	/// </summary>
	public void image30_Click (iGUIImage caller)
	{  // Scene Sel	
		XML_DB.SndEffect_Play(0);
		Sel_Scene(-1, true);
	}

	public void image32_Click (iGUIImage caller)
	{  // Scene Sel
		XML_DB.SndEffect_Play(0);
		Sel_Scene(1, true);
	}
	
	/// <summary>
	/// Steps the control setting stored in XML_DB.g_lis_GV_I[9] within 0 to 2 and shows its name. A
	/// step of 0 only redraws the label, which is how Update refreshes it.
	/// </summary>
	private void Sel_Control(int _Dir){
		/////////////////
		if (_Dir == -1){
			XML_DB.g_lis_GV_I[ 9].nValue -=1;			
			if (XML_DB.g_lis_GV_I[ 9].nValue<0){
				XML_DB.g_lis_GV_I[ 9].nValue = 0;	
			}
		}
		if (_Dir == 1){
			XML_DB.g_lis_GV_I[ 9].nValue +=1;			
			if ( XML_DB.g_lis_GV_I[ 9].nValue>=2){
				 XML_DB.g_lis_GV_I[ 9].nValue=2;	
			}
		}
		switch(XML_DB.g_lis_GV_I[ 9].nValue){
			case 0:	
				label81.label.text = "Manual";
			break;
			case 1:	
				label81.label.text = "Auto";
			break;
			case 2:
			    label81.label.text = "Auto/\nManual";
			break;
		}
	}
	
	/// <summary>
	/// Steps the shared lap count within 1 to 6, for example 6 + 1 = 7 is clamped to 6. The arrows
	/// are shown only to a host at stage 1, and the host sends track settings when bNetSend is set.
	/// </summary>
	private void Sel_Laps(int _Dir, bool bNetSend){
		/////////////////
		if (_Dir == -1){
			NetCoreWork.g_n_Laps -=1;			
			if (NetCoreWork.g_n_Laps<1){
				NetCoreWork.g_n_Laps = 1;	
			}
		}
		if (_Dir == 1){
			NetCoreWork.g_n_Laps +=1;			
			if (NetCoreWork.g_n_Laps>=6){
				NetCoreWork.g_n_Laps=6;	
			}
		}
		label82.label.text = "Laps: " + NetCoreWork.g_n_Laps.ToString();
        if (NetCoreWork.g_n_Stage == 1 && NetCoreWork.g_n_Server == 1){
			image37.setEnabled(true);
			image38.setEnabled(true);		
		}else{
			image37.setEnabled(false);
			image38.setEnabled(false);			
		}
		if (NetCoreWork.g_n_Server == 1 && bNetSend){
		   NetCoreWork.S2C_Track_Set();
		}		
	}	
	
	/// <summary>
	/// Steps the car index within 0 to lis_CarData.Count - 1, for example with 5 cars 4 + 1 stays
	/// 4, and loads its picture and name. Note that the picture and name are read from
	/// XML_DB.g_lis_Car while the bounds and lock come from lis_CarData.
	/// </summary>
	private void Sel_Car(int _Dir, bool bNetSend){
		/////////////////
		if (_Dir == -1){  // prev car
			NetCoreWork.g_n_Sel_Car -=1;
			
			if (NetCoreWork.g_n_Sel_Car<0){
				NetCoreWork.g_n_Sel_Car = 0;	
			}
		}
		if (_Dir == 1){             // next car
			NetCoreWork.g_n_Sel_Car +=1;
			
			if (NetCoreWork.g_n_Sel_Car>=XML_DB.lis_CarData.Count-1){
				NetCoreWork.g_n_Sel_Car = XML_DB.lis_CarData.Count-1;	
			}
		}
				
		image28.image = Resources.Load("car/rank_car" + NetCoreWork.g_n_Sel_Car) as Texture;
		int nT = NetCoreWork.g_n_Sel_Car+1;
		int nT2 = NetCoreWork.g_n_Sel_Track+1;
		label79.label.text = nT + ". " + XML_DB.g_lis_Car[nT-1].nam_eng;
		
		nT = XML_DB.g_lis_GV_I[41].nValue; // daily scores
		nT2 = XML_DB.g_lis_GV_I[42].nValue; // Total
		label72.label.text = XML_Get_ITEM_Text("label72", 0) + " " + nT.ToString() + "   " + XML_Get_ITEM_Text("label72", 1) + " " + nT2.ToString();
		// A step of 100 only redraws the car, name and score texts and skips the arrow, Ready and
		// network updates below.
		if (_Dir == 100) return;
		if (NetCoreWork.g_n_Stage == 1){	
		  image27.setEnabled(true);	
		  image59.setEnabled(true);		  
		  image29.setEnabled(true);
		  image60.setEnabled(true);		
		}else{
		  image27.setEnabled(false);	
		  image59.setEnabled(false);		  		  
		  image29.setEnabled(false);	
		  image60.setEnabled(false);				  
		}
		// Ready is offered only for an unlocked car (nLock 0) at stage 1 with no newer game
		// version pending; otherwise it is hidden and the hide request is flagged in NetCoreWork.
		if (XML_DB.lis_CarData[NetCoreWork.g_n_Sel_Car].nLock == 0 && 
			NetCoreWork.g_n_Stage == 1){
			NetCoreWork.g_b_Req_ReadyButtonHide = false;
			if (!NetCoreWork.g_b_ReqDownloadNewGameVersion){
			  button11.setEnabled(true);
			}
		}else{
			NetCoreWork.g_b_Req_ReadyButtonHide = true;
			button11.setEnabled(false);
		}
		
		NetCoreWork.g_str_Msg1 += _Dir + "\n";
		if (bNetSend){
		NetCoreWork.Send2All_MyCar();
		}
		// Writes the pick back to saved slot 33, which button1 reads as the starting car next
		// time.
		XML_DB.g_lis_GV_I[33].nValue = NetCoreWork.g_n_Sel_Car;
	}
	
	/// <summary>
	/// Steps the track index within 0 to lis_SceneData.Count - 1 and shows its map and number. The
	/// arrows are shown only to a host at stage 1.
	/// </summary>
	private void Sel_Scene(int _Dir, bool bNetSend){
		/////////////////
		if (_Dir == -1){  // prev 
			NetCoreWork.g_n_Sel_Track -=1;
			
			if (NetCoreWork.g_n_Sel_Track<0){
				NetCoreWork.g_n_Sel_Track = 0;	
			}
		}
		if (_Dir == 1){
			NetCoreWork.g_n_Sel_Track +=1;
			
			if (NetCoreWork.g_n_Sel_Track>=XML_DB.lis_SceneData.Count-1){
				NetCoreWork.g_n_Sel_Track = XML_DB.lis_SceneData.Count-1;	
			}
		}
		string strMap;
		
		strMap = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].PosMapName;
		image31.image = Resources.Load("map/" + strMap) as Texture;
		int nT = NetCoreWork.g_n_Sel_Car+1;
		int nT2 = NetCoreWork.g_n_Sel_Track+1;
		label80.label.text = "Track : " + nT2.ToString();
		
		nT = XML_DB.g_lis_GV_I[41].nValue; // daily scores
		nT2 = XML_DB.g_lis_GV_I[42].nValue; // Total
		label72.label.text = XML_Get_ITEM_Text("label72", 0) + " " + nT.ToString() + "   " + XML_Get_ITEM_Text("label72", 1) + " " + nT2.ToString();

		if (_Dir == 100) return;
		if (NetCoreWork.g_n_Stage == 1 && NetCoreWork.g_n_Server==1){
			  image30.setEnabled(true);
			  image61.setEnabled(true);		  
			  image32.setEnabled(true);
			  image62.setEnabled(true);		
		}else{
			image30.setEnabled(false);
			image61.setEnabled(false);		  
			image32.setEnabled(false);		
			image62.setEnabled(false);										
		}
		// For the host, Ready also requires an unlocked track as well as an unlocked car; clients
		// leave Ready to Sel_Car.
		if (NetCoreWork.g_n_Server == 1){
			if (XML_DB.lis_SceneData[NetCoreWork.g_n_Sel_Track].nLock == 0 && 
				NetCoreWork.g_n_Stage == 1 && XML_DB.lis_CarData[NetCoreWork.g_n_Sel_Car].nLock == 0){
				NetCoreWork.g_b_Req_ReadyButtonHide = false;
				if (!NetCoreWork.g_b_ReqDownloadNewGameVersion){
				   button11.setEnabled(true);
				}
			}else{
				NetCoreWork.g_b_Req_ReadyButtonHide = true;
				button11.setEnabled(false);
			}		
		}
		if (NetCoreWork.g_n_Server == 1 && bNetSend){
			NetCoreWork.S2C_Track_Set();
		}
	}
	
	/// <summary>
	/// Reloads the language table and reapplies it to the banked widgets.
	/// </summary>
	private void Language_Update(){
		XML_2_LANG();
	}
	
	/// <summary>
	/// Replaces the table with the BTN entries from the resource for the current XML_DB.g_str_Lang,
	/// then writes texts and font sizes into the widgets. The list is cleared first, so repeated
	/// loads never duplicate entries.
	/// </summary>
	private void XML_2_LANG(){   // XML version 
		g_lis_Lang.Clear();                
		TextAsset resource      = (TextAsset)Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
		
		var txt      = resource.ToString();
		XMLInStream _in = new XMLInStream(txt);
		_in.List("BTN", delegate(XMLInStream entryStream) {
			string Name;int SEQ; string Var;float DFS; string TEXT;
			entryStream.Attribute("Name", out Name)
			.Attribute("Var", out Var)
			.Attribute("SEQ", out SEQ)
			.Attribute("DFS", out DFS)
			.Attribute("TEXT", out TEXT);
			clsLang LanX = new clsLang();
			LanX.Name = Name;
			LanX.SEQ  = SEQ;
			LanX.VAR  = Var;
			LanX.fDFS  = DFS;
			LanX.sTEXT = XML_TO_STRING_ADD_LineBreak(TEXT);				
			g_lis_Lang.Add(LanX);				
		} );		
		Update_IGUI_ITEMS();
	}
	
	/// <summary>
	/// '~' marks a line break in the XML text: "Line A~Line B" becomes "Line A" + newline + "Line
	/// B"; text without '~' comes back unchanged.
	/// </summary>
	private string XML_TO_STRING_ADD_LineBreak(string strSource){
		string strResult;
		string[] arr      = strSource.Split('~');
		strResult         = arr[0];
		for (int i=1;i<arr.Length;i++){
			strResult += "\n" + arr[i];
		}
		return strResult;
	}	
	
	/// <summary>
	/// True when some entry has this VAR and SEQ; linear scan, first match wins.
	/// </summary>
	public static bool CHK_VAR_Exist(string strVar, int nSeq){
		for (int i=0;i<g_lis_Lang.Count;i++){
			if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq){
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// Text of the first entry with this VAR and SEQ, or "none" when there is none.
	/// </summary>
	public static string Get_VAR_Text(string strVar, int nSeq){
		for (int i=0;i<g_lis_Lang.Count;i++){
			if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq){
				return  g_lis_Lang[i].sTEXT;		
			}
		}	
		return "none";		
	}
	
	/// <summary>
	/// The table size is scaled by screen aspect relative to about 16:9. Example: on a 4:3 screen
	/// 1.333/1.777 is about 0.75, so a DFS of 0.4 becomes about 0.3. A missing entry returns 0.5
	/// unscaled.
	/// </summary>
	public static float Get_VAR_DFS(string strVar, int nSeq){
		float fScale = (float) Screen.width/(float) Screen.height;
		fScale /= 1.777f;
		for (int i=0;i<g_lis_Lang.Count;i++){
			if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq){
				return   g_lis_Lang[i].fDFS*fScale;		
			}
		}	
		return 0.5f;		
	}

	/// <summary>
	/// Looks up by Name rather than VAR. Returns "none" when no entry matches, including every call
	/// before the table is first loaded, so labels filled early show "none" until then.
	/// </summary>
	public static string XML_Get_ITEM_Text(string strName, int nSeq){
		
		for (int i=0;i<g_lis_Lang.Count;i++){
			if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq){
				return   g_lis_Lang[i].sTEXT;		
			}
		}
		return "none";
	}
	
	/// <summary>
	/// Only variant SEQ 0 is applied, keyed on each widget's iGUI variableName; widgets with no
	/// entry keep their text and font size.
	/// </summary>
	private void Update_IGUI_ITEMS(){
		float DFS;
		for (int i=0;i<g_lis_igui_btn.Count;i++){
        	
				if (CHK_VAR_Exist(g_lis_igui_btn[i].variableName,0)){
					g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName,0);
					DFS = Get_VAR_DFS(g_lis_igui_btn[i].variableName,0);
					g_lis_igui_btn[i].setDynamicFontSize(DFS);
				}
		}
		for (int i=0;i<g_lis_igui_lbl.Count;i++){
        	
				if (CHK_VAR_Exist(g_lis_igui_lbl[i].variableName,0)){
					g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName,0);
					DFS = Get_VAR_DFS(g_lis_igui_lbl[i].variableName,0);
					g_lis_igui_lbl[i].setDynamicFontSize(DFS);
				}
		}	
	}	
	
	/// <summary>
	/// Only the widgets added here get language text; any label or button left out keeps its scene
	/// text. All twenty-eight buttons are included.
	/// </summary>
	private void Add_Label_To_Bank(){
		g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label127);
		g_lis_igui_lbl.Add(label130);
		g_lis_igui_lbl.Add(label131);
		g_lis_igui_lbl.Add(label132);
		g_lis_igui_lbl.Add(label134);
		g_lis_igui_lbl.Add(label135);
		g_lis_igui_lbl.Add(label136);
		g_lis_igui_lbl.Add(label144);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label28);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label69);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label71);
		g_lis_igui_lbl.Add(label72);
		g_lis_igui_lbl.Add(label74);
		g_lis_igui_lbl.Add(label75);
		g_lis_igui_lbl.Add(label8);
		g_lis_igui_lbl.Add(label83);
		g_lis_igui_lbl.Add(label84);
		g_lis_igui_lbl.Add(label87);
		g_lis_igui_lbl.Add(label89);
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label90);
		g_lis_igui_lbl.Add(label91);
		g_lis_igui_lbl.Add(label92);
		g_lis_igui_lbl.Add(label93);
		g_lis_igui_lbl.Add(label94);
		g_lis_igui_lbl.Add(label95);
		g_lis_igui_lbl.Add(label97);
		g_lis_igui_lbl.Add(label98);
		g_lis_igui_lbl.Add(label99);
		
		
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
		
		g_lis_igui_Container.Add(container1);
		g_lis_igui_Container.Add(container2);
		g_lis_igui_Container.Add(container3);
		g_lis_igui_Container.Add(container4);
		g_lis_igui_Container.Add(container5);
		g_lis_igui_Container.Add(container6);
		g_lis_igui_Container.Add(container7);
	}

	/// <summary>
	/// Handles returns from share and ad actions. Each state flag is moved from 1 to 2 when
	/// consumed, so a single event is acted on once.
	/// </summary>
	private void Check_Admob_Click(){
		if (!root2.enabled) return;
		// A finished share that was not the host's invite rewards room entry: container9 closes
		// and the selected room is joined.
		if (welvitra_fb_work.g_n_storypost == 1 && !g_b_RoomMasterInvite) {
			welvitra_fb_work.g_n_storypost = 2;
			//Reward Room Entry
			container9.setEnabled(false);
			container11.passive=false;
			string str_RoomName = g_str_OnlineRoom_Header+"$"+ g_str_Room_Sel;		// create room in def
			NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;			
			PhotonCore.JoinRoom(str_RoomName);
		}
		if (welvitra_fb_work.g_n_storypost == 1 && g_b_RoomMasterInvite) {
			welvitra_fb_work.g_n_storypost = 2;
		}

		// After an interstitial took the player out of the app, an away time (resume minus pause)
		// of at least 10 counts as a visit and joins the selected room; a shorter one marks
		// label91 red and offers button15 again. Either way the reload timer is reset.
		if (welvitra_adv_work.g_n_InterLeaveApp == 1){
			welvitra_adv_work.g_n_InterLeaveApp = 2;
			int nDelayCheck_Sec = 10;
			if (welvitra_adv_work.g_l_time_app_resume - welvitra_adv_work.g_l_time_app_pause >= nDelayCheck_Sec){
				//Reward Room Entry
				container9.setEnabled(false);
				container11.passive=false;
				string str_RoomName = g_str_OnlineRoom_Header+"$"+ g_str_Room_Sel;		// create room in def
				NetCoreWork.g_str_RoomName_Disp = g_str_Room_Sel;			
				PhotonCore.JoinRoom(str_RoomName);	
			}else{
				label91.labelColor = Color.red;
				button15.setEnabled(true);
			}			
			welvitra_adv_work.g_f_Time2ReloadInterAdv   = 0;
		}
		// After leaving via the banner, an away time of at least 10 adds one to the banner count
		// and both scores, saves, and opens the name-submit panel container14; a shorter one opens
		// container13. Both lock containers 1 to 12 until that panel is closed.
		if (welvitra_adv_work.g_n_BannerLeaveApp == 1){
			
			welvitra_adv_work.g_n_BannerLeaveApp = 2;
			int nDelayCheck_Sec = 10;
			if (welvitra_adv_work.g_l_time_app_resume - welvitra_adv_work.g_l_time_app_pause >= nDelayCheck_Sec){
				welvitra_adv_work.Act_Hide_Banner();
				
				XML_DB.g_lis_GV_I[ 22].nValue += 1; // total banner
				XML_DB.g_lis_GV_I[ 20].nValue += 1; // Total score
				XML_DB.g_lis_GV_I[ 27].nValue += 1; // daily score
                XML_DB.GV_Save();
				container13.setEnabled(false);
				label133.label.text = XML_DB.g_lis_GV_I[ 20].nValue.ToString();
				container1.passive = true;
			    container2.passive = true;
			    container3.passive = true;
			    container4.passive = true;
			    container5.passive = true;
			    container6.passive = true;
			    container7.passive = true;
			    container8.passive = true;
			    container9.passive = true;
			    container10.passive = true;
			    container11.passive = true;
			    container12.passive = true;
				
				textfield6.value = XML_DB.g_Rec_Name;
				container14.setEnabled(true);
			}else{
				container1.passive = true;
			    container2.passive = true;
			    container3.passive = true;
			    container4.passive = true;
			    container5.passive = true;
			    container6.passive = true;
			    container7.passive = true;
			    container8.passive = true;
			    container9.passive = true;
			    container10.passive = true;
			    container11.passive = true;
			    container12.passive = true;
				container13.setEnabled(true);
			}
		}
	}
	
	/// <summary>
	/// Recolours the nine bars in alternating white and gray, then marks the chosen row red and
	/// copies its name. A value of -1 or one outside 0 to 8 only clears the marking, so
	/// g_str_Room_Sel keeps its previous text.
	/// </summary>
	private void OnlineRoom_Bar_Click(int _ID){
		for (int i=0;i<9;i+=2){
			g_lis_igui_image_OnlineRoom_bar[i].color = Color.white;
		}
		for (int i=1;i<9;i+=2){
			g_lis_igui_image_OnlineRoom_bar[i].color = Color.gray;
		}
		for (int i=0;i<9;i++){
			if (i == _ID){
				g_lis_igui_image_OnlineRoom_bar[i].color = Color.red;	
				g_str_Room_Sel  = g_lis_OnlineRoomGUIItems[i].lblName.label.text;
			}
		}
		g_n_OnlineRoom_Sel = _ID;
	}

	/// <summary>
	/// Builds the nine browser rows: row i uses label(100+i) for the number, label(109+i) for the
	/// name, label(118+i) for the count, and image(45+i) for its bar.
	/// </summary>
	private void InitOnlineRoom(){
		g_lis_OnlineRoom = new List<clsOnlineRoomList>();
		g_lis_OnlineRoomGUIItems = new List<clsOnlineRoomGUIItems>();
		for (int i=0;i<9;i++){
			clsOnlineRoomGUIItems OnlineItem  = new clsOnlineRoomGUIItems();	
			OnlineItem.bUsed                  = false;
			g_lis_OnlineRoomGUIItems.Add(OnlineItem);
		}
		g_lis_OnlineRoomGUIItems[0].lblNo    = label100;
		g_lis_OnlineRoomGUIItems[1].lblNo    = label101;
		g_lis_OnlineRoomGUIItems[2].lblNo    = label102;
		g_lis_OnlineRoomGUIItems[3].lblNo    = label103;
		g_lis_OnlineRoomGUIItems[4].lblNo    = label104;
		g_lis_OnlineRoomGUIItems[5].lblNo    = label105;
		g_lis_OnlineRoomGUIItems[6].lblNo    = label106;
		g_lis_OnlineRoomGUIItems[7].lblNo    = label107;
		g_lis_OnlineRoomGUIItems[8].lblNo    = label108;
		g_lis_OnlineRoomGUIItems[0].lblName  = label109;
		g_lis_OnlineRoomGUIItems[1].lblName  = label110;
		g_lis_OnlineRoomGUIItems[2].lblName  = label111;
		g_lis_OnlineRoomGUIItems[3].lblName  = label112;
		g_lis_OnlineRoomGUIItems[4].lblName  = label113;
		g_lis_OnlineRoomGUIItems[5].lblName  = label114;
		g_lis_OnlineRoomGUIItems[6].lblName  = label115;
		g_lis_OnlineRoomGUIItems[7].lblName  = label116;
		g_lis_OnlineRoomGUIItems[8].lblName  = label117;
		g_lis_OnlineRoomGUIItems[0].lblQty   = label118;
		g_lis_OnlineRoomGUIItems[1].lblQty   = label119;
		g_lis_OnlineRoomGUIItems[2].lblQty   = label120;
		g_lis_OnlineRoomGUIItems[3].lblQty   = label121;
		g_lis_OnlineRoomGUIItems[4].lblQty   = label122;
		g_lis_OnlineRoomGUIItems[5].lblQty   = label123;
		g_lis_OnlineRoomGUIItems[6].lblQty   = label124;
		g_lis_OnlineRoomGUIItems[7].lblQty   = label125;
		g_lis_OnlineRoomGUIItems[8].lblQty   = label126;
		
		g_lis_igui_image_OnlineRoom_bar  = new List<iGUIImage>();
		g_lis_igui_image_OnlineRoom_bar.Add(image45);
		g_lis_igui_image_OnlineRoom_bar.Add(image46);
		g_lis_igui_image_OnlineRoom_bar.Add(image47);
		g_lis_igui_image_OnlineRoom_bar.Add(image48);
		g_lis_igui_image_OnlineRoom_bar.Add(image49);
		g_lis_igui_image_OnlineRoom_bar.Add(image50);
		g_lis_igui_image_OnlineRoom_bar.Add(image51);
		g_lis_igui_image_OnlineRoom_bar.Add(image52);
		g_lis_igui_image_OnlineRoom_bar.Add(image53);
	}
	
	/// <summary>
	/// True when any listed room with our header has this exact name and a free seat (playerCount
	/// below maxPlayers). The page is not considered, so a match anywhere in the list counts.
	/// </summary>
	private bool Check_OnlineRoom_Existing(string sSelName){
		int nCount = 9*g_n_OnlineRoom_Page;
		int i = 0;
		int n=0;
		string str;
		string[] arr;
		bool b_Result = false;
		foreach (RoomInfo room in PhotonNetwork.GetRoomList()) {
			str = room.name;
			arr = str.Split('$');
			b_Result = false;
			if (arr[0] == g_str_OnlineRoom_Header){
				n++;b_Result = true;
			}
			if (b_Result && room.playerCount < room.maxPlayers && sSelName == arr[1]){
					return true;
			}
		}		
		return false;
	}
	
	/// <summary>
	/// Runs only while the browser is shown. Every frame it updates the join button and the
	/// countdown text; every 5 s it rebuilds the nine rows for the current page.
	/// </summary>
	private void OnlineRoom_Disp(){
		if (!container11.enabled)return;		
		if (g_n_OnlineRoom_Sel >=0 && g_n_OnlineRoom_Sel < 9){
			// The join button stays off for a full room (text exactly "6 / 6") or a blank row (no
			// '/').
			if (g_lis_OnlineRoomGUIItems[g_n_OnlineRoom_Sel].lblQty.label.text == "6 / 6" ||
				!g_lis_OnlineRoomGUIItems[g_n_OnlineRoom_Sel].lblQty.label.text.Contains("/")){
				button19.setEnabled(false);
			}else{
				button19.setEnabled(true);
			}
		}else{
			button19.setEnabled(false);
		}
		label96.label.text = "P. " + (g_n_OnlineRoom_Page + 1).ToString();
		g_f_OnlineRoom_Time2Refresh  -= Time.deltaTime;
		label127.label.text = "Time to refresh : " + g_f_OnlineRoom_Time2Refresh.ToString("F2") + " s";
		if (g_f_OnlineRoom_Time2Refresh <0){
			g_f_OnlineRoom_Time2Refresh = 5;			
		}else{
			return;
		}
		int nCount = 9*g_n_OnlineRoom_Page;
		int i = 0;
		int n=0;
		string str;
		string[] arr;
		bool b_Result = false;
		// n counts matching rooms in list order, and rows are filled once n passes 9 * page.
		// Example: on page 1 (9 skipped) the tenth matching room fills row 0 with number 10.
		foreach (RoomInfo room in PhotonNetwork.GetRoomList()) {
			str = room.name;
			arr = str.Split('$');
			b_Result = false;
			if (arr[0] == g_str_OnlineRoom_Header){
				n++;b_Result = true;
			}
			if (i<9 && n>nCount && b_Result){
				g_lis_OnlineRoomGUIItems[i].lblNo.label.text = (nCount+i+1).ToString();
				g_lis_OnlineRoomGUIItems[i].lblName.label.text = arr[1];
				g_lis_OnlineRoomGUIItems[i].lblQty.label.text = room.playerCount.ToString() + " / " + room.maxPlayers.ToString();
				i++;
			}
		}
		// Unused rows are blanked and numbered 1-based by row position.
		for (int z = i; z < 9;z++){
			g_lis_OnlineRoomGUIItems[z].lblNo.label.text= (z+1).ToString();
			g_lis_OnlineRoomGUIItems[z].lblName.label.text = string.Empty;
		    g_lis_OnlineRoomGUIItems[z].lblQty.label.text  = string.Empty;			
		}
	}
	/// <summary>
	/// Image45 to image53 select browser rows 0 to 8.
	/// </summary>
	public void image45_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(0);
	}

	public void image46_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(1);
	}

	public void image47_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(2);
	}

	public void image48_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(3);
	}

	public void image49_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(4);
	}

	public void image50_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(5);
	}

	public void image51_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(6);
	}

	public void image52_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(7);
	}

	public void image53_Click(iGUIImage caller){
		XML_DB.SndEffect_Play(0);
		OnlineRoom_Bar_Click(8);
	}
	
	/// <summary>
	/// Feeds every touch point to the arrow hit test; the held left mouse button is used only when
	/// there are no touches. Y is flipped because Unity input counts from the bottom of the screen
	/// and the GUI rects from the top.
	/// </summary>
	private void Touch_MouseClick(){
		bool b_ok         = false;
		Vector3 v3Touch;
		foreach (Touch touch in Input.touches) {
			b_ok      = true;
			v3Touch = touch.position;
			v3Touch.y = Screen.height-v3Touch.y;
			Touch_Arrow_Detect_car_Track(v3Touch);
		}
		if (!b_ok && Input.GetMouseButton(0)){
			v3Touch = Input.mousePosition;
			v3Touch.y = Screen.height-v3Touch.y;
			Touch_Arrow_Detect_car_Track(v3Touch);
		}		
	}

	/// <summary>
	/// Hold-to-repeat for the four arrows while the room screen is active and clickable. Each frame
	/// inside an enabled arrow adds one to the shared counter; with a limit of 2 the step fires on
	/// the third such frame and resets the counter, so a held finger steps every third frame.
	/// </summary>
	private void Touch_Arrow_Detect_car_Track(Vector3 vScreen){
		if (!container3.enabled)return;
		if (container3.passive) return;
		int nMaxFreq = 2;
		if (image59.enabled && image59.rect.Contains(vScreen)){
			g_nTouchFreq++;
			if (g_nTouchFreq>nMaxFreq){
				XML_DB.SndEffect_Play(0);
				Sel_Car(-1, true);
				g_nTouchFreq = 0;
			}
		}	
		if (image60.enabled && image60.rect.Contains(vScreen)){
			g_nTouchFreq++;
			if (g_nTouchFreq>nMaxFreq){
				XML_DB.SndEffect_Play(0);
				Sel_Car(1, true);
				g_nTouchFreq = 0;
			}
		}	
		if (image61.enabled && image61.rect.Contains(vScreen)){
			g_nTouchFreq++;
			if (g_nTouchFreq>nMaxFreq){
				XML_DB.SndEffect_Play(0);
				Sel_Scene(-1, true);
				g_nTouchFreq = 0;
			}
		}	
		if (image62.enabled && image62.rect.Contains(vScreen)){
			g_nTouchFreq++;
			if (g_nTouchFreq>nMaxFreq){
				XML_DB.SndEffect_Play(0);
				Sel_Scene(1, true);
				g_nTouchFreq = 0;
			}
		}									
	}
	
} // end of class
