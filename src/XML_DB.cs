/*
 * Loads the game's tables from XML text assets under Resources/xml into static lists, then
 * restores saved progress, all inside the static constructor that runs on the first use of XML_DB.
 * Tables are read generically: each row element becomes an object whose public fields are filled
 * from the attributes of the same name. Progress is one string of '@'-separated sections that
 * Data_Int_set_Get builds and Data_Int_set_To parses, and GV_Save and GV_Load keep that string in
 * an XML file under the persistent data path. The remaining members look up weapon rows, record
 * weapon purchases, format times, open links per platform and play UI sounds through one shared
 * audio source.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

// The game's data layer: tables from Resources/xml, progress saved under Application.persistentDataPath.
public class XML_DB
{
	public enum BASE_VALUE_I
	{
		g_nItem_Alpha = 13, g_nItem_Betha = 14, g_nItem_Gamma = 15, g_nItem_Zeta = 16, g_nItem_Epsilon = 17,
		g_nItem_Yota = 18, g_nItem_Kappa = 19, g_nItem_Lamda = 20, g_nItem_Omega = 21
	}
	public enum BASE_VALUE_S
	{
		PurchaseOnedollar_Code = 240, PurchaseOnedollar_Cafe24_OrderID_Is_Pre = 241, Purchase_BodyCat_Code_2000 = 242, Purchase_BodyCat_Code_5000 = 243
	}
	public enum CELL_VALUE_I
	{
		g_nItem_Gun = 1, g_nItem_Speed = 2, g_nItem_Missile = 3, g_nItem_Mine = 4,
		g_nItem_Missile_SRAM_S = 5, g_nItem_Missile_LRCM_G = 6, g_nItem_Missile_LRCM_S = 7, g_nItem_Missile_AMM_G = 8, g_nItem_Missile_AMM_S = 9,
		g_nItem_Gun_S = 10, g_nCarSelected = 33, g_nCurProgress = 50
	}
	public enum SND_LIST
	{
		btn_1_sawtooth = 4
	}

	public class clsBaseIntValue
	{
		/// <summary>
		/// Str_2_IntValue and Data_Int_set_To assign plain ints to this field, and the save reads
		/// it back through ToString.
		/// </summary>
		public ObscuredInt nValue;
	}
	public class clsBaseLongValue
	{
		public long lValue;
	}
	public class clsBaseStringValue
	{
		public string sValue;
	}
	/// <summary>
	/// Filled by XML_Load_List from Car rows. Attributes with no field here, such as nSpeed and
	/// nAcc, are skipped, so XML_Load_Table reads those two directly from the rows.
	/// </summary>
	public class clsCar
	{
		public string PreFabName;
		public string nam_eng;
		public string nam_gb;
		public string nam_big5;
		public int nArmor;
		public int Control;
		public int nColor;
		public int Price;
		public string Price_PLAY;
		public string PriceT0;
		public string PriceT1;
		public string strColor_P;
		public int EnB;
	}
	/// <summary>
	/// Every field must stay an int. Str_2_Row parses each saved column with int.Parse, and both
	/// directions use the fields in name order. Adding, renaming or retyping a field therefore
	/// changes which values older saves load into.
	/// </summary>
	public class clsCarData
	{
		public int nID;
		public int nSpeed;
		public int nAcc;
		public int nLock;
		public int nTrial;
		public int nColor;
		public int nL_Engine;
		public int nL_Turbo;
		public int nL_Gears;
		public int nL_Wheels;
		public int nL_Brake;
		public int nL_Susp;
		public int nSel_Engine;
		public int nSel_Turbo;
		public int nSel_Gears;
		public int nSel_Wheels;
		public int nSel_Brake;
		public int nSel_Susp;
		public int nB_Engine;
		public int nB_Turbo;
		public int nB_Gears;
		public int nB_Wheels;
		public int nB_Brake;
		public int nB_Susp;
		public int nWD_L_Launcher;
		public int nWD_L_Rocket_SRKM_Ground;
		public int nWD_L_Rocket_SRKM_Sky;
		public int nWD_L_Rocket_LRKM_Ground;
		public int nWD_L_Rocket_LRKM_Sky;
		public int nWD_L_Rocket_AntiM_Ground;
		public int nWD_L_Rocket_AntiM_Sky;
		public int nWD_L_Gun;
		public int nWD_L_Mine;
		public int nWD_Sel_Launcher;
		public int nWD_Sel_Rocket_SRKM_Ground;
		public int nWD_Sel_Rocket_SRKM_Sky;
		public int nWD_Sel_Rocket_LRKM_Ground;
		public int nWD_Sel_Rocket_LRKM_Sky;
		public int nWD_Sel_Rocket_AntiM_Ground;
		public int nWD_Sel_Rocket_AntiM_Sky;
		public int nWD_Sel_Gun;
		public int nWD_Sel_Mine;
	}
	/// <summary>
	/// Get_Max_CarDetail_Parts reads nT and nLv here.
	/// </summary>
	public class clsCarDetail
	{
		public ObscuredInt nT;
		public ObscuredInt nLv;
		public ObscuredInt nP;
		public ObscuredInt EnB;
		public ObscuredString strContent;
	}
	public class clsItem
	{
		public int Price;
		public int Quantity;
	}
	public class clsOwner
	{
		public int nRec_Item_Gun_G;
		public int nRec_Item_Speed;
		public int nRec_Item_Missile_SRAM_G;
		public int nRec_Item_Mine;
		public int nRec_Item_Gun_S;
		public int nRec_Item_Missile_SRAM_S;
		public int nRec_Item_Missile_LRCM_G;
		public int nRec_Item_Missile_LRCM_S;
		public int nRec_Item_Missile_AMM_G;
		public int nRec_Item_Missile_AMM_S;
	}
	public class clsScene
	{
		public string strLoadScene;
		public string PosMapName;
		public float PosMapSize;
		public string NPC_Car;
		public string Car_LineID;
		public int AntiSODir;
		public string PrizeType0;
		public string PrizeType1;
		public string PrizeType2;
		public int Price;
		public string Price_PLAY;
		public string PriceT0;
		public string PriceT1;
		public int EnB;
	}
	/// <summary>
	/// Saved and restored like clsCarData, so the same rule applies: only int fields, in name
	/// order.
	/// </summary>
	public class clsSceneData
	{
		public int nID;
		public int nLock;
		public int nRank;
		public int nTrial;
		public int nScore2;
		public int nScore3;
	}
	/// <summary>
	/// Rows are keyed by the triple nTop, nChild, nSeq; Get_WeaponDetail returns the first row that
	/// matches.
	/// </summary>
	public class clsWeaponDetail
	{
		public int nTop;
		public int nChild;
		public int nSeq;
		public int nPrice;
		public string strModel;
		public string strContent;
	}
	/// <summary>
	/// OpenGameURL chooses one of the three links by platform ID.
	/// </summary>
	public class clsGameURL
	{
		public int nType;
		public string strGP;
		public string strIOS;
		public string strAMZ;
	}

	/// <summary>
	/// Set true as the last step of the static constructor, after tables and save are both loaded.
	/// </summary>
	public static bool g_bLoad_Done;
	public static int g_n_PlatformID;
	public static int g_nSel_PlatformID;
	public static bool g_b_Hide_FB_Button;
	public static bool g_b_Hide_Ranking;
	public static bool g_b_Hide_Game_FB;
	public static bool g_b_Hide_Game_IAP;
	/// <summary>
	/// True after loading when there is no save file, or the save has an empty Lang value.
	/// </summary>
	public static bool g_b_req_lang_sel;
	/// <summary>
	/// Data_Int_set_To raises this, and GV_Load clears it again, so only progress applied after
	/// startup leaves it raised.
	/// </summary>
	public static bool g_b_Req_Money_Label_Update;
	public static bool g_b_FrontFB_Sharing;
	public static string g_str_Lang = "ENG";
	/// <summary>
	/// Built in the static constructor from the device model, graphics device name and graphics
	/// vendor, joined with no separator.
	/// </summary>
	public static string g_strUDID = "";
	public static string g_Rec_Name = "";
	public static string g_strFBUserID;
	public static string g_strWIFI_IP_Join = "";
	public static string g_strOnlineRoomName = "";

	public static List<clsBaseIntValue> g_lis_GV_I;
	public static List<clsBaseLongValue> g_lis_GV_LG;
	public static List<clsBaseIntValue> g_lis_BaseValue_I;
	public static List<clsBaseStringValue> g_lis_BaseValue_S;
	public static List<clsCar> g_lis_Car;
	public static List<clsCarData> lis_CarData;
	public static List<clsScene> g_lis_Scene;
	public static List<clsSceneData> lis_SceneData;
	public static List<clsCarDetail> g_lis_cardetail;
	public static List<clsItem> g_lis_Item;
	public static List<clsOwner> g_lis_Owner;

	private static List<clsWeaponDetail> g_lis_WeaponDetail;
	private static List<clsGameURL> g_lis_GameURL;
	private static List<string> g_lis_Snd;
	/// <summary>
	/// Purchase keys of the form "car,top,child,seq", saved as the fifth section of the progress
	/// string.
	/// </summary>
	private static List<string> g_lis_WD_Buy = new List<string>();
	/// <summary>
	/// Created on the first sound that plays.
	/// </summary>
	private static AudioSource g_as_Snd;

	/// <summary>
	/// Combined with Application.persistentDataPath by Get_SavePath.
	/// </summary>
	private static string g_str_SaveFile = "XML_DB.xml";

	static XML_DB()
	{
		// Tables load first because Data_Int_set_To writes into the lists the tables have sized;
		// saved values beyond a table's length are dropped.
		XML_Load_Table();
		g_strUDID = SystemInfo.deviceModel + SystemInfo.graphicsDeviceName + SystemInfo.graphicsDeviceVendor;
		// The flag becomes true when GV_Load finds no usable save.
		g_b_req_lang_sel = !GV_Load();
		g_bLoad_Done = true;
	}

	//------------------------------------------------------------------ tables
	private static XmlElement XML_Root(string strName)
	{
		// The asset path is "xml/" plus the table name, with no extension.
		TextAsset ta = (TextAsset)Resources.Load("xml/" + strName, typeof(TextAsset));
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(ta.text);
		return doc.DocumentElement;
	}

	private static List<XmlElement> XML_Rows(string strName)
	{
		List<XmlElement> lis = new List<XmlElement>();
		// Only element children are kept, so whitespace, comments and other node kinds never
		// become rows.
		foreach(XmlNode node in XML_Root(strName).ChildNodes)
		{
			if(node is XmlElement)
				lis.Add((XmlElement)node);
		}
		return lis;
	}

	/// <summary>
	/// Numbers are parsed with the invariant culture, so "1.5" reads the same on every device. Any
	/// other field type receives the raw string, which suits the string fields.
	/// </summary>
	private static object Str_2_Field(Type type, string str)
	{
		if(type == typeof(int)) return int.Parse(str, CultureInfo.InvariantCulture);
		if(type == typeof(long)) return long.Parse(str, CultureInfo.InvariantCulture);
		if(type == typeof(float)) return float.Parse(str, CultureInfo.InvariantCulture);
		if(type == typeof(ObscuredInt)) return (ObscuredInt)int.Parse(str, CultureInfo.InvariantCulture);
		if(type == typeof(ObscuredString)) return (ObscuredString)str;
		return str;
	}

	// one row per element, attribute names = field names
	private static List<T> XML_Load_List<T>(string strName) where T : new()
	{
		List<T> lis = new List<T>();
		foreach(XmlElement e in XML_Rows(strName))
		{
			T row = new T();
			// Attributes with no matching public field are ignored, and fields with no attribute
			// keep their defaults. GetField matches the name case-sensitively.
			foreach(XmlAttribute att in e.Attributes)
			{
				FieldInfo fi = typeof(T).GetField(att.Name);
				if(fi != null)
					fi.SetValue(row, Str_2_Field(fi.FieldType, att.Value));
			}
			lis.Add(row);
		}
		return lis;
	}

	// <V ID="n" Value=".."/> rows, filled by ID, gaps left empty
	private static List<string> XML_Load_Values(string strName)
	{
		List<string> lis = new List<string>();
		foreach(XmlElement e in XML_Rows(strName))
		{
			// Each row's ID picks its slot. The list is padded with empty strings up to that slot,
			// so IDs 0 and 3 give ["a", "", "", "d"]. If an ID repeats, the later row wins.
			int nID = int.Parse(e.GetAttribute("ID"));
			while(lis.Count <= nID) lis.Add("");
			lis[nID] = e.GetAttribute("Value");
		}
		return lis;
	}

	private static List<clsBaseIntValue> Str_2_IntValue(List<string> lisIn)
	{
		List<clsBaseIntValue> lis = new List<clsBaseIntValue>();
		foreach(string s in lisIn)
		{
			clsBaseIntValue v = new clsBaseIntValue();
			// Empty slots, including padding gaps, become 0.
			v.nValue = s == "" ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
			lis.Add(v);
		}
		return lis;
	}

	private static void XML_Load_Table()
	{
		g_lis_GV_I = Str_2_IntValue(XML_Load_Values("GV_I"));
		g_lis_BaseValue_I = Str_2_IntValue(XML_Load_Values("BaseValue_I"));

		// Same as the int tables, but parsed to long; gaps become 0.
		g_lis_GV_LG = new List<clsBaseLongValue>();
		foreach(string s in XML_Load_Values("GV_LG"))
		{
			clsBaseLongValue v = new clsBaseLongValue();
			v.lValue = s == "" ? 0 : long.Parse(s, CultureInfo.InvariantCulture);
			g_lis_GV_LG.Add(v);
		}

		// Strings are kept as they are, and gaps stay "".
		g_lis_BaseValue_S = new List<clsBaseStringValue>();
		foreach(string s in XML_Load_Values("BaseValue_S"))
		{
			clsBaseStringValue v = new clsBaseStringValue();
			v.sValue = s;
			g_lis_BaseValue_S.Add(v);
		}

		g_lis_Car = XML_Load_List<clsCar>("Car");
		g_lis_Scene = XML_Load_List<clsScene>("Scene");
		g_lis_cardetail = XML_Load_List<clsCarDetail>("CarDetail");
		g_lis_WeaponDetail = XML_Load_List<clsWeaponDetail>("WeaponDetail");
		g_lis_Item = XML_Load_List<clsItem>("Item");
		g_lis_GameURL = XML_Load_List<clsGameURL>("GameURL");

		g_lis_Snd = new List<string>();
		foreach(XmlElement e in XML_Rows("Snd_UI"))
			g_lis_Snd.Add(e.GetAttribute("NAME"));

		g_lis_Owner = new List<clsOwner>();
		// A single default owner row with every counter at 0.
		g_lis_Owner.Add(new clsOwner());

		lis_CarData = new List<clsCarData>();
		// Rows are read again because clsCar has no nSpeed or nAcc fields. Row i pairs with
		// g_lis_Car[i] because both come from the same element order.
		List<XmlElement> lisCarRows = XML_Rows("Car");
		for(int i = 0; i < g_lis_Car.Count; i++)
		{
			clsCarData cd = new clsCarData();
			cd.nID = i;
			// Defaults before any save is applied: car 0 unlocked and the others locked, one trial
			// each, colour -1.
			cd.nLock = i == 0 ? 0 : 1;
			cd.nTrial = 1;
			cd.nColor = -1;
			cd.nSpeed = int.Parse(lisCarRows[i].GetAttribute("nSpeed"));
			cd.nAcc = int.Parse(lisCarRows[i].GetAttribute("nAcc"));
			lis_CarData.Add(cd);
		}

		lis_SceneData = new List<clsSceneData>();
		for(int i = 0; i < g_lis_Scene.Count; i++)
		{
			clsSceneData sd = new clsSceneData();
			sd.nID = i;
			// Track 0 unlocked and the others locked; rank starts at 4.
			sd.nLock = i == 0 ? 0 : 1;
			sd.nRank = 4;
			sd.nTrial = 1;
			lis_SceneData.Add(sd);
		}
	}

	//------------------------------------------------------------------ progress
	private static FieldInfo[] Get_Fields(Type type)
	{
		// The fields are sorted by ordinal name so the column order is the same on every run. For
		// clsSceneData the order is nID, nLock, nRank, nScore2, nScore3, nTrial.
		FieldInfo[] arr = type.GetFields();
		Array.Sort(arr, delegate(FieldInfo a, FieldInfo b) { return string.CompareOrdinal(a.Name, b.Name); });
		return arr;
	}

	private static string Row_2_Str(object row)
	{
		// Each row becomes comma-joined values in the sorted field order.
		string[] arr = Array.ConvertAll(Get_Fields(row.GetType()), fi => fi.GetValue(row).ToString());
		return string.Join(",", arr);
	}

	private static void Str_2_Row(object row, string str)
	{
		FieldInfo[] arr = Get_Fields(row.GetType());
		string[] split = str.Split(',');
		// Stops at the shorter of fields and columns. Missing columns keep the current values, and
		// extra columns are ignored.
		for(int i = 0; i < arr.Length && i < split.Length; i++)
			arr[i].SetValue(row, int.Parse(split[i]));
	}

	// sections joined by '@': GV_I, GV_LG, cars, tracks, weapon purchases; rows by '/', values by ','
	public static string Data_Int_set_Get()
	{
		List<string> lisGV = new List<string>();
		foreach(clsBaseIntValue v in g_lis_GV_I) lisGV.Add(v.nValue.ToString());
		List<string> lisLG = new List<string>();
		foreach(clsBaseLongValue v in g_lis_GV_LG) lisLG.Add(v.lValue.ToString());
		List<string> lisCar = new List<string>();
		foreach(clsCarData cd in lis_CarData) lisCar.Add(Row_2_Str(cd));
		List<string> lisScene = new List<string>();
		foreach(clsSceneData sd in lis_SceneData) lisScene.Add(Row_2_Str(sd));

		// The result looks like "1,0,…@5,…@carRow/carRow@trackRow/…@2,0,1,3/…". Purchase keys keep
		// their inner commas because sections split on '@' and entries on '/'.
		return string.Join(",", lisGV.ToArray()) + "@" + string.Join(",", lisLG.ToArray()) + "@"
			+ string.Join("/", lisCar.ToArray()) + "@" + string.Join("/", lisScene.ToArray()) + "@"
			+ string.Join("/", g_lis_WD_Buy.ToArray());
	}

	public static void Data_Int_set_To(string strIn)
	{
		string[] split = strIn.Trim().Split('@');
		// Input with fewer than five sections changes nothing at all.
		if(split.Length < 5)
			return;

		string[] arr = split[0].Split(',');
		// In each section, entries past the list's length are dropped and missing entries keep
		// their current values.
		for(int i = 0; i < arr.Length && i < g_lis_GV_I.Count; i++)
			g_lis_GV_I[i].nValue = int.Parse(arr[i]);

		arr = split[1].Split(',');
		for(int i = 0; i < arr.Length && i < g_lis_GV_LG.Count; i++)
			g_lis_GV_LG[i].lValue = long.Parse(arr[i]);

		arr = split[2].Split('/');
		for(int i = 0; i < arr.Length && i < lis_CarData.Count; i++)
			Str_2_Row(lis_CarData[i], arr[i]);

		arr = split[3].Split('/');
		for(int i = 0; i < arr.Length && i < lis_SceneData.Count; i++)
			Str_2_Row(lis_SceneData[i], arr[i]);

		// The purchase list is replaced as a whole. Empty items are skipped, so an empty section
		// leaves no purchases.
		g_lis_WD_Buy.Clear();
		foreach(string s in split[4].Split('/'))
		{
			if(s != "")
				g_lis_WD_Buy.Add(s);
		}

		// Raised so the money labels refresh; GV_Load clears it again during startup.
		g_b_Req_Money_Label_Update = true;
	}

	private static string Get_SavePath()
	{
		return Path.Combine(Application.persistentDataPath, g_str_SaveFile);
	}

	public static void GV_Save()
	{
		XmlDocument doc = new XmlDocument();
		XmlElement root = doc.CreateElement("SAVE");
		root.SetAttribute("Data", Data_Int_set_Get());
		// Null values are written as empty strings, and Lang falls back to "ENG".
		root.SetAttribute("Rec_Name", g_Rec_Name ?? "");
		root.SetAttribute("Lang", g_str_Lang ?? "ENG");
		root.SetAttribute("WIFI_IP_Join", g_strWIFI_IP_Join ?? "");
		root.SetAttribute("OnlineRoomName", g_strOnlineRoomName ?? "");
		doc.AppendChild(root);
		// Overwrites any earlier save file at the same path.
		doc.Save(Get_SavePath());
	}

	// false when there is no save yet (first run)
	private static bool GV_Load()
	{
		string strPath = Get_SavePath();
		if(!File.Exists(strPath))
			return false;

		XmlDocument doc = new XmlDocument();
		doc.Load(strPath);
		XmlElement root = doc.DocumentElement;
		Data_Int_set_To(root.GetAttribute("Data"));
		g_b_Req_Money_Label_Update = false;
		g_Rec_Name = root.GetAttribute("Rec_Name");
		g_strWIFI_IP_Join = root.GetAttribute("WIFI_IP_Join");
		g_strOnlineRoomName = root.GetAttribute("OnlineRoomName");
		// Even when Lang is empty the progress and names are already applied. g_str_Lang keeps its
		// default, and the false result makes the constructor request language selection.
		if(root.GetAttribute("Lang") == "")
			return false;
		g_str_Lang = root.GetAttribute("Lang");
		return true;
	}

	//------------------------------------------------------------------ parts and weapons
	public static int Get_Max_CarDetail_Parts(int nType)
	{
		// Returns the highest level plus one among rows of that type. Levels 0, 1 and 2 give 3; a
		// type with no rows gives 0.
		int nMax = 0;
		foreach(clsCarDetail cd in g_lis_cardetail)
		{
			if(cd.nT == nType && cd.nLv + 1 > nMax)
				nMax = cd.nLv + 1;
		}
		return nMax;
	}

	private static clsWeaponDetail Get_WeaponDetail(int nTop, int nChild, int nSeq)
	{
		// Linear search that returns the first match, or null when none matches.
		foreach(clsWeaponDetail wd in g_lis_WeaponDetail)
		{
			if(wd.nTop == nTop && wd.nChild == nChild && wd.nSeq == nSeq)
				return wd;
		}
		return null;
	}

	public static int Get_WeaponDetail_Item_Size(int nTop, int nChild)
	{
		// Counts the rows sharing nTop and nChild, whatever their nSeq.
		int nSize = 0;
		foreach(clsWeaponDetail wd in g_lis_WeaponDetail)
		{
			if(wd.nTop == nTop && wd.nChild == nChild)
				nSize++;
		}
		return nSize;
	}

	public static int Get_WeaponDetail_Price(int nTop, int nChild, int nSeq)
	{
		clsWeaponDetail wd = Get_WeaponDetail(nTop, nChild, nSeq);
		// A missing row gives price 0 here, and "" in the content and model look-ups below.
		return wd == null ? 0 : wd.nPrice;
	}

	public static string Get_WeaponDetail_Content(int nTop, int nChild, int nSeq)
	{
		clsWeaponDetail wd = Get_WeaponDetail(nTop, nChild, nSeq);
		return wd == null ? "" : wd.strContent;
	}

	public static string Get_WeaponDetail_Model(int nTop, int nChild, int nSeq)
	{
		clsWeaponDetail wd = Get_WeaponDetail(nTop, nChild, nSeq);
		return wd == null ? "" : wd.strModel;
	}

	public static void WeaponDetail_Buy_In(int nCarID, int nTop, int nChild, int nSeq)
	{
		// Adds the key only once, so repeated purchases leave a single entry.
		if(!WeaponDetail_Buy_Check(nCarID, nTop, nChild, nSeq))
			g_lis_WD_Buy.Add(nCarID + "," + nTop + "," + nChild + "," + nSeq);
	}

	public static bool WeaponDetail_Buy_Check(int nCarID, int nTop, int nChild, int nSeq)
	{
		// An exact string match, so the key must be built in the same "car,top,child,seq" form.
		return g_lis_WD_Buy.Contains(nCarID + "," + nTop + "," + nChild + "," + nSeq);
	}

	//------------------------------------------------------------------ misc
	public static string Int_2_Time(int nTime)
	{
		// Counts 6000 units per mm and 100 per ss: 12345 gives mm 2, ss 3, rr 45, formatted
		// "2:03:45".
		int mm = nTime / 6000;
		int ss = (nTime - mm * 6000) / 100;
		int rr = (nTime - mm * 6000 - ss * 100) % 100;
		return string.Format("{0:0}:{1:00}:{2:00}", mm, ss, rr);
	}

	public static void OpenGameURL(int nType, int nPlatformID)
	{
		foreach(clsGameURL gu in g_lis_GameURL)
		{
			if(gu.nType != nType)
				continue;
			string strURL = "";
			// Platform 0 uses strGP, 2 uses strIOS and 4 uses strAMZ; any other ID opens nothing.
			// Every row of the requested type with a non-empty link is opened.
			if(nPlatformID == 0) strURL = gu.strGP;
			else if(nPlatformID == 2) strURL = gu.strIOS;
			else if(nPlatformID == 4) strURL = gu.strAMZ;
			if(!string.IsNullOrEmpty(strURL))
				Application.OpenURL(strURL);
		}
	}

	public static void SndEffect_Play(int nID)
	{
		SndEffect_Play(nID, 1.0f);
	}

	public static void SndEffect_Play(int nID, float fVolume)
	{
		// Plays only when GV_I index 13 holds 1; IDs outside the sound list are ignored.
		if(g_lis_GV_I[13].nValue != 1 || nID < 0 || nID >= g_lis_Snd.Count)
			return;
		if(g_as_Snd == null)
		{
			// Made once and kept across scene loads, so every later call reuses it.
			GameObject gobj = new GameObject("XML_DB_Snd");
			g_as_Snd = (AudioSource)gobj.AddComponent("AudioSource");
			UnityEngine.Object.DontDestroyOnLoad(gobj);
		}
		// Each call swaps in its own clip, so a new sound cuts off the one still playing.
		g_as_Snd.clip = (AudioClip)Resources.Load("snd/" + g_lis_Snd[nID], typeof(AudioClip));
		g_as_Snd.volume = fVolume;
		g_as_Snd.Play();
	}
}
