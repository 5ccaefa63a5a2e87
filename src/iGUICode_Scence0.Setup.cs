/*
 * Prepares a scene before racing. InitG reads saved values into the HUD and control state, and
 * allocates the seven-slot car arrays. Create_Cars fills those arrays by spawning the player and
 * computer cars at tagged spawn points, and gives each car its stats, weapons, items and starting
 * line. Add_LabBtn_To_Bank registers the scene's labels and buttons into two lists. Settings
 * mostly come from the integer value list, keyed by slot. The game mode in slot 50 decides the car
 * count, lap count and HUD layout.
 */
using UnityEngine;
using System;

using System.Text; // 文字編碼
using System.Xml; // XML

using iGUI; // iGUI

public partial class iGUICode_Scence0 : MonoBehaviour
{
	
#region iGUI_Action
    //==============================================//
	void Create_Cars()  //每載入一個新場景就會呼叫的地方
	{
        // 物體 更新Shader
        UpdateSceneObject_Shader();

        // Networked modes spawn no cars here. Only the shader update above runs for them.
        if ((int)XML_DB.g_lis_GV_I[50].nValue >= 10)
        {
            return; //不做Car生成
        }

        // 狀態 Init GV_11 變成 0 前鏡頭
        XML_DB.g_lis_GV_I[11].nValue = 0; // nowcamera


        // 物體 Init 按鈕改成前鏡頭
        this.image3.opacity = 1f;
        // The front-view icon is shown fully opaque at full scale, and the rear one dimmed and
        // shrunk, to match the view slot reset to front just above.
        this.image44.opacity = 0.5f;
        this.image3.setScale(1f);
        this.image44.setScale(0.8f);
        this.image3.image = Resources.Load("game/view_front_3") as Texture;
        this.image44.image = Resources.Load("game/view_rear_3") as Texture;


        GameObject go;
        int iGO_CarSel;
        int i0;
        string[] strNPC_CarIDs, strLineIDs;

        int SelSceneID = gDat_Battle.g_s_nSceneID;

        int nCarTemp = 0;
        // The car count starts at 6. Mode 2 uses 1 car, mode 3 uses 2, and auto-run uses 2. Race
        // mode then sets it by scene, overriding auto-run for scenes 0–7.
        g_nTotalCar = 6;

        if ((int)XML_DB.g_lis_GV_I[50].nValue == 2)  g_nTotalCar = 1;
        else if ((int)XML_DB.g_lis_GV_I[50].nValue == 3) g_nTotalCar = 2;

        if (g_b_AutoRun) g_nTotalCar = 2; //自跑模式

        // Scenes 0–1 get 4 cars, 2–3 get 5, and 4–7 get 6. Other scene IDs keep the earlier count.
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 1)
        {
            switch (gDat_Battle.g_s_nSceneID)
            {
                case 0: g_nTotalCar = 4; break;
                case 1: g_nTotalCar = 4; break;
                case 2: g_nTotalCar = 5; break;
                case 3: g_nTotalCar = 5; break;
                case 4: g_nTotalCar = 6; break;
                case 5: g_nTotalCar = 6; break;
                case 6: g_nTotalCar = 6; break;
                case 7: g_nTotalCar = 6; break;
            }
        }
        // Cars are only spawned for a scene ID within the scene table.
        if (SelSceneID >= 0 && SelSceneID < XML_DB.g_lis_Scene.Count)
        {
            for (i0 = 0; i0 < g_nTotalCar; i0++)
            {
                //產生Player
                go = GameObject.FindWithTag("Pos" + i0.ToString());
                // Car i0 normally spawns at the object tagged "Pos" + i0. Mode 2's single car and
                // mode 3's opponent both use Pos5 instead.
                if ((int)XML_DB.g_lis_GV_I[50].nValue == 2) go = GameObject.FindWithTag("Pos5");
                if ((int)XML_DB.g_lis_GV_I[50].nValue == 3 && i0 == 1) go = GameObject.FindWithTag("Pos5");


                Vector3 cPos = go.transform.position;
                // Only the spawn point's yaw is kept, so cars start level.
                Vector3 cRot = new Vector3(0.0f, go.transform.eulerAngles.y, 0.0f);
                Quaternion cQua = Quaternion.Euler(cRot);

                string strTemp;
                cPos.y += 1.0f; // 生出後升高一個單位 再降下來 防止不小心生在地板內

                // Opponent i0 takes entry i0 − 1 of the underscore-joined car ID list. For
                // "3_5_2", car 2 gets car 5. The player (car 0) uses g_nCarSel.
                strNPC_CarIDs = XML_DB.g_lis_Scene[SelSceneID].NPC_Car.Split('_'); //1號跟2號對手的車ID
                if (i0 == 0) iGO_CarSel = g_nCarSel;
                else
                {
                    strTemp = strNPC_CarIDs[i0 - 1];
                    nCarTemp = int.Parse(strTemp);
                    // In mode 3 the opponent is scene ID + 1, clamped to the last car in the car
                    // table.
                    if ((int)XML_DB.g_lis_GV_I[50].nValue == 3)
                    {
                        nCarTemp = gDat_Battle.g_s_nSceneID + 1;
                        if (nCarTemp >= XML_DB.g_lis_Car.Count) nCarTemp = XML_DB.g_lis_Car.Count - 1;
                    }
                    iGO_CarSel = nCarTemp;
                }
                GameObject objCarPrefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[iGO_CarSel].PreFabName, typeof(GameObject)) as GameObject;
                gobjs_Car[i0] = Instantiate(objCarPrefab, cPos, cQua) as GameObject;
                // Appending "ID" + index + "_" gives each spawned instance a distinct name.
                gobjs_Car[i0].name = gobjs_Car[i0].name + "ID" + i0.ToString() + "_";

                Opt_Reflect[] reflects = gobjs_Car[i0].GetComponentsInChildren<Opt_Reflect>();
                foreach (Opt_Reflect opt in reflects)
                {
                    //簡化
                    opt.ShaderUpdate((int)XML_DB.g_lis_GV_I[55].nValue);
                }
                Xft.XWeaponTrail[] trails = gobjs_Car[i0].GetComponentsInChildren<Xft.XWeaponTrail>();
                foreach (Xft.XWeaponTrail trail in trails)
                {
                    // Trails stay active only when the value in slot 55 is 3. The same value is
                    // passed to every reflection shader.
                    if ((int)XML_DB.g_lis_GV_I[55].nValue != 3) trail.Deactivate();
                }

                JetAI Temp_scpt = gobjs_Car[i0].GetComponent<JetAI>();
                Temp_scpt.g_bClockWise = gDat_Battle.g_st_bClockWise;
                Temp_scpt.Set_Init_Rot(go.transform.eulerAngles.y);

                Temp_scpt.g_n_Car_Sel = iGO_CarSel;
                Temp_scpt.nLine = i0;


                // Every car starts without player control. Only car 0 gets it back further down,
                // and only when auto-run is off.
                Temp_scpt.g_bPlayerControl = false; // 先設定讓其他不會動
                Temp_scpt.g_nSet_SW_Snd = (int)XML_DB.g_lis_GV_I[13].nValue; // 音效開關
                Temp_scpt.g_nSet_SW_Vibra = (int)XML_DB.g_lis_GV_I[15].nValue; // 震動開關

                Temp_scpt.SetCarKit_Sound_Flag((int)XML_DB.g_lis_GV_I[13].nValue); // 音效開關

                
                // Final lap counts: race mode ends at 1 after the scene switch below, mode 2 gets
                // 100, mode 3 gets 6, and auto-run forces 1.
                if ((int)XML_DB.g_lis_GV_I[50].nValue == 1)
                {
                    //比賽模式
                    Temp_scpt.g_nRace_TotalCircle = 3; // 圈數選擇

                    switch (gDat_Battle.g_s_nSceneID)
                    {
                        case 0: Temp_scpt.g_nRace_TotalCircle = 1; break;
                        case 1: Temp_scpt.g_nRace_TotalCircle = 1; break;
                        case 2: Temp_scpt.g_nRace_TotalCircle = 2; break;
                        case 3: Temp_scpt.g_nRace_TotalCircle = 2; break;
                        case 4: Temp_scpt.g_nRace_TotalCircle = 2; break;
                        case 5: Temp_scpt.g_nRace_TotalCircle = 3; break;
                        case 6: Temp_scpt.g_nRace_TotalCircle = 3; break;
                        case 7: Temp_scpt.g_nRace_TotalCircle = 3; break;
                    }

                    Temp_scpt.g_nRace_TotalCircle = 1;//新版不要比圈數

                }
                else if ((int)XML_DB.g_lis_GV_I[50].nValue == 2)
                {
                    //無限飛行模式
                    Temp_scpt.g_nRace_TotalCircle = 100; // 圈數選擇
                }
                else if ((int)XML_DB.g_lis_GV_I[50].nValue == 3)
                {
                    //追逐戰模式
                    Temp_scpt.g_nRace_TotalCircle = 6; // 圈數選擇
                }

                if (g_b_AutoRun) Temp_scpt.g_nRace_TotalCircle = 1; //自跑模式

                Temp_scpt.g_nArmorDefend = XML_DB.g_lis_Car[iGO_CarSel].nArmor; // 這架機體的裝甲值
                Temp_scpt.g_nArmorDefendMax = XML_DB.g_lis_Car[iGO_CarSel].nArmor; // 這架機體的裝甲最大值

                if (i0 == 0) //選擇玩的車 玩家
                {
                    // g_scpt_PlayerAI is the shortcut the rest of the class uses for the player's
                    // car script.
                    g_scpt_PlayerAI = Temp_scpt; // 連結這個script到原始的script只是方便寫法

                    if (gDat_Battle.g_s_nSceneID >= 16)
                        Temp_scpt.WeaponRot2View((int)XML_DB.g_lis_GV_I[11].nValue);  // 星戰的後面武器造成前後攝影機轉30度問題

                    Temp_scpt.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap; // 加速度軸向交換
                    Temp_scpt.g_PlayerControlType = g_nPlayerControlType;
                    
                    #region POWER系統 直接讀存檔紀錄 
                    //裝備室POWER系統 和 車輛的 POWER系統 分開

                    //ACT2 戰鬥場景的POWER系統 玩家也讀自己的存檔
                    Temp_scpt.g_n_CS0_Color = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor;

                    // The player's parts and weapon levels are read from the saved data of the car
                    // selected in slot 33.
                    Temp_scpt.g_n_CS1_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Engine;
                    Temp_scpt.g_n_CS2_Turbo = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Turbo;
                    Temp_scpt.g_n_CS3_Gear = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Gears;
                    Temp_scpt.g_n_CS4_Wheel = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Wheels;
                    Temp_scpt.g_n_CS5_brake = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Brake;
                    Temp_scpt.g_n_CS6_susp = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Susp;

                    Temp_scpt.g_nWD_L_Launcher = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Launcher;
                    Temp_scpt.g_nWD_L_Rocket_SRKM_Ground = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;
                    Temp_scpt.g_nWD_L_Rocket_SRKM_Sky = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Sky;
                    Temp_scpt.g_nWD_L_Rocket_LRKM_Ground = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Ground;
                    Temp_scpt.g_nWD_L_Rocket_LRKM_Sky = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_LRKM_Sky;
                    Temp_scpt.g_nWD_L_Rocket_AntiM_Ground = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Ground;
                    Temp_scpt.g_nWD_L_Rocket_AntiM_Sky = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_AntiM_Sky;
                    Temp_scpt.g_nWD_L_Gun = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Gun;
                    Temp_scpt.g_nWD_L_Mine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;
                    #endregion

                    // Sensitivity index 0–4 maps to 0.5, 0.75, 1, 1.25 and 1.5. Any other index
                    // leaves the script's default.
                    switch (g_nRec_Sensitive)
                    {
                        case 0:
                            Temp_scpt.g_f_Sensitive = 0.5f;
                            break;
                        case 1:
                            Temp_scpt.g_f_Sensitive = 0.75f;
                            break;
                        case 2:
                            Temp_scpt.g_f_Sensitive = 1f;
                            break;
                        case 3:
                            Temp_scpt.g_f_Sensitive = 1.25f;
                            break;
                        case 4:
                            Temp_scpt.g_f_Sensitive = 1.5f;
                            break;
                    }

                }
                else //其他對手 電腦
                {
                    //POWER 亂數
                    int nCx = 0;
                    // With integer bounds, Range(0, 4) yields 0–3. The clamp only guards the top.
                    nCx = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
                    if (nCx >= 4) nCx = 3;
                    Temp_scpt.g_n_CS0_Color = nCx;
                    Temp_scpt.g_n_CS1_Engine = iGO_CarSel;
                    nCx = 0;
                    int n01;

                    n01 = XML_DB.Get_Max_CarDetail_Parts(2);
                    // Each opponent part level is drawn from 0 up to, but not including, the
                    // largest part index for that type, so computer cars vary from race to race.
                    Temp_scpt.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_Max_CarDetail_Parts(3);
                    Temp_scpt.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_Max_CarDetail_Parts(4);
                    Temp_scpt.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_Max_CarDetail_Parts(5);
                    Temp_scpt.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_Max_CarDetail_Parts(6);
                    Temp_scpt.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));

                    //POWER 亂數 武器

                    /* 0 主武器 Tag:1101
                     * 1 飛彈 Tag:1102
                     * 2 副武器 Tag:1103
                     * 3 阻礙武器 Tag: 1104 
                     */
                    //0 主武器Tag:1101
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(0, 0);
                    Temp_scpt.g_nWD_L_Launcher = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    //1 飛彈 Tag:1102
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 0);
                    Temp_scpt.g_nWD_L_Rocket_SRKM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 1);
                    Temp_scpt.g_nWD_L_Rocket_SRKM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 2);
                    Temp_scpt.g_nWD_L_Rocket_LRKM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 3);
                    Temp_scpt.g_nWD_L_Rocket_LRKM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 4);
                    Temp_scpt.g_nWD_L_Rocket_AntiM_Ground = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(1, 5);
                    Temp_scpt.g_nWD_L_Rocket_AntiM_Sky = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    //副武器 Tag:1103
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(2, 0);
                    Temp_scpt.g_nWD_L_Gun = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                    //阻礙武器Tag:1104 
                    n01 = XML_DB.Get_WeaponDetail_Item_Size(3, 0);
                    Temp_scpt.g_nWD_L_Mine = Mathf.FloorToInt(UnityEngine.Random.Range(nCx, n01));
                }

                // This runs after all part and weapon levels are set, so the derived properties
                // see the final values.
                Temp_scpt.Update_Inside_Property(); // 增加count數值的屬性

                // Armor and control are applied again after Update_Inside_Property, so each car
                // starts with the car table's armor as both its current and maximum value.
                Temp_scpt.g_nArmorDefend = XML_DB.g_lis_Car[iGO_CarSel].nArmor; // 這架機體的裝甲值
                Temp_scpt.g_nArmorDefendMax = XML_DB.g_lis_Car[iGO_CarSel].nArmor; // 這架機體的裝甲最大值
                Temp_scpt.g_nControl = XML_DB.g_lis_Car[iGO_CarSel].Control;
                // Computer cars get large item stocks. The player's counts are replaced below with
                // the saved values from slots 1–10.
                Temp_scpt.g_nItem_Gun = 10000; // Too many 先用最大值
                Temp_scpt.g_nItem_Speed = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Mine = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile_SRAM_S = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile_LRCM_G = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile_LRCM_S = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile_AMM_G = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Missile_AMM_S = 1000; // Too many 先用最大值
                Temp_scpt.g_nItem_Gun_S = 1000; // Too many 先用最大值

                Temp_scpt.g_fRaceTrackLineID = 0;

                Temp_scpt.g_nGameMode = (int)XML_DB.g_lis_GV_I[50].nValue;


                strLineIDs = XML_DB.g_lis_Scene[SelSceneID].Car_LineID.Split('_'); //車子起始線對應表

                strTemp = strLineIDs[i0];
                // The starting line index comes from the scene's underscore-joined list at
                // position i0. It is written both as the track line and as the chase spline
                // position before Init_Set_TargetPos runs.
                Temp_scpt.g_fRaceTrackLineID = float.Parse(strLineIDs[i0]); //這邊會有變2就會不動
                Temp_scpt.flight.g_v2_ChasePointSpline.x = float.Parse(strLineIDs[i0]); //這裡會決定在那個線段上


                ////////////////////// 要在白LINE生成
                Temp_scpt.Init_Set_TargetPos();


/////////////////////////////////////

                Temp_scpt.g_nAntiSODir = XML_DB.g_lis_Scene[SelSceneID].AntiSODir;

                // The turn direction follows the scene's AntiSODir setting. Flying mode is reset
                // to 0 for every car, and then the player's is replaced from slot 34.
                Temp_scpt.flight.g_nTurnDir = XML_DB.g_lis_Scene[SelSceneID].AntiSODir;
                Temp_scpt.flight.g_nFlyingMode = 0;

                if (i0 == 0)
                {
                    this.label64.label.text = Temp_scpt.g_nArmorDefend.ToString();

                    Temp_scpt.g_nItem_Gun = XML_DB.g_lis_GV_I[1].nValue; // Gun

                    Temp_scpt.g_nItem_Speed = XML_DB.g_lis_GV_I[2].nValue; // Speed

                    Temp_scpt.g_nItem_Missile = XML_DB.g_lis_GV_I[3].nValue; // Missile

                    Temp_scpt.g_nItem_Mine = XML_DB.g_lis_GV_I[4].nValue; // Mine 

                    Temp_scpt.g_nItem_Missile_SRAM_S = XML_DB.g_lis_GV_I[5].nValue;

                    Temp_scpt.g_nItem_Missile_LRCM_G = XML_DB.g_lis_GV_I[6].nValue;

                    Temp_scpt.g_nItem_Missile_LRCM_S = XML_DB.g_lis_GV_I[7].nValue;

                    Temp_scpt.g_nItem_Missile_AMM_G = XML_DB.g_lis_GV_I[8].nValue;

                    Temp_scpt.g_nItem_Missile_AMM_S = XML_DB.g_lis_GV_I[9].nValue;

                    Temp_scpt.g_nItem_Gun_S = XML_DB.g_lis_GV_I[10].nValue;

                    Temp_scpt.flight.g_nFlyingMode = (int)XML_DB.g_lis_GV_I[34].nValue;

                    if (g_b_AutoRun) Temp_scpt.g_bPlayerControl = false; //自跑模式
                    else Temp_scpt.g_bPlayerControl = true;

                    Temp_scpt.g_PlayerControlType = g_nPlayerControlType;

                    // The main camera's follow script is pointed at car 0, the player.
                    camfollow camScpt = Camera.main.GetComponent(typeof(camfollow)) as camfollow;
                    camScpt.target = gobjs_Car[0].transform;
                }
            }
        }

        // 場地 一般火箭 不同時發射 很重要
        // 場地 Falt 火箭 不同時發射 很重要
        Check_Missile_Trigger_allow();

    }

    /// <summary>
    /// Registers the scene's labels and buttons into g_lis_igui_lbl and g_lis_igui_btn. Each
    /// widget's list index follows the order of these calls, so inserting one in the middle shifts
    /// every later index.
    /// </summary>
    void Add_LabBtn_To_Bank()
	{
		g_lis_igui_lbl.Add(label1);//iGUI label1
		g_lis_igui_lbl.Add(label2);//iGUI label2
		g_lis_igui_lbl.Add(label3);//iGUI label3
		g_lis_igui_lbl.Add(label4);//iGUI label4
		g_lis_igui_lbl.Add(label5);//iGUI label5
		g_lis_igui_lbl.Add(label6);//iGUI label6
		g_lis_igui_lbl.Add(label7);//iGUI label7
		g_lis_igui_lbl.Add(label8);//iGUI label8
		g_lis_igui_lbl.Add(label9);//iGUI label9
		g_lis_igui_lbl.Add(label10);//iGUI label10
		g_lis_igui_lbl.Add(label11);//iGUI label11
		g_lis_igui_lbl.Add(label12);//iGUI label12
		g_lis_igui_lbl.Add(label13);//iGUI label13
		g_lis_igui_lbl.Add(label14);//iGUI label14
		g_lis_igui_lbl.Add(label15);//iGUI label15
		g_lis_igui_lbl.Add(label16);//iGUI label16
		g_lis_igui_lbl.Add(label17);//iGUI label17
		g_lis_igui_lbl.Add(label18);//iGUI label18
		g_lis_igui_lbl.Add(label19);//iGUI label19
		g_lis_igui_lbl.Add(label20);//iGUI label20
		g_lis_igui_lbl.Add(label21);//iGUI label21
		g_lis_igui_lbl.Add(label22);//iGUI label22
		g_lis_igui_lbl.Add(label23);//iGUI label23
		g_lis_igui_lbl.Add(label24);//iGUI label24
		g_lis_igui_lbl.Add(label25);//iGUI label25
		g_lis_igui_lbl.Add(label26);//iGUI label26
		g_lis_igui_lbl.Add(label27);//iGUI label27
		g_lis_igui_lbl.Add(label29);//iGUI label29
		g_lis_igui_lbl.Add(label30);//iGUI label30
		g_lis_igui_lbl.Add(label31);//iGUI label31
		g_lis_igui_lbl.Add(label32);//iGUI label32
		g_lis_igui_lbl.Add(label51);//iGUI label51
		g_lis_igui_lbl.Add(label52);//iGUI label52
		g_lis_igui_lbl.Add(label53);//iGUI label53
        g_lis_igui_lbl.Add(label54);//iGUI label54
		g_lis_igui_lbl.Add(label55);//iGUI label55
		g_lis_igui_lbl.Add(label56);//iGUI label56
		g_lis_igui_lbl.Add(label57);//iGUI label57
		g_lis_igui_lbl.Add(label58);//iGUI label58
		g_lis_igui_lbl.Add(label59);//iGUI label59
		g_lis_igui_lbl.Add(label60);//iGUI label60
		g_lis_igui_lbl.Add(label61);//iGUI label61
		g_lis_igui_lbl.Add(label62);//iGUI label62
		g_lis_igui_lbl.Add(label63);//iGUI label63
        g_lis_igui_lbl.Add(label65);//iGUI label65
        g_lis_igui_lbl.Add(label66);//iGUI label66
        g_lis_igui_lbl.Add(label67);//iGUI label67
        g_lis_igui_lbl.Add(label68);//iGUI label68

		
        g_lis_igui_btn.Add(button1);//iGUI button1
		g_lis_igui_btn.Add(button2);//iGUI button2
		g_lis_igui_btn.Add(button3);//iGUI button3
		g_lis_igui_btn.Add(button4);//iGUI button4
		g_lis_igui_btn.Add(button5);//iGUI button5
		g_lis_igui_btn.Add(button6);//iGUI button6
		g_lis_igui_btn.Add(button7);//iGUI button7
		g_lis_igui_btn.Add(button8);//iGUI button8
		g_lis_igui_btn.Add(button9);//iGUI button9
		g_lis_igui_btn.Add(button10);//iGUI button10
		g_lis_igui_btn.Add(button11);//iGUI button11
		g_lis_igui_btn.Add(button12);//iGUI button12
		g_lis_igui_btn.Add(button13);//iGUI button13
		g_lis_igui_btn.Add(button14);//iGUI button14
		g_lis_igui_btn.Add(button15);//iGUI button15
		g_lis_igui_btn.Add(button16);//iGUI button16
		g_lis_igui_btn.Add(button17);//iGUI button17
		g_lis_igui_btn.Add(button18);//iGUI button18
		g_lis_igui_btn.Add(button19);//iGUI button19
		g_lis_igui_btn.Add(button20);//iGUI button20
		g_lis_igui_btn.Add(button21);//iGUI button21
		g_lis_igui_btn.Add(button22);//iGUI button22
        g_lis_igui_btn.Add(button29);//iGUI button29
        g_lis_igui_btn.Add(button30);//iGUI button30
        g_lis_igui_btn.Add(button31);//iGUI button31
	}

	/// <summary>
	/// Called from Update when g_bReq_Init is set. It copies the saved car choice and item counts
	/// into fields, sets the control, view and mode-specific HUD, allocates the car arrays, and
	/// fills the item buttons and localized labels.
	/// </summary>
	void InitG()
	{
/////////////////////////////////////////
        g_nCarSel = (int)XML_DB.g_lis_GV_I[33].nValue;

        // The item counts are kept in g_nRec_ fields so the item buttons can display them.
        g_nRec_Item_Mine = XML_DB.g_lis_GV_I[4].nValue; // Item_Mine
        g_nRec_Item_Gun_S = XML_DB.g_lis_GV_I[10].nValue;
        g_nRec_Item_Missile_SRAM_S = XML_DB.g_lis_GV_I[5].nValue;
        g_nRec_Item_Missile_LRCM_G = XML_DB.g_lis_GV_I[6].nValue;
        g_nRec_Item_Missile_LRCM_S = XML_DB.g_lis_GV_I[7].nValue;
        g_nRec_Item_Missile_AMM_G = XML_DB.g_lis_GV_I[8].nValue;
        g_nRec_Item_Missile_AMM_S = XML_DB.g_lis_GV_I[9].nValue;
        
		g_nAntiSlipOut = (int)XML_DB.g_lis_GV_I[34].nValue; // 飛行模式傾斜系統


        // Control type 1 shows one control icon and every other value shows the other.
        // Touch_Disp_Update then refreshes the touch display.
        g_nPlayerControlType = (int)XML_DB.g_lis_GV_I[12].nValue; // 玩家直接遙控到站控
        if (g_nPlayerControlType == 1) this.image37.image = Resources.Load("game/zhongli") as Texture;
        else this.image37.image = Resources.Load("game/chuping") as Texture;
        Touch_Disp_Update();

    /////////////////////////////////////////

        if ((int)XML_DB.g_lis_GV_I[50].nValue == 2) //生存模式 顯示LIFE SCORE
        {
            // Mode 2 shows the Life/Score captions and the armor bar, and hides label1 and images
            // 16–21.
            this.image22.image = Resources.Load("game/TEXT_Life") as Texture;
            this.image23.image = Resources.Load("game/TEXT_Score") as Texture;

            this.progressBar1.setEnabled(true);
            this.progressBar1.value = 500;

            this.label1.setEnabled(false);

            this.image16.setEnabled(false);
            this.image17.setEnabled(false);
            this.image18.setEnabled(false);
            this.image19.setEnabled(false);
            this.image20.setEnabled(false);
            this.image21.setEnabled(false);

        }
        else if ((int)XML_DB.g_lis_GV_I[50].nValue == 3) //追逐戰模式 顯示距離
        {
            // Mode 3 hides images 17–21 and relabels the score caption as distance.
            this.image17.setEnabled(false);
            this.image18.setEnabled(false);
            this.image19.setEnabled(false);
            this.image20.setEnabled(false);
            this.image21.setEnabled(false);

            this.image23.image = Resources.Load("game/TEXT_Distance") as Texture;
        }else if ((int)XML_DB.g_lis_GV_I[50].nValue == 15 || (int)XML_DB.g_lis_GV_I[50].nValue == 20 || (int)XML_DB.g_lis_GV_I[50].nValue == 25) //練習 or 體驗
        {
            // Networked modes 15, 20 and 25 disable button4 and button14.
            this.button4.setEnabled(false);
            this.button14.setEnabled(false);

        }

		
/////////////////////////////////////////

        if ((int)XML_DB.g_lis_GV_I[11].nValue < 10) 
        {
            // View values below 10 highlight the front icon and values from 10 up highlight the
            // rear one. The last digit picks the icon set: 0 → _3, 1 → _1, 2 → _2. For example, 11
            // highlights the rear view with the _1 icons.
            this.image3.opacity = 1f;
            this.image44.opacity = 0.5f;
            this.image3.setScale(1f);
            this.image44.setScale(0.8f);

             if ((int)XML_DB.g_lis_GV_I[11].nValue == 0) 
             {
                 this.image3.image = Resources.Load("game/view_front_3") as Texture;
                 this.image44.image = Resources.Load("game/view_rear_3") as Texture;

             }
             else if ((int)XML_DB.g_lis_GV_I[11].nValue == 1) 
             {
                this.image3.image = Resources.Load("game/view_front_1") as Texture;
                this.image44.image = Resources.Load("game/view_rear_1") as Texture;

             }
             else if ((int)XML_DB.g_lis_GV_I[11].nValue == 2)
             {
                this.image3.image = Resources.Load("game/view_front_2") as Texture;
                this.image44.image = Resources.Load("game/view_rear_2") as Texture;
             }
        }else
        {
            
            this.image3.opacity = 0.5f;
            this.image44.opacity = 1f;
            this.image3.setScale(0.8f);
            this.image44.setScale(1f);

            if ((int)XML_DB.g_lis_GV_I[11].nValue == 10) 
            {
                this.image3.image = Resources.Load("game/view_front_3") as Texture;
                this.image44.image = Resources.Load("game/view_rear_3") as Texture;

            }
            else if ((int)XML_DB.g_lis_GV_I[11].nValue == 11) 
            {
                this.image3.image = Resources.Load("game/view_front_1") as Texture;
                this.image44.image = Resources.Load("game/view_rear_1") as Texture;

            }
            else if ((int)XML_DB.g_lis_GV_I[11].nValue == 12)
            {
                this.image3.image = Resources.Load("game/view_front_2") as Texture;
                this.image44.image = Resources.Load("game/view_rear_2") as Texture;
            }

        }

/////////////////////////////////////////
		
		gobjs_Car = new GameObject[7];
        // Seven slots are allocated, one more than the largest car count Create_Cars uses.
        g_list_scp_Player = new JetAI[7];

/////////////////////////////////////////

        button10.label.text = XML_DB.g_lis_GV_I[2].nValue.ToString();
        // The item buttons show the current counts: speed, gun and missile come straight from
        // slots 2, 1 and 3, and the rest from the g_nRec_ copies.
        button11.label.text = XML_DB.g_lis_GV_I[1].nValue.ToString();
        button12.label.text = XML_DB.g_lis_GV_I[3].nValue.ToString();
        button13.label.text = g_nRec_Item_Mine.ToString() + "";
        button23.label.text = g_nRec_Item_Gun_S.ToString() + "";
        button24.label.text = g_nRec_Item_Missile_SRAM_S.ToString() + "";
        button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString() + "";
        button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString() + "";
        button28.label.text = g_nRec_Item_Missile_AMM_G.ToString() + "";
        button27.label.text = g_nRec_Item_Missile_AMM_S.ToString() + "";
/////////////////////////////////////////

        Language_Update();
////////////////////////

        #region //控制系統

        Update_Direct_Button_Change();
        
        Update_Direct_Label_Change();

        // Anti-slip setting 1 shows the manual control image on the steering wheel icon, and any
        // other value shows the default.
        if (g_nAntiSlipOut == 1) this.image29.image = Resources.Load("game/control_manual") as Texture;
        else this.image29.image = Resources.Load("game/control") as Texture;

        #endregion
////////////////////////
        
        if ((int)XML_DB.g_lis_GV_I[50].nValue == 1)
        {
            // label18 and label17 get mode-specific localized text for modes 1 to 3.
            this.label18.label.text = XML_Get_ITEM_Text("LB_T_18", 0);
        }
        else if ((int)XML_DB.g_lis_GV_I[50].nValue == 2)
        {
            this.label18.label.text = XML_Get_ITEM_Text("LB_T_18", 1);
            this.label17.label.text = XML_Get_ITEM_Text("LB_T_18", 2);
        }
        else if ((int)XML_DB.g_lis_GV_I[50].nValue == 3)
        {
            this.label17.label.text = XML_Get_ITEM_Text("LB_T_18", 2);
        }
        g_n_Facebook_Stage = 0;

        //text語系
        button16.label.text = XML_Get_ITEM_Text("button16", 0);

        button18.label.text = XML_Get_ITEM_Text("button18", 0);

        // The sensitivity and axis-swap buttons use their current settings as the text index, so
        // the label matches the active option.
        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);

        button22.label.text = XML_Get_ITEM_Text("button22", g_nSet_Accelero_Axis_Swap);

        // 解鎖開始
        XML_DB.g_lis_GV_I[53].nValue++;

        //記錄
        label62.label.text = XML_Get_ITEM_Text("label62", 0) + " : " + (gDat_Battle.g_s_nSceneID + 1).ToString();

        label62.setEnabled(true);
       ///////////////////////////////////////////////////////////////////////////////

        if ((int)XML_DB.g_lis_GV_I[14].nValue == 1) 
        {
            // Background music starts looping only when the value in slot 14 is 1.
            bgmMusic.Play();
            bgmMusic.loop = true;
        }
	}

#endregion
}
