/*
 * Handlers for the popups opened over the menus: language, quit, ad prompts, the GV_I[23]
 * converter, partner game links, the daily reward and car upgrade details. Each popup opens the
 * same way: Set_All_Container_Passive(true) freezes the rest of the UI, then the popup container
 * is enabled and made non-passive. Its close button calls Set_All_Container_Passive(false) and
 * disables it. Ad state lives in g_n_InterAd_Mode, g_n_InterAdType, g_b_ADV_Trigger and
 * g_b_InterAdvDone, which the opening buttons set and button71 reads. Daily_Reward keeps a
 * two-stage state in g_n_DailyReward_Stage against a seconds timestamp in GV_LG[1].
 * CarDetail_Select writes upgrade levels before CarDetail_Display_FULL rebuilds the detail text.
 */
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;


public partial class iGUICode_World : MonoBehaviour
{
	public void image76_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lang("JAP");
	}
	
	
	public void button62_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(true);
		container25.passive=false;
		container25.setEnabled(true);
	}
	
	
	/// <summary>
	/// Closes the language popup, saves the global values and sets the static g_bReq_LangUpdate
	/// flag on iGUICode_pelsalia rather than refreshing texts here.
	/// </summary>
	public void button61_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		container25.setEnabled(false);
		
		XML_DB.GV_Save();
		iGUICode_pelsalia.g_bReq_LangUpdate=true;
		
		
		
	}
	
	
	public void button63_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Application.Quit();
	}
	
	
	public void button64_ClickUp(iGUIButton caller)
	{
		Set_All_Container_Passive(false);
		container26.setEnabled(false);
		XML_DB.SndEffect_Play(0);
	}
	
	
	public void button65_ClickUp(iGUIButton caller)
	{
		
	}
	
	
	/// <summary>
	/// Buttons 66 to 69 all refuse to act at device warn level 2 or higher. They pass
	/// BaseValue_S[114] with [80] or [81] to Car_Action or Scene_Action; these are the same second
	/// keys that button98 and button5 pair with [79].
	/// </summary>
	public void button66_ClickUp(iGUIButton caller)
	{
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		
	}
	
	
	public void button67_ClickUp(iGUIButton caller)
	{
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
		
	}
	
	
	public void button68_ClickUp(iGUIButton caller)
	{
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		
	}
	
	
	public void button69_ClickUp(iGUIButton caller)
	{
		if(g_nRec_Device_Warn_Level>=2) return;
		XML_DB.SndEffect_Play(0);
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
		
	}
	
	
	/// <summary>
	/// Opens popup container29; when g_b_Disable_Admob is set, its ad button83 is hidden. button73
	/// does the same.
	/// </summary>
	public void button70_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive=false;
		
		if(g_b_Disable_Admob)
			button83.setEnabled(false);
		
	}
	
	
	/// <summary>
	/// Marks an interstitial as showing, but only mode 0 (set by button83) starts and shows one
	/// through welvitra_adv_work; mode 2 from button86 only sets the flag here.
	/// </summary>
	public void button71_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);		
		
		g_b_InterAdvShowing=true;
		
		if(g_n_InterAd_Mode==0)
		{
			welvitra_adv_work.Act_Start_InterAd();
			welvitra_adv_work.Act_Show_InterAd();
		}
		
	}
	
	
	public void button72_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container27.setEnabled(false);
		container29.passive=false;
		
		// GV_LG[0] holds a time in seconds (ticks divided by 10,000,000). Within 1800 seconds of
		// it, i.e. 30 minutes, the ad stage is forced to 2.
		if((DateTime.Now.Ticks/10000000)-XML_DB.g_lis_GV_LG[0].lValue<1800)
		{
			g_n_InterAdv_Stage=2;
		}
		
		// A pending gift upload is consumed once: the flag is cleared as RankInputShow(6) is
		// called, so a later close does not repeat it.
		if(g_n_Gift_UploadReq==1)
		{
			g_n_Gift_UploadReq=0;
			RankInputShow(6);
		}
		
		
		// button83 stays passive while g_b_ADV_Trigger is true.
		if(g_b_ADV_Trigger==false)
			button83.passive=false;
	}
	
	
	public void button73_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(true);
		container29.setEnabled(true);
		container29.passive=false;
		if(g_b_Disable_Admob)
			button83.setEnabled(false);
	}
	
	
	/// <summary>
	/// Moves from container31 to container32 and re-applies the current car's saved color unless it
	/// is -1. It marks button90 as selected by giving it its onHover background, while buttons
	/// 91–93, 96, 97, 3 and 99 get their onNormal one; color action 0 then runs.
	/// </summary>
	public void button74_ClickUp(iGUIButton caller)
	{
		container31.setEnabled(false);
		container32.setEnabled(true);
		
		XML_DB.SndEffect_Play(0);
		
		if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor!=-1)
		{
		Change_Car_Skin(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nColor);
		}		
		
		button90.style.normal.background=button90.style.onHover.background;
		button91.style.normal.background=button91.style.onNormal.background;
		button92.style.normal.background=button92.style.onNormal.background;
		button93.style.normal.background=button93.style.onNormal.background;
		button96.style.normal.background=button96.style.onNormal.background;
		button97.style.normal.background=button97.style.onNormal.background;
		button3.style.normal.background=button3.style.onNormal.background;
		button99.style.normal.background=button99.style.onNormal.background;
		container33.setEnabled(true);
		button95.setEnabled(false);
		Car_Color_Action(0);
	}
	
	/// <summary>
	/// image62 and button75 both step the count in label132 up by one, capped at GV_I[23]; image63
	/// and button76 step it down, floored at 0. The label text itself holds the state and is parsed
	/// with int.Parse, so non-numeric text throws. label134 shows the count times 50000 as
	/// currency, e.g. 3 gives 150,000 under en-US. label136 stays hidden until a conversion runs.
	/// </summary>
	public void image62_Click(iGUIImage caller)
	{						
		XML_DB.SndEffect_Play(0);
		
		int ni;
		
		ni=int.Parse(label132.label.text);
		ni=ni+1;
		if(ni>XML_DB.g_lis_GV_I[23].nValue)
			ni=(int)XML_DB.g_lis_GV_I[23].nValue;
		
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");
		
		label136.setEnabled(false);
	}
	
	public void button75_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		int ni;
		
		ni=int.Parse(label132.label.text);
		
		
		ni=ni+1;
		if(ni>XML_DB.g_lis_GV_I[23].nValue)
			ni=(int)XML_DB.g_lis_GV_I[23].nValue;
		
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");

		
		label136.setEnabled(false);
	}	
	
	public void image63_Click(iGUIImage caller)
	{
		XML_DB.SndEffect_Play(0);
		
		int ni;
		
		ni=int.Parse(label132.label.text);
		
		ni=ni-1;
		if(ni<0)
			ni=0;
		
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");
		
		label136.setEnabled(false);
	}
	
	public void button76_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		int ni;
		
		ni=int.Parse(label132.label.text);
		
		ni=ni-1;
		if(ni<0)
			ni=0;
		
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");

		
		
		label136.setEnabled(false);
	}
	
	/// <summary>
	/// Converts the chosen count: ni times BaseValue_I[12] is added to both GV_I[36] and GV_I[0],
	/// and ni is taken from GV_I[23]. A zero or negative count returns early. A count above
	/// GV_I[23] skips the transfer but still saves and resets the labels.
	/// </summary>
	public void button77_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		int ni;
		
		ni=int.Parse(label132.label.text);
		
		if(ni<=0)
			return;
		
		if(ni>0 &&ni<=XML_DB.g_lis_GV_I[23].nValue)
		{
			XML_DB.g_lis_GV_I[36].nValue=(int)((int)XML_DB.g_lis_GV_I[36].nValue+(ni*XML_DB.g_lis_BaseValue_I[12].nValue));
			XML_DB.g_lis_GV_I[0].nValue=(int)((int)XML_DB.g_lis_GV_I[0].nValue+(ni*XML_DB.g_lis_BaseValue_I[12].nValue));
			XML_DB.g_lis_GV_I[23].nValue=(int)((int)XML_DB.g_lis_GV_I[23].nValue-ni);
		}
		
		Update_Label_money_now();
		XML_DB.GV_Save();
		
		label136.setEnabled(true);
		// The labels reset to the remaining count; with GV_I[23] = 5 and ni = 2, both GV_I[23] and
		// label132 end at 3.
		ni=XML_DB.g_lis_GV_I[23].nValue;
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");
	}	
	
	public void button78_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		container28.setEnabled(false);
		container29.passive=false;
	}
	
	
	
	public void button79_ClickUp(iGUIButton caller)
	{
		
	}
	
	public void image78_Click(iGUIImage caller)
	{
		
	}
	
	/// <summary>
	/// Opens the link for slot nType. When gpic reports that slot as visible (1), gpic's own URL is
	/// used; otherwise XML_DB.OpenGameURL is called. Both also take g_n_PlatformID. The six image
	/// handlers below map to slots 0 to 5.
	/// </summary>
	void OpenGameURLLocal(int nType)
	{
		XML_DB.SndEffect_Play(0);
		if(gpic.Get_b_Visible_ADV(nType)==1)
		{
			
			gpic.OpenURL_ADV(nType,g_n_PlatformID);
		}
		else 
		{
			
			XML_DB.OpenGameURL(nType,g_n_PlatformID);
		}
	}
	
	
	public void image79_Click(iGUIImage caller)
	{		
		OpenGameURLLocal(3);
	}
	
	public void image80_Click(iGUIImage caller)
	{
		OpenGameURLLocal(4);
	}
	
	public void image77_Click(iGUIImage caller)
	{
		OpenGameURLLocal(5);
	}
	
	
	
	public void image38_Click(iGUIImage caller)
	{		
		OpenGameURLLocal(0);
	}
	
	public void image83_Click(iGUIImage caller)
	{
		OpenGameURLLocal(1);
	}
	
	public void image17_Click(iGUIImage caller)
	{
		OpenGameURLLocal(2);
	}		
	
	
	
	public void button82_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		container29.setEnabled(false);
	}
	
	
	/// <summary>
	/// Prepares the ad prompt for mode 0, type 1. When offline, only button83's text changes, to
	/// its string at index 2, and no prompt opens. When online, container27 opens with button71,
	/// and button83 turns passive until button72 closes the prompt. Both ad flags are cleared in
	/// either case.
	/// </summary>
	public void button83_ClickUp(iGUIButton caller)
	{		
		XML_DB.SndEffect_Play(0);
		label128.setEnabled(false);
		button71.setEnabled(false);
		
		g_n_InterAdType=1;
		
		if(Application.internetReachability==NetworkReachability.NotReachable)
			button83.label.text=XML_Get_ITEM_Text("button83",2);
		else
		{
			label126.label.text=XML_Get_ITEM_Text("label126",0);
			button71.label.text=XML_Get_ITEM_Text("button71",0);
			button71.setEnabled(true);
		
			
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive=false;
			button83.passive=true;
			g_n_InterAd_Mode=0;
			
		}
		
			
			g_b_ADV_Trigger=false;			
			g_b_InterAdvDone=false;		
		
	}
	
	
	public void button84_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		// Applies the upgrade category held in g_n_Car_Detail_Sel.
		CarDetail_Select(g_n_Car_Detail_Sel);
		
	}
	
	/// <summary>
	/// Opens the converter popup container28 with the counter starting at the full GV_I[23].
	/// </summary>
	public void button85_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		label136.setEnabled(false);
		Set_All_Container_Passive(true);
		container28.setEnabled(true);
		container28.passive=false;
		
		int ni=XML_DB.g_lis_GV_I[23].nValue;
		label132.label.text=ni.ToString();
		label134.label.text=((int)(ni*50000)).ToString("c0");
	}
	
	/// <summary>
	/// Opens the same container27 prompt for mode 2, but only when g_n_InterAdv_Chartboost_Stage is
	/// 1; otherwise the click only hides label128 and button71.
	/// </summary>
	public void button86_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		label128.setEnabled(false);
		button71.setEnabled(false);
		
		//Chartboost
		if(g_n_InterAdv_Chartboost_Stage==1)
		{
			label126.label.text=XML_Get_ITEM_Text("label126",0);
			button71.label.text=XML_Get_ITEM_Text("button71",1);
			button71.setEnabled(true);
		
			
			Set_All_Container_Passive(true);
			container27.setEnabled(true);
			container27.passive=false;
			
			button86.passive=true;
			
			g_n_InterAd_Mode=2;
			
		}
		
	}
	
	public void button87_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		Set_All_Container_Passive(false);
		container30.setEnabled(false);
	}
	
	
	/// <summary>
	/// Shows the last daily reward again from GV_I[37], [38], [40] and [39] in the label order
	/// Daily_Reward uses, together with the current car's weapon icons.
	/// </summary>
	public void button88_ClickUp(iGUIButton caller)
	{
		XML_DB.SndEffect_Play(0);
		
		label141.label.text="+"+XML_DB.g_lis_GV_I[37].nValue.ToString();
		label142.label.text="+"+XML_DB.g_lis_GV_I[38].nValue.ToString();
		label143.label.text="+"+XML_DB.g_lis_GV_I[40].nValue.ToString();
		label144.label.text="+"+XML_DB.g_lis_GV_I[39].nValue.ToString();
		
		string strT;
		strT="weap_1_0_"+XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;
		
		image91.image = Resources.Load("weap/"+strT) as Texture;
		
		
		strT="weap_3_0_"+XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;
		image90.image = Resources.Load("weap/"+strT) as Texture;
		
		
		
		
		Set_All_Container_Passive(true);
		container30.setEnabled(true);
		container30.passive=false;
		
	}
	
	
	/// <summary>
	/// Each call checks the daily reward, skipping while container25, 19 or 7 is open. Stage 0
	/// moves to stage 1 at once and grants a reward only if more than 86400 seconds (24 hours) have
	/// passed since GV_LG[1]. Stage 1 waits for that time to pass and returns to stage 0; while
	/// container30 is open, it shows either the ready text or a countdown.
	/// </summary>
	void Daily_Reward()
	{
		
		//check whole container
		if(container25.enabled) return;
		if(container19.enabled) return;
		if(container7.enabled) return;
		
		if(g_n_DailyReward_Stage==0)
		{
			// Setting stage 1 before the time check means stage 0 is not re-entered until stage 1
			// sees the 24 hours pass.
			g_n_DailyReward_Stage=1;
			
			
			long lt= DateTime.Now.Ticks/10000000;
			
			if(lt>(XML_DB.g_lis_GV_LG[1].lValue+86400))
			{
				XML_DB.g_lis_GV_LG[1].lValue=lt;
				
				int n1,n2,n3,n4;
				
				// Integer Random.Range excludes its upper bound, so n1 to n3 fall in 10–30 and n4
				// in 50–150.
				n1=Mathf.FloorToInt(UnityEngine.Random.Range(10, 31));
				n2=Mathf.FloorToInt(UnityEngine.Random.Range(10, 31));
				n3=Mathf.FloorToInt(UnityEngine.Random.Range(10, 31));
				n4=Mathf.FloorToInt(UnityEngine.Random.Range(50, 151));
				
				
				label141.label.text="+"+n1.ToString();
				label142.label.text="+"+n2.ToString();
				label143.label.text="+"+n3.ToString();
				label144.label.text="+"+n4.ToString();
				
				
				string strT;
				strT="weap_1_0_"+XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Rocket_SRKM_Ground;
				image91.image = Resources.Load("weap/"+strT) as Texture;
				
				strT="weap_3_0_"+XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nWD_L_Mine;
				image90.image = Resources.Load("weap/"+strT) as Texture;
				
				
				// Storage order differs from roll order: n3 goes to GV_I[40] and n4 to GV_I[39],
				// matching labels 143 and 144 and button88.
				XML_DB.g_lis_GV_I[37].nValue=n1;
				XML_DB.g_lis_GV_I[38].nValue=n2;
				XML_DB.g_lis_GV_I[39].nValue=n4;
				XML_DB.g_lis_GV_I[40].nValue=n3;
				
				Set_All_Container_Passive(true);
				container30.setEnabled(true);
				container30.passive=false;
				
				//Add GV
				XML_DB.g_lis_GV_I[2].nValue=(int)XML_DB.g_lis_GV_I[2].nValue+n1;
				// With n1 added to GV_I[2] just above, the rolls raise GV_I[1] by n4, GV_I[3] by
				// n3 and GV_I[4] by n2, then everything is saved with the new timestamp.
				XML_DB.g_lis_GV_I[1].nValue=(int)XML_DB.g_lis_GV_I[1].nValue+n4;
				XML_DB.g_lis_GV_I[3].nValue=(int)XML_DB.g_lis_GV_I[3].nValue+n3;
				XML_DB.g_lis_GV_I[4].nValue=(int)XML_DB.g_lis_GV_I[4].nValue+n2;
				XML_DB.GV_Save();
			}
		}
		else if(g_n_DailyReward_Stage==1)
		{
			long lt= DateTime.Now.Ticks/10000000;
			if(lt>(XML_DB.g_lis_GV_LG[1].lValue+86400))
			{
				// Returning to stage 0 lets the next call grant the reward.
				g_n_DailyReward_Stage=0;
				if(container30.enabled)
					label145.label.text=XML_Get_ITEM_Text("label145",2);
			}
			else 
			if(container30.enabled)
			{
				// The remaining seconds are split into hours, minutes and seconds: 3725 gives 1, 2
				// and 5, shown as 1''2'5.
				int ltl=(int)((XML_DB.g_lis_GV_LG[1].lValue+86400)-lt);
				int nH=ltl/3600;
				int nH1=ltl%3600;
				int nM=nH1/60;
				int nS=nH1%60;
				string strT=nH.ToString()+"''"+nM.ToString()+"'"+nS.ToString();
				label145.label.text=XML_Get_ITEM_Text("label145",0)+strT+" "+XML_Get_ITEM_Text("label145",1);
			}
		}
	}
	
	
	
	/// <summary>
	/// For categories 1 to 6 (engine, turbo, gears, wheels, brake, suspension), copies the selected
	/// level nSel_* into nL_* and saves, but only when nSel_* does not exceed nB_*. Any other value
	/// changes nothing. Either way the detail text is rebuilt and button102 is disabled.
	/// </summary>
	void CarDetail_Select(int _type)
	{
		
		if(_type==1)
		{
			//need engine up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Engine)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Engine=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Engine;
				XML_DB.GV_Save();
			}
		}
		else if(_type==2)
		{
			//need turbo up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Turbo)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Turbo=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Turbo;
				XML_DB.GV_Save();
			}
		}
		else if(_type==3)
		{
			//need gear up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Gears)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Gears=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Gears;
				XML_DB.GV_Save();
			}
		}
		else if(_type==4)
		{
			//need weel up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Wheels)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Wheels=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Wheels;
				XML_DB.GV_Save();
			}
		}
		else if(_type==5)
		{
			//need brake  up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Brake)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Brake=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Brake;
				XML_DB.GV_Save();
			}
		}
		else if(_type==6)
		{
			//need susp up
			if(XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp<=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nB_Susp)
			{
				XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Susp=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nSel_Susp;
				XML_DB.GV_Save();
			}
		}
		
		
		//And Reload
		CarDetail_Display_FULL();
		
		button102.setEnabled(false);
	}
	
	/// <summary>
	/// Rebuilds two texts from the g_lis_cardetail rows whose type nT and level nLv match the
	/// current car's levels. Engine (type 1) and turbo (2) go to label39; wheels (4), brake (5) and
	/// suspension (6) go to label5. Each row's strContent is split on '_' and read by position, so
	/// turbo and suspension rows need at least three fields.
	/// </summary>
	private void CarDetail_Display_FULL()
	{
		string strT=string.Empty;
		string strContent=string.Empty;
		string[] strPack;
		
		int i;
		
		for(i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==1 && (int)XML_DB.g_lis_cardetail[i].nLv==XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Engine)
			{
				strT=XML_DB.g_lis_cardetail[i].strContent;
				strPack=strT.Split('_');
				
				// Levels are shown one higher than stored, so nL_Engine 0 appears as 1.
				int nlv=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Engine+1;
				strContent=XML_Get_ITEM_Text("label6",1)+" "+nlv+"\n";
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",2)+" "+strPack[0]+" km/h\n");
				strContent+="\n\n";
				
				
				// label41 gets the engine row's first field as km/h, plus the armor of the current
				// car from g_lis_Car.
				label41.label.text=XML_Get_ITEM_Text("label41",0)+"  "+strPack[0]+" km/h\n"+XML_Get_ITEM_Text("label41",1)+"  "+XML_DB.g_lis_Car[(int)XML_DB.g_lis_GV_I[33].nValue].nArmor.ToString();
			}
		}
		
		for(i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==2 && (int)XML_DB.g_lis_cardetail[i].nLv==XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Turbo)
			{
				strT=XML_DB.g_lis_cardetail[i].strContent;
				strPack=strT.Split('_');
				
				int nlv=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Turbo+1;
				strContent+=XML_Get_ITEM_Text("label6",5)+" "+nlv+"\n";
				
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",6)+" "+strPack[0]+"%\n");
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",7)+" "+strPack[2]+"\n\n");
				
			}
		}
		label39.label.text=strContent;
		
		//wheels
		for(i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==4 && (int)XML_DB.g_lis_cardetail[i].nLv==XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Wheels)
			{
				strT=XML_DB.g_lis_cardetail[i].strContent;
				strPack=strT.Split('_');
				
				int nlv=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Wheels+1;
				// This assignment starts the second text. If no wheels row matches, brake and
				// suspension text is appended to the engine and turbo text already placed in
				// label39.
				strContent=XML_Get_ITEM_Text("label6",12)+" "+nlv+"\n";
				
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",13)+" "+strPack[0]+"\n\n");
				
			}
		}
		for(i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==5 && (int)XML_DB.g_lis_cardetail[i].nLv==XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Brake)
			{
				strT=XML_DB.g_lis_cardetail[i].strContent;
				strPack=strT.Split('_');
				
				int nlv=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Brake+1;
				strContent+=XML_Get_ITEM_Text("label6",14)+" "+nlv+"\n";
				
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",15)+" "+strPack[0]+"\n\n");
				
			}
		}
		for(i=0;i<XML_DB.g_lis_cardetail.Count;i++)
		{
			if((int)XML_DB.g_lis_cardetail[i].nT==6 && (int)XML_DB.g_lis_cardetail[i].nLv==XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Susp)
			{
				strT=XML_DB.g_lis_cardetail[i].strContent;
				strPack=strT.Split('_');
				
				int nlv=XML_DB.lis_CarData[(int)XML_DB.g_lis_GV_I[33].nValue].nL_Susp+1;
				strContent+=XML_Get_ITEM_Text("label6",16)+" "+nlv+"\n";
				
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",17)+" "+strPack[0]+"\n");
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",18)+" "+strPack[1]+"\n");
				strContent+=((string)" "+XML_Get_ITEM_Text("label6",19)+" "+strPack[2]+"\n\n");
				
			}
		}
		label5.label.text=strContent;
	}
}
