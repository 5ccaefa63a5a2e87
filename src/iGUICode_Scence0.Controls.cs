/*
 * Handles the in-race HUD inputs: the view toggles, movement, brake, speed-up, gun, missile and
 * mine actions, plus the pause/shop popup and the level restart. Every input handler first checks
 * g_nPopUpMenuStage and does nothing while it is 1. PopUpShopMenu and image5_Click set that value
 * and also set Time.timeScale to 0, so play freezes. Weapon actions read the player's JetAI item
 * counts, act through Car_Touch_Ctrl, pass the same action to SendWeapon2Other and then refresh
 * the matching button label. An empty count opens the shop with an ID that picks which item image
 * is enlarged. The view setting lives in XML_DB.g_lis_GV_I[11], where 0 to 2 are front views and
 * 10 to 12 are the matching rear ones.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Selects or cycles the front view. If the view is rear (10 or more) it drops to the same
	/// index in front, so 12 becomes 2 and shows view_front_2. If it is already front it steps
	/// 0→1→2→0, so 2 wraps to 0 and shows view_front_3.
	/// </summary>
	public void image3_Click (iGUI.iGUIImage caller)
	{
        if (g_nPopUpMenuStage == 1)
            return;
		// Dims and shrinks the rear-view button so the front one reads as selected.
		image3.opacity = 1.0f;
		image44.opacity = 0.5f;		
		image3.setScale(1.0f);
		image44.setScale(0.8f); 

        if (XML_DB.g_lis_GV_I[11].nValue >= 10)
        {
            XML_DB.g_lis_GV_I[11].nValue -= 10;
            if (XML_DB.g_lis_GV_I[11].nValue == 0)
                image3.image = Resources.Load("game/view_front_3") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 1)
                image3.image = Resources.Load("game/view_front_1") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 2)
                image3.image = Resources.Load("game/view_front_2") as Texture;

            // Weapon orientation follows the view only in scenes with ID 16 or more.
            if (gDat_Battle.g_s_nSceneID >= 16)
            g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_lis_GV_I[11].nValue);
        }
        else
        {
            XML_DB.g_lis_GV_I[11].nValue++;
            if (XML_DB.g_lis_GV_I[11].nValue > 2)
                XML_DB.g_lis_GV_I[11].nValue = 0;

            if (XML_DB.g_lis_GV_I[11].nValue == 0)
                image3.image = Resources.Load("game/view_front_3") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 1)
                image3.image = Resources.Load("game/view_front_1") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 2)
                image3.image = Resources.Load("game/view_front_2") as Texture;

            if (gDat_Battle.g_s_nSceneID >= 16)
            g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_lis_GV_I[11].nValue);
        }
	}

	/// <summary>
	/// Mirror of image3_Click for the rear view. A front value gains 10, so 1 becomes 11 and shows
	/// view_rear_1, while a rear value steps 10→11→12→10.
	/// </summary>
	public void image44_Click (iGUI.iGUIImage caller)
	{
        if (g_nPopUpMenuStage == 1)
            return;
		image3.opacity = 0.5f;
		image44.opacity = 1.0f;		
		image3.setScale(0.8f);
		image44.setScale(1.0f);  


        if (XML_DB.g_lis_GV_I[11].nValue < 10)
        {
            XML_DB.g_lis_GV_I[11].nValue += 10;
            if (XML_DB.g_lis_GV_I[11].nValue == 10)
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 11)
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 12)
                image44.image = Resources.Load("game/view_rear_2") as Texture;

            if (gDat_Battle.g_s_nSceneID >= 16)
            {
                g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_lis_GV_I[11].nValue);
            }
        }
        else
        {
            XML_DB.g_lis_GV_I[11].nValue++;
            if (XML_DB.g_lis_GV_I[11].nValue > 12) 
                XML_DB.g_lis_GV_I[11].nValue = 10;

            if (XML_DB.g_lis_GV_I[11].nValue == 10)
                image44.image = Resources.Load("game/view_rear_3") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 11)
                image44.image = Resources.Load("game/view_rear_1") as Texture;
            else if (XML_DB.g_lis_GV_I[11].nValue == 12)
                image44.image = Resources.Load("game/view_rear_2") as Texture;

            if (gDat_Battle.g_s_nSceneID >= 16)
            {
                g_scpt_PlayerAI.WeaponRot2View(XML_DB.g_lis_GV_I[11].nValue);
            }
        }
	}

    /// <summary>
    /// Opens the shop popup, pauses the game and enlarges the item picture chosen by _ID, as sent
    /// by the handlers below: 0 speed-up, 1 mine, 2 gun, and 3 to 8 the six missile kinds.
    /// </summary>
    private void PopUpShopMenu(int _ID)
    {
        // Does nothing when GV_I[50] is 10 or more or when in-app purchases are hidden, so an
        // empty weapon then simply does not fire.
        if(XML_DB.g_lis_GV_I[50].nValue >= 10)
        {
            return;
        }
        if(XML_DB.g_b_Hide_Game_IAP == true) return;

        container3.setEnabled(true);
        if (XML_DB.g_lis_GV_I[50].nValue != 10)
            Time.timeScale = 0.0f;
        // Stage 1 makes every input handler in this class return early until something clears it.
        g_nPopUpMenuStage = 1;
        label29.label.text = XML_Get_ITEM_Text("label29", XML_DB.g_lis_GV_I[50].nValue);

        // Label text comes from XML_Get_ITEM_Text, keyed by control name and a state value, here
        // g_nAntiSlipOut.
        button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);

        container7.setEnabled(true);


        // The highlight below runs after these two calls, so the 1.5 scale is the last change made
        // to the chosen image.
        Items_Image_Reset();
        Items_Display();

        switch (_ID)
        {
            case 0: image35.setScale(1.5f); break;
            case 1: image38.setScale(1.5f); break;
            case 2: image54.setScale(1.5f); break;
            case 3: image81.setScale(1.5f); break;
            case 4: image82.setScale(1.5f); break;
            case 5: image83.setScale(1.5f); break;
            case 6: image84.setScale(1.5f); break;
            case 7: image85.setScale(1.5f); break;
            case 8: image86.setScale(1.5f); break;
        }


    }

	/// <summary>
	/// Opens the same popup container as the shop without highlighting an item. Time is frozen
	/// unless GV_I[50] is exactly 10, and at 10 or more button14 is disabled.
	/// </summary>
	public void image5_Click (iGUI.iGUIImage caller)
	{
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);
        container3.setEnabled(true);
        if(XML_DB.g_lis_GV_I[50].nValue != 10)
        Time.timeScale = 0.0f;
        g_nPopUpMenuStage = 1;

        if (XML_DB.g_lis_GV_I[50].nValue >= 10)
        {
            button14.setEnabled(false);
        }

        label29.label.text = XML_Get_ITEM_Text("label29", XML_DB.g_lis_GV_I[50].nValue);
        button31.label.text = XML_Get_ITEM_Text("button31", g_nAntiSlipOut);

    }

    /// <summary>
    /// Toggles the touch control scheme between 0 and 1, then copies it to the player's JetAI after
    /// Touch_Disp_Update refreshes the on-screen controls.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play((int)XML_DB.SND_LIST.btn_1_sawtooth);

        JetAI temp_ai = g_scpt_PlayerAI;
        if (g_nPlayerControlType == 0)
            g_nPlayerControlType = 1;
        else
            g_nPlayerControlType = 0;

        Touch_Disp_Update();

        temp_ai.g_PlayerControlType = g_nPlayerControlType;
    }

    /// <summary>
    /// Releasing left clears the direction only if it is still -1. So letting go of left after
    /// right has been pressed keeps the move to the right.
    /// </summary>
    private void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nPlayerMoveDir == -1)
            g_nPlayerMoveDir = 0;
    }

    /// <summary>
    /// Left is -1, right is 1, and 0 means no steering.
    /// </summary>
    private void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        g_nPlayerMoveDir = -1;
    }

    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button1_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nPlayerMoveDir == 1)
            g_nPlayerMoveDir = 0;
    }

    private void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        g_nPlayerMoveDir = 1;
    }

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button2_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    private void Act_Heli_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        // The third argument passes the current view value from GV_I[11], so this action is sent
        // with the front or rear setting.
        g_scpt_PlayerAI.Car_Touch_Ctrl(100, 0, XML_DB.g_lis_GV_I[11].nValue, 0);


    }

    /// <summary>
    /// Fires the speed-up when the player has charges, otherwise opens the shop on item 0. The
    /// label is refreshed afterwards in both cases and shows the count as Car_Touch_Ctrl left it.
    /// </summary>
    private void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        JetAI temp_ai = g_scpt_PlayerAI;
        if (temp_ai.g_nItem_Speed > 0)
        {
            XML_DB.SndEffect_Play(7, 1.0f);
            temp_ai.Car_Touch_Ctrl(5, 0, 0, 0);
            // The same action code, plus the player's position and rotation, goes to
            // SendWeapon2Other right after the local call.
            SendWeapon2Other(5, temp_ai.transform.position, temp_ai.transform.rotation, 0, 0, 0);

            g_nSpeedUpStage = 1;
        }
        else    PopUpShopMenu(0);

        button10.label.text = temp_ai.g_nItem_Speed.ToString();
    }

    public void button10_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button10_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// _DirType 0 uses g_nItem_Gun, whose count is copied into GV_I[1] and shown on button11.
    /// _DirType 1 uses g_nItem_Gun_S, shown on button23 through g_nRec_Item_Gun_S. Either empty
    /// count opens the shop on item 2.
    /// </summary>
    private void Act_Gun_KeyDown(int _DirType)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        JetAI temp_ai = g_scpt_PlayerAI;
        switch (_DirType)
        {
            case 0:
                if (temp_ai.g_nItem_Gun > 0)
                {
                    temp_ai.Car_Touch_Ctrl(2, 0, _DirType, 0);
                    SendWeapon2Other(2, temp_ai.transform.position, temp_ai.transform.rotation, 0, _DirType, 0);

                    XML_DB.g_lis_GV_I[1].nValue = temp_ai.g_nItem_Gun;
                }
                else
                {
                    PopUpShopMenu(2);
                }
                break;
            case 1:
                if (temp_ai.g_nItem_Gun_S > 0)
                {
                    temp_ai.Car_Touch_Ctrl(2, 0, _DirType, 0);
                    SendWeapon2Other(2, temp_ai.transform.position, temp_ai.transform.rotation, 0, _DirType, 0);

                    g_nRec_Item_Gun_S = temp_ai.g_nItem_Gun_S;
                    button23.label.text = g_nRec_Item_Gun_S.ToString();
                }
                else
                {
                    PopUpShopMenu(2);
                }
                break;
        }


        // Runs for both gun types and also on the shop path, so button11 shows GV_I[1] after any
        // press that passes the popup check.
        button11.label.text = XML_DB.g_lis_GV_I[1].nValue.ToString();
    }

    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
    }

    public void button23_ClickDown(iGUI.iGUIButton caller)
    {
        // button23 is the second gun, fired with _DirType 1.
        Act_Gun_KeyDown(1);
    }

    private void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_bBrake == false)
        {
            JetAI temp_ai = g_scpt_PlayerAI;
            float fCurrentSpeed = temp_ai.rigidbody.velocity.magnitude * 3.6f;
            float fNormalize = fCurrentSpeed / temp_ai.g_f_MaxSpeed;
        }

        // With g_bBrake set just above, the pressed branch runs: button9 is scaled to 1.2 in
        // control type 0 or to 1.8 otherwise, and command 6 is sent.
        g_bBrake = true;

        if (g_bBrake == true)
        {
            if (g_nPlayerControlType == 0)
                button9.setScale(1.2f);
            else
                button9.setScale(1.8f);

            g_scpt_PlayerAI.Car_Touch_Ctrl(6, 0, 0, 0);
        }
        else
        {
            if (g_nPlayerControlType == 0)
                button9.setScale(1.0f);
            else
                button9.setScale(1.5f);

            g_scpt_PlayerAI.Car_Touch_Ctrl(7, 0, 0, 0);
        }
    }

    /// <summary>
    /// Releasing clears the brake, so button9 returns to 1.0 or 1.5 by control type and command 7
    /// is sent.
    /// </summary>
    private void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        g_bBrake = false;

        if (g_bBrake == true)
        {
            if (g_nPlayerControlType == 0)
                button9.setScale(1.2f);
            else
                button9.setScale(1.8f);

            g_scpt_PlayerAI.Car_Touch_Ctrl(6, 0, 0, 0);
        }
        else
        {
            if (g_nPlayerControlType == 0)
                button9.setScale(1.0f);
            else
                button9.setScale(1.5f);

            g_scpt_PlayerAI.Car_Touch_Ctrl(7, 0, 0, 0);

        }
    }

    public void button8_ClickUp(iGUI.iGUIButton caller)
    {

    }
    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }

    public void button9_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Brake_KeyUp();
    }
    public void button9_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Brake_KeyDown();
    }

    private void Act_Missile_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    private void Act_Jet_Pitch(float fValue)
    {
    }

    /// <summary>
    /// Fires one of six missile kinds, picked by the pair (_MisType, _Type): (0,0) g_nItem_Missile,
    /// (0,1) SRAM_S, (1,0) LRCM_G, (1,1) LRCM_S, (2,0) AMM_G and (2,1) AMM_S. Only one block below
    /// matches a given pair. With a zero count it opens the shop on items 3 to 8 in the same order,
    /// so an empty (1,1) gives PopUpShopMenu(6).
    /// </summary>
    private void Act_Missile_KeyDown(int _Type, int _MisType)
    {
        if (g_nPopUpMenuStage == 1) return;

        // nAirType stays 0 below scene 16. From 16 on it is 3 for rear view with _Type 0, 2 for
        // rear with _Type 1, 1 for front with _Type 1, and 0 for front with _Type 0. It is passed
        // to both the local and the remote call.
        int nAirType = 0;

        if (gDat_Battle.g_s_nSceneID >= 16)
        {
            if (XML_DB.g_lis_GV_I[11].nValue >= 10 && _Type == 0)   nAirType = 3;
            if (XML_DB.g_lis_GV_I[11].nValue >= 10 && _Type == 1)   nAirType = 2;
            if (XML_DB.g_lis_GV_I[11].nValue < 10 && _Type == 1)    nAirType = 1;
        }

        JetAI temp_ai = g_scpt_PlayerAI;
        if (temp_ai.g_nItem_Missile > 0 && _MisType == 0 && _Type == 0) 
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);
            // button12 shows the count straight from JetAI, while the other kinds go through their
            // g_nRec_ copies.
            button12.label.text = temp_ai.g_nItem_Missile.ToString();
        }
        else if (temp_ai.g_nItem_Missile <= 0 && _MisType == 0 && _Type == 0) PopUpShopMenu(3);


        if (temp_ai.g_nItem_Missile_SRAM_S > 0 && _MisType == 0 && _Type == 1)
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);

            g_nRec_Item_Missile_SRAM_S = temp_ai.g_nItem_Missile_SRAM_S;
            button24.label.text = g_nRec_Item_Missile_SRAM_S.ToString();
        }
        else if (temp_ai.g_nItem_Missile_SRAM_S <= 0 && _MisType == 0 && _Type == 1) PopUpShopMenu(4);

        if (temp_ai.g_nItem_Missile_LRCM_G > 0 && _MisType == 1 && _Type == 0)
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);

            g_nRec_Item_Missile_LRCM_G = temp_ai.g_nItem_Missile_LRCM_G;
            button26.label.text = g_nRec_Item_Missile_LRCM_G.ToString();
        }
        else if (temp_ai.g_nItem_Missile_LRCM_G <= 0 && _MisType == 1 && _Type == 0) PopUpShopMenu(5);

        if (temp_ai.g_nItem_Missile_LRCM_S > 0 && _MisType == 1 && _Type == 1)
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);

            g_nRec_Item_Missile_LRCM_S = temp_ai.g_nItem_Missile_LRCM_S;
            button25.label.text = g_nRec_Item_Missile_LRCM_S.ToString();
        }
        else if (temp_ai.g_nItem_Missile_LRCM_S <= 0 && _MisType == 1 && _Type == 1) PopUpShopMenu(6);

        if (temp_ai.g_nItem_Missile_AMM_G > 0 && _MisType == 2 && _Type == 0)
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);

            g_nRec_Item_Missile_AMM_G = temp_ai.g_nItem_Missile_AMM_G;
            button28.label.text = g_nRec_Item_Missile_AMM_G.ToString();
        }
        else if (temp_ai.g_nItem_Missile_AMM_G <= 0 && _MisType == 2 && _Type == 0) PopUpShopMenu(7);

        if (temp_ai.g_nItem_Missile_AMM_S > 0 && _MisType == 2 && _Type == 1)
        {
            temp_ai.Car_Touch_Ctrl(3, nAirType, _Type, _MisType);
            SendWeapon2Other(3, temp_ai.transform.position, temp_ai.transform.rotation, nAirType, _Type, _MisType);

            g_nRec_Item_Missile_AMM_S = temp_ai.g_nItem_Missile_AMM_S;
            button27.label.text = g_nRec_Item_Missile_AMM_S.ToString();
        }
        else if (temp_ai.g_nItem_Missile_AMM_S <= 0 && _MisType == 2 && _Type == 1) PopUpShopMenu(8);

    }

    public void button12_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button12_ClickDown(iGUI.iGUIButton caller)
    {
    }

    private void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Drops a mine or opens the shop on item 1. The mine count label is refreshed in either case.
    /// </summary>
    private void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        JetAI temp_ai = g_scpt_PlayerAI;
        if (temp_ai.g_nItem_Mine > 0)
        {
            temp_ai.Car_Touch_Ctrl(4, 0, 0, 0);
            SendWeapon2Other(4, temp_ai.transform.position, temp_ai.transform.rotation, 0, 0, 0);
            
        }
        else
            PopUpShopMenu(1);

        g_nRec_Item_Mine = temp_ai.g_nItem_Mine;
        button13.label.text = g_nRec_Item_Mine.ToString();
    }
    public void button13_ClickUp(iGUI.iGUIButton caller)
    {
    }
    public void button13_ClickDown(iGUI.iGUIButton caller)
    {
    }
    /// <summary>
    /// Restarts by reloading the level for the current scene, which is the scene ID plus 2, so
    /// scene 16 loads level 18.
    /// </summary>
    private void reStartGame()
    {
        // Every live object tagged Missile that has a Missile component is asked to delete itself
        // before the reload.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Missile");
        foreach (GameObject go in gos)  
        {
            Missile tMissile = go.GetComponent<Missile>();
            if (tMissile)
            {
                tMissile.ReqDel();
            }
        }
        int i;

        g_n_Show_FB_Profile_Pic = 0;
        image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", g_n_Show_FB_Profile_Pic);
        camfollow.CamFOV = 45;

        // Restores the view setting saved in g_nPrev_View_Type, undoing changes the view buttons
        // made during the race.
        XML_DB.g_lis_GV_I[11].nValue = g_nPrev_View_Type;

        image13.setEnabled(false);
        image14.setEnabled(false);           

        // Trap creation is switched off before the cars are destroyed; CountDown_TimeBlock
        // switches it back on at the next start.
        CreateTraps.g_b_Allow = false;

        // Only the first g_nTotalCar entries of gobjs_Car are destroyed.
        for (i = 0; i < g_nTotalCar; i++)
            Destroy(gobjs_Car[i]);

        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", g_n_Facebook_Stage);

        i = gDat_Battle.g_s_nSceneID + 2;
        Application.LoadLevel(i);
    }
    void UpdateSceneObject_Shader()
    {
        // Pushes the GV_I[55] setting to every Opt_Tree in the scene through ShaderUpdate.
        Opt_Tree[] myObjects = FindObjectsOfType(typeof(Opt_Tree)) as Opt_Tree[];
        foreach (Opt_Tree Obj in myObjects)
            Obj.ShaderUpdate(XML_DB.g_lis_GV_I[55].nValue);
    }
}
