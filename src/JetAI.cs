/*
 * Runs one jet in a waypoint race, whether the player or the CPU controls it. Commands enter
 * through Car_Touch_Ctrl, which spends item counters to fire guns, missiles and mines, boost or
 * brake, and copies shots to the network in game modes 15, 20 and 25. "SB_" trigger hits move the
 * current and next waypoint targets and the lap count forward. Collisions take away armor and call
 * Effect_Final_Explo_crash, which stops flight until Update sees the jet nearly still and
 * repositions it. Update_Inside_Property picks the active weapon scripts and the engine and turbo
 * values, and RunStart(1) must run before Update or Car_Touch_Ctrl act.
 */
using UnityEngine;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class JetAI : MonoBehaviour {
	/// <summary>
	/// If this is not set in the inspector, it is taken from the same GameObject in Start,
	/// Update_Inside_Property and Init_Set_TargetPos; most per-frame flight state is read from or
	/// written to it.
	/// </summary>
	public Jet_Fight_System flight;
	public float g_f_LerpRate = 1.0f;

	private float g_fLerpRate;

	public int g_nTotalCar = 6;
	public float g_f_Sensitive = 1.0f;
	public float g_f_MaxSpeed = 180.0f;

	public string g_str_Armor="Armor: ";
	public GameObject Effect_Spark, Effect_Smoke_Small, Effect_Smoke_Big, Effect_Final_Explo;
	private GameObject Effect_Smoke_Big_instance;
	private AudioSource SndEffect_Crash;
	public int g_nSID;


	/// <summary>
	/// Set on "SB_" triggers to the centres of the next and next-but-one waypoints; Anti_Fly_Back
	/// treats Vector3.zero as not yet known.
	/// </summary>
	Vector3 g_v3Pos_Next = Vector3.zero;
	Vector3 g_v3Pos_Next2 = Vector3.zero;
	/// <summary>
	/// Index of the last "SB_" block entered; -1 until the first one, in which case a helicopter
	/// spawns at waypoint 0.
	/// </summary>
	public int g_Race_nLastSetBlock = -1;
	/// <summary>
	/// Lap counter, starting at 1; OnTriggerEnter stops it at g_nRace_TotalCircle.
	/// </summary>
	public int g_nCircle=1;
	int g_Net_n_SendCount=1;
	public int g_nRace_TotalCircle=3;
	
	bool g_b_InitG=true;

	public Shoot_Gun g_Script_Now_Gun0, g_Script_Now_Gun1;
	public Shoot_Missile	g_Script_Now_Missile;
	public Shoot_Mine		g_Script_Now_Mine;


	public string g_str_ParticipantId=string.Empty;
	public int g_n_PELSALIA_id=-1;

	public bool g_bRun=true;
	public float g_f_CPU_Car_Speed=1.0f; 
	public float g_f_CPU_Car_Speed_T2=1.0f; 
	public float g_f_Dir_Log=1.0f;

	public int g_nSet_SW_Snd=1;
	public int g_nSet_SW_Vibra=1;


	private Vector3 g_v3_Play_CurAngles=Vector3.zero;

	public int g_nCurID=0;
	public int nLine=0;
	public float g_fRaceTrackLineID=3; 
	/// <summary>
	/// Ammo and item counts, stored as ObscuredInt from the anti-cheat library; Rand_GetItem adds
	/// to them and Car_Touch_Ctrl spends them.
	/// </summary>
	public ObscuredInt g_nItem_Speed=0;
	public ObscuredInt g_nItem_Gun=0;
	public ObscuredInt g_nItem_Missile=0;
	public ObscuredInt g_nItem_Mine=0;

	/// <summary>
	/// The "_S" counters are chosen by nPara0==1 and the "_G" ones by nPara0==0; for missiles,
	/// nPara1 0, 1 and 2 choose the plain/SRAM, LRCM and AMM pools.
	/// </summary>
	public ObscuredInt g_nItem_Gun_S=0;
	public ObscuredInt g_nItem_Missile_SRAM_S=0;
	public ObscuredInt g_nItem_Missile_LRCM_G=0;
	public ObscuredInt g_nItem_Missile_LRCM_S=0;
	public ObscuredInt g_nItem_Missile_AMM_G=0;
	public ObscuredInt g_nItem_Missile_AMM_S=0;


	public float g_f_road_speed_factor=1.0f;
	public int g_nGameMode=1;

	public int g_nSet_Accelero_Axis_Swap=0; 
	public bool g_bPlayerControl=false;

	public int g_nAntiSODir=1;

	int			g_n_Repos_Low_Speed_Count;
	private int	g_nFlipCount=0;

	/// <summary>
	/// Centre of the waypoint block last entered; Repos and the run-length measure in Update use
	/// it.
	/// </summary>
	Vector3 g_v3Pos_Curr=Vector3.zero;
	int			g_n_TurnCount;


	public float g_f_Time2ShowArmorText=0;

	float g_fFovTarget=70.0f;

	private float		g_last_speed=0f;
	int			g_n_Non_Accel_Count=100;
	int			g_n_Non_Accel_Level=30;
	float		g_f_Max_RPM = 4000;

	/// <summary>
	/// Defaults until Update_Inside_Property reads the turbo row: boost is the speed-rate target,
	/// lastingTime is the boost duration in seconds.
	/// </summary>
	private float g_turbo_f_boost=1.0f;
	private float g_turbo_f_lastingTime=3.0f;
	private int g_turbo_n_coolingTime=3;

	void Start () {
		if(!flight){
			flight = GetComponent<Jet_Fight_System>();
		}
		// Loaded once here because case 100 of Car_Touch_Ctrl instantiates this prefab.
		gobj_Heli_0 = Resources.Load("PreFabWeap/Heli_0", typeof(GameObject)) as GameObject;
		}

	/// <summary>
	/// nType selects the command, and nPara0/nPara1 select the weapon variant. Nothing happens
	/// unless RunStart(1) has run and g_bRun is still true, for example before the race or after
	/// the final lap.
	/// </summary>
	public void Car_Touch_Ctrl(int nType, int _Dir, int nPara0, int nPara1){
		if(g_nRunStage!=1){		return;		}
		if(!g_bRun){ return ; }
		float fSpeed = rigidbody.velocity.magnitude * 14.0f;
		float fRangeMul=1.0f;
		fSpeed = Mathf.Clamp(fSpeed, 50.0f,190.0f);
		// Speed is clamped to 50–190, so fRangeMul lies between 1.0 and 0.3; for example, a
		// velocity of 10 gives 140 and then 0.55.
		fRangeMul = 1.25f - fSpeed / 200.0f;

		bool bCanShot=false;
		switch(nType){
		case -1:		// 轉向解除
			// Steering commands only act for touch control type 0.
			if(g_PlayerControlType==0){
				flight.g_b_TouchDown = false;
				flight.g_n_Turn=0;
				flight.TurnControl(0.0f);
			}
			break;

		case 0:
			if(g_PlayerControlType==0){
			// Each turn command moves the drift range 0.125 toward ±3.5, so 28 commands in a row
			// from 0 reach the limit.
			g_f_AutoSlip_DrivingRange-=0.125f;
			if(g_f_AutoSlip_DrivingRange<-3.5f){
				g_f_AutoSlip_DrivingRange=-3.5f;
			}
			flight.g_n_Turn=-1;
			flight.TurnControl(-1.0f);
			}
			break;
		case 1:
			if(g_PlayerControlType==0){
			g_f_AutoSlip_DrivingRange+=0.125f;
			if(g_f_AutoSlip_DrivingRange>3.5f){
				g_f_AutoSlip_DrivingRange=3.5f;
			}
			flight.TurnControl(1.0f);
			flight.g_n_Turn=1;
			}
			break;

		case 2:		// 射擊
			// nPara0 0 draws from g_nItem_Gun and 1 draws from g_nItem_Gun_S. Shots alternate
			// between the side-0 and side-1 gun scripts through g_GunShotSide.
			if((nPara0==0 && g_nItem_Gun>0) || (nPara0==1 && g_nItem_Gun_S>0)){
				if(nPara0==0){	g_nItem_Gun--;	}else{	g_nItem_Gun_S--;	}
				if(g_GunShotSide==0){
					if(g_Script_Now_Gun0){
						g_Script_Now_Gun0.Fire_Start(0, nPara0, g_nWD_L_Gun);
						if(g_nGameMode==15 || g_nGameMode==20 || g_nGameMode==25){
							NetCoreWork.Send2O_CarShoot(2, 0, nPara0, g_nWD_L_Gun, -99, -99);
						}
					}
					g_GunShotSide=1;
				}else{
					if(g_Script_Now_Gun1){
						g_Script_Now_Gun1.Fire_Start(1, nPara0, g_nWD_L_Gun);
						if(g_nGameMode==15 || g_nGameMode==20 || g_nGameMode==25){
							NetCoreWork.Send2O_CarShoot(2, 1, nPara0, g_nWD_L_Gun, -99, -99);
						}
					}
					g_GunShotSide=0;
				}
			}
			break;
		case 3:		// 發射飛彈
			bCanShot=false;
			// Only the one pool matching nPara1 and nPara0 is checked, with no fallback; for
			// example, nPara1=1 and nPara0=1 spends only LRCM_S, and if that pool is empty nothing
			// fires.
			if(g_nItem_Missile>0 && nPara1==0 && nPara0==0){
				g_nItem_Missile--;	bCanShot=true;
			}else if(g_nItem_Missile_SRAM_S>0 && nPara1==0 && nPara0==1){
				g_nItem_Missile_SRAM_S--;	bCanShot=true;
			}else if(g_nItem_Missile_LRCM_G>0 && nPara1==1 && nPara0==0){
				g_nItem_Missile_LRCM_G--;	bCanShot=true;
			}else if(g_nItem_Missile_LRCM_S>0 && nPara1==1 && nPara0==1){
				g_nItem_Missile_LRCM_S--;	bCanShot=true;
			}else if(g_nItem_Missile_AMM_G>0 && nPara1==2 && nPara0==0){
				g_nItem_Missile_AMM_G--;	bCanShot=true;
			}else if(g_nItem_Missile_AMM_S>0 && nPara1==2 && nPara0==1){
				g_nItem_Missile_AMM_S--;	bCanShot=true;
			}
			if(bCanShot){
				if(g_Script_Now_Missile){
					g_Script_Now_Missile.Fire_Start(g_nWD_L_Launcher, _Dir, nPara0, nPara1, nLine);
					if(g_nGameMode==15 || g_nGameMode==20 || g_nGameMode==25){
						NetCoreWork.Send2O_CarShoot(3, g_nWD_L_Launcher, _Dir, nPara0, nPara1, nLine);
					}
				}
			}
			break;
		case 4:		// 發射地雷
			if(g_nItem_Mine>0){
				if(g_Script_Now_Mine){
					// A mine is only used up when a mine script exists.
					g_nItem_Mine--;
					if(g_Script_Now_Mine){
						g_Script_Now_Mine.Fire_Start();
						if(g_nGameMode==15 || g_nGameMode==20 || g_nGameMode==25){
							NetCoreWork.Send2O_CarShoot(4, -99, -99, -99, -99, -99);
						}
					}
				}
			}
			break;
		case 5:		// 加速
			if(g_nItem_Speed > 0){
				g_nItem_Speed--;
				mv_Speed_Up();
			}
			break;
		case 6:		// 煞車
			// Update reads this flag and moves flight.g_f_BrakeAfterRate down or back up by 0.01
			// each frame.
			g_bBrake = true;
				break;
		case 7:		// 煞車解除
			g_bBrake = false;
			break;

		case 10:
			if(g_PlayerControlType==0){
			}
			break;
		case 11:
			if(g_PlayerControlType==0){
			}
			break;


		case 100:		// 放直升機
			// Without a valid last block, the helicopter spawns over waypoint 0.
			Vector3 v3Pos=gDat_Battle.lis_WayPoint[0].v3Centre;				
			if(g_Race_nLastSetBlock >= 0 && g_Race_nLastSetBlock < gDat_Battle.lis_WayPoint.Count){
				int nMyBlock=g_Race_nLastSetBlock;
				// Targets the block 10 ahead in the travel direction, wrapping once; with 40
				// waypoints, clockwise from 35 gives 45-40=5, and counter-clockwise from 3 gives
				// 40-7=33.
				if(g_bClockWise){
					nMyBlock+=10;
					if(nMyBlock>gDat_Battle.lis_WayPoint.Count-1){
						nMyBlock-=gDat_Battle.lis_WayPoint.Count;
					}
					print("a");
				}else{
					nMyBlock-=10;
					if(nMyBlock<0){
						nMyBlock=gDat_Battle.lis_WayPoint.Count+nMyBlock;
					}
					print("b");
				}
				if(nMyBlock>=0 && nMyBlock<gDat_Battle.lis_WayPoint.Count){
					v3Pos=gDat_Battle.lis_WayPoint[nMyBlock].v3Centre;				
					print("c"+g_Race_nLastSetBlock+"  "+nMyBlock);
				}
			}
			// Spawns 20 units above the waypoint centre. The integer Random.Range excludes its
			// maximum, so the yaw is a whole number from 0 to 269.
			v3Pos.y+=20.0f;
			float fYRot = Random.Range(0,270);
			Quaternion qRot=Quaternion.Euler(0.0f, fYRot, 0.0f);
			print("fYRot "+fYRot);
			GameObject gobjHeli = Instantiate(gobj_Heli_0, v3Pos, qRot) as GameObject;
			gobjHeli.name = gobjHeli.name +"ID"+(nLine).ToString()+"_";
			Heli scpHeli = gobjHeli.GetComponent<Heli>();
			if(g_bClockWise){
				// nPara0 is reused to pass 11 for clockwise or 1 for counter-clockwise to
				// Heli.Create.
				nPara0=11;
			}else{
				nPara0=1;
			}
			scpHeli.Create(nPara0, g_Race_nLastSetBlock, nLine);
			break;
		}
		// Reached for every nType that gets past the early returns, so the UI refreshes even when
		// no item was spent.
		g_bReqUIUpdate=true;
		return;
	}
	
	
	
	
	public void WeaponRot2View(int _View){
	}
	public void Set_Init_Rot(float fInitAngle){
		g_f_Init_RotY=fInitAngle;
	}
	public void SetCarKit_Sound_Flag(int _Flag){
		return;
	}
	/// <summary>
	/// Model IDs of the equipped parts; Update_Inside_Property compares them with each weapon
	/// script's g_nModel_ID to pick the active one.
	/// </summary>
	public int g_nWD_L_Launcher=0;
	public int g_nWD_L_Rocket_SRKM_Ground=0;
	public int g_nWD_L_Rocket_SRKM_Sky=0;
	public int g_nWD_L_Rocket_LRKM_Ground=0;
	public int g_nWD_L_Rocket_LRKM_Sky=0;
	public int g_nWD_L_Rocket_AntiM_Ground=0;
	public int g_nWD_L_Rocket_AntiM_Sky=0;
	public int g_nWD_L_Gun=0;
	public int g_nWD_L_Mine=0;
	/// <summary>
	/// Call this after the part IDs change, so that Car_Touch_Ctrl fires from the right scripts and
	/// the speed and turbo values match the selected engine and turbo levels.
	/// </summary>
	public void Update_Inside_Property(){
		if(!flight){
			flight = GetComponent<Jet_Fight_System>();
		}
		Component[] spt;
		// Missile
		spt = GetComponentsInChildren<Shoot_Missile>();
		// Every launcher shows or hides its body; the one whose model ID matches becomes the
		// active missile script.
		foreach(Shoot_Missile p in spt){
			p.BodyShow(g_nWD_L_Launcher, g_nWD_L_Rocket_SRKM_Ground, g_nWD_L_Rocket_SRKM_Sky, 
			           g_nWD_L_Rocket_LRKM_Ground, g_nWD_L_Rocket_LRKM_Sky,
			           g_nWD_L_Rocket_AntiM_Ground, g_nWD_L_Rocket_AntiM_Sky);
			if(p.g_nModel_ID==g_nWD_L_Launcher){
				g_Script_Now_Missile=p;
			}
		}
		// Gun
		spt = GetComponentsInChildren<Shoot_Gun>();
		foreach(Shoot_Gun p in spt){			
			p.BodyShow(g_nWD_L_Gun);
			// Gun scripts are split by g_nGunPosSide, which gives the two sides that shooting
			// alternates between.
			if(p.g_nModel_ID==g_nWD_L_Gun && p.g_nGunPosSide==0){
				g_Script_Now_Gun0=p;
			}
			if(p.g_nModel_ID==g_nWD_L_Gun && p.g_nGunPosSide==1){
				g_Script_Now_Gun1=p;
			}
		}
		// Mine
		spt = GetComponentsInChildren<Shoot_Mine>();
		foreach(Shoot_Mine p in spt){
			p.BodyShow(g_nWD_L_Mine);
			// The last mine script found becomes the active one.
			g_Script_Now_Mine=p;
		}

		spt = GetComponentsInChildren<carSkin>();
		// Skins change only for color indices 0 to 3.
		if(g_n_CS0_Color >= 0 && g_n_CS0_Color <4){
			foreach(carSkin p in spt){
				p.Skin_Change(g_n_Car_Sel, g_n_CS0_Color);
			}
		}
		
		string _s=string.Empty;
		string[] strValue;
		
		// Engine rows have nT 1; the first '_' field is the speed. For example, "180_…" gives
		// 180*0.1389=25.002. If several rows match, the last one wins.
		for(int _i=0; _i<XML_DB.g_lis_cardetail.Count; _i++){
			if(XML_DB.g_lis_cardetail[_i].nT==1 && XML_DB.g_lis_cardetail[_i].nLv==g_n_CS1_Engine){
				_s = XML_DB.g_lis_cardetail[_i].strContent;
				strValue = _s.Split('_');
				float fSpeed=float.Parse(strValue[0], CultureInfo.InvariantCulture);
				flight.Speed=fSpeed*0.1389f;
			}
		}
		
		for(int _i=0; _i<XML_DB.g_lis_cardetail.Count; _i++){
			// Turbo rows have nT 2, with fields 1 to 3 for boost, duration and cooling; for
			// example, "x_1.5_3_3" gives a target of 1.5 for 3 seconds.
			if(XML_DB.g_lis_cardetail[_i].nT==2 && XML_DB.g_lis_cardetail[_i].nLv==g_n_CS2_Turbo){
				_s = XML_DB.g_lis_cardetail[_i].strContent;
				strValue = _s.Split('_');
				g_turbo_f_boost= float.Parse(strValue[1], CultureInfo.InvariantCulture);
				g_turbo_f_lastingTime = float.Parse(strValue[2], CultureInfo.InvariantCulture);
				g_turbo_n_coolingTime = int.Parse (strValue[3]);
			}
		}
	}
	public void Init_Set_TargetPos(){
		if(!flight){
			flight = GetComponent<Jet_Fight_System>();
		}
		flight.g_f_LineID=g_fRaceTrackLineID;
	}
	int				g_nChangeLineCount=0;
	float			g_fSteerWheel = 0.0f;


	public int g_nArmor=0;
	public int g_nControl=0;

	public bool g_bReqUIUpdate=false;
	public Vector3	g_v3LastPos=Vector3.zero;

	public int g_nScore=0;
	public int g_nWeaponOrient=0;
	public float g_fCircleTime=0;

	float g_fLastPosY=0.0f;
	#region operate

	public int g_nKinectRunCount = 0;
	public int g_n_Car_Sel=	0;
	public int g_n_CS0_Color=0;
	public int g_n_CS1_Engine=0;
	public int g_n_CS2_Turbo=0;
	public int g_n_CS3_Gear=0;
	public int g_n_CS4_Wheel=0;
	public int g_n_CS5_brake=0;
	public int g_n_CS6_susp=0;

	private int g_Race_nPos = 0;
	public float g_Race_fAccDistance = 0;
	public float g_Race_fRunLength = 0;

	public int g_Speed_Reduce_nTime = 0;
	public int g_Speed_Reduce_nCount = 0;

	#endregion
	private SwiftShadow g_SShadow;

	public int g_nArmorDefend = 0;
	public int g_nArmorDefendMax = 0;

	public Component[] spt_shoot_gun;

	int g_n_StickSideWallCount=0;

	// 20140204新控制方式
	public int g_nRunStage=0;
	public int g_n_DirFlag=0;
	public float g_fRT_SteerAngle=0.0f;
	public float g_f_AutoSlip_DrivingRange=0.0f;
	private float g_fLastAngleY=0.0f;


	// TouchControl
	public int  g_PlayerControlType = 0;
	public int	g_nTouchDown=0;
	public int	g_nTurnDir=0;
	public int g_n_Hit_Brake_Count=0;
	private bool g_bBrake=false;

	
	int g_GunShotSide = 0;
	Vector3 g_v3_Forward=Vector3.zero;
	
	
	
	GameObject gobj_DatBattle;
	gDat_Battle scp_DatBattle;
	GameObject gobj_Heli_0;
	
	public string		g_str_DriverName=string.Empty;
	public int 			g_n_Car_StartID=0;
	public int			g_n_Control_Type=0;
	public float g_faccRaceTime=0;
	#region History record
	float g_f_Init_RotY=0.0f;
	
	AudioSource[] as_Snd;
	#endregion

	private float roll;
	private float pitch;
	private float yaw;

	bool g_b_SpeedUp=false;
	int g_n_SpeedUp_Count=0;
	
	bool g_b_InitRotSet=false;
	private int g_n_CPU_Shot_Count=0;
	public int g_nTotalCircle=5;

	private bool g_b_Req_FinalExplo;
	private int g_n_Count2FinalExplo=0;
	private float				g_f_Time2FinalExplo=0;
	private bool g_b_HitByOtherJet=false;
	public float g_f_BoostTime=0;
	private float g_f_JetEffectSize=0.5f;
	/// <summary>
	/// Sets the rotation to identity and places the jet 5 units up, either over the current
	/// waypoint (player) or midway to the next one (CPU), with a whole-number x/z offset from -5 to
	/// 4. It then faces the next waypoint and resets braking and the chase point.
	/// </summary>
	void Repos(){
		transform.localEulerAngles = Vector3.zero;
		transform.Rotate(Vector3.zero);
		transform.localRotation = Quaternion.identity;
		Vector3 p;
		p=Vector3.zero;
		p.x=Random.Range(-5,5);
		p.z=Random.Range(-5,5);
		if(g_bPlayerControl){
			transform.position=g_v3Pos_Curr + Vector3.up*5.0f +p;
		}else{
			transform.position=(g_v3Pos_Curr+g_v3Pos_Next)/2.0f + Vector3.up*5.0f +p;
		}
		transform.LookAt(g_v3Pos_Next);
		flight.g_f_BrakeAfterRate=1.0f;
		flight.ResetChasingPoint();
	}
	private bool g_b_Start_Distance_Count=false;
	private bool g_b_Req_StopCount_Distance=false;

	/// <summary>
	/// Aims at the midpoint of the next two waypoints, flattened to the horizontal plane; if the
	/// jet faces more than 90° away from it, the jet is repositioned. Skipped until both waypoints
	/// are known.
	/// </summary>
	void Anti_Fly_Back(){
		if(!flight.g_b_Allow_Flying) return;
		if(g_v3Pos_Next == Vector3.zero || g_v3Pos_Next2 == Vector3.zero ) return;

		Vector3 v3ForwardX=(g_v3Pos_Next + g_v3Pos_Next2)/2f;
		Vector3 v=Vector3.Normalize( v3ForwardX - transform.position);
		v.y=0;
		Vector3 vF=transform.forward;
		float fAngle = Vector3.Angle(vF, v);
		if( fAngle>90 ){
			Repos();
		}
	}
	/// <summary>
	/// Only CPU jets in modes below 10 attack, and only once distance counting has started at the
	/// first waypoint wrap.
	/// </summary>
	void CPU_Run(){
		if(!g_bPlayerControl && g_nGameMode<10){
			if(g_b_Start_Distance_Count){
				g_n_CPU_Shot_Count++;
				// Rolls every 31 frames. Only the values 0, 10, 20, 30 and 35 act; for example,
				// with 20 scenes and scene 5, the range is 0–599, so each action has a 1-in-600
				// chance per roll.
				if(g_n_CPU_Shot_Count>30){
					if(g_bRun){
						int nRand=0;
						if(gDat_Battle.g_s_nSceneID<16){
							nRand=Random.Range(0,40*XML_DB.g_lis_Scene.Count-gDat_Battle.g_s_nSceneID*40);
						}else{
							nRand=Random.Range(0,40*XML_DB.g_lis_Scene.Count-gDat_Battle.g_s_nSceneID*40);
						}
						
						switch(nRand){
						case 0:
							Car_Touch_Ctrl(2,0,0,0);
							break;
						case 10:
							Car_Touch_Ctrl(3,0,0,0);
							break;
						case 20:
							Car_Touch_Ctrl(4,0,0,0);
							break;
						case 30:
							Car_Touch_Ctrl(5,0,0,0);
							break;
						case 35:	// 放直升機
							Car_Touch_Ctrl(100,0,0,0);
							break;
						}
						// The counter resets only while g_bRun holds, so a stopped jet keeps the
						// count above 30.
						g_n_CPU_Shot_Count=0;
					}
				}
			}
		}
	}
	/// <summary>
	/// Skipped for CPU jets in mode 10.
	/// </summary>
	void Boost_Speed_FOV(){
		if(!g_bPlayerControl && g_nGameMode==10){
			return;
		}

		if(flight.g_b_Allow_Flying){
			// While flying, g_f_BoostTime counts down from mv_Speed_Up. A positive value eases the
			// speed rate 25% of the remaining gap per frame toward the target; for example, from 1
			// toward 1.5 it gives 1.125, then 1.21875.
			g_f_BoostTime-=Time.deltaTime;
			if(g_f_BoostTime>0){
				flight.g_f_SpeedAllowRate = Mathf.Lerp(flight.g_f_SpeedAllowRate, flight.g_f_SpeedAllowRateTarget, 0.25f);
				// g_f_JetEffectSize remembers the last size applied, so particles are only resized
				// when the state changes.
				if(g_f_JetEffectSize!=1.0f){
					g_f_JetEffectSize=1.0f;
					Jet_Effect(1.0f);
	            }
				audio.pitch = 1.0f;
				if(g_bPlayerControl){
					camfollow.CamFOV+=0.5f;
					if(camfollow.CamFOV > 70){
						camfollow.CamFOV=70;
					}
				}
			}else{
				audio.pitch = 0.5f;
				flight.g_f_SpeedAllowRate = Mathf.Lerp(flight.g_f_SpeedAllowRate, 1f, 0.25f);
				if(g_f_JetEffectSize!=0.5f && flight.g_f_BrakeAfterRate==1.0f){
					g_f_JetEffectSize=0.5f;
					Jet_Effect(0.5f*flight.g_f_BrakeAfterRate);
				}
				// While braking or recovering, the flame size is reapplied every frame scaled by
				// the brake rate, for example 0.5*0.25=0.125 at full brake.
				if(flight.g_f_BrakeAfterRate!=1.0f){
					Jet_Effect(0.5f*flight.g_f_BrakeAfterRate);
				}
				if(g_bPlayerControl){
					camfollow.CamFOV-=0.5f;
					if(camfollow.CamFOV < 45){
						camfollow.CamFOV=45;
					}
				}
			}
		}else{
			// After a crash, 0.1 is used only as a marker, while the particles get 0.35; this
			// keeps the resize to once.
			if(g_f_JetEffectSize!=0.1f){
				g_f_JetEffectSize=0.1f;
				Jet_Effect(0.35f);
            }
			if(g_bPlayerControl){
				camfollow.CamFOV = 45;
			}
			g_f_BoostTime=0;
		}
	}
	
	void OnGUI(){
		// OnGUI runs several times per frame, so the timer only counts down on Repaint events to
		// keep it in seconds.
		if(Event.current.type == EventType.Repaint) g_f_Time2ShowArmorText-=Time.deltaTime;
		if(g_f_Time2ShowArmorText<0 ){
			return;
		}
		if(g_bPlayerControl){
			return;
		}

		// The armor label is only drawn for CPU jets that are on screen and within 80°
		// horizontally of the camera's forward direction.
		Vector3 v = Camera.main.WorldToScreenPoint(transform.position);

		if(v.x<0 || v.x>Screen.width){
			return;
		}
		if(v.y<0 || v.y>Screen.height){
			return;
		}
		
		Vector3 v0=transform.position-Camera.main.transform.position;
		v0.y=0;
		Vector3 v1=Camera.main.transform.forward;
		v1.y=0;
		float f=Vector3.Angle(v1, v0);
		
		if(f>80){
			return;
		}
		
		GUIStyle _style=new GUIStyle();
		// The font scales from 20 at a 720-pixel height; for example, 1080 gives 30.
		_style.fontSize=20*Screen.height/720;
		
		// The health ratio goes from red to yellow below half and from yellow to green above; for
		// example, 0.25 gives the colour midway between red and yellow.
		float fLerp=1.0f*g_nArmorDefend/g_nArmorDefendMax;
		if(fLerp<0.5f){
			_style.normal.textColor = Color.Lerp(Color.red, Color.yellow, fLerp*2f);
		}else{
			_style.normal.textColor = Color.Lerp(Color.yellow, Color.green, (fLerp-0.5f)*2f);
		}
		
		string sTmp=g_str_Armor+g_nArmorDefend;
		// The y value is flipped because screen points start at the bottom while GUI rectangles
		// start at the top.
		GUI.Label(new Rect(v.x, Screen.height-v.y, 400, 100), sTmp, _style);

	}
		//--------------------------------------------------------

	private bool g_bNextRoadSet_CircleUp=false;

	/// <summary>
	/// For CPU jets only, after more than 30 frames since the last change, moves the chase point
	/// sideways to a random offset in [-7, 7).
	/// </summary>
	private void Rand_LineID(){
		if(g_nChangeLineCount>30 && !g_bPlayerControl){
			flight.g_v2_ChasePointSpline.x=Random.Range(0.0f,14.0f)-7.0f;
			g_nChangeLineCount=0;
		}
	}
	//------------------------------------------------
	public void RunStart(int _stage){
		g_nRunStage=_stage;
		if(_stage==1){
			flight.g_b_Allow_Flying=true;
			if(!g_bPlayerControl){
				flight.g_f_LineID = g_fRaceTrackLineID;
			}
			flight.g_nGameStage=1;
		}


	}

	void OnTriggerEnter(Collider other) {
		bool bFind=false;
		int nBlockIndex=0;
		int nBlockIndex_Now=0;
		int nBlockIndex_Next=0;
		int nBlockIndex_NextNext=0;
		blink blink;
		// The countdown value is read from the second '_' field of the trigger's name.
		if(other.gameObject.name.Contains("Time_")){
			string strName = other.gameObject.name;
			string[] strValue = strName.Split('_');
			g_nTimeCountDown = int.Parse(strValue[1]);
		}
		// 碰撞邊界消去一半
		if(other.gameObject.name.Contains("COLLIDER_SIDE_OUT") || other.gameObject.name.Contains("COLLIDER_SEP")){
			// Hitting a boundary costs 200 armor and repositions the jet. A jet out of armor
			// halves its line and side offset, lifts its chase point to 5 and crashes.
			g_nArmorDefend-=200;
			g_f_Time2ShowArmorText=2.0f;
			Repos();
			if(g_nArmorDefend>0){
				blink = transform.Find("Body").GetComponent<blink>();
				blink.BlinkStart(30, true);				
			}else{
				if(flight.g_b_Allow_Flying){
					g_nArmorDefend=0;
					flight.g_n_Turn=0;
					flight.g_f_LineID=flight.g_f_LineID/2;
					flight.g_v2_ChasePointSpline.x=flight.g_v2_ChasePointSpline.x/2;
					flight.g_v2_ChasePointSpline.y=5;
					Effect_Final_Explo_crash();
				}
			}
		}
		if(other.gameObject.name.Contains("SB_")){
			string strName = other.gameObject.name;
			string[] strValue = strName.Split('_');
			// The block index is the second '_' field of the "SB_" object name.
			nBlockIndex = int.Parse(strValue[1]);
			nBlockIndex_Now=nBlockIndex;
		}else if(other.gameObject.name.Contains("Sensor_Acc")){
			mv_Speed_Up();
		}else if(other.gameObject.name.Contains("Sensor_Item")){
			if(g_bRun){
				Rand_GetItem();
			}
		}
		
		if(other.gameObject.name.Contains("SB_")){
			// The lap flag is set by an earlier block and applied on the next one. Going past the
			// last lap ends the run, and the counter is pulled back to the total.
			if(g_bNextRoadSet_CircleUp){
				g_bNextRoadSet_CircleUp=false;
				g_nCircle++;
				if(g_nCircle>g_nRace_TotalCircle){
					flight.g_nGameStage=2;
					g_bRun=false;
					g_nCircle--;
				}
			}

			//計算路程有沒有超過
			#region 計算路程
			if(g_b_Start_Distance_Count){
				// Adds the horizontal distance from the previous block to the next one. The stop
				// flag makes Update skip the live run length for one frame, so the reset value
				// stays.
				Vector3 v1=g_v3Pos_Next-g_v3Pos_Curr;
				v1.y=0;
				g_Race_fAccDistance+=Vector3.Magnitude(v1);
				g_Race_fRunLength=0;
				g_b_Req_StopCount_Distance=true;
			}

			g_Race_nLastSetBlock=nBlockIndex;
			
			if(g_bPlayerControl){
				CreateTraps.g_n_Player_Reach_Block=nBlockIndex;
			}

			if(nBlockIndex<gDat_Battle.lis_WayPoint.Count && nBlockIndex >= 0){
				g_v3Pos_Curr=gDat_Battle.lis_WayPoint[nBlockIndex].v3Centre;
			}
			#endregion
			// Moves the index one block in the travel direction. Going counter-clockwise, reaching
			// block 1 arms the lap increment for the next block.
			if(g_bClockWise){
				nBlockIndex++;
			}else{
				nBlockIndex--;
				if(g_nRunStage==1 && nBlockIndex==1){
					g_bNextRoadSet_CircleUp=true;
				}
			}
			if(nBlockIndex<gDat_Battle.lis_WayPoint.Count && nBlockIndex >= 0){
				g_v3Pos_Next=gDat_Battle.lis_WayPoint[nBlockIndex].v3Centre;
			}else{
				// Past either end the index wraps. For example, clockwise with 40 waypoints,
				// 39+1=40 becomes 0; distance counting starts and, in stage 1, a lap is armed.
				if(nBlockIndex>0){
					nBlockIndex=0;
				}else{
					nBlockIndex = gDat_Battle.lis_WayPoint.Count-1;
				}
				g_v3Pos_Next=gDat_Battle.lis_WayPoint[nBlockIndex].v3Centre;

				g_b_Start_Distance_Count=true;
				if(g_nRunStage==1 && g_bClockWise){
					g_bNextRoadSet_CircleUp=true;
				}
			}

			// 下個區域的中心點
			nBlockIndex_Next=nBlockIndex;
			int nNextNext=0;
			if(g_bClockWise){
				nNextNext=nBlockIndex+1;
			}else{
				nNextNext=nBlockIndex-1;
			}
			// One more step gives the next-but-one waypoint, wrapped into the list range.
			if(nNextNext>gDat_Battle.lis_WayPoint.Count-1){
				nNextNext-=gDat_Battle.lis_WayPoint.Count;
			}
			if(nNextNext<0){
				nNextNext+=gDat_Battle.lis_WayPoint.Count;
			}
			if(nNextNext<gDat_Battle.lis_WayPoint.Count && nNextNext >= 0){
				g_v3Pos_Next2=gDat_Battle.lis_WayPoint[nNextNext].v3Centre;
			}else{
				g_v3Pos_Next2=gDat_Battle.lis_WayPoint[0].v3Centre;
			}
			nBlockIndex_NextNext=nNextNext;
		}
	}

	/// <summary>
	/// Restarts the boost timer instead of adding to it, so two pickups in a row still give one
	/// turbo duration.
	/// </summary>
	public void mv_Speed_Up(){
		g_f_BoostTime=g_turbo_f_lastingTime;
		flight.g_f_SpeedAllowRateTarget=g_turbo_f_boost;
	}
	
	private void Rand_GetItem(){
		int nRand=0;
		// Scenes below 16 draw only the first five items; later scenes also offer the four extra
		// missile pools.
		if(gDat_Battle.g_s_nSceneID<16){
			nRand=Random.Range(0,5);
		}else{
			nRand=Random.Range(0,9);
		}
		switch(nRand){
		case 0:
			g_nItem_Speed++;
			break;
		case 1:
			// A gun pickup adds 10 rounds, while other pickups add one.
			g_nItem_Gun+=10;
			break;
		case 2:
			g_nItem_Missile++;
			break;
		case 3:
			g_nItem_Mine++;
			break;
		case 4:
			g_nItem_Missile_LRCM_G++;
			break;
		case 5:
			g_nItem_Missile_SRAM_S++;
			break;
		case 6:
			g_nItem_Missile_LRCM_S++;
			break;
		case 7:
			g_nItem_Missile_AMM_G++;
			break;
		case 8:
			g_nItem_Missile_AMM_S++;
			break;

		}
		g_bReqUIUpdate=true;
	}

	private void Update(){
		// One-time setup on the first frame: engine sound plays only when global setting 13 equals
		// 1, and the shadow component is cached for the crash logic.
		if(g_b_InitG){
			g_b_InitG=false;
			AudioSource aSnd;
			if(XML_DB.g_lis_GV_I[13].nValue==1){
				aSnd= GetComponentInChildren<AudioSource>();
				aSnd.Play();
			}
			g_SShadow=GetComponentInChildren<SwiftShadow>();
		}
		if(g_nRunStage==0){return;}
		

		#region Camera Ctrl
			Anti_Fly_Back();
		//---------------------------------------------
		#endregion

		//---------------------------------------------
		// for debug
		//---------------------------------------------
		if(Input.GetKey(KeyCode.M) && g_bPlayerControl){
			// GetKey is true on every frame the key is held, so holding M flips the direction each
			// frame.
			if(g_bClockWise){
				g_bClockWise=false;
			}else{
				g_bClockWise=true;
			}
		}
		if(Input.GetKey(KeyCode.J) && g_bPlayerControl){
			flight.g_b_Allow_Flying=false;
			g_b_Req_FinalExplo=true;
			Jet_Effect(0.5f);
		}
		if(Input.GetKey(KeyCode.K)){
		}
		if(Input.GetKey(KeyCode.L) && g_bPlayerControl){
			flight.g_nAllowCount=0;
		}
		//-------------------------------------------
		#region 觸地往前噴飛
		if(!flight.g_b_Allow_Flying ){
			if(g_bPlayerControl){
				camfollow.g_f_CameraRotX+=0.5f;
				if(camfollow.g_f_CameraRotX>60){
					camfollow.g_f_CameraRotX=60;
				}
			}
				// Multiplying by 3.6 turns m/s into km/h. Time only adds up on frames below 1
				// km/h, and after 0.5 s in total the jet is repositioned, flies again with full
				// armor, and loses its smoke.
				if(rigidbody.velocity.magnitude*3.6f<1){
					g_n_Count2FinalExplo++;
					g_f_Time2FinalExplo+=Time.deltaTime;
				}
				if(g_f_Time2FinalExplo>0.5f){
					// 回到地面
					Repos();
					flight.g_nAllowCount=0;
					flight.g_b_Allow_Flying=true;

					if(Effect_Smoke_Big_instance){
						Destroy(Effect_Smoke_Big_instance);
					}
					g_n_Count2FinalExplo=0;
					g_f_Time2FinalExplo=0.0f;

					g_SShadow.enabled=true;
					g_nArmorDefend = g_nArmorDefendMax;

					if(g_bPlayerControl){
						camfollow.g_f_CameraRotX=0;
					}
				}
				// The explosion requested by Effect_Final_Explo_crash spawns only once the jet has
				// almost stopped.
				if(g_b_Req_FinalExplo){
					if(rigidbody.velocity.magnitude*3.6f<1){
						g_b_Req_FinalExplo=false;
						Quaternion qRot=Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
						Vector3 v3=transform.position;
						GameObject gObj=(GameObject)Instantiate(Effect_Final_Explo, v3, qRot);
					}
				}
		}
		#endregion

		//計算路程有沒有超過
		#region 計算路程
		if(g_b_Start_Distance_Count&& !g_b_Req_StopCount_Distance){
			// The live horizontal distance from the current waypoint; the trigger handler resets
			// it when a block is passed.
			Vector3 v1=transform.position-g_v3Pos_Curr;
			v1.y=0;
			g_Race_fRunLength=Vector3.Magnitude(v1);
		}
		if(g_b_Req_StopCount_Distance){
			g_b_Req_StopCount_Distance=false;
		}
		#endregion
		//-----------------------------------------------	
		g_nChangeLineCount++;
		#region 電腦車玩家發動攻擊
		CPU_Run();
		#endregion
		#region Boost
		Boost_Speed_FOV();
		#endregion

		if(g_nRunStage==1){	g_fCircleTime+=Time.deltaTime;	}
		if(g_bRun && g_nRunStage==1){
			g_faccRaceTime+=Time.deltaTime;
		}

		#region 木塞
		if(g_bBrake){
			// At 0.01 per frame, the brake rate falls from 1 to its 0.25 floor in 75 frames and
			// climbs back at the same rate.
			flight.g_f_BrakeAfterRate-=0.01f;
			if(flight.g_f_BrakeAfterRate<0.25f){
				flight.g_f_BrakeAfterRate=0.25f;
			}
		}else{
			flight.g_f_BrakeAfterRate+=0.01f;
			if(flight.g_f_BrakeAfterRate>1){
				flight.g_f_BrakeAfterRate=1;
			}
		}
		#endregion
	}
		
	private void LateUpdate(){
		// Sending in LateUpdate means the state sent already includes this frame's Update changes.
		Net_SendInfo();
	}

	private void Net_SendInfo(){
		#region 資料分享

		if(g_bPlayerControl){
			// Only the player's jet, in modes 15, 20 and 25, sends its state; g_nSID works as a
			// sequence number, increased after each send.
			if(g_nGameMode==15 || g_nGameMode==20 || g_nGameMode==25){
				NetCoreWork.Send2O_CarInfo(g_nSID, flight.g_v3_ChasePoint, rigidbody.velocity, transform.position, transform.forward, transform.rotation, 
				                           g_nArmorDefend, flight.g_f_RollCur, flight.g_f_RollLerp,
				                           flight.g_f_SpeedAllowRate, flight.g_f_BrakeAfterRate, 
				                           flight.g_f_RollAngle, flight.g_fWingRot_L_Angle, flight.g_fWingRot_R_Angle,
				                           rigidbody.angularVelocity);
			  g_nSID++;
			}
		}
		#endregion
	}

	private void OnCollisionEnter(Collision collision){
		if(collision.contacts.Length<=0){return;}

		// 擊毀
		Vector3 v3Pos;

		blink blink;
		// The handler is chosen by the collider's name. Damage is taken from the projectile's
		// g_nDestoryPower, and each hit lifts the jet by 0.5.
		if(collision.gameObject.name.Contains("Bullet")){
			bullet bul = collision.gameObject.GetComponent<bullet>();
			if(bul){
				g_f_Time2ShowArmorText=2.0f;
				g_nArmorDefend-=bul.g_nDestoryPower;
				v3Pos = transform.position;
				v3Pos.y+=0.5f;
				transform.position=v3Pos;
				
				if(g_nArmorDefend>0){
					blink = transform.Find("Body").GetComponent<blink>();
					blink.BlinkStart(30, true);				
				}else{
					g_nArmorDefend=0;
					Effect_Final_Explo_crash();
				}
			}
		}else if(collision.gameObject.name.Contains("Missile")){
			g_f_Time2ShowArmorText=2.0f;
			Missile mis = collision.gameObject.GetComponent<Missile>();
			if(mis){
				g_nArmorDefend-=mis.g_nDestoryPower;
				v3Pos = transform.position;
				v3Pos.y+=0.5f;
				transform.position=v3Pos;
				
				if(g_nArmorDefend>0){
					blink = transform.Find("Body").GetComponent<blink>();
					blink.BlinkStart(30, true);				
				}else{
					g_nArmorDefend=0;
					Effect_Final_Explo_crash();
				}
			}
		}else if(collision.gameObject.name.Contains("jet")){
			if(g_bPlayerControl){
				g_b_HitByOtherJet = true;
			}
			// Hitting another jet always sets armor to 0, so the blink branch below is never
			// taken.
			g_nArmorDefend=0;

			g_f_Time2ShowArmorText=2.0f;
		
			v3Pos = transform.position;
			v3Pos.y+=0.5f;
			transform.position=v3Pos;
			
			if(g_nArmorDefend>0){
				blink = transform.Find("Body").GetComponent<blink>();
				blink.BlinkStart(30, true);				
			}else{
				g_nArmorDefend = 0;
				Effect_Final_Explo_crash();
			}

		}else if(collision.gameObject.name.Contains("Floor")){

			// Floor hits only count while flying after the start. This lets a crashed jet land
			// without crashing again, and at the start it sets armor to 0 just as a jet hit does.
			if(flight.g_b_Allow_Flying && g_nRunStage>0 ){
				g_nArmorDefend=0;
				g_f_Time2ShowArmorText=2.0f;
			
				v3Pos = transform.position;
				v3Pos.y+=0.5f;
				transform.position=v3Pos;
				
				if(g_nArmorDefend>0){
					blink = transform.Find("Body").GetComponent<blink>();
					blink.BlinkStart(30, true);				
				}else{
					g_nArmorDefend=0;
					flight.g_v2_ChasePointSpline.y=5;
					flight.g_v2_ChasePointSpline.x=flight.g_v2_ChasePointSpline.x/2;
					Effect_Final_Explo_crash();
				}
			}
		}else if(collision.gameObject.name.Contains("COLLIDER_SIDE_OUT") || collision.gameObject.name.Contains("COLLIDER_SEP")){
			g_nArmorDefend-=200;
			Repos();
			g_f_Time2ShowArmorText=2.0f;
			if(g_nArmorDefend>0){
				blink = transform.Find("Body").GetComponent<blink>();
				blink.BlinkStart(30, true);				
			}else{
				g_nArmorDefend=0;
				flight.g_n_Turn=0;
				flight.g_f_LineID=flight.g_f_LineID/2;
				flight.g_v2_ChasePointSpline.x=flight.g_v2_ChasePointSpline.x/2;
				flight.g_v2_ChasePointSpline.y=5;
				Effect_Final_Explo_crash();
			}
			flight.TurnControl(0.0f);
		}else if(collision.gameObject.name.Contains("Mine")){
			g_f_Time2ShowArmorText=2.0f;
			Mine mine = collision.gameObject.GetComponent<Mine>();
			if(mine){
				g_nArmorDefend-=mine.g_nDestoryPower;
				v3Pos = transform.position;
				v3Pos.y+=0.5f;
				transform.position=v3Pos;
				
				if(g_nArmorDefend>0){
					blink = transform.Find("Body").GetComponent<blink>();
					blink.BlinkStart(30, true);				
				}else{
					g_nArmorDefend=0;
					Effect_Final_Explo_crash();
				}
			}
			//-----------------------------------
		}else if(collision.gameObject.name.Contains("traps")){
		}else if(collision.gameObject.name.Contains("SpeedUp")){
			mv_Speed_Up();
		}else if(collision.gameObject.name.Contains("GetItem")){
			Rand_GetItem();
		}else if(collision.gameObject.name.Contains("HealthUp")){
			// Heals 20% of maximum armor, capped at the maximum; for example, a maximum of 500
			// gives +100.
			float fValue = 1.0f*g_nArmorDefendMax*0.2f;
			g_nArmorDefend+=(int)fValue;
			if(g_nArmorDefend>g_nArmorDefendMax){
				g_nArmorDefend=g_nArmorDefendMax;
			}
		}else if(collision.gameObject.name.Contains("Danger")){

			g_f_Time2ShowArmorText=2.0f;
			
			v3Pos = transform.position;
			v3Pos.y+=0.5f;
			transform.position=v3Pos;
			
			// Random.Range(0,10) gives a 1-in-10 chance of instant destruction; otherwise 20% of
			// maximum armor is lost.
			int nR=Random.Range(0,10);
			if(nR==1){
				g_nArmorDefend = 0;				
			}else{
				float fValue = 1.0f*g_nArmorDefendMax*0.2f;
				g_nArmorDefend-=(int)fValue;
			}
			
			if(g_nArmorDefend>0){
				blink = transform.Find("Body").GetComponent<blink>();
				blink.BlinkStart(30, true);				
			}else{
				Effect_Final_Explo_crash();
			}			
		}
	}
	private void SndEffect_Play(int _ID){
	}
	void OnCollisionStay(Collision collision) {
		if(collision.contacts.Length<=0){return;}
		if(collision.gameObject.name.Contains("Floor")){
			// A spark spawns at the first contact, aligned with its normal, on every physics step
			// of floor contact.
			ContactPoint contact = collision.contacts[0];
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			GameObject gObj=(GameObject)Instantiate(Effect_Spark, position, rotation);
		}
	}

	/// <summary>
	/// Resizes every ParticleSystem under the jet, not only the exhaust.
	/// </summary>
	void Jet_Effect(float fSize){
		Component[] spt;
		spt=GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem p in spt){
			p.startSize=fSize;
		}
	}

	public Quaternion g_Net_Qua_Rot = Quaternion.identity; 
	public Vector3	g_Net_v3_Rot = Vector3.zero;
	public Vector3	g_Net_v3_Pos = Vector3.zero;
	public Quaternion g_NetB_Qua_Rot = Quaternion.identity; 
	public Vector3	g_NetB_v3_Pos = Vector3.zero;

	public Vector3	g_Net_v3_Target_Pos= Vector3.zero;
	public Vector3	g_Net_v3_Target_Pos_delta= Vector3.zero;
	public Quaternion g_Net_qua_Target_Rot = Quaternion.identity;
	public Vector3	g_v3_Moving_delta = Vector3.zero;

	public int g_Net_n_Transform_In=0;
	public float g_f_Moving_Magnitude=0.0f;
	private float g_f_Local_Speed=0.0f;
	public bool g_Net_b_PlayerQuit=false;

	Vector3 positionTarget = Vector3.zero;
	Quaternion mainRot = Quaternion.identity;
	public float 	DampingTarget  = 10f;
	
	public float			RotationSpeed=1.0f;

	
	/// <summary>
	/// True makes the waypoint index go up on each block; false makes it go down.
	/// </summary>
	public bool				g_bClockWise=true;


	public int g_nTimeCountDown=-1;//倒數計時時間

	public void Effect_Final_Explo_crash(){
		// Guarded by the flying flag, so more hits while crashed don't spawn more smoke or force.
		if(flight.g_b_Allow_Flying ){

			transform.position+=Vector3.up*0.5f;			

			g_b_Req_FinalExplo = true;
			Quaternion qRot=Quaternion.Euler(new Vector3(-90.0f, 0.0f, 0.0f));
			Vector3 v3=transform.position;
			// The smoke follows this jet through followObj, and Update destroys it when the jet
			// recovers.
			Effect_Smoke_Big_instance=(GameObject)Instantiate(Effect_Smoke_Big, v3, qRot);
			followObj fObj= Effect_Smoke_Big_instance.GetComponent<followObj>();
			fObj.follow_GObj=gameObject;
			
			flight.g_b_Allow_Flying=false;			
			g_SShadow.enabled=false;

			Vector3 v3Offset;
			v3Offset.x=Random.Range(-.5f, .5f);
			v3Offset.y=0;
			v3Offset.z=Random.Range(-.5f, .5f);
			// The upward push is applied at a random offset of up to ±0.5, so the jet tumbles
			// instead of rising straight.
			rigidbody.AddForceAtPosition (Vector3.up*1000.0f, transform.position + v3Offset);

			transform.position+=Vector3.up*2.0f;
			g_f_BoostTime=0.0f;
			Rand_LineID();
		}

	}
}
