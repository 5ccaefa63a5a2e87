using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class XML_DB
{
	public static string Data_Int_set_Get() { throw new System.NotImplementedException(); }
	public static void Data_Int_set_To(string strIn) { }
	public static void GV_Save() { }
	public static int Get_Max_CarDetail_Parts(int nType) { throw new System.NotImplementedException(); }
	public static string Get_WeaponDetail_Content(int nTop, int nChild, int nSeq) { throw new System.NotImplementedException(); }
	public static int Get_WeaponDetail_Item_Size(int nTop, int nChild) { throw new System.NotImplementedException(); }
	public static string Get_WeaponDetail_Model(int nTop, int nChild, int nSeq) { throw new System.NotImplementedException(); }
	public static int Get_WeaponDetail_Price(int nTop, int nChild, int nSeq) { throw new System.NotImplementedException(); }
	public static string Int_2_Time(int nTime) { throw new System.NotImplementedException(); }
	public static void OpenGameURL(int nType, int nPlatformID) { }
	public static void SndEffect_Play(int nID) { }
	public static void SndEffect_Play(int nID, float fVolume) { }
	public static bool WeaponDetail_Buy_Check(int nCarID, int nTop, int nChild, int nSeq) { throw new System.NotImplementedException(); }
	public static void WeaponDetail_Buy_In(int nCarID, int nTop, int nChild, int nSeq) { }
	public static string g_Rec_Name;
	public static bool g_bLoad_Done;
	public static bool g_b_FrontFB_Sharing;
	public static bool g_b_Hide_FB_Button;
	public static bool g_b_Hide_Game_FB;
	public static bool g_b_Hide_Game_IAP;
	public static bool g_b_Hide_Ranking;
	public static bool g_b_Req_Money_Label_Update;
	public static bool g_b_req_lang_sel;
	public static List<XML_DB.clsBaseIntValue> g_lis_BaseValue_I;
	public static List<XML_DB.clsBaseStringValue> g_lis_BaseValue_S;
	public static List<XML_DB.clsCar> g_lis_Car;
	public static List<XML_DB.clsBaseIntValue> g_lis_GV_I;
	public static List<XML_DB.clsBaseLongValue> g_lis_GV_LG;
	public static List<XML_DB.clsItem> g_lis_Item;
	public static List<XML_DB.clsOwner> g_lis_Owner;
	public static List<XML_DB.clsScene> g_lis_Scene;
	public static List<XML_DB.clsCarDetail> g_lis_cardetail;
	public static int g_nSel_PlatformID;
	public static int g_n_PlatformID;
	public static string g_strFBUserID;
	public static string g_strOnlineRoomName;
	public static string g_strUDID;
	public static string g_strWIFI_IP_Join;
	public static string g_str_Lang;
	public static List<XML_DB.clsCarData> lis_CarData;
	public static List<XML_DB.clsSceneData> lis_SceneData;
	public enum BASE_VALUE_I
	{
		g_nItem_Alpha, g_nItem_Betha, g_nItem_Epsilon, g_nItem_Gamma, g_nItem_Kappa, g_nItem_Lamda, g_nItem_Omega, g_nItem_Yota, g_nItem_Zeta
	}
	public enum BASE_VALUE_S
	{
		PurchaseOnedollar_Cafe24_OrderID_Is_Pre, PurchaseOnedollar_Code, Purchase_BodyCat_Code_2000, Purchase_BodyCat_Code_5000
	}
	public enum CELL_VALUE_I
	{
		g_nCarSelected, g_nCurProgress, g_nItem_Gun, g_nItem_Gun_S, g_nItem_Mine, g_nItem_Missile, g_nItem_Missile_AMM_G, g_nItem_Missile_AMM_S, g_nItem_Missile_LRCM_G, g_nItem_Missile_LRCM_S, g_nItem_Missile_SRAM_S, g_nItem_Speed
	}
	public class clsBaseIntValue
	{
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
	public class clsCar
	{
		public int Control;
		public int EnB;
		public string PreFabName;
		public int Price;
		public string PriceT0;
		public string PriceT1;
		public string Price_PLAY;
		public int nArmor;
		public int nColor;
		public string nam_big5;
		public string nam_eng;
		public string nam_gb;
		public string strColor_P;
	}
	public class clsCarData
	{
		public int nAcc;
		public int nB_Brake;
		public int nB_Engine;
		public int nB_Gears;
		public int nB_Susp;
		public int nB_Turbo;
		public int nB_Wheels;
		public int nColor;
		public int nID;
		public int nL_Brake;
		public int nL_Engine;
		public int nL_Gears;
		public int nL_Susp;
		public int nL_Turbo;
		public int nL_Wheels;
		public int nLock;
		public int nSel_Brake;
		public int nSel_Engine;
		public int nSel_Gears;
		public int nSel_Susp;
		public int nSel_Turbo;
		public int nSel_Wheels;
		public int nSpeed;
		public int nTrial;
		public int nWD_L_Gun;
		public int nWD_L_Launcher;
		public int nWD_L_Mine;
		public int nWD_L_Rocket_AntiM_Ground;
		public int nWD_L_Rocket_AntiM_Sky;
		public int nWD_L_Rocket_LRKM_Ground;
		public int nWD_L_Rocket_LRKM_Sky;
		public int nWD_L_Rocket_SRKM_Ground;
		public int nWD_L_Rocket_SRKM_Sky;
		public int nWD_Sel_Gun;
		public int nWD_Sel_Launcher;
		public int nWD_Sel_Mine;
		public int nWD_Sel_Rocket_AntiM_Ground;
		public int nWD_Sel_Rocket_AntiM_Sky;
		public int nWD_Sel_Rocket_LRKM_Ground;
		public int nWD_Sel_Rocket_LRKM_Sky;
		public int nWD_Sel_Rocket_SRKM_Ground;
		public int nWD_Sel_Rocket_SRKM_Sky;
	}
	public class clsCarDetail
	{
		public ObscuredInt EnB;
		public ObscuredInt nLv;
		public ObscuredInt nP;
		public ObscuredInt nT;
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
		public int nRec_Item_Gun_S;
		public int nRec_Item_Mine;
		public int nRec_Item_Missile_AMM_G;
		public int nRec_Item_Missile_AMM_S;
		public int nRec_Item_Missile_LRCM_G;
		public int nRec_Item_Missile_LRCM_S;
		public int nRec_Item_Missile_SRAM_G;
		public int nRec_Item_Missile_SRAM_S;
		public int nRec_Item_Speed;
	}
	public class clsScene
	{
		public int AntiSODir;
		public string Car_LineID;
		public int EnB;
		public string NPC_Car;
		public string PosMapName;
		public float PosMapSize;
		public int Price;
		public string PriceT0;
		public string PriceT1;
		public string Price_PLAY;
		public string PrizeType0;
		public string PrizeType1;
		public string PrizeType2;
		public string strLoadScene;
	}
	public class clsSceneData
	{
		public int nID;
		public int nLock;
		public int nRank;
		public int nScore2;
		public int nScore3;
		public int nTrial;
	}
	public enum SND_LIST
	{
		btn_1_sawtooth
	}
}
