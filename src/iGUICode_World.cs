/*
 * Keeps the widget references and plain state fields of one iGUI screen, and handles three Unity
 * callbacks on them. OnDestroy
 * passes _Main.g_str_FB_LinkContent to FB.AppRequest whenever _Main.g_str_FB_LinkURL is non-null.
 * OnApplicationPause acts only on resume, and plays bgmMusic when _Main.g_iMusic.isMusicOn(-1)
 * returns true. OnLevelWasLoaded has an empty body. The class is partial, so every part
 * compiled with it reads and writes these same fields, and the static ones (root1, instance, mj)
 * are shared by all instances rather than owned by one.
 */
using UnityEngine;
using System.Collections.Generic;
using iGUI;
using System.Security.Cryptography;

public partial class iGUICode_World : MonoBehaviour{
	
	#region  CodeCutAreaStart
	
	// by iGUI(www.opencg.net) CodeCutArea Start
	
	#region  Variables
	bool g_b_Adv_Click_Done;
	/// <summary>
	/// This and the other private bool fields start false whenever the component is created. Unity
	/// saves only public or SerializeField fields, so private ones are not restored from the scene
	/// and begin at false after every load.
	/// </summary>
	bool g_b_InterAdvDone;
	bool g_b_ADV_Trigger;
	/// <summary>
	/// Private int fields start at 0 and, like the bools, are not saved with the scene, so
	/// g_n_InterAdType and g_nTouchFreq read 0 until code assigns them after creation.
	/// </summary>
	int g_n_InterAdType;
	int g_nTouchFreq;
	
	/// <summary>
	/// A float that starts at 0f on every new instance, since Unity does not save private fields.
	/// </summary>
	float g_f_TimeCheckMusic ;

	
	/// <summary>
	/// Strings start as null, not as an empty string, so calling a member such as Length on _userId
	/// before something assigns it throws a NullReferenceException.
	/// </summary>
	string _userId;
	int g_n_DailyReward_Stage;
	int g_nCheck_Run;
	int g_nLang ;
    /// <summary>
    /// This field is public and has no HideInInspector, so Unity lists it in the Inspector and
    /// saves the assigned AudioSource with the scene. OnApplicationPause calls Play on it, so it
    /// must be assigned there or by code before the app resumes, or that call throws on the
    /// unassigned reference.
    /// </summary>
    public AudioSource bgmMusic;
	int g_n_InterAdv_Stage;
	int g_n_InterAdv_Chartboost_Stage;
	
	int g_n_ForceClose;
	bool g_b_Return2Main_HaveScore   ;
	
	
	int g_n_Gift_UploadReq;
	
	/// <summary>
	/// Static, so one iGUIRoot reference is shared by every iGUICode_World and can be read as
	/// iGUICode_World.root1 without an instance. Unity does not serialize static fields, so it
	/// starts null on each run and must be assigned by code.
	/// </summary>
	[HideInInspector] public static iGUIRoot root1;
	/// <summary>
	/// Private static and assigned in Awake, so it is null until the first Awake runs. If two
	/// components of this class exist, whichever runs Awake last leaves its own reference here.
	/// </summary>
	private static iGUICode_World instance;
	
	bool g_b_GamePause;
	bool g_b_InterAdvShowing;
	/// <summary>
	/// A 64-bit signed field starting at 0, so it can hold values past the int limit of
	/// 2,147,483,647 without wrapping.
	/// </summary>
	long g_l_purchasedTimeLocal;
	/// <summary>
	/// Starts null, as every string field here does.
	/// </summary>
	string g_str_purchasedProductID;
	bool g_b_BillReady;
	/// <summary>
	/// A private GameObject reference without SerializeField, so Unity neither shows nor saves it
	/// and it starts null. It must be found or created at runtime before anything uses it.
	/// </summary>
	private GameObject gobjs_Car;
	float g_f_Time2RankIn;
	
	/// <summary>
	/// The widget fields from here down are public but marked HideInInspector. Unity still
	/// serializes them with the component, so references saved in the scene survive reloads, while
	/// the Inspector does not list them. Renaming one drops its saved reference, because Unity
	/// matches serialized fields by name.
	/// </summary>
	[HideInInspector] public iGUIDropDownList dropDownList1;
	/// <summary>
	/// Three separate progress bar fields rather than an array, so each one is reached by its own
	/// name and cannot be indexed in a loop.
	/// </summary>
	[HideInInspector] public iGUIProgressBar progressBar1;
	[HideInInspector] public iGUIProgressBar progressBar2;
	[HideInInspector] public iGUIProgressBar progressBar3;
	[HideInInspector] public iGUIScrollView scrollView1;
	[HideInInspector] public iGUIScrollView scrollView2;
	[HideInInspector] public iGUITextfield textfield1;
	[HideInInspector] public iGUITextfield textfield2;
	[HideInInspector] public iGUIContainer container1;
	[HideInInspector] public iGUIContainer container2;
	[HideInInspector] public iGUIContainer container3;
	[HideInInspector] public iGUIContainer container4;
	[HideInInspector] public iGUIContainer container5;
	[HideInInspector] public iGUIContainer container6;
	[HideInInspector] public iGUIContainer container7;
	[HideInInspector] public iGUIContainer container8;
	[HideInInspector] public iGUIContainer container9;
	[HideInInspector] public iGUIContainer container10;
	[HideInInspector] public iGUIContainer container11;
	[HideInInspector] public iGUIContainer container12;
	[HideInInspector] public iGUIContainer container13;
	[HideInInspector] public iGUIContainer container14;
	[HideInInspector] public iGUIContainer container15;
	[HideInInspector] public iGUIContainer container16;
	[HideInInspector] public iGUIContainer container17;
	[HideInInspector] public iGUIContainer container18;
	[HideInInspector] public iGUIContainer container19;
	[HideInInspector] public iGUIContainer container20;
	[HideInInspector] public iGUIContainer container21;
	[HideInInspector] public iGUIContainer container22;
	[HideInInspector] public iGUIContainer container23;
	[HideInInspector] public iGUIContainer container24;
	[HideInInspector] public iGUIContainer container25;
	[HideInInspector] public iGUIContainer container26;
	[HideInInspector] public iGUIContainer container27;
	[HideInInspector] public iGUIContainer container28;
	[HideInInspector] public iGUIContainer container29;
	[HideInInspector] public iGUIContainer container30;
	[HideInInspector] public iGUIContainer container31;
	[HideInInspector] public iGUIContainer container32;
	[HideInInspector] public iGUIContainer container33;
	/// <summary>
	/// There is no container34: the numbering goes from container33 straight to container35, which
	/// gives 37 container fields, so code that walks them by consecutive number has to skip 34.
	/// </summary>
	[HideInInspector] public iGUIContainer container35;
	[HideInInspector] public iGUIContainer container36;
	[HideInInspector] public iGUIContainer container37;
	[HideInInspector] public iGUIContainer container38;
	[HideInInspector] public iGUIButton button1;
	[HideInInspector] public iGUIButton button2;
	[HideInInspector] public iGUIButton button3;
	[HideInInspector] public iGUIButton button4;
	[HideInInspector] public iGUIButton button5;
	[HideInInspector] public iGUIButton button6;
	[HideInInspector] public iGUIButton button7;
	[HideInInspector] public iGUIButton button8;
	[HideInInspector] public iGUIButton button9;
	[HideInInspector] public iGUIButton button10;
	[HideInInspector] public iGUIButton button11;
	[HideInInspector] public iGUIButton button12;
	[HideInInspector] public iGUIButton button13;
	[HideInInspector] public iGUIButton button14;
	[HideInInspector] public iGUIButton button15;
	[HideInInspector] public iGUIButton button16;
	[HideInInspector] public iGUIButton button17;
	[HideInInspector] public iGUIButton button18;
	[HideInInspector] public iGUIButton button19;
	[HideInInspector] public iGUIButton button20;
	[HideInInspector] public iGUIButton button21;
	[HideInInspector] public iGUIButton button22;
	[HideInInspector] public iGUIButton button23;
	[HideInInspector] public iGUIButton button24;
	[HideInInspector] public iGUIButton button25;
	[HideInInspector] public iGUIButton button26;
	[HideInInspector] public iGUIButton button27;
	[HideInInspector] public iGUIButton button28;
	[HideInInspector] public iGUIButton button29;
	[HideInInspector] public iGUIButton button30;
	[HideInInspector] public iGUIButton button31;
	[HideInInspector] public iGUIButton button32;
	[HideInInspector] public iGUIButton button33;
	[HideInInspector] public iGUIButton button34;
	[HideInInspector] public iGUIButton button35;
	[HideInInspector] public iGUIButton button36;
	[HideInInspector] public iGUIButton button37;
	[HideInInspector] public iGUIButton button38;
	[HideInInspector] public iGUIButton button39;
	[HideInInspector] public iGUIButton button40;
	[HideInInspector] public iGUIButton button41;
	[HideInInspector] public iGUIButton button42;
	[HideInInspector] public iGUIButton button43;
	[HideInInspector] public iGUIButton button44;
	[HideInInspector] public iGUIButton button45;
	[HideInInspector] public iGUIButton button46;
	[HideInInspector] public iGUIButton button47;
	[HideInInspector] public iGUIButton button48;
	[HideInInspector] public iGUIButton button49;
	[HideInInspector] public iGUIButton button50;
	[HideInInspector] public iGUIButton button51;
	[HideInInspector] public iGUIButton button52;
	[HideInInspector] public iGUIButton button53;
	[HideInInspector] public iGUIButton button54;
	[HideInInspector] public iGUIButton button55;
	[HideInInspector] public iGUIButton button56;
	[HideInInspector] public iGUIButton button57;
	[HideInInspector] public iGUIButton button58;
	[HideInInspector] public iGUIButton button59;
	[HideInInspector] public iGUIButton button60;
	[HideInInspector] public iGUIButton button61;
	[HideInInspector] public iGUIButton button62;
	[HideInInspector] public iGUIButton button63;
	[HideInInspector] public iGUIButton button64;
	[HideInInspector] public iGUIButton button65;
	[HideInInspector] public iGUIButton button66;
	[HideInInspector] public iGUIButton button67;
	[HideInInspector] public iGUIButton button68;
	[HideInInspector] public iGUIButton button69;
	[HideInInspector] public iGUIButton button70;
	[HideInInspector] public iGUIButton button71;
	[HideInInspector] public iGUIButton button72;
	[HideInInspector] public iGUIButton button73;
	[HideInInspector] public iGUIButton button74;
	[HideInInspector] public iGUIButton button75;
	[HideInInspector] public iGUIButton button76;
	[HideInInspector] public iGUIButton button77;
	[HideInInspector] public iGUIButton button78;
	[HideInInspector] public iGUIButton button79;
	[HideInInspector] public iGUIButton button80;
	[HideInInspector] public iGUIButton button81;
	[HideInInspector] public iGUIButton button82;
	[HideInInspector] public iGUIButton button83;
	[HideInInspector] public iGUIButton button84;
	[HideInInspector] public iGUIButton button85;
	[HideInInspector] public iGUIButton button86;
	[HideInInspector] public iGUIButton button87;
	[HideInInspector] public iGUIButton button88;
	[HideInInspector] public iGUIButton button89;
	[HideInInspector] public iGUIButton button90;
	[HideInInspector] public iGUIButton button91;
	[HideInInspector] public iGUIButton button92;
	[HideInInspector] public iGUIButton button93;
	[HideInInspector] public iGUIButton button94;
	[HideInInspector] public iGUIButton button95;
	[HideInInspector] public iGUIButton button96;
	[HideInInspector] public iGUIButton button97;
	[HideInInspector] public iGUIButton button98;
	[HideInInspector] public iGUIButton button99;
	[HideInInspector] public iGUIButton button100;
	[HideInInspector] public iGUIButton button101;
	[HideInInspector] public iGUIButton button102;
	[HideInInspector] public iGUIButton button103;
	[HideInInspector] public iGUIButton button104;
	/// <summary>
	/// Buttons run from button1 to button104 and then resume at button112, with no fields for 105
	/// through 111, making 135 button fields in all.
	/// </summary>
	[HideInInspector] public iGUIButton button112;
	[HideInInspector] public iGUIButton button113;
	[HideInInspector] public iGUIButton button114;
	[HideInInspector] public iGUIButton button115;
	[HideInInspector] public iGUIButton button116;
	[HideInInspector] public iGUIButton button117;
	[HideInInspector] public iGUIButton button118;
	[HideInInspector] public iGUIButton button119;
	[HideInInspector] public iGUIButton button120;
	[HideInInspector] public iGUIButton button121;
	[HideInInspector] public iGUIButton button122;
	[HideInInspector] public iGUIButton button123;
	[HideInInspector] public iGUIButton button124;
	[HideInInspector] public iGUIButton button125;
	[HideInInspector] public iGUIButton button126;
	[HideInInspector] public iGUIButton button127;
	[HideInInspector] public iGUIButton button128;
	[HideInInspector] public iGUIButton button129;
	[HideInInspector] public iGUIButton button130;
	[HideInInspector] public iGUIButton button131;
	[HideInInspector] public iGUIButton button132;
	[HideInInspector] public iGUIButton button133;
	[HideInInspector] public iGUIButton button134;
	[HideInInspector] public iGUIButton button135;
	[HideInInspector] public iGUIButton button136;
	[HideInInspector] public iGUIButton button137;
	[HideInInspector] public iGUIButton button138;
	[HideInInspector] public iGUIButton button139;
	[HideInInspector] public iGUIButton button140;
	[HideInInspector] public iGUIButton button141;
	[HideInInspector] public iGUIButton button142;
	/// <summary>
	/// Labels are the one widget kind numbered without a gap, label1 through label219.
	/// </summary>
	[HideInInspector] public iGUILabel label1;
	[HideInInspector] public iGUILabel label2;
	[HideInInspector] public iGUILabel label3;
	[HideInInspector] public iGUILabel label4;
	[HideInInspector] public iGUILabel label5;
	[HideInInspector] public iGUILabel label6;
	[HideInInspector] public iGUILabel label7;
	[HideInInspector] public iGUILabel label8;
	[HideInInspector] public iGUILabel label9;
	[HideInInspector] public iGUILabel label10;
	[HideInInspector] public iGUILabel label11;
	[HideInInspector] public iGUILabel label12;
	[HideInInspector] public iGUILabel label13;
	[HideInInspector] public iGUILabel label14;
	[HideInInspector] public iGUILabel label15;
	[HideInInspector] public iGUILabel label16;
	[HideInInspector] public iGUILabel label17;
	[HideInInspector] public iGUILabel label18;
	[HideInInspector] public iGUILabel label19;
	[HideInInspector] public iGUILabel label20;
	[HideInInspector] public iGUILabel label21;
	[HideInInspector] public iGUILabel label22;
	[HideInInspector] public iGUILabel label23;
	[HideInInspector] public iGUILabel label24;
	[HideInInspector] public iGUILabel label25;
	[HideInInspector] public iGUILabel label26;
	[HideInInspector] public iGUILabel label27;
	[HideInInspector] public iGUILabel label28;
	[HideInInspector] public iGUILabel label29;
	[HideInInspector] public iGUILabel label30;
	[HideInInspector] public iGUILabel label31;
	[HideInInspector] public iGUILabel label32;
	[HideInInspector] public iGUILabel label33;
	[HideInInspector] public iGUILabel label34;
	[HideInInspector] public iGUILabel label35;
	[HideInInspector] public iGUILabel label36;
	[HideInInspector] public iGUILabel label37;
	[HideInInspector] public iGUILabel label38;
	[HideInInspector] public iGUILabel label39;
	[HideInInspector] public iGUILabel label40;
	[HideInInspector] public iGUILabel label41;
	[HideInInspector] public iGUILabel label42;
	[HideInInspector] public iGUILabel label43;
	[HideInInspector] public iGUILabel label44;
	[HideInInspector] public iGUILabel label45;
	[HideInInspector] public iGUILabel label46;
	[HideInInspector] public iGUILabel label47;
	[HideInInspector] public iGUILabel label48;
	[HideInInspector] public iGUILabel label49;
	[HideInInspector] public iGUILabel label50;
	[HideInInspector] public iGUILabel label51;
	[HideInInspector] public iGUILabel label52;
	[HideInInspector] public iGUILabel label53;
	[HideInInspector] public iGUILabel label54;
	[HideInInspector] public iGUILabel label55;
	[HideInInspector] public iGUILabel label56;
	[HideInInspector] public iGUILabel label57;
	[HideInInspector] public iGUILabel label58;
	[HideInInspector] public iGUILabel label59;
	[HideInInspector] public iGUILabel label60;
	[HideInInspector] public iGUILabel label61;
	[HideInInspector] public iGUILabel label62;
	[HideInInspector] public iGUILabel label63;
	[HideInInspector] public iGUILabel label64;
	[HideInInspector] public iGUILabel label65;
	[HideInInspector] public iGUILabel label66;
	[HideInInspector] public iGUILabel label67;
	[HideInInspector] public iGUILabel label68;
	[HideInInspector] public iGUILabel label69;
	[HideInInspector] public iGUILabel label70;
	[HideInInspector] public iGUILabel label71;
	[HideInInspector] public iGUILabel label72;
	[HideInInspector] public iGUILabel label73;
	[HideInInspector] public iGUILabel label74;
	[HideInInspector] public iGUILabel label75;
	[HideInInspector] public iGUILabel label76;
	[HideInInspector] public iGUILabel label77;
	[HideInInspector] public iGUILabel label78;
	[HideInInspector] public iGUILabel label79;
	[HideInInspector] public iGUILabel label80;
	[HideInInspector] public iGUILabel label81;
	[HideInInspector] public iGUILabel label82;
	[HideInInspector] public iGUILabel label83;
	[HideInInspector] public iGUILabel label84;
	[HideInInspector] public iGUILabel label85;
	[HideInInspector] public iGUILabel label86;
	[HideInInspector] public iGUILabel label87;
	[HideInInspector] public iGUILabel label88;
	[HideInInspector] public iGUILabel label89;
	[HideInInspector] public iGUILabel label90;
	[HideInInspector] public iGUILabel label91;
	[HideInInspector] public iGUILabel label92;
	[HideInInspector] public iGUILabel label93;
	[HideInInspector] public iGUILabel label94;
	[HideInInspector] public iGUILabel label95;
	[HideInInspector] public iGUILabel label96;
	[HideInInspector] public iGUILabel label97;
	[HideInInspector] public iGUILabel label98;
	[HideInInspector] public iGUILabel label99;
	[HideInInspector] public iGUILabel label100;
	[HideInInspector] public iGUILabel label101;
	[HideInInspector] public iGUILabel label102;
	[HideInInspector] public iGUILabel label103;
	[HideInInspector] public iGUILabel label104;
	[HideInInspector] public iGUILabel label105;
	[HideInInspector] public iGUILabel label106;
	[HideInInspector] public iGUILabel label107;
	[HideInInspector] public iGUILabel label108;
	[HideInInspector] public iGUILabel label109;
	[HideInInspector] public iGUILabel label110;
	[HideInInspector] public iGUILabel label111;
	[HideInInspector] public iGUILabel label112;
	[HideInInspector] public iGUILabel label113;
	[HideInInspector] public iGUILabel label114;
	[HideInInspector] public iGUILabel label115;
	[HideInInspector] public iGUILabel label116;
	[HideInInspector] public iGUILabel label117;
	[HideInInspector] public iGUILabel label118;
	[HideInInspector] public iGUILabel label119;
	[HideInInspector] public iGUILabel label120;
	[HideInInspector] public iGUILabel label121;
	[HideInInspector] public iGUILabel label122;
	[HideInInspector] public iGUILabel label123;
	[HideInInspector] public iGUILabel label124;
	[HideInInspector] public iGUILabel label125;
	[HideInInspector] public iGUILabel label126;
	[HideInInspector] public iGUILabel label127;
	[HideInInspector] public iGUILabel label128;
	[HideInInspector] public iGUILabel label129;
	[HideInInspector] public iGUILabel label130;
	[HideInInspector] public iGUILabel label131;
	[HideInInspector] public iGUILabel label132;
	[HideInInspector] public iGUILabel label133;
	[HideInInspector] public iGUILabel label134;
	[HideInInspector] public iGUILabel label135;
	[HideInInspector] public iGUILabel label136;
	[HideInInspector] public iGUILabel label137;
	[HideInInspector] public iGUILabel label138;
	[HideInInspector] public iGUILabel label139;
	[HideInInspector] public iGUILabel label140;
	[HideInInspector] public iGUILabel label141;
	[HideInInspector] public iGUILabel label142;
	[HideInInspector] public iGUILabel label143;
	[HideInInspector] public iGUILabel label144;
	[HideInInspector] public iGUILabel label145;
	[HideInInspector] public iGUILabel label146;
	[HideInInspector] public iGUILabel label147;
	[HideInInspector] public iGUILabel label148;
	[HideInInspector] public iGUILabel label149;
	[HideInInspector] public iGUILabel label150;
	[HideInInspector] public iGUILabel label151;
	[HideInInspector] public iGUILabel label152;
	[HideInInspector] public iGUILabel label153;
	[HideInInspector] public iGUILabel label154;
	[HideInInspector] public iGUILabel label155;
	[HideInInspector] public iGUILabel label156;
	[HideInInspector] public iGUILabel label157;
	[HideInInspector] public iGUILabel label158;
	[HideInInspector] public iGUILabel label159;
	[HideInInspector] public iGUILabel label160;
	[HideInInspector] public iGUILabel label161;
	[HideInInspector] public iGUILabel label162;
	[HideInInspector] public iGUILabel label163;
	[HideInInspector] public iGUILabel label164;
	[HideInInspector] public iGUILabel label165;
	[HideInInspector] public iGUILabel label166;
	[HideInInspector] public iGUILabel label167;
	[HideInInspector] public iGUILabel label168;
	[HideInInspector] public iGUILabel label169;
	[HideInInspector] public iGUILabel label170;
	[HideInInspector] public iGUILabel label171;
	[HideInInspector] public iGUILabel label172;
	[HideInInspector] public iGUILabel label173;
	[HideInInspector] public iGUILabel label174;
	[HideInInspector] public iGUILabel label175;
	[HideInInspector] public iGUILabel label176;
	[HideInInspector] public iGUILabel label177;
	[HideInInspector] public iGUILabel label178;
	[HideInInspector] public iGUILabel label179;
	[HideInInspector] public iGUILabel label180;
	[HideInInspector] public iGUILabel label181;
	[HideInInspector] public iGUILabel label182;
	[HideInInspector] public iGUILabel label183;
	[HideInInspector] public iGUILabel label184;
	[HideInInspector] public iGUILabel label185;
	[HideInInspector] public iGUILabel label186;
	[HideInInspector] public iGUILabel label187;
	[HideInInspector] public iGUILabel label188;
	[HideInInspector] public iGUILabel label189;
	[HideInInspector] public iGUILabel label190;
	[HideInInspector] public iGUILabel label191;
	[HideInInspector] public iGUILabel label192;
	[HideInInspector] public iGUILabel label193;
	[HideInInspector] public iGUILabel label194;
	[HideInInspector] public iGUILabel label195;
	[HideInInspector] public iGUILabel label196;
	[HideInInspector] public iGUILabel label197;
	[HideInInspector] public iGUILabel label198;
	[HideInInspector] public iGUILabel label199;
	[HideInInspector] public iGUILabel label200;
	[HideInInspector] public iGUILabel label201;
	[HideInInspector] public iGUILabel label202;
	[HideInInspector] public iGUILabel label203;
	[HideInInspector] public iGUILabel label204;
	[HideInInspector] public iGUILabel label205;
	[HideInInspector] public iGUILabel label206;
	[HideInInspector] public iGUILabel label207;
	[HideInInspector] public iGUILabel label208;
	[HideInInspector] public iGUILabel label209;
	[HideInInspector] public iGUILabel label210;
	[HideInInspector] public iGUILabel label211;
	[HideInInspector] public iGUILabel label212;
	[HideInInspector] public iGUILabel label213;
	[HideInInspector] public iGUILabel label214;
	[HideInInspector] public iGUILabel label215;
	[HideInInspector] public iGUILabel label216;
	[HideInInspector] public iGUILabel label217;
	[HideInInspector] public iGUILabel label218;
	[HideInInspector] public iGUILabel label219;
	[HideInInspector] public iGUIImage image1;
	[HideInInspector] public iGUIImage image2;
	[HideInInspector] public iGUIImage image3;
	[HideInInspector] public iGUIImage image4;
	[HideInInspector] public iGUIImage image5;
	[HideInInspector] public iGUIImage image6;
	[HideInInspector] public iGUIImage image7;
	[HideInInspector] public iGUIImage image8;
	[HideInInspector] public iGUIImage image9;
	[HideInInspector] public iGUIImage image10;
	[HideInInspector] public iGUIImage image11;
	[HideInInspector] public iGUIImage image12;
	[HideInInspector] public iGUIImage image13;
	[HideInInspector] public iGUIImage image14;
	[HideInInspector] public iGUIImage image15;
	[HideInInspector] public iGUIImage image16;
	[HideInInspector] public iGUIImage image17;
	[HideInInspector] public iGUIImage image18;
	[HideInInspector] public iGUIImage image19;
	[HideInInspector] public iGUIImage image20;
	[HideInInspector] public iGUIImage image21;
	[HideInInspector] public iGUIImage image22;
	[HideInInspector] public iGUIImage image23;
	[HideInInspector] public iGUIImage image24;
	[HideInInspector] public iGUIImage image25;
	[HideInInspector] public iGUIImage image26;
	[HideInInspector] public iGUIImage image27;
	[HideInInspector] public iGUIImage image28;
	[HideInInspector] public iGUIImage image29;
	[HideInInspector] public iGUIImage image30;
	[HideInInspector] public iGUIImage image31;
	[HideInInspector] public iGUIImage image32;
	[HideInInspector] public iGUIImage image33;
	[HideInInspector] public iGUIImage image34;
	[HideInInspector] public iGUIImage image35;
	[HideInInspector] public iGUIImage image36;
	[HideInInspector] public iGUIImage image37;
	[HideInInspector] public iGUIImage image38;
	[HideInInspector] public iGUIImage image39;
	[HideInInspector] public iGUIImage image40;
	[HideInInspector] public iGUIImage image41;
	[HideInInspector] public iGUIImage image42;
	[HideInInspector] public iGUIImage image43;
	[HideInInspector] public iGUIImage image44;
	[HideInInspector] public iGUIImage image45;
	[HideInInspector] public iGUIImage image46;
	[HideInInspector] public iGUIImage image47;
	[HideInInspector] public iGUIImage image48;
	[HideInInspector] public iGUIImage image49;
	[HideInInspector] public iGUIImage image50;
	[HideInInspector] public iGUIImage image51;
	[HideInInspector] public iGUIImage image52;
	[HideInInspector] public iGUIImage image53;
	[HideInInspector] public iGUIImage image54;
	[HideInInspector] public iGUIImage image55;
	[HideInInspector] public iGUIImage image56;
	[HideInInspector] public iGUIImage image57;
	[HideInInspector] public iGUIImage image58;
	[HideInInspector] public iGUIImage image59;
	[HideInInspector] public iGUIImage image60;
	[HideInInspector] public iGUIImage image61;
	[HideInInspector] public iGUIImage image62;
	[HideInInspector] public iGUIImage image63;
	[HideInInspector] public iGUIImage image64;
	[HideInInspector] public iGUIImage image65;
	[HideInInspector] public iGUIImage image66;
	[HideInInspector] public iGUIImage image67;
	[HideInInspector] public iGUIImage image68;
	[HideInInspector] public iGUIImage image69;
	[HideInInspector] public iGUIImage image70;
	[HideInInspector] public iGUIImage image71;
	[HideInInspector] public iGUIImage image72;
	[HideInInspector] public iGUIImage image73;
	[HideInInspector] public iGUIImage image74;
	[HideInInspector] public iGUIImage image75;
	[HideInInspector] public iGUIImage image76;
	[HideInInspector] public iGUIImage image77;
	[HideInInspector] public iGUIImage image78;
	[HideInInspector] public iGUIImage image79;
	[HideInInspector] public iGUIImage image80;
	[HideInInspector] public iGUIImage image81;
	[HideInInspector] public iGUIImage image82;
	[HideInInspector] public iGUIImage image83;
	[HideInInspector] public iGUIImage image84;
	[HideInInspector] public iGUIImage image85;
	[HideInInspector] public iGUIImage image86;
	[HideInInspector] public iGUIImage image87;
	[HideInInspector] public iGUIImage image88;
	[HideInInspector] public iGUIImage image89;
	[HideInInspector] public iGUIImage image90;
	[HideInInspector] public iGUIImage image91;
	[HideInInspector] public iGUIImage image92;
	[HideInInspector] public iGUIImage image93;
	[HideInInspector] public iGUIImage image94;
	[HideInInspector] public iGUIImage image95;
	[HideInInspector] public iGUIImage image96;
	[HideInInspector] public iGUIImage image97;
	[HideInInspector] public iGUIImage image98;
	[HideInInspector] public iGUIImage image99;
	[HideInInspector] public iGUIImage image100;
	/// <summary>
	/// Images are contiguous only from image1 to image100. After that the numbers are sparse (104,
	/// 107 to 109, 112 to 117, and so on up to 268), so there are 190 image fields although the
	/// highest number is 268.
	/// </summary>
	[HideInInspector] public iGUIImage image104;
	[HideInInspector] public iGUIImage image107;
	[HideInInspector] public iGUIImage image108;
	[HideInInspector] public iGUIImage image109;
	[HideInInspector] public iGUIImage image112;
	[HideInInspector] public iGUIImage image113;
	[HideInInspector] public iGUIImage image114;
	[HideInInspector] public iGUIImage image115;
	[HideInInspector] public iGUIImage image116;
	[HideInInspector] public iGUIImage image117;
	[HideInInspector] public iGUIImage image119;
	[HideInInspector] public iGUIImage image123;
	[HideInInspector] public iGUIImage image124;
	[HideInInspector] public iGUIImage image125;
	[HideInInspector] public iGUIImage image126;
	[HideInInspector] public iGUIImage image142;
	[HideInInspector] public iGUIImage image143;
	[HideInInspector] public iGUIImage image146;
	[HideInInspector] public iGUIImage image156;
	[HideInInspector] public iGUIImage image162;
	[HideInInspector] public iGUIImage image164;
	[HideInInspector] public iGUIImage image165;
	[HideInInspector] public iGUIImage image166;
	[HideInInspector] public iGUIImage image167;
	[HideInInspector] public iGUIImage image168;
	[HideInInspector] public iGUIImage image169;
	[HideInInspector] public iGUIImage image170;
	[HideInInspector] public iGUIImage image171;
	[HideInInspector] public iGUIImage image172;
	[HideInInspector] public iGUIImage image173;
	[HideInInspector] public iGUIImage image174;
	[HideInInspector] public iGUIImage image175;
	[HideInInspector] public iGUIImage image176;
	[HideInInspector] public iGUIImage image177;
	[HideInInspector] public iGUIImage image178;
	[HideInInspector] public iGUIImage image179;
	[HideInInspector] public iGUIImage image181;
	[HideInInspector] public iGUIImage image182;
	[HideInInspector] public iGUIImage image188;
	[HideInInspector] public iGUIImage image189;
	[HideInInspector] public iGUIImage image190;
	[HideInInspector] public iGUIImage image191;
	[HideInInspector] public iGUIImage image193;
	[HideInInspector] public iGUIImage image194;
	[HideInInspector] public iGUIImage image195;
	[HideInInspector] public iGUIImage image201;
	[HideInInspector] public iGUIImage image203;
	[HideInInspector] public iGUIImage image204;
	[HideInInspector] public iGUIImage image207;
	[HideInInspector] public iGUIImage image216;
	[HideInInspector] public iGUIImage image217;
	[HideInInspector] public iGUIImage image225;
	[HideInInspector] public iGUIImage image231;
	[HideInInspector] public iGUIImage image232;
	[HideInInspector] public iGUIImage image233;
	[HideInInspector] public iGUIImage image234;
	[HideInInspector] public iGUIImage image235;
	[HideInInspector] public iGUIImage image236;
	[HideInInspector] public iGUIImage image237;
	[HideInInspector] public iGUIImage image238;
	[HideInInspector] public iGUIImage image239;
	[HideInInspector] public iGUIImage image240;
	[HideInInspector] public iGUIImage image241;
	[HideInInspector] public iGUIImage image242;
	[HideInInspector] public iGUIImage image243;
	[HideInInspector] public iGUIImage image244;
	[HideInInspector] public iGUIImage image245;
	[HideInInspector] public iGUIImage image246;
	[HideInInspector] public iGUIImage image247;
	[HideInInspector] public iGUIImage image248;
	[HideInInspector] public iGUIImage image249;
	[HideInInspector] public iGUIImage image250;
	[HideInInspector] public iGUIImage image251;
	[HideInInspector] public iGUIImage image252;
	[HideInInspector] public iGUIImage image253;
	[HideInInspector] public iGUIImage image254;
	[HideInInspector] public iGUIImage image255;
	[HideInInspector] public iGUIImage image256;
	[HideInInspector] public iGUIImage image257;
	[HideInInspector] public iGUIImage image258;
	[HideInInspector] public iGUIImage image259;
	[HideInInspector] public iGUIImage image260;
	[HideInInspector] public iGUIImage image261;
	[HideInInspector] public iGUIImage image262;
	[HideInInspector] public iGUIImage image263;
	[HideInInspector] public iGUIImage image264;
	[HideInInspector] public iGUIImage image265;
	[HideInInspector] public iGUIImage image266;
	[HideInInspector] public iGUIImage image267;
	[HideInInspector] public iGUIImage image268;
	/// <summary>
	/// The two sliders close the list of hidden, serialized widget references.
	/// </summary>
	[HideInInspector] public iGUIIntHorizontalSlider intHorizontalSlider1;
	[HideInInspector] public iGUIIntHorizontalSlider intHorizontalSlider2;
	
	/// <summary>
	/// Unlike the widget fields, these flags are public without HideInInspector, so they appear in
	/// the Inspector. The value saved on each component overrides the false default written here,
	/// and editing that default in code does not change components already saved in a scene.
	/// </summary>
	public bool g_b_Hide_Add_Button;
	public bool g_b_Hide_ADC_Button;
	public bool g_b_Hide_FB_Button;
	public bool g_b_Hide_Ranking;
	public bool g_b_Hide_Game_FB;
	public bool g_b_Disable_Coins;

	/// <summary>
	/// Also shown in the Inspector and saved per component; the 0 default applies only when the
	/// component is first added.
	/// </summary>
	public int g_n_PlatformID;
	public int g_n_NetVersion;
	/// <summary>
	/// These private counters start at 0 and are not saved with the scene.
	/// </summary>
	int g_n_OneByFrame_Start;
	int g_n_UI_CreateCount;
	int g_n_UI_CreateTypeCount;
	
	
	int g_nTrackStart;
	
	/// <summary>
	/// Arrays start null. Each must be allocated with new before any element is read or written, or
	/// the access throws NullReferenceException; once created, its length is fixed.
	/// </summary>
	iGUILabel[] g_rank_iGUI_Num;
	iGUILabel[] g_rank_iGUI_Name;
	iGUILabel[] g_rank_iGUI_Value;
	iGUIImage[] g_rank_iGUImage;
	
	int g_nItemTypeSel;
	
	bool g_b_AddValueNow;
	
	int g_CMobile_nStage;
	float g_CMobile_fTime;
	
	int g_nCreateCount;
	bool g_b_Adv_Click_Down;
    /// <summary>
    /// Six private strings that start null. Joining null with + gives the other operand rather than
    /// throwing, but calling a method on one of them before assignment throws.
    /// </summary>
    string g_str_LB_T_17_0;
    string g_str_LB_T_17_1;
    string g_str_LB_T_17_2;
    string g_str_dailyTime_0;
    string g_str_dailyTime_1;
    string g_str_Daily_Remain_Time;
    /// <summary>
    /// A Rect is a struct, so this field is never null and starts with x, y, width and height all
    /// 0. Assigning it to a local gives an independent copy, so changes to that copy do not reach
    /// the field.
    /// </summary>
    Rect g_rect_ScrollView2;
  	/// <summary>
  	/// Both arrays start null and need allocating before use, like the rank arrays above.
  	/// </summary>
  	iGUILabel[] g_bank_igui_label;
    iGUIButton[] g_bank_igui_btn;
	
	
	/// <summary>
	/// Lists start null and must be created with new List&lt;T&gt;() before Add is called. Unlike
	/// the arrays above, they grow as items are added.
	/// </summary>
	List<iGUILabel> 		g_lis_igui_lbl;
	List<iGUIButton> 		g_lis_igui_btn;
	List<iGUIContainer>		g_lis_igui_Container;

	int g_nSel;
	int g_nSet_Disp;
	bool g_b_newbie;
	
	/// <summary>
	/// These are 32-bit ints, and C# arithmetic is unchecked by default, so a product of them wraps
	/// instead of throwing. For example, 50,000 times 50,000 is 2,500,000,000, which exceeds
	/// 2,147,483,647 and comes out as -1,794,967,296.
	/// </summary>
	int g_nBuy_Qty;
	int g_nBuy_SinglePrice;
	int g_nBuy_Amount;
	
	int g_n_WeaponDeal_Sel_One;
    int g_n_WeaponDeal_Sel_Two;
	
	int g_n_Go2_MultiMode;
	
	bool g_b_Disable_Admob;
	
	
	int g_nRec_Device_Warn_Level;
	bool g_b_UDID;
	int g_n_MoneyAdd_New;
	
	/// <summary>
	/// Starts null, as the widget lists above do.
	/// </summary>
	List<clsRankData>	lis_RankData;
	List<clsLang>		g_lis_Lang;

	/// <summary>
	/// Static, so a single dictionary is shared by every instance and survives scene loads; it is
	/// null until assigned. Reading a missing key through the indexer throws KeyNotFoundException,
	/// so TryGetValue or ContainsKey is needed when a key may be absent.
	/// </summary>
	static Dictionary<string, int>	mj;
	bool g_b_DynamCreate;
	#endregion
	
	#region  Unity_In_Out
	/// <summary>
	/// Unity calls this after a scene finishes loading and passes that scene's build index in
	/// level. The body is empty, so the index is ignored and nothing here reacts to the load.
	/// </summary>
	public void OnLevelWasLoaded(int level)
	{
	}
	
	/// <summary>
	/// Unity calls OnDestroy when this component or its GameObject is destroyed, which includes
	/// unloading the scene and quitting the app, so the call below can run on any of those exits.
	/// </summary>
	public void OnDestroy()
	{
        // Only whether g_str_FB_LinkURL is null decides if the call happens. The URL text itself
        // is never passed on, and an empty string counts as set and lets the call through.
        if (_Main.g_str_FB_LinkURL != null) {
			// Only the named message argument is supplied, taken from g_str_FB_LinkContent.
			// Nothing is done with any result, and the method ends right after the call.
			FB.AppRequest
			(
		    message: _Main.g_str_FB_LinkContent
			);
        }

	}
	
	/// <summary>
	/// Unity passes true when the app goes to the background and false when it comes back. Only the
	/// false branch does anything, so this method never pauses or stops bgmMusic on the way out.
	/// </summary>
	public void OnApplicationPause(bool paused)
	{
		// This method is even called in "Editor" play mode!
        if (!paused) {

            // isMusicOn(-1) runs on every resume, and a false result leaves bgmMusic in whatever
            // state it had before the pause.
            if (_Main.g_iMusic.isMusicOn(-1)) {
   		        // AudioSource.Play starts the clip from the beginning and restarts it if it is
   		        // already playing, so after a resume the track does not continue from where it
   		        // stopped.
   		        bgmMusic.Play();
            }
        }	
	}
	#endregion
	

	
	#endregion
}
