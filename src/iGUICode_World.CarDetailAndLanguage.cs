/*
 * Runs the car detail screen, multiplayer hand-off, language table and purchase completion for the
 * world scene. Grade arrows move the current car's nSel_* grade within the part's range, and a
 * purchase copies that grade into nL_* and nB_* before saving. The current car is always the one
 * indexed by XML_DB.g_lis_GV_I[33]. Button handlers only queue a multiplayer mode in
 * g_n_Go2_MultiMode, and Go2MultiMode carries out the switch when it next runs. Multi_Update and
 * Check_IAP_IOS_AMZ_Done poll static state kept by NetCoreWork and welvitra_iap_work, and each
 * clears its trigger so an event is handled once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using CodeStage.AntiCheat.ObscuredTypes;
using Prime31;
using iGUI;
using iGUI.Styles;

public partial class iGUICode_World : MonoBehaviour
{
#region Methods

	/// <summary>
	/// _type 1 to 6 picks engine, turbo, gears, wheels, brake or suspension, and _buyType is passed
	/// through to CarDetail_Buying. Each branch scans all of g_lis_cardetail for rows whose part
	/// type matches and whose level equals the selected grade. When CarDetail_Buying returns true
	/// for a row, the selected grade is written to both the nL_ and nB_ fields and saved at once.
	/// An unknown _type changes nothing, but the screen is still refreshed.
	/// </summary>
	private void CarDetail_buy(int _type, int _buyType)
	{
		switch(_type)
		{
		case 1:
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				// The && conditions short-circuit, so CarDetail_Buying runs, with that row's nP,
				// only for rows already matching both type and selected level, and it runs again
				// for each such row.
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Engine = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine;
					XML_DB.GV_Save();
				}
			}
			// The bought part's button gets its hover texture as its normal background, so it
			// stays highlighted after the purchase.
			button91.style.normal.background = button91.style.onHover.background;
			break;
		case 2:
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Turbo = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Turbo = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo;
					XML_DB.GV_Save();
				}
			}
			button92.style.normal.background = button92.style.onHover.background;
			break;
		case 3:
			button93.style.normal.background = button93.style.onHover.background;
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Gears = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Gears = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears;
					XML_DB.GV_Save();
				}
			}
			break;
		case 4:
			button96.style.normal.background = button96.style.onHover.background;
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Wheels = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Wheels = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels;
					XML_DB.GV_Save();
				}
			}
			break;
		case 5:
			button97.style.normal.background = button97.style.onHover.background;
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Brake = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Brake = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake;
					XML_DB.GV_Save();
				}
			}
			break;
		case 6:
			button3.style.normal.background = button3.style.onHover.background;
			for(int n=0; n< XML_DB.g_lis_cardetail.Count; n++)
			{
				if((int)XML_DB.g_lis_cardetail[n].nT == _type &&
				   (int)XML_DB.g_lis_cardetail[n].nLv == (int)XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp &&
				   CarDetail_Buying( _buyType, (int)XML_DB.g_lis_cardetail[n].nP ))
				{
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Susp = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp;
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Susp = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp;
					XML_DB.GV_Save();
				}
			}
			break;
		}
		// The full redraw runs whether or not the purchase went through, so the screen also shows
		// a refused purchase.
		CarDetail_Display_FULL();
	}
	
	/// <summary>
	/// Moves the selected grade of the part named by g_n_Car_Detail_Sel. _dir -1 lowers it to no
	/// less than 0, 1 raises it to no more than _nMaxGrade - 1, and any other value, such as the 0
	/// the part buttons pass, leaves it unchanged and only redraws. For example, with _nMaxGrade 5
	/// and a grade of 4, pressing up gives 5, which is clamped back to 4.
	/// </summary>
	private void CarDetail_Grade_Arrow(int _dir)
	{
		int _n =0;
		// The upper bound depends on the selected part type, so it is read before the switch and
		// shared by every case.
		int _nMaxGrade = XML_DB.Get_Max_CarDetail_Parts(g_n_Car_Detail_Sel);
		switch(g_n_Car_Detail_Sel)
		{
		case 1:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine;
			break;
		case 2:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo;
			break;
		case 3:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears;
			break;
		case 4:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels;
			break;
		case 5:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake;
			break;
		case 6:
			if(_dir == -1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp--;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp < 0)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp = 0;				
			}
			else if(_dir == 1)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp++;
				if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp >= _nMaxGrade)
					XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp = _nMaxGrade - 1;
			}
			_n = XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp;
			break;
		}
		
		// Redraws the panel for the same part so the new selected grade is shown.
		CarDetail_Display_Update(g_n_Car_Detail_Sel);
	}
	
	/// <summary>
	/// Puts the saved colour back on the car model, because the colour swatches may have left a
	/// preview skin on it. A stored colour of -1 skips this step.
	/// </summary>
	public void button90_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != -1)
		{
			Change_Car_Skin (XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor);
		}
		CarDetail_Display_Update(0);
		CarDetail_Sel_Reset();
	}
	
	/// <summary>
	/// The part buttons map 91, 92, 93, 96, 97 and 3 to part types 1 to 6. Each resets the
	/// selection, draws that part's panel, then calls CarDetail_Grade_Arrow(0). That last call
	/// redraws without moving the grade, for whatever part g_n_Car_Detail_Sel names at that point.
	/// </summary>
	public void button91_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(1);
		CarDetail_Grade_Arrow(0);
	}
	
	public void button92_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(2);
		CarDetail_Grade_Arrow(0);
	}
	
	public void button93_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(3);
		CarDetail_Grade_Arrow(0);
	}
	
	public void button96_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(4);
		CarDetail_Grade_Arrow(0);
	}
	
	public void button97_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(5);
		CarDetail_Grade_Arrow(0);
	}
	
	public void button3_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		CarDetail_Display_Update(6);
		CarDetail_Grade_Arrow(0);
	}
	
	/// <summary>
	/// Leaves the detail panels: containers 32, 33, 35 and 36 are hidden, 31 is shown, the saved
	/// skin is reapplied over any preview, and the main labels and images are enabled again.
	/// </summary>
	public void button94_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		CarDetail_Sel_Reset();
		container32.setEnabled(false);
		container33.setEnabled(false);
		container35.setEnabled(false);
		container36.setEnabled(false);
		container31.setEnabled(true);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != -1)
		{
			Change_Car_Skin (XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor);
		}
		label48.setEnabled(true);
		label47.setEnabled(true);
		label41.setEnabled(true);
		image126.setEnabled(true);
		image1.setEnabled(true);
		label39.setEnabled(true);
		label5.setEnabled(true);
	}
	
	/// <summary>
	/// Stores _nColor in g_n_Cur_Sel_Car_Color and applies it without saving it. The car's root
	/// object is found by a tag built from base string 78 plus the car index, so for car 3 the tag
	/// is that string followed by "3". Every carSkin beneath it gets the car index and colour. A
	/// scene object carrying that tag must exist, because the result of FindWithTag is used without
	/// a check.
	/// </summary>
	private void Change_Car_Skin (int _nColor)
	{
		g_n_Cur_Sel_Car_Color = _nColor;
		string shellname = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
		GameObject ShellPart = GameObject.FindWithTag (shellname);
		carSkin  [] skins = ShellPart.GetComponentsInChildren<carSkin>();
		foreach(carSkin skin in skins)
		{
			skin.Skin_Change((int)XML_DB.g_lis_GV_I[33].nValue, _nColor);
		}
	}
	
	/// <summary>
	/// Uses the same tag lookup as Change_Car_Skin and shows model _ModelID on every Shoot_Missile
	/// component under the current car.
	/// </summary>
	private void Change_Car_MLauncher (int _ModelID)
	{
		string shellname = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
		GameObject ShellPart = GameObject.FindWithTag (shellname);
		Shoot_Missile [] launchers = ShellPart.GetComponentsInChildren<Shoot_Missile>();
		
		foreach(Shoot_Missile launch in launchers)
		{
			launch.BodyShow(_ModelID);
		}
	}
	
	/// <summary>
	/// Uses the same tag lookup again and shows model _ModelID on every Shoot_Gun component under
	/// the current car.
	/// </summary>
	private void Change_Car_Gun (int _ModelID)
	{
		print ("changing gun");
		string shellname = XML_DB.g_lis_BaseValue_S[78].sValue + XML_DB.g_lis_GV_I[33].nValue;
		GameObject ShellPart = GameObject.FindWithTag (shellname);
		
		Shoot_Gun [] guns = ShellPart.GetComponentsInChildren<Shoot_Gun>();
		
		foreach(Shoot_Gun gun in guns)
		{
			gun.BodyShow(_ModelID);
		}
	}
	
	/// <summary>
	/// Swatches image95, image96, image97 and image100 preview colours 0 to 3 on the model.
	/// button95 (save) is enabled only when the previewed colour differs from the stored nColor, so
	/// it stays off for the colour already saved.
	/// </summary>
	public void image95_Click(iGUIImage caller)
	{
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		Change_Car_Skin (0);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != 0)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}

	public void image96_Click(iGUIImage caller)
	{
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		Change_Car_Skin (1);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != 1)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}

	public void image97_Click(iGUIImage caller)
	{
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		Change_Car_Skin (2);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != 2)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}
	
	public void image100_Click(iGUIImage caller)
	{
		Car_Color_Action(0);
		XML_DB.SndEffect_Play(0);
		Change_Car_Skin (3);
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor != 3)
			button95.setEnabled(true);
		else
			button95.setEnabled(false);
	}
	
	/// <summary>
	/// Car_Color_Action(1) commits the previewed colour, while the swatches call it with 0 before
	/// previewing.
	/// </summary>
	public void button95_ClickUp (iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Car_Color_Action(1);//Save Color
	}
	
	/// <summary>
	/// Acts on the mode queued by button112, button138 or button139 (15, 20 or 25). The queuing
	/// button is made clickable again, the flag goes back to 0 so the switch happens once, and the
	/// mode is stored in g_lis_GV_I[50]. Multi_Update later reads that value to choose which level
	/// and point values to show and which rank input to open. Because the flag is zeroed inside
	/// each block, the blocks after it do not also fire.
	/// </summary>
	private void Go2MultiMode()
	{
		if(g_n_Go2_MultiMode == 15)
		{
			button112.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[50].nValue = 15;  			//Where I'm from
			iGUICode_pelsalia.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}
		if(g_n_Go2_MultiMode == 20)
		{
			button138.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[50].nValue = 20;  			//Where I'm from
			iGUICode_pelsalia.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}
		if(g_n_Go2_MultiMode == 25)
		{
			// Only mode 25 on platform 2 hides the banner before the switch.
			if(XML_DB.g_n_PlatformID == 2)
			{
				welvitra_adv_work.Act_Hide_Banner();
			}
			button139.passive = false;
			XML_DB.SndEffect_Play(0);
			g_n_Go2_MultiMode = 0;
			XML_DB.g_lis_GV_I[50].nValue = 25;  			//Where I'm from
			iGUICode_pelsalia.root2.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.Reset();
		}
	}
	
	/// <summary>
	/// Setting passive blocks further clicks until Go2MultiMode runs and clears it, so a double tap
	/// cannot queue the switch twice.
	/// </summary>
	public void button112_ClickUp (iGUIButton caller)
	{
		button112.passive = true;
		g_n_Go2_MultiMode = 15;
	}
	
	public void button138_ClickUp (iGUIButton caller)
	{
		button138.passive = true;
		g_n_Go2_MultiMode = 20;
	}
	
	public void button139_ClickUp (iGUIButton caller)
	{
		button139.passive = true;
		g_n_Go2_MultiMode = 25;
	}

	/// <summary>
	/// Rebuilds g_lis_Lang from the Resources text asset "xml/" + g_lang_table_name +
	/// XML_DB.g_str_Lang. The list is cleared first so that loading another language replaces the
	/// entries instead of adding to them. Every BTN element becomes one clsLang with its Name, Var,
	/// SEQ, DFS and TEXT attributes. The asset must exist, since the loaded result is used without
	/// a null check.
	/// </summary>
	private void XML_2_LANG()
	{
		g_lis_Lang.Clear();
		
		TextAsset xmlText = (TextAsset)Resources.Load("xml/" + g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset));
		string xml = xmlText.ToString();
		
		XMLInStream inStream = new XMLInStream(xml);
		
		inStream.List( "BTN", delegate( XMLInStream entryStream ) {
			
			string sName;
			int sSEQ;
			
			string sVAR;
			float fDFS;
			
			string sTEXT;
			
			entryStream.Attribute( "Name", out sName ).Attribute( "Var", out sVAR ).Attribute( "SEQ", out sSEQ ).Attribute( "DFS", out fDFS ).Attribute( "TEXT", out sTEXT);
			
			clsLang blank = new clsLang(  );
			
			blank.Name = sName;
			blank.SEQ = sSEQ;
			
			blank.VAR = sVAR;
			blank.fDFS = fDFS;
			
			// TEXT goes through XML_TO_STRING_ADD_LineBreak before storage, so the lookups return
			// the converted string.
			blank.sTEXT = XML_TO_STRING_ADD_LineBreak (sTEXT);
			
			g_lis_Lang.Add( blank );
			
		});
	}
	
	//-----------------------------------------------------------
	public bool CHK_VAR_Exist(string strVar, int nSeq)
	{
		// Scans the list in order for an entry whose VAR and SEQ both match. Only presence is
		// reported, so duplicates make no difference here.
		bool _bOK =false;
		for(int n=0; n< g_lis_Lang.Count; n++)
		{
			if(g_lis_Lang[n].VAR == strVar && g_lis_Lang[n].SEQ == nSeq)
			{
				_bOK = true;
				break;
			}
		}
		
		return _bOK;
	}
	
	//-----------------------------------------------------------		//language change에 따른 text 변경
	public string Get_VAR_Text(string strVar, int nSeq)
	{
		// Uses the same VAR plus SEQ match and returns the first matching entry's text, or the
		// literal "none" when nothing matches or the list is empty.
		string strReturn = "none";
		
		for(int n=0; n< g_lis_Lang.Count; n++)
		{
			if(g_lis_Lang[n].VAR == strVar && g_lis_Lang[n].SEQ == nSeq)
			{
				strReturn = g_lis_Lang[n].sTEXT;
				break;
			}
		}
		
		return strReturn;
	}
	
	//-----------------------------------------------------------  		//language change에 따른 text size 변경
	public float Get_VAR_DFS(string strVar, int nSeq)
	{
		// Scales the stored font size by the screen's aspect ratio relative to 16:9 (1.777). On
		// 1024x768 the ratio is 1.333/1.777 ≈ 0.75, so a DFS of 0.4 comes back as about 0.30,
		// while on a 16:9 screen it stays near 0.4. A missing entry returns 0.5 without any
		// scaling.
		float fReturn = 0.5f;
		float f_Ratio = (float)Screen.width / (float)Screen.height ;	//calculate ratio
		f_Ratio = f_Ratio / 1.777f;
		for(int n=0; n< g_lis_Lang.Count; n++)
		{
			if(g_lis_Lang[n].VAR == strVar && g_lis_Lang[n].SEQ == nSeq)
			{
				return g_lis_Lang[n].fDFS * f_Ratio;
			}
		}
		return fReturn;
	}
	
	//-----------------------------------------------------------  xml Lang
	public string XML_Get_ITEM_Text(string strName, int nSeq)
	{
		// Matches on Name rather than VAR, along with SEQ, and returns the first match's text or
		// "none".
		string strReturn = "none";
		
		for(int n=0; n< g_lis_Lang.Count; n++)
		{
			if(g_lis_Lang[n].Name == strName && g_lis_Lang[n].SEQ == nSeq)
			{
				strReturn = g_lis_Lang[n].sTEXT;
				break;
			}
		}
		
		return strReturn;
	}

	/// <summary>
	/// Polls NetCoreWork and acts on its stage and result. Nothing happens while container19 is
	/// enabled, which defers every branch below. Each branch writes the value it tested back,
	/// setting the stage to 1 or 0 or the score to 0, so it fires once per event.
	/// </summary>
	private void Multi_Update() 
	{
		if(container19.enabled == true)
			return;
		
		// Stage 10 leads to the pelsalia screen's container3, with this root hidden. It then asks
		// for an update and sends the player's statistics to all.
		if(NetCoreWork.g_n_Stage == 10)
		{
			NetCoreWork.g_n_Stage = 1;
			
			iGUICode_pelsalia.root2.setEnabled(true);
			container2.setEnabled(false);
			container6.setEnabled(true);
			
			iGUICode_pelsalia.container1.setEnabled(false);
			iGUICode_pelsalia.container3.setEnabled(true);
			
			root1.setEnabled(false);
			NetCoreWork.g_b_ReqUpdate = true;
			NetCoreWork.Send2All_MyStatistics();
		}
		
		// A positive score is shown, and the level and point labels come from GV_I 41 and 42 for
		// modes 15 and 20, or from 68 and 69 for mode 25. The listed containers are hidden before
		// the rank input for that mode opens.
		if(NetCoreWork.g_Result_Score_Got  > 0) 
		{
			label2.label.text = NetCoreWork.g_Result_Score_Got.ToString();
			if((int)XML_DB.g_lis_GV_I[50].nValue == 15 || (int)XML_DB.g_lis_GV_I[50].nValue == 20)
			{
				label52.label.text = XML_DB.g_lis_GV_I[41].nValue.ToString();    	//my Level		mygrade
				label3.label.text = XML_DB.g_lis_GV_I[42].nValue.ToString();		//my Total Point  Total Point 
			}
			if((int)XML_DB.g_lis_GV_I[50].nValue == 25)
			{
				label52.label.text = XML_DB.g_lis_GV_I[68].nValue.ToString();
				label3.label.text = XML_DB.g_lis_GV_I[69].nValue.ToString();
			}
			
			
			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);
			
			if((int)XML_DB.g_lis_GV_I[50].nValue == 15 || (int)XML_DB.g_lis_GV_I[50].nValue == 20)
				RankInputShow(15);
			if((int)XML_DB.g_lis_GV_I[50].nValue == 25)
				RankInputShow(25);
			NetCoreWork.g_Result_Score_Got =0;
		}
		
		// Stage 20 with no score reaches the same screen as stage 10, but statistics are sent
		// before the update request.
		if(NetCoreWork.g_n_Stage == 20 && NetCoreWork.g_Result_Score_Got == 0 && container19.enabled == false)
		{		//get fail point on 7, 8line
			NetCoreWork.g_n_Stage = 1;
			
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_pelsalia.root2.setEnabled(true);
			
			iGUICode_pelsalia.container1.setEnabled(false);
			iGUICode_pelsalia.container3.setEnabled(true);
			
			root1.setEnabled(false);
			NetCoreWork.Send2All_MyStatistics();
			NetCoreWork.g_b_ReqUpdate = true;
		}
		
		// Stage 30 with no score resets the connection, sets the server state fields to 0 (or 2
		// for g_n_ServerDown), and returns to pelsalia container1.
		if(NetCoreWork.g_n_Stage == 30 && NetCoreWork.g_Result_Score_Got == 0 && container19.enabled == false)
		{		//실패시 exit
			NetCoreWork.Reset();
			NetCoreWork.g_n_Stage = 0;		
			NetCoreWork.g_n_ServerDown = 2;
			NetCoreWork.g_n_Connect2Server = 0;
			NetCoreWork.g_n_ServerInitialized = 0;
			
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_pelsalia.root2.setEnabled(true);
			iGUICode_pelsalia.container1.setEnabled(true);
			root1.setEnabled(false);
			NetCoreWork.g_b_ReqUpdate = true;
		}
	}
	
	/// <summary>
	/// Runs only on platforms 2 and 4. A completed purchase is reported by welvitra_iap_work
	/// setting g_n_complete to 1, and the flag is cleared first so the same purchase is not handled
	/// again.
	/// </summary>
	private void Check_IAP_IOS_AMZ_Done()
	{
		if(g_n_PlatformID != 2 && g_n_PlatformID != 4)
			return;
		
		if(welvitra_iap_work.g_n_complete == 1 )
		{
			welvitra_iap_work.g_n_complete = 0;
			// The coroutine gets the order id, SKU and time as they are at this call, so clearing
			// the fields below does not change what it receives.
			StartCoroutine(PostPurchased(welvitra_iap_work.g_item_orderID,welvitra_iap_work.g_itm_sku,welvitra_iap_work.g_item_purchaseTime));

			// The SKU is matched by substring against base strings 72 to 76 in turn, and the first
			// match adds the coin amount from base ints 5 to 9 at the same position. If no pattern
			// matches, no coins are added.
			if(welvitra_iap_work.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[72].sValue))
				CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[5].nValue);
			else if(welvitra_iap_work.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[73].sValue))
				CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[6].nValue);
			else if(welvitra_iap_work.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[74].sValue))
				CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[7].nValue);
			else if(welvitra_iap_work.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[75].sValue))
				CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[8].nValue);
			else if(welvitra_iap_work.g_itm_sku.Contains(XML_DB.g_lis_BaseValue_S[76].sValue))
				CoinsAdd_Update((int)XML_DB.g_lis_BaseValue_I[9].nValue);


			// Clears every purchase field so the next completion starts from empty values.
			welvitra_iap_work.g_item_purchaseTime = string.Empty;
			welvitra_iap_work.g_item_orderID = string.Empty;
			welvitra_iap_work.g_item_payload = string.Empty;
			welvitra_iap_work.g_str_server_verify = string.Empty;
			welvitra_iap_work.g_itm_sku = string.Empty;
		}
	}
#endregion
}
