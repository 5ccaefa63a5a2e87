using UnityEngine;
using iGUI;
using System.IO.Compression;
using GaugeWP;
using UnityEngine.Advertisements;
#if !UNITY_WP8
#pragma warning disable 162, 219, 414
#endif

public partial class iGUICode_World : MonoBehaviour {

    public void button27_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        XML_DB.g_lis_GV_I[55].nValue += 1;
        if ((int)XML_DB.g_lis_GV_I[55].nValue > 3)
            XML_DB.g_lis_GV_I[55].nValue = 1;

        Jet_Quality_Update();

        setup_message_sound_update(true);
    }

    public void button80_ClickUp(iGUIButton caller)
    {

        XML_DB.g_lis_GV_I[17].nValue += 1;
        if ((int)XML_DB.g_lis_GV_I[17].nValue > 2)
            XML_DB.g_lis_GV_I[17].nValue = 0;

        button80.label.text = XML_Get_ITEM_Text("button80", (int)XML_DB.g_lis_GV_I[17].nValue);

        XML_DB.SndEffect_Play(0);
        XML_DB.GV_Save();

    }

    public void button81_ClickUp(iGUIButton caller)
    {
        XML_DB.g_lis_GV_I[16].nValue += 1;
        if ((int)XML_DB.g_lis_GV_I[16].nValue > 1)
            XML_DB.g_lis_GV_I[16].nValue = 0;

        button81.label.text = XML_Get_ITEM_Text("button81", (int)XML_DB.g_lis_GV_I[16].nValue);

        XML_DB.SndEffect_Play(0);
        XML_DB.GV_Save();

    }

    public void button28_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container7.setEnabled(false);
        button29.setEnabled(false);
        button89.setEnabled(false);

        if (g_str_last_page == XML_DB.g_lis_BaseValue_S[129].sValue)
            container2.setEnabled(true);
        else
        {
            container11.setEnabled(true);

            switch ((int)XML_DB.g_lis_GV_I[50].nValue)
            {
            case 1:
                container12.setEnabled(true);
                break;
            case 2:
                container13.setEnabled(true);
                break;
            case 3:
                container14.setEnabled(true);
                break;
            }
        }
    }




    void Fight_Now()
    {
        container23.setEnabled(true);

        XML_DB.g_lis_GV_I[52].nValue = 0;
        XML_DB.g_lis_GV_I[11].nValue = 0;
        XML_DB.GV_Save();

        int nScene = (int)XML_DB.g_lis_GV_I[51].nValue % 16;
        StartCoroutine(NewLevel(nScene + 2));
    }

 

    public void button29_ClickUp(iGUIButton caller)
    {
        welvitra_adv_work.Act_Hide_Banner();

        XML_DB.SndEffect_Play(0);

        container7.setEnabled(false);
        container23.setEnabled(true);

        welvitra_adv_work.Act_Hide_Banner();

        Fight_Now();

    }

    public void button30_ClickUp(iGUIButton caller)
    {

        if (XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nLock == 1)
            return;


        XML_DB.SndEffect_Play(0);

        XML_DB.GV_Save();
        container15.setEnabled(false);
        container2.setEnabled(true);
    }
    

    public void button31_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        g_n_InterAdType = 2;
        label217.label.text=XML_Get_ITEM_Text("label217",0);
        button140.setEnabled(true);

        container15.passive = true;
        container11.passive = true;
        container38.setEnabled(true);

    }

    public void button142_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        label217.label.text=XML_Get_ITEM_Text("label217",0);
        g_n_InterAdType = 5;
        button140.setEnabled(true);
        container15.passive = true;
        container38.setEnabled(true);

    }

    public void button140_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        g_b_Adv_Click_Done = false;
        welvitra_adv_work.Act_Start_InterAd();
        welvitra_adv_work.Act_Show_InterAd();
    }

    public void button141_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container15.passive = false;
        container11.passive = false;
        container38.setEnabled(false);
    }
    





    #region IN APP PURCHASING
    public void button32_ClickUp(iGUIButton caller)
    {
        if(g_nRec_Device_Warn_Level>=2)
        {
            return;
        }
        
        XML_DB.SndEffect_Play(0);

        Update_Label_money_now();

        g_str_AddCoins_PrevMenu=XML_DB.g_lis_BaseValue_S[78].sValue;
        container15.passive = true;
        container21.setEnabled(true);

        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);

        if(!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
    }

    public void button33_ClickUp(iGUIButton caller)
    {
        RTSCam.g_b_AllowRot = true;
        XML_DB.SndEffect_Play(0);
        container2.setEnabled(true);
        container9.setEnabled(false);
        container10.setEnabled(false);
    }

    public void button34_ClickUp(iGUIButton caller)
    {

        if(g_nRec_Device_Warn_Level>=2)
        {
            return;
        }
        XML_DB.SndEffect_Play(0);

        Update_Label_money_now();
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S [121].sValue;

        container9.passive = true;
        container21.setEnabled(true);

        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);

        if(!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
    }

    private void GoogleIAB_Purchase(string _strProductID)
    {

    }

    private void IOS_IAP_Purchase(string _strProductID)
    {

    }

    public void button35_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        if(g_nRec_Device_Warn_Level!=2)
        {
            g_b_AddValueNow=true;
            welvitra_iap_work.Act_Purchase(XML_DB.g_lis_BaseValue_S[128].sValue);
        }

    }
    public void button36_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        if(g_nRec_Device_Warn_Level!=2)
        {
            g_b_AddValueNow=true;
            welvitra_iap_work.Act_Purchase(XML_DB.g_lis_BaseValue_S[127].sValue);
        }

    }
    public void button37_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        if(g_nRec_Device_Warn_Level!=2)
        {
            g_b_AddValueNow=true;
            welvitra_iap_work.Act_Purchase(XML_DB.g_lis_BaseValue_S[126].sValue);
        }

    }
    public void button38_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        if(g_nRec_Device_Warn_Level!=2)
        {
            g_b_AddValueNow=true;
            welvitra_iap_work.Act_Purchase(XML_DB.g_lis_BaseValue_S[125].sValue);
        }
    }
    public void button39_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        if(g_nRec_Device_Warn_Level!=2)
        {
            g_b_AddValueNow=true;
            welvitra_iap_work.Act_Purchase(XML_DB.g_lis_BaseValue_S[124].sValue);
        }

    }
    public void button40_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container21.setEnabled(false);
        if(g_str_AddCoins_PrevMenu==XML_DB.g_lis_BaseValue_S[115].sValue)
        {
			container20.passive=false;
        }
        else if(g_str_AddCoins_PrevMenu==XML_DB.g_lis_BaseValue_S[121].sValue)
        {
           container9.passive=false;
        }
        else if(g_str_AddCoins_PrevMenu==XML_DB.g_lis_BaseValue_S[122].sValue)
        {
            sel_track_show_map();
            container11.passive = false;	
        }
        else if(g_str_AddCoins_PrevMenu==XML_DB.g_lis_BaseValue_S[78].sValue)
        {

            sel_car();
            container15.passive = false;
        }
    }




    void Test_Function()
    {
    
    }
    #endregion


    #region IN GAME

    public void button41_ClickUp(iGUIButton caller)
    {


        XML_DB.SndEffect_Play(0);


        /////////////////
        image203.setEnabled(false);

        XML_DB.g_Rec_Name = textfield1.value;
        if(XML_DB.g_Rec_Name.Length<3 || XML_DB.g_Rec_Name.Length>12)
        {
            return;
        }
        
        Update_Label_money_now();
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
        Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
        
        
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
        Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);

        if(g_n_Rank_Input_Type==0)//全部排名，又包含了car 和 scene 级别
        {
            button41.setEnabled(false);

            StartCoroutine(PostScoreT3((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, (int)XML_DB.g_lis_GV_I[18].nValue,(int)XML_DB.g_lis_GV_I[31].nValue,(int)XML_DB.g_lis_GV_I[33].nValue));
        }
        else if(g_n_Rank_Input_Type==1)
        {
            int nScenes=Get_Scenes_unlock();
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_BaseValue_S[116].sValue, nScenes,(int)XML_DB.g_lis_GV_I[30].nValue));
        }
        else if(g_n_Rank_Input_Type==2)
        {
            int nCars=Get_Cars_unlock();
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_BaseValue_S[117].sValue, nCars,(int)XML_DB.g_lis_GV_I[29].nValue));
        }
        else if(g_n_Rank_Input_Type==3)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_BaseValue_S[118].sValue, (int)XML_DB.g_lis_GV_I[19].nValue,(int)XML_DB.g_lis_GV_I[26].nValue));
        }
        else if(g_n_Rank_Input_Type==4)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_BaseValue_S[119].sValue, (int)XML_DB.g_lis_GV_I[20].nValue,(int)XML_DB.g_lis_GV_I[27].nValue));
        }
        else if(g_n_Rank_Input_Type==5)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, XML_DB.g_lis_BaseValue_S[120].sValue, (int)XML_DB.g_lis_GV_I[21].nValue,(int)XML_DB.g_lis_GV_I[28].nValue));
        }
        else if(g_n_Rank_Input_Type==6)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, "gift", (int)XML_DB.g_lis_GV_I[45].nValue,(int)XML_DB.g_lis_GV_I[46].nValue));
        }
        else if(g_n_Rank_Input_Type==15)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, "multi", (int)XML_DB.g_lis_GV_I[42].nValue,(int)XML_DB.g_lis_GV_I[41].nValue));
        }
        else if(g_n_Rank_Input_Type==25)
        {
            StartCoroutine(PostIndiv((int)XML_DB.g_lis_GV_I[25].nValue, XML_DB.g_Rec_Name, "multiOnline", (int)XML_DB.g_lis_GV_I[69].nValue,(int)XML_DB.g_lis_GV_I[68].nValue));
        }






        /////////////////


        welvitra_adv_work.Act_Show_Banner();
        XML_DB.GV_Save();
    }

    #region RANK LIST
    public void button44_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[24].nValue = 0;//GLOBAL RANK LIST
        Update_Rank_Sel_Type_Image_data();
    }
    public void button45_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[24].nValue = 1;//FRIENDS RANK LIST
        Update_Rank_Sel_Type_Image_data();
    }
    public void button46_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[24].nValue = 2;//MY RANKING LIST
        Update_Rank_Sel_Type_Image_data();
    }

    public void button47_ClickUp(iGUIButton caller)//-
    {
        button48.setEnabled(true);
        dropDownList1.selectedIndex--;
        if(dropDownList1.selectedIndex<0)
        {
            dropDownList1.selectedIndex=0;
            button47.setEnabled(false);
        }

        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
    }
    public void button48_ClickUp(iGUIButton caller)//+
    {
        button47.setEnabled(true);
        dropDownList1.selectedIndex++;

        if(dropDownList1.selectedIndex>17)
        {
            button48.setEnabled(false);
            dropDownList1.selectedIndex=17;
        }

        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
    }
    public void button49_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
    }


    public void button58_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[24].nValue = 6;//VIEW ME IN RANKING LIST
        Update_Rank_Sel_Type_Image_data();
    }
    public void button59_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[24].nValue = 7;//SEND A MESSAGE TO ME
        Update_Rank_Sel_Type_Image_data();
    }
    #endregion



    public void button42_ClickUp(iGUIButton caller)
    {
        RTSCam.g_b_AllowRot=true;
        XML_DB.SndEffect_Play(0);
        container20.setEnabled(false);
        container2.setEnabled(true);
    }

    


    public void button43_ClickUp(iGUIButton caller)
    {

        if(g_nRec_Device_Warn_Level>=2)
        {
            return;
        }
        
        XML_DB.SndEffect_Play(0);

        Update_Label_money_now();

        g_str_AddCoins_PrevMenu=XML_DB.g_lis_BaseValue_S[115].sValue;

        container20.passive = true;
        container21.setEnabled(true);

        button35.passive = false;
        button36.passive = false;
        button37.passive = false;
        button38.passive = false;
        button39.passive = false;
        label125.setEnabled(false);

        if(!g_b_BillReady)
        {
            button35.passive = true;
            button36.passive = true;
            button37.passive = true;
            button38.passive = true;
            button39.passive = true;
            label125.setEnabled(true);
        }
    }

    #endregion
    #region shop
    public void button50_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container10.setEnabled(true);
        setup_shop_item_detail_show(0);
    }
    public void button51_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container10.setEnabled(true);
        setup_shop_item_detail_show(1);
    }
    public void button52_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container10.setEnabled(true);
        setup_shop_item_detail_show(2);
    }
    public void button53_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        container10.setEnabled(true);
        setup_shop_item_detail_show(3);
    }
    public void button54_ClickUp(iGUIButton caller)
    {

        XML_DB.SndEffect_Play(0);
        Shop_Buy_Item();
        container9.passive = false;
        container10.setEnabled(false);
    }
    public void button55_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        container9.passive = false;
        container10.setEnabled(false);
    }
    #endregion


    #region SETTING
    public void button56_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);

        XML_DB.g_lis_GV_I[34].nValue += 1;
        if ((int)XML_DB.g_lis_GV_I[34].nValue > 1)
            XML_DB.g_lis_GV_I[34].nValue = 0;

        setup_message_sound_update(true);
    }

    public void button57_ClickUp(iGUIButton caller)
    {
        g_b_Adv_Click_Down = false;

        XML_DB.SndEffect_Play(0);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            button57.label.text = XML_Get_ITEM_Text("button57", 1);
            return;
        }
        button57.label.text = XML_Get_ITEM_Text("button57", 0);
        welvitra_fb_work.Act_Send_App_Request();
    }
    #endregion

    private void Change_Drop_Down_List_Text()
    {
        for (int i=0;i<18;i++)
        {
            dropDownList1.options[i].text=XML_Get_ITEM_Text("DDL_T_1",i);
        }
    }
    void DropDownList_TriggerAction()
    {
        switch (dropDownList1.selectedIndex)
        {
        case 0:
            XML_DB.g_lis_GV_I[24].nValue = 8;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 1:
            XML_DB.g_lis_GV_I[24].nValue = 9;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 2:
            XML_DB.g_lis_GV_I[24].nValue = 10;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 3:
            XML_DB.g_lis_GV_I[24].nValue = 11;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 4:
            XML_DB.g_lis_GV_I[24].nValue = 12;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 5:
            XML_DB.g_lis_GV_I[24].nValue = 2;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 6:
            XML_DB.g_lis_GV_I[24].nValue = 13;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 7:
            XML_DB.g_lis_GV_I[24].nValue = 15;
            Update_Rank_Sel_Type_Image_data();
            print ("tyyyy 15");
            break;
        case 8:
            XML_DB.g_lis_GV_I[24].nValue = 17;
            Update_Rank_Sel_Type_Image_data();
            print ("tyyyy 17");
            break;
        case 9:
            XML_DB.g_lis_GV_I[24].nValue = 5;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 10:
            XML_DB.g_lis_GV_I[24].nValue = 6;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 11:
            XML_DB.g_lis_GV_I[24].nValue = 7;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 12:
            XML_DB.g_lis_GV_I[24].nValue = 4;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 13:
            XML_DB.g_lis_GV_I[24].nValue = 3;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 14:
            XML_DB.g_lis_GV_I[24].nValue = 1;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 15:
            XML_DB.g_lis_GV_I[24].nValue = 14;
            Update_Rank_Sel_Type_Image_data();
            break;
        case 16:
            XML_DB.g_lis_GV_I[24].nValue = 16;
            Update_Rank_Sel_Type_Image_data();
            print ("tyyyy 16");
            break;
        case 17:
            XML_DB.g_lis_GV_I[24].nValue = 18;
            Update_Rank_Sel_Type_Image_data();
            print ("tyyyy 18");
            break;
        }
    }
    void RankSelType_2_DropDownList()
    {
        switch ((int)XML_DB.g_lis_GV_I[24].nValue)
        {
        case 0:
            break;
        case 1:
            dropDownList1.selectedIndex = 14;
            break;
        case 2:
            dropDownList1.selectedIndex = 5;
            break;
        case 3:
            dropDownList1.selectedIndex = 13;
            break;
        case 4:
            dropDownList1.selectedIndex = 12;
            break;
        case 5:
            dropDownList1.selectedIndex = 9;
            break;
        case 6:
            dropDownList1.selectedIndex = 10;
            break;
        case 7:
            dropDownList1.selectedIndex = 11;
            break;
        case 8:
            dropDownList1.selectedIndex = 0;
            break;
        case 9:
            dropDownList1.selectedIndex = 1;
            break;
        case 10:
            dropDownList1.selectedIndex = 2;
            break;
        case 11:
            dropDownList1.selectedIndex = 3;
            break;
        case 12:
            dropDownList1.selectedIndex = 4;
            break;
        case 13:
            dropDownList1.selectedIndex = 6;
            break;
        case 14:
            dropDownList1.selectedIndex = 15;
            break;
        case 15:
            dropDownList1.selectedIndex = 7;
            break;
        case 16:
            dropDownList1.selectedIndex = 16;
            break;
        case 17:
            dropDownList1.selectedIndex = 8;
            break;
        case 18:
            dropDownList1.selectedIndex = 17;
            break;
        }
    }

    public void dropDownList1_ValueChange(iGUIDropDownList caller)
    {
        XML_DB.SndEffect_Play(0);
        DropDownList_TriggerAction();
    }

    public void button60_ClickUp(iGUIButton caller)
    {
        XML_DB.SndEffect_Play(0);
        if (g_n_ForceClose == 2)
        {
            Application.Quit();
            return;
        }
        if (g_str_Version_Status == "upgrade")
        {
            Application.Quit();
        }
        else
        {
            Set_All_Container_Passive(false);
            container24.setEnabled(false);
            welvitra_adv_work.Act_Show_Banner();
        }
    }
    #region First PAGE
    public void image40_Click(iGUIImage caller)
    {
    }
    public void image41_Click(iGUIImage caller)
    {
    }

	void Select_Flag_Lang(string _strLang)
	{
		image43.setOpacity(0.35f);
		image44.setOpacity(0.35f);
		image45.setOpacity(0.35f);
		image46.setOpacity(0.35f);
		image47.setOpacity(0.35f);
		image50.setOpacity(0.35f);
		image70.setOpacity(0.35f);
		image75.setOpacity(0.35f);
		image76.setOpacity(0.35f);

		g_str_Lang = _strLang;

		switch (_strLang)
		{
		case "ENG":
			image43.setOpacity(1f);
			break;
		case "RUS":
			image44.setOpacity(1f);
			break;
		case "THAI":
			image45.setOpacity(1f);
			break;
		case "IND":
			image46.setOpacity(1f);
			break;
		case "BIG5":
			image47.setOpacity(1f);
			break;
		case "GB":
			image50.setOpacity(1f);
			break;
		case "SPA":
			image70.setOpacity(1f);
			break;
		case "KOR":
			image75.setOpacity(1f);
			break;
		case "JAP":
			image76.setOpacity(1f);
			break;
		}
		
		XML_DB.g_str_Lang = _strLang;
		Language_Update();
		AddCoins_Label_Update();
		
	}


    public void image43_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("ENG");
    }

    public void image44_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("RUS");
    }

    public void image45_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("THAI");
    }

    public void image46_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("IND");
    }

    public void image47_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("BIG5");
    }

    public void image50_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("GB");
    }

    public void image70_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("SPA");
    }

    public void image75_Click(iGUIImage caller)
    {
        XML_DB.SndEffect_Play(0);
		Select_Flag_Lang ("KOR");
    }
    #endregion
}
