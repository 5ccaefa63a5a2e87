/*
 * Drives one race car each frame, either from player input (touch or tilt) or as a CPU opponent,
 * by writing steering and throttle values into a JControlledCar in its hierarchy. Waypoints come
 * from gDat_Battle.lis_WayPoint, or from objects tagged RoadSet_N when g_bUseXMLWayPoint is false.
 * OnTriggerEnter moves the target to the next waypoint when the car crosses a trigger named
 * SB_<n>, counts laps and clears g_bRun once g_nRace_TotalCircle laps are done. Update calls
 * CPU_Run, Player_Run, Player_AntiSlipOut_Run, Avoid_StickWall_Speed_Up_Down and Boost_Speed_FOV
 * in that order, so later steps overwrite throttle and steering set by earlier ones.
 * Car_Touch_Ctrl handles both steering and item commands, and CPU_Run uses it to fire items too.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CarAI : MonoBehaviour
{
	public GameObject Effect_Spark;
	public GameObject Effect_Smoke_Small;
	public GameObject Effect_Smoke_Big;
	
	AudioSource SndEffect_Crash;
	
	/// <summary>
	/// 1-based number of the waypoint the car is heading for. It goes back to 1 when the track
	/// wraps to its first waypoint.
	/// </summary>
	public int nColliderID = 1;
	public int nSpeed = 10;
	
	/// <summary>
	/// Update_Vibration vibrates the device only when this is 1.
	/// </summary>
	public int nLine = 0;
	
	Vector3 initialAngles;
	Vector3 curAngles;
	
	
	public bool g_bPlayerControl = false;
	
	
	Vector3 g_v3pos;
	Vector3 g_v3Diff;
	
	/// <summary>
	/// Centre of the last waypoint reached. Next is the target centre, Next_L and Next_R are the
	/// side vectors used to offset lanes, and Next_Dir is the segment direction leading into the
	/// target.
	/// </summary>
	Vector3 g_v3Pos_Curr = Vector3.zero;
	Vector3 g_v3Pos_Next = Vector3.zero;
	Vector3 g_v3Pos_Next_L = Vector3.zero;
	Vector3 g_v3Pos_Next_R = Vector3.zero;
	Vector3 g_v3Pos_Next_Dir = Vector3.zero;
	
	/// <summary>
	/// Distance covered. It starts as minus the straight distance to the first waypoint, then each
	/// accepted SB_ trigger adds the length of the segment just finished.
	/// </summary>
	public float		g_Race_fAccDistance = 0;
	public float		g_Race_fRunLength = 0;
	
	int					g_Race_nPos = 0;
	/// <summary>
	/// Stays -1 until the first SB_ trigger is accepted. Update uses it to choose which progress
	/// value to refresh.
	/// </summary>
	int					g_Race_nLastSetBlock = -1;
	/// <summary>
	/// Set when the next target wraps to the first waypoint. The next accepted SB_ trigger then
	/// counts a lap.
	/// </summary>
	bool				g_bNextRoadSet_CircleUp = false;
	
	public int			g_Speed_Reduce_nTime = 0;
	public int			g_Speed_Reduce_nCount = 0;
	public int			g_nCircle = 1;
	public int			g_nRace_TotalCircle = 3;
	
	public bool			g_bRun = true;
	
	public float		g_fCircleTime = 0;
	
	public int			g_nKinectRunCount = 0;
	public int			g_nRunStage = 0;
	
	public int			g_n_DirFlag = 0;
	
	public float		g_fRT_SteerAngle = 0;
	
	/// <summary>
	/// With 0, steering input goes straight to the controller. Otherwise input moves
	/// g_f_AutoSlip_DrivingRange, a lane offset kept within ±3.5, and Player_AntiSlipOut_Run steers
	/// toward that lane.
	/// </summary>
	public int			g_n_AnitSlipOut = 1;
	
	public float		g_f_AutoSlip_DrivingRange = 0;
	float g_fLastAngleY = 0;
	
	
	public Component[]	spt_shoot_gun;
	public bool			g_bUseXMLWayPoint = true;
	
	public int			g_nItem_Speed = 2;
	public int			g_nItem_Gun = 10;
	public int			g_nItem_Missile = 3;
	public int			g_nItem_Mine = 3;
	
	public int			g_PlayerControlType = 0;		// G-Sensor: 1,  Touch: 0
	public int			g_nTouchDown = 0;
	
	public int			g_nTurnDir = 0;
	public float		g_fTurnSensitive = 0;
	
	public float		g_faccRaceTime = 0;
	
	public int			g_nGameMode = 1;		//Race: 1, FreeStyle: 2
	public int			g_nLife = 500;
	public int			g_nArmor = 0;
	public int			g_nControl = 0;
	public bool			g_bReqUIUpdate = false;
	
	public int			g_nAntiSODir = 1;

	public int			g_nSet_SW_Snd = 1;
	public int			g_nSet_SW_Vibra = 1;
	
	
	GameObject				gobj_DatBattle;
	gDat_Battle				scp_DatBattle;
	
	public Vector3			g_v3LastPos;
	
	/// <summary>
	/// Lane offset for CPU cars, from -3 to 4. Negative values scale the left vector and positive
	/// values scale the right one.
	/// </summary>
	public float			g_fRaceTrackLineID = 0;
	/// <summary>
	/// Frames since the last lane change. Rand_LineID only picks a new lane once this passes 30.
	/// </summary>
	int						g_nChangeLineCount = 0;
	
	
	Vector3					g_v3_Play_CurAngles = Vector3.zero;
	float					g_fSteerWheel = 0;
	
	
	Vector3					g_v3_Forward = Vector3.zero;
	
	JControlledCar			gcomp_JCtrl;
	
	/// <summary>
	/// Throttle that CPU_Run hands to the controller.
	/// </summary>
	public float			g_f_CPU_Car_Speed = 0.92f;
	
	Vector3					g_v3NextTargetPos = new Vector3();
	Vector3					g_v3Slope = new Vector3();
	
	float					g_fFovTarget = 60;
	
	/// <summary>
	/// -999 marks the initial rotation as already applied by Update.
	/// </summary>
	float					g_f_Init_RotY = 0;
	
	/// <summary>
	/// Boost flag. The counter ramps 0 to 120 and sets the camera FOV target.
	/// </summary>
	bool					g_b_SpeedUp = false;
	int						g_n_SpeedUp_Count = 0;
	
	public int				g_nScore = 0;
	
	int						g_n_CPU_Shot_Count = 0;
	
	/// <summary>
	/// Steering build-up kept between 1 and 10. Log10 maps it to a steering magnitude from 0 to 1.
	/// </summary>
	public float			g_f_Dir_Log = 1;
	
	float					g_fLastPosY = 0;
	
	bool					g_bBrake = false;
	
	float					g_f_Local_Speed = 0;
	
	int						g_n_InPath_Out_Count = 0;
	
	/// <summary>
	/// Frames since the last hit, and how long that hit's throttle penalty lasts. Starting at 100
	/// means no penalty at race start.
	/// </summary>
	int						g_n_Non_Accel_Count = 100;
	int						g_n_Non_Accel_Level = 30;
	
	AudioSource[]			as_Snd;
	
	/// <summary>
	/// Puts lap and progress state back to the start and retargets the object tagged RoadSet_1, so
	/// that tag must exist.
	/// </summary>
	public void ResetParam()
	{
		nColliderID = 1;
		
		g_Race_fAccDistance = 0;
		g_Race_fRunLength = 0;
		g_Race_nLastSetBlock = -1;
		g_nCircle = 1;
		g_bNextRoadSet_CircleUp = false;
		
		g_fCircleTime = 0;
		g_fLastAngleY = 0;
		
		initialAngles = transform.eulerAngles;
		curAngles = new Vector3(0,0,0);


		GameObject gobj = GameObject.FindWithTag("RoadSet_1");
		// Point a tiny step ahead of the car, used as the origin of g_v3Diff.
		Vector3 fwd_Last = transform.position + transform.forward/500;
		
		
		g_v3pos = gobj.transform.position;
		g_v3Diff = gobj.transform.position-fwd_Last;
		
		g_v3Pos_Next = g_v3pos;
		g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next-transform.position)*-1;
		
		g_fLastAngleY = transform.eulerAngles.y;
	}
	public void Set_Init_Rot(float fInitAngle)
	{
		g_f_Init_RotY = fInitAngle;
	}
	
	/// <summary>
	/// Adds one AudioSource per SND entry of xml/CAR_Snd, in file order, so array index matches
	/// entry order. The array has room for five entries, and slot 0 is played by mv_Speed_Up.
	/// </summary>
	void SndEffect_Init()
	{
		as_Snd = new AudioSource[5];
		
		TextAsset ta_GD1 = (TextAsset)Resources.Load("xml/CAR_Snd",typeof(TextAsset));
		int nAddCount = 0;
		string text = ta_GD1.ToString();
		XMLInStream instream = new XMLInStream(text);
		instream.List("SND", delegate(XMLInStream entryStream) {
			string strName; 
			entryStream.Attribute("NAME", out strName);

			as_Snd[nAddCount] = (AudioSource)gameObject.AddComponent("AudioSource");
			AudioClip ac = (AudioClip)Resources.Load("snd/"+strName,typeof(AudioClip));
			
			as_Snd[nAddCount].clip = ac;
			as_Snd[nAddCount].volume = 1f;			
			
			nAddCount++;
		});
	}
	
	void backLightShow(bool _bShow)
	{
		blink comp_blink;
		
		comp_blink = transform.Find("Light_0").GetComponent<blink>();
		comp_blink.VisAllow(_bShow);
		
		comp_blink = transform.Find("Light_1").GetComponent<blink>();
		comp_blink.VisAllow(_bShow);
		
	}
	
	void SndEffect_Play(int _ID)
	{
		// Plays only when sound is switched on (1).
		if(g_nSet_SW_Snd == 1)	as_Snd[_ID].Play();
	}
	
	
	void Start() 
	{
		
		// Body stays kinematic until RunStart(1).
		rigidbody.isKinematic = true;
		g_bReqUIUpdate = true;
		
		SndEffect_Init();
		
		g_fTurnSensitive = UnityEngine.Random.Range(0f, 0.05f);
		
		gobj_DatBattle = GameObject.FindWithTag("gDatBattle");
		scp_DatBattle = gameObject.GetComponent("gDat_Battle") as gDat_Battle;
		
		// initialize new system variable
		initialAngles = transform.eulerAngles;
		curAngles = new Vector3(0,0,0);
		
		GameObject gobj;
		Vector3 fwd_Last = transform.position + transform.forward/500;
		
		
		if(!g_bUseXMLWayPoint)
		{	
			gobj = GameObject.FindWithTag("RoadSet_1");
			
			g_v3pos = gobj.transform.position;
			g_v3Diff = gobj.transform.position-fwd_Last;
		}
		else
		{
			// Targets the first waypoint, and takes the wrap segment from the last waypoint to the
			// first as the incoming direction.
			g_v3pos = gDat_Battle.lis_WayPoint[0].v3Centre;
			g_v3Pos_Next_L = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
			g_v3Pos_Next_R = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
			
			int nLast = gDat_Battle.lis_WayPoint.Count-1;
			g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nLast].v3Centre;
		}
		
		
		
		g_v3NextTargetPos = g_v3pos;
		g_v3Pos_Next = g_v3pos;
		
		g_v3_Forward = g_v3NextTargetPos;
		g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next-transform.position)*-1;
		
		g_fLastAngleY = transform.eulerAngles.y;
		
		// An argument of 1 takes the wrap-around branch, giving the last-to-first direction.
		Path_Slope_Update(1);
		
		g_fLastPosY = transform.position.y;
		g_v3LastPos = transform.position;
		
		// Later steps use gcomp_JCtrl without a null check, so the car needs a JControlledCar
		// child.
		gcomp_JCtrl = GetComponentInChildren<JControlledCar>();
		
		SndEffect_Crash = new AudioSource();
		SndEffect_Crash = (AudioSource)gameObject.AddComponent("AudioSource");  
		AudioClip ac = (AudioClip)Resources.Load("snd/cr0",typeof(AudioClip));
		
		SndEffect_Crash.clip = ac;
		SndEffect_Crash.volume = 1f;	
		
		
		g_b_SpeedUp = false;
		g_n_SpeedUp_Count = 0;
		
		
		int nCopy = 0;
		
		if(ES2.Exists("ACR.DAT?tag="+102.ToString()))
		{
			nCopy = ES2.Load<int>("ACR.DAT?tag="+102.ToString());
		}
		
		gcomp_JCtrl.UpdateTorque(5000);
	}
	
	/// <summary>
	/// Plays sound 0 and starts a boost that Boost_Speed_FOV runs for 120 frames. It also blinks
	/// both lights for 120.
	/// </summary>
	public void mv_Speed_Up()
	{
		SndEffect_Play(0);
		
		g_Speed_Reduce_nCount = 0;
		g_Speed_Reduce_nTime = 90;
		
		g_b_SpeedUp = true;
		g_n_SpeedUp_Count = 0;
		
		blink comp_blink;
		
		comp_blink = transform.Find("Light_0").GetComponent<blink>();
		comp_blink.BlinkStart(120, true);
		
		comp_blink = transform.Find("Light_1").GetComponent<blink>();
		comp_blink.BlinkStart(120, true);
	}
	
	/// <summary>
	/// Stores in g_v3Slope the normalized direction between two consecutive waypoint centres. When
	/// the argument is 1 or out of range it uses the segment from the last waypoint to the first.
	/// </summary>
	void Path_Slope_Update(int _nColliderID)
	{
		Vector3 v3Buff = Vector3.zero;
		Vector3 v3Slope = Vector3.zero;
		
		
		if(_nColliderID>1 && _nColliderID<=gDat_Battle.lis_WayPoint.Count)
		{
			v3Buff = gDat_Battle.lis_WayPoint[nColliderID-1].v3Centre-gDat_Battle.lis_WayPoint[nColliderID-2].v3Centre;
			v3Slope = v3Buff.normalized;
		}
		else
		{
			v3Buff = gDat_Battle.lis_WayPoint[0].v3Centre-gDat_Battle.lis_WayPoint[gDat_Battle.lis_WayPoint.Count-1].v3Centre;
			v3Slope = v3Buff.normalized;
		}
		
		g_v3Slope = v3Slope;
	}
	
	public void Car_Touch_Ctrl(int nType)
	{
		
		// Every command is ignored before stage 1 and after the race stops.
		if(g_nRunStage !=1)	return;
		if(!g_bRun)	return;
		
		float fAngle;	
		
		// Speed-based ratio. At 10 m/s, fMPH is 140 and the ratio is 1.25 - 0.7 = 0.55. The clamp
		// keeps it between 1.0 (at 50) and 0.3 (at 190), so steering builds up slower at speed.
		float fMPH = rigidbody.velocity.magnitude *14.0f;
		
		float f_ratio = 1.0f;
		fMPH = Mathf.Clamp(fMPH, 50.0f, 190.0f);
		f_ratio = 1.25f -fMPH/200.0f;
		
		
		switch(nType)
		{
		// Release: each call halves the distance of g_f_Dir_Log to 1, e.g. 10 → 5.5 → 3.25, so
		// steering eases back toward log10(1) = 0.
		case -1:
			if((g_PlayerControlType == 0)&&(gcomp_JCtrl))
			{
				g_f_Dir_Log = Mathf.Lerp(g_f_Dir_Log, 1, 0.5f);
				
				fAngle = Mathf.Log10(g_f_Dir_Log)*g_n_DirFlag;				
				
				gcomp_JCtrl.g_fSteer = fAngle;
				
				g_fRT_SteerAngle = fAngle;
			}
			break;
			
		case 0:	//left
			if(g_PlayerControlType == 0)
			{
				
				if(g_n_AnitSlipOut == 0)
				{
					// The first press in a new direction restarts at 1, which means straight. Each
					// further call adds 0.08*ratio up to 10, so at ratio 1 ten calls give 1.8 and
					// a steer of about 0.26.
					if(g_n_DirFlag != -1)	
					{
						g_n_DirFlag = -1;
						g_f_Dir_Log = 1;
					}
					else
					{
						g_f_Dir_Log += 0.08f*f_ratio;
						if(g_f_Dir_Log > 10)	g_f_Dir_Log = 10;
					}
					
					fAngle = Mathf.Log10(g_f_Dir_Log)*g_n_DirFlag;				
					
					gcomp_JCtrl.g_fSteer = fAngle;
					g_fRT_SteerAngle = fAngle;
				}
				else
				{
					// Each press moves the lane offset 0.125, so about 28 presses take it from
					// centre to the -3.5 limit.
					g_f_AutoSlip_DrivingRange -= 0.125f;
					if(g_f_AutoSlip_DrivingRange < -3.5f)
						g_f_AutoSlip_DrivingRange = -3.5f;
				}
			}
			break;
			
		case 1:	//right
			if(g_PlayerControlType == 0)
			{
				if(g_n_AnitSlipOut == 0)
				{
					if(g_n_DirFlag != 1)	
					{
						g_n_DirFlag = 1;
						g_f_Dir_Log = 1;
					}
					else
					{
						g_f_Dir_Log += 0.08f*f_ratio;
						if(g_f_Dir_Log > 10)	g_f_Dir_Log = 10;
					}
					
					fAngle = Mathf.Log10(g_f_Dir_Log)*g_n_DirFlag;
					
					gcomp_JCtrl.g_fSteer = fAngle;
					
					g_fRT_SteerAngle = fAngle;
				}
				else
				{
					g_f_AutoSlip_DrivingRange += 0.125f;
					if(g_f_AutoSlip_DrivingRange > 3.5f)
						g_f_AutoSlip_DrivingRange = 3.5f;
				}
			}
			break;
		case 2:	//fire 
			if(g_nItem_Gun > 0)
			{
				g_nItem_Gun --;
				
				// Every Shoot_Gun under the car fires, but one shot costs a single gun item.
				spt_shoot_gun = GetComponentsInChildren<Shoot_Gun>();
				
				foreach (Shoot_Gun script in spt_shoot_gun) {
					script.Fire_Start(0);
				}	
			}
			break;
		case 3:	//Missile
			if(g_nItem_Missile > 0)
			{
				g_nItem_Missile --;
				
				Shoot_Missile sptFireM =  GetComponentInChildren<Shoot_Missile>();
				sptFireM.Fire_Start();
			}
			break;
		case 4:	//Mine
			if(g_nItem_Mine > 0)
			{
				g_nItem_Mine --;
				
				Shoot_Mine sptFireP =  GetComponentInChildren<Shoot_Mine>();
				sptFireP.Fire_Start();
			}
			break;
		case 5:	//Boost
			if(g_nItem_Speed > 0)
			{
				g_nItem_Speed --;
				mv_Speed_Up();			
			}
			break;
		case 6:	//Brake
			// While this is set, Boost_Speed_FOV forces throttle to -1.
			g_bBrake = true;
			backLightShow(true);
			
			break;	
		case 7:	//Release brake
			g_bBrake = false;
			backLightShow(false);
			break;
		}

		g_bReqUIUpdate = true;
	}
	/// <summary>
	/// Stage 1 makes the body dynamic. Update does nothing beyond its startup work while the stage
	/// is 0.
	/// </summary>
	public void RunStart(int _stage)
	{
		g_nRunStage = _stage;
		
		if(_stage == 1)
			rigidbody.isKinematic = false;
	}
	
	void Rand_LineID()
	{
		
		// Player cars never change lane here.
		if((g_nChangeLineCount <= 30)||(g_bPlayerControl))
			return;
		
		g_fRaceTrackLineID = UnityEngine.Random.Range(0f, 7f)-3f;
		
		g_nChangeLineCount = 0;
	}
	
	void Rand_GetItem()
	{
		// The integer range gives 0 to 4. A roll of 4 grants nothing, so each item has a 1 in 5
		// chance.
		int nRand = UnityEngine.Random.Range(0, 5);
		
		switch(nRand)
		{
		case 0:
			g_nItem_Speed ++;
			
			break;
		case 1:
			g_nItem_Gun +=10;
			break;
		case 2:
			g_nItem_Missile ++;
			break;
		case 3:
			g_nItem_Mine ++;
			break;
		default:
			break;
		}
		
		g_bReqUIUpdate = true;
	}
	
	
	/// <summary>
	/// Steers the CPU car toward g_v3NextTargetPos in the ground plane and, every 31st frame, may
	/// fire a random item.
	/// </summary>
	void CPU_Run()
	{	
		if(g_bPlayerControl) return;
		
		Vector3 vDir = Vector3.Normalize(g_v3NextTargetPos - transform.position);
		
		vDir.y = 0;
		
		Vector3 v3Fwd = transform.forward;
		v3Fwd.y = 0;
		
		Vector3 v3Right = transform.right;
		v3Right.y = 0;

		
		float fAngleLog = Vector3.Angle(v3Fwd,vDir);
		float fAngleLogR = Vector3.Angle(v3Right,vDir);
		
		float fRatio = 1;
		
		
		
		// Steering is proportional and reaches full at 30°, e.g. 15° gives 0.5. If the target's
		// angle to the right axis is over 90° it lies to the left, so steering is negative. For a
		// target behind the car (90° or more) steering is left as it was.
		if(fAngleLog < 90)
		{
			fRatio = fAngleLog/30f;
			
			if(fRatio>1)
				fRatio = 1;
			
			if(fAngleLogR>90)
			{
				gcomp_JCtrl.g_fSteer = -fRatio;
			}
			else
			{
				gcomp_JCtrl.g_fSteer = fRatio;
			}
		}
		g_f_Local_Speed = g_f_CPU_Car_Speed;
		
		// Controller
		g_n_CPU_Shot_Count ++;
		
		if((g_n_CPU_Shot_Count > 30)&&(g_bRun))
		{
			// Out of the drawn range only 0, 10, 20 and 30 fire, each a different item. A higher
			// scene ID shrinks the range and makes firing more likely.
			int nRandCnt = UnityEngine.Random.Range(0, 750-gDat_Battle.g_s_nSceneID*100);
			
			switch(nRandCnt)
			{
			case 0:
				Car_Touch_Ctrl(2);
				break;
			case 10:
				Car_Touch_Ctrl(3);
				break;
			case 20:
				Car_Touch_Ctrl(4);
				break;
			case 30:
				Car_Touch_Ctrl(5);
				break;
			
			}
			
			g_n_CPU_Shot_Count = 0;
		}
		
	}
	
	/// <summary>
	/// Steers a player car in lane mode toward the next waypoint centre, shifted sideways by
	/// g_f_AutoSlip_DrivingRange and flipped by g_nAntiSODir.
	/// </summary>
	void Player_AntiSlipOut_Run()
	{
		if(g_n_AnitSlipOut == 0)	return;
		if(g_bPlayerControl == false)	return;
		Vector3 v3Buffer = Vector3.zero;
		
		if(g_f_AutoSlip_DrivingRange < 0)
		{		
			// Range is negative here, so multiplying by -1 gives a positive length along the left
			// vector.
			v3Buffer = g_v3Pos_Next_L*g_f_AutoSlip_DrivingRange*-1;
		}
		else if(g_f_AutoSlip_DrivingRange > 0)
		{
			
			v3Buffer = g_v3Pos_Next_R*g_f_AutoSlip_DrivingRange;
		}
		
		g_v3NextTargetPos = g_v3Pos_Next+v3Buffer*g_nAntiSODir;
		
		
		Vector3 vDir = Vector3.Normalize(g_v3NextTargetPos - transform.position);
		
		vDir.y = 0;
		
		float fDis = Vector3.Magnitude(g_v3NextTargetPos - transform.position);
		
		// Within 0.5 units of the target, steering is left unchanged.
		if(fDis>0.5f)
		{
			float fMPH = rigidbody.velocity.magnitude *14.0f;
			
			float f_ratio = 1.0f;
			fMPH = Mathf.Clamp(fMPH, 50.0f, 190.0f);
			f_ratio = 1.25f -fMPH/200.0f;
			
			Vector3 v3Fwd = transform.forward;
			v3Fwd.y = 0;
			
			Vector3 v3Right = transform.right;
			v3Right.y = 0;
			
			
			// The forward angle is shrunk by the speed ratio. For example, 30° at 190 mph times
			// 0.3 is 9°, which gives a steer of 0.3, so steering is gentler at speed.
			float fAngleLog = Vector3.Angle(v3Fwd,vDir)*f_ratio;
			float fAngleLogR = Vector3.Angle(v3Right,vDir);
			
			float fRatio = 1;
			
			
			
			if(fAngleLog < 90)
			{
				fRatio = fAngleLog/30f;
				if(fRatio>1)
					fRatio = 1;
				
				if(fAngleLogR>90)
				{
					gcomp_JCtrl.g_fSteer = -fRatio;
				}
				else
				{
					gcomp_JCtrl.g_fSteer = fRatio;
				}
			}
		}
	}
	
	void Player_Run()
	{
		
		if((g_bPlayerControl) && (g_bRun))
		{
			float fMPH = rigidbody.velocity.magnitude *14.0f;
			float f_ratio = 1.0f;
			fMPH = Mathf.Clamp(fMPH, 50.0f, 190.0f);
			f_ratio = 1.25f -fMPH/200.0f;
			
			// Tilt is clamped to ±0.4. In direct mode that gives at most 0.8 steer at low speed.
			// In lane mode 0.4 maps to 3.5 * 0.4 * 2.5 = 3.5, the lane edge.
			if(g_PlayerControlType == 1)	//G-Sensor
			{
				Vector3 accel = Input.acceleration;
				accel.x = Mathf.Clamp(accel.x,-0.4f,0.4f);
				
				if(g_n_AnitSlipOut == 0)
				{
					gcomp_JCtrl.g_fSteer = accel.x * 2f * f_ratio;
					g_fRT_SteerAngle = accel.x * 2.5f * f_ratio;
				}
				else
				{
					g_f_AutoSlip_DrivingRange = 3.5f * accel.x * 2.5f;
				}
			}					
				
		}
		
		if(g_bPlayerControl)
		{
			if(g_n_AnitSlipOut == 0)
			{
				g_f_Local_Speed = 0.9f;
			}
			else
			{
				g_f_Local_Speed = g_f_CPU_Car_Speed-0.02f;
			}
		}
	}
	
	/// <summary>
	/// Turns the car 30% toward the segment direction when it faces over 80° away from that
	/// direction with the target more than 0.2 away, or when it is nearly stopped. It also applies
	/// the hit penalty: reverse throttle while the counter is below the level.
	/// </summary>
	void Avoid_StickWall_Speed_Up_Down()
	{
		Vector3 posVec = Vector3.Normalize(g_v3Pos_Curr - transform.position);
		Vector3 xVec = transform.forward;
		Vector3 zVec = transform.right;
		
		
		posVec.y = 0;
		xVec.y = 0;
		
		float sidereactAngle;
        sidereactAngle = Vector3.Angle(xVec, g_v3Pos_Next_Dir);
		
		
		Vector3 vOldRot = g_v3NextTargetPos - transform.position;		
		xVec = transform.forward;
		
		Vector3 vTgRot = Vector3.Lerp(transform.forward, g_v3Pos_Next_Dir, 0.3f);
		
		vTgRot = vTgRot+transform.position;
		
		if((vOldRot.magnitude>0.2f)&&(sidereactAngle>80))
			transform.LookAt(vTgRot);
		
		if(rigidbody.velocity.magnitude < 1)
		{	
			transform.LookAt(vTgRot);
		}

		g_n_Non_Accel_Count ++;
		if(g_n_Non_Accel_Count < g_n_Non_Accel_Level)
		{
			if(rigidbody.velocity.magnitude > 0)
				g_f_Local_Speed = -1;
		}
	}
	
	/// <summary>
	/// Ramps the boost counter 1 per frame up to 120 while boosting, then back down to 0. It sets
	/// the FOV target from that counter and writes the final throttle, so brake and boost set here
	/// override earlier steps.
	/// </summary>
	void Boost_Speed_FOV()
	{
		if(g_nRunStage != 1) g_n_SpeedUp_Count = 0;
		if(g_b_SpeedUp)
		{
			g_f_Local_Speed = 1;
			g_n_SpeedUp_Count ++;
					
			
			if(g_n_SpeedUp_Count > 120)
			{
				g_n_SpeedUp_Count = 120;
				g_b_SpeedUp = false;
			}
		}
		else
		{
			g_n_SpeedUp_Count --;
			if(g_n_SpeedUp_Count < 0)		
			{
				g_n_SpeedUp_Count = 0;
			}
		}
		
		// Integer division: a count of 120 gives 60 + 1800/90 = 80, and 45 gives 60 + 675/90 = 67.
		g_fFovTarget = 60+(15*g_n_SpeedUp_Count/90);
		
			
		if(g_bPlayerControl)	
		{
			// Only a player car drives the shared camera FOV.
			camfollow.CamFOV = Mathf.Lerp(camfollow.CamFOV, g_fFovTarget, 0.2f);
		}
		
		
		if(g_bBrake)	g_f_Local_Speed = -1;
		
		gcomp_JCtrl.g_fAccel = g_f_Local_Speed;
	}
	
	
	void Update() 
	{
		
		// Applies the Set_Init_Rot angle once, on the first frame after it is set.
		if(g_f_Init_RotY!=-999)
		{
			Vector3 s_vec3Angle = new Vector3(0,g_f_Init_RotY,0);
			transform.Rotate(s_vec3Angle);
			
			g_f_Init_RotY = -999;
		}
		
		// The body is simulated only on frames 1 to 9, then stays kinematic until RunStart(1).
		g_nKinectRunCount++;
		if(g_nKinectRunCount==1)
		{
			rigidbody.isKinematic = false;
		}
		else if(g_nKinectRunCount==10)
		{
			rigidbody.isKinematic = true;
		}
		
		if(g_nRunStage==0)
			return;
		
		
		g_nChangeLineCount ++;
		
		
		// In FreeStyle mode, score grows by the whole-number speed every frame.
		if(g_nGameMode == 2)
			g_nScore += (int)(rigidbody.velocity.magnitude);
		
		CPU_Run();
		Player_Run();
		
		Player_AntiSlipOut_Run();
		
		
		Avoid_StickWall_Speed_Up_Down();
		
		Boost_Speed_FOV();
		
		
		// Below y = 0 the car is put back halfway between the last reached waypoint and its
		// target, 0.2 higher, facing the target.
		if(transform.position.y < 0)
		{
			Vector3 v3Last = g_v3Pos_Curr + g_v3NextTargetPos;
			v3Last = v3Last * 0.5f;
			v3Last.y += 0.2f;
			
			transform.position = v3Last;
			transform.LookAt(g_v3NextTargetPos);
		}
		
		//get fAccDistance;
		if(g_Race_nLastSetBlock == -1)
		{
			g_Race_fAccDistance = (Vector3.Magnitude(g_v3Pos_Next-transform.position)*-1);
		}
		else
		{
			g_Race_fRunLength = Vector3.Magnitude(transform.position+transform.forward*0.54f - g_v3Pos_Curr);
		}
		
		g_fCircleTime += Time.deltaTime;
	}
	
	void OnTriggerEnter(Collider other)
	{
		bool bNext = false;
		int nColliderNameID = 0;
		
		// A name such as SB_12 yields 13. Other triggers leave 0, which the SB_ check below then
		// ignores.
		if(other.gameObject.name.Contains("SB_"))
		{
			
			string	ID = other.gameObject.name;
			string[] subs = ID.Split('_');
			nColliderNameID = int.Parse(subs[1]);
			nColliderNameID++;
		}
		else if(other.gameObject.name.Contains("Sensor_Acc"))
		{
			mv_Speed_Up();
		}
		else if((other.gameObject.name.Contains("Sensor_Item"))&&(g_bRun))
		{
			Rand_GetItem();
		}
		
		// Accepts only blocks less than five past the current target. With nColliderID 4, SB_0 to
		// SB_7 (values 1 to 8) pass and SB_8 does not.
		if(nColliderNameID<nColliderID+5)
			bNext = true;
		
		
		if((other.gameObject.name.Contains("SB_"))&&(bNext))
		{		
			if(g_bNextRoadSet_CircleUp)
			{
				g_bNextRoadSet_CircleUp = false;

				g_nCircle = g_nCircle + 1;
				
				Rand_LineID();
				
				// After the last lap the car stops racing and switches to lane steering. The lap
				// count is stepped back so it does not exceed the total.
				if(g_nCircle > g_nRace_TotalCircle)
				{
					g_bRun = false;
					g_n_AnitSlipOut = 1;
					g_nCircle--;
				}
			}
			
			Vector3 _v3Pos_Centre=new Vector3();
			Vector3 _v3Left_Dir=new Vector3();
			Vector3 _v3Right_Dir=new Vector3();
			
			
			g_Race_fAccDistance += (g_v3Pos_Next-g_v3Pos_Curr).magnitude;	
			
			g_v3Pos_Curr = g_v3Pos_Next;
			g_Race_nLastSetBlock = nColliderNameID;
			
			// From here on, nColliderNameID is the 1-based number of the new target waypoint.
			nColliderNameID++;

			if(!g_bUseXMLWayPoint)
			{
				// Tag-based track: if no RoadSet with the next number exists, the target wraps to
				// RoadSet_1 and a lap is flagged.
				if(GameObject.FindWithTag("RoadSet_"+nColliderNameID.ToString()))
				{
					nColliderID = nColliderNameID;
				}
				else
				{
					g_bNextRoadSet_CircleUp = true;
					nColliderID = 1;
				}
				
				string strRSID = nColliderID.ToString();
				GameObject gobj = GameObject.FindWithTag("RoadSet_"+strRSID);
				g_v3Pos_Next = gobj.transform.position;
				
				Vector3 fwd_Last = transform.position + transform.forward/500;
				
				
				g_v3pos = gobj.transform.position;
				g_v3Diff = gobj.transform.position-fwd_Last;
			}
			else
			{
				int nWayPointCount = gDat_Battle.lis_WayPoint.Count-1;
				
				// An in-range number takes that waypoint. Otherwise the target wraps to waypoint 0
				// and a lap is flagged.
				if((nColliderNameID-1 < gDat_Battle.lis_WayPoint.Count)
				  &&(nColliderNameID-1 >= 0))
				{
					nColliderID = nColliderNameID;
					
					_v3Pos_Centre = gDat_Battle.lis_WayPoint[nColliderNameID-1].v3Centre;
					
					_v3Left_Dir = gDat_Battle.lis_WayPoint[nColliderNameID-1].v3Left_Dir;
					_v3Right_Dir = gDat_Battle.lis_WayPoint[nColliderNameID-1].v3Right_Dir;
					
					if(nColliderNameID>=2)
					{
						g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[nColliderNameID-1].v3Centre - gDat_Battle.lis_WayPoint[nColliderNameID-2].v3Centre;
					}
					else
					{
						g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nWayPointCount].v3Centre;
					}
				}
					
				else
				{
					_v3Pos_Centre = gDat_Battle.lis_WayPoint[0].v3Centre;
					nColliderID = 1;
					g_bNextRoadSet_CircleUp = true;
					_v3Left_Dir= gDat_Battle.lis_WayPoint[0].v3Left_Dir;
					_v3Right_Dir = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
					
					g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nWayPointCount].v3Centre;
				}
				
				
				g_v3Pos_Next = _v3Pos_Centre;
				g_v3Pos_Next_L = _v3Left_Dir;
				g_v3Pos_Next_R = _v3Right_Dir;
				
				
				Vector3 fwd_Last = transform.position + transform.forward/500;
				
				
				Vector3 v3Buff = new Vector3();
				v3Buff = Vector3.zero;
				
				// CPU cars aim at their lane, scaled along the left or right vector by the size of
				// g_fRaceTrackLineID.
				if(g_bPlayerControl == false)
				{
				
					if(g_fRaceTrackLineID < 0)
					{		
						v3Buff = g_v3Pos_Next_L*Mathf.Abs(g_fRaceTrackLineID);
					}
					else if(g_fRaceTrackLineID > 0)
					{
						v3Buff = g_v3Pos_Next_R*Mathf.Abs(g_fRaceTrackLineID);
					}
					else
					{
						v3Buff = Vector3.zero;
					}
				}
				else
				{
					if(g_n_AnitSlipOut == 0)
					{
						if(g_fSteerWheel < 0)
						{		
							v3Buff = g_v3Pos_Next_L*g_fSteerWheel;
						}
						else if(g_fSteerWheel > 0)
						{
							v3Buff = -g_v3Pos_Next_R*g_fSteerWheel;
						}
					}
				}
					
				g_v3NextTargetPos = _v3Pos_Centre+v3Buff;
				
				g_v3pos = _v3Pos_Centre;
				g_v3Diff = _v3Pos_Centre-fwd_Last+v3Buff;
				
				Path_Slope_Update(nColliderID);
				
				
			}
		}
			
	}
	
	void Update_Vibration()
	{
		if((nLine==1)&&(g_nSet_SW_Vibra == 1))
			Handheld.Vibrate();
	}
	
	/// <summary>
	/// The other object is matched by name substring, and the first matching branch wins.
	/// </summary>
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.contacts.Length>0)
		{
			if(collision.gameObject.name.Contains("ullet"))
			{
				blink comp_blink;
				
				// Bullet hit: upward push, 30-frame blink and a 10-frame throttle penalty.
				rigidbody.AddForce(Vector3.up*400000);
				
				comp_blink = transform.Find("Body").GetComponent<blink>();
				comp_blink.BlinkStart(30, true);
				
				g_n_Non_Accel_Count = 0;
				g_n_Non_Accel_Level = 10;
			}
			else if(collision.gameObject.name.Contains("Missile"))
			{
				g_n_Non_Accel_Count = 0;
				g_n_Non_Accel_Level = 60;
				
				Vector3 v3Impact;
				
				// A random offset of up to ±0.5 on x and z places the upward force off-centre,
				// which tips the car. The smoke effect then follows the car.
				v3Impact.x = UnityEngine.Random.Range(-0.5f, 0.5f);
				v3Impact.y = 0;
				v3Impact.z = UnityEngine.Random.Range(-0.5f, 0.5f);
				
				rigidbody.AddForceAtPosition(Vector3.up*1800000, transform.position + v3Impact);
				blink comp_blink;
				
				comp_blink = transform.Find("Body").GetComponent<blink>();
				comp_blink.BlinkStart(60, true);
				
				
				Rand_LineID();
				
				Quaternion impactRotation = Quaternion.FromToRotation(Vector3.up, Vector3.zero);
				Vector3 impactPoint = transform.position;
				
				GameObject impactEffect = Instantiate(Effect_Smoke_Big, impactPoint, impactRotation) as GameObject;
				
				followObj follow_comp = impactEffect.GetComponent<followObj>();				
				follow_comp.follow_GObj = this.gameObject;	
			}
			else if(collision.gameObject.name.Contains("caa"))
			{
				Rand_LineID();
				
				ContactPoint cpTouch;
				cpTouch = collision.contacts[0];
				
				Quaternion impactRotation = Quaternion.FromToRotation(Vector3.up, cpTouch.normal);
				Vector3 impactPoint = cpTouch.point;
				
				GameObject impactEffect = Instantiate(Effect_Spark, impactPoint, impactRotation) as GameObject;
				
				if(g_nSet_SW_Snd == 1)	SndEffect_Crash.Play();
				
			}
			else if(collision.gameObject.name.Contains("COLLIDER_SIDE_OUT"))
			{
				Rand_LineID();
				
				ContactPoint cpTouch;
				cpTouch = collision.contacts[0];
				
				Quaternion impactRotation = Quaternion.FromToRotation(Vector3.up, cpTouch.normal);
				Vector3 impactPoint = cpTouch.point;
				
				GameObject impactEffect = Instantiate(Effect_Spark, impactPoint, impactRotation) as GameObject;
				
				if(g_nSet_SW_Snd == 1)	SndEffect_Crash.Play();
				
			}
			else if(collision.gameObject.name.Contains("Mine"))
			{
				// Mine: the longest penalty, 120 frames, with a smaller ±0.2 offset.
				g_n_Non_Accel_Count = 0;
				g_n_Non_Accel_Level = 120;
				
				Vector3 v3Impact;
				
				v3Impact.x = UnityEngine.Random.Range(-0.2f, 0.2f);
				v3Impact.y = 0;
				v3Impact.z = UnityEngine.Random.Range(-0.2f, 0.2f);
				
				rigidbody.AddForceAtPosition(Vector3.up*1800000, transform.position + v3Impact);
				blink comp_blink;
				
				comp_blink = transform.Find("Body").GetComponent<blink>();
				comp_blink.BlinkStart(90, true);
			}
			else if(collision.gameObject.name.Contains("traps"))
			{
				g_n_Non_Accel_Count = 0;
				g_n_Non_Accel_Level = 10;
				
				if(g_nGameMode == 2)
				{
					// In FreeStyle mode each trap costs 100 - 10*armor life, e.g. armor 3 costs
					// 70. At 0 life the car stops.
					g_nLife -= (100-g_nArmor*10);
					if(g_nLife <= 0)
					{
						g_nLife = 0;
						g_bRun = false;
					}	
				}
			}
		}
		
	}
	/// <summary>
	/// Runs every physics frame of contact. Staying on PATH_OUT for more than 20 frames gives an
	/// upward push and restarts the count.
	/// </summary>
	void OnCollisionStay(Collision collision) 
	{
		if(collision.gameObject.name.Contains("PATH_OUT"))
		{
			g_n_InPath_Out_Count ++;
			if(g_n_InPath_Out_Count > 20)
			{
				rigidbody.AddForce(Vector3.up*300000);
				g_n_InPath_Out_Count = 0;
			}
		}
		else if(collision.gameObject.name.Contains("PATH_IN"))
		{
		    
		}
		else if(collision.gameObject.name.Contains("COLLIDER_SIDE_OUT"))
		{
			// Side walls spawn sparks every frame of contact, without sound.
			Rand_LineID();
			
			ContactPoint cpTouch;
			cpTouch = collision.contacts[0];
			
			Quaternion impactRotation = Quaternion.FromToRotation(Vector3.up, cpTouch.normal);
			Vector3 impactPoint = cpTouch.point;
			
			GameObject impactEffect = Instantiate(Effect_Spark, impactPoint, impactRotation) as GameObject;
		}
	}
	
	private Vector3 ClosestPoint(Vector3 vA, Vector3 vB, Vector3 vPoint)
    {
		// Projects vPoint onto the infinite line through vA and vB, so the result can lie outside
		// the segment.
		return Vector3.Project(vPoint-vA, vB-vA) + vA;
	}
	
	
}
