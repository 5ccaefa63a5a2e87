/*
 * Drives one race car, player or CPU, around a looped track whose waypoints come from
 * gDat_Battle.lis_WayPoint. It does this by feeding steering angles, motor input and speed limits
 * to a child CarControllerV1_4. When the car passes a block sensor named SB_, OnTriggerEnter moves
 * its current and next waypoint targets forward and updates the lane offset, lap count and
 * distance covered. Once the run stage is non-zero, FixedUpdate runs, in this order, CPU steering
 * and random item use, player tilt steering, offset-lane steering, turbo and camera effects, and
 * stuck recovery. Car_Touch_Ctrl is the single command path for steering, weapons, items and
 * brakes, and CPU_Run uses it as well; Update_Inside_Property must run first to bind the weapon
 * scripts and load the car's tuning. In game mode 10, cars not under player control are placed
 * each step from the network fields instead of being driven.
 */
using UnityEngine;
using System.Globalization;

using CodeStage.AntiCheat.ObscuredTypes;

public class CarAI_CKIT : MonoBehaviour {
    /// <summary>
    /// Number of the block sensor this car expects next. OnTriggerEnter accepts an SB_ sensor only
    /// when the sensor's number plus one, minus this value, is below 5. After a sensor is accepted,
    /// this becomes the sensor's number plus two, or 1 when the waypoint list wraps.
    /// </summary>
    public int nColliderID = 1;
    //
    public GameObject Effect_Spark;
    public GameObject Effect_Smoke_Small;
    public GameObject Effect_Smoke_Big;
    //
    private AudioSource SndEffect_Crash;
    //
    private Shoot_Gun			g_Script_Now_Gun0;
    private Shoot_Gun			g_Script_Now_Gun1;
    private Shoot_Missile		g_Script_Now_Missile;
    private Shoot_Mine			g_Script_Now_Mine;
    //--------------------------------------------
    //main set for start
    public Vector3 g_v3_Start_Pos;
    public Vector3 g_v3_Start_Rot;
    /// <summary>
    /// Index of this car. It is added to helicopter names and passed to missiles and helicopters,
    /// and Update_Vibration vibrates the device only when it is 0.
    /// </summary>
    public int nLine;
    /// <summary>
    /// Picks the accelerometer axis for tilt steering: 0 reads Input.acceleration.x, any other
    /// value reads y.
    /// </summary>
    public int	g_nSet_Accelero_Axis_Swap;
    //--------------------------------------------
    //
    private int g_n_Face2PointCount = 0;
    /// <summary>
    /// True selects the player paths (tilt steering, lane offset from input, camera updates,
    /// network sending); false selects CPU steering and random shooting.
    /// </summary>
    public bool g_bPlayerControl = false;
    //
    private Vector3 g_v3pos;
    private Vector3 g_v3pos2;
    private Vector3 g_v3Diff = new Vector3();
    /// <summary>
    /// Counts consecutive physics steps spent below 30 km/h after the first block sensor;
    /// Check_Need_Repos repositions the car when it passes 180.
    /// </summary>
    private int    g_n_Repos_Low_Speed_Count = 0;
    //
    private int    g_nFlipCount = 0;
    //
    private Vector3 g_v3Pos_Curr;
    /// <summary>
    /// g_v3Pos_Curr is the centre of the waypoint reached at the last accepted sensor, and
    /// g_v3Pos_Next is the centre of the one being driven to. Each accepted sensor copies Next into
    /// Curr before loading a new Next.
    /// </summary>
    private Vector3 g_v3Pos_Next;
    //
    private Vector3 g_v3Pos_Next_Dir;
    //
    private int	   g_n_TurnCount =  0;
    /// <summary>
    /// FOV speed term, held steady: it is replaced by velocity times 4.5 only when that differs
    /// from it by more than 0.5, so small jitters do not move the camera.
    /// </summary>
    private float  g_last_speed;
    /// <summary>
    /// Distance covered along the waypoint path. Before the first sensor it is the negative
    /// straight-line distance to the first target; each accepted sensor then adds the length of the
    /// segment just finished.
    /// </summary>
    public float  g_Race_fAccDistance = 0.0f;
    /// <summary>
    /// Straight-line distance from a point 0.54 units ahead of the car to the last passed waypoint
    /// centre, refreshed each step once a sensor has been passed.
    /// </summary>
    public float  g_Race_fRunLength = 0.0f;
    private int	  g_Race_nPos;
    /// <summary>
    /// Number of the last accepted block (sensor number plus one); -1 means no sensor has been
    /// passed yet, which holds back the progress, stuck and reposition logic.
    /// </summary>
    public int	  g_Race_nLastSetBlock = -1;
    //
    private bool g_bNextRoadSet_CircleUp = false;
    //
    public int    g_Speed_Reduce_nTime = 0;
    public int    g_Speed_Reduce_nCount = 0;
    //
    public int    g_nCircle = 1;
    /// <summary>
    /// Sum of Time.deltaTime over the FixedUpdate calls made while the run stage is non-zero;
    /// inside FixedUpdate, Unity reports the fixed step here.
    /// </summary>
    public float    g_fCircleTime = 0.0f ;
    //
    private Vector3 g_v3_Forward = new Vector3();
    //
    private float g_fLastAngleY = 0.0f;
    //
    public int g_nRace_TotalCircle = 3;
    /// <summary>
    /// Counts FixedUpdate calls: the rigidbody is made dynamic on the first and kinematic again on
    /// the 90th. The count keeps rising, so each switch happens once until it is reset.
    /// </summary>
    public int g_nKinectRunCount = 0;
    //car select
    public int g_n_Car_Sel = 0;    
    /// <summary>
    /// Colour choice for carSkin; Update_Inside_Property applies it only when it is between 0 and
    /// 3.
    /// </summary>
    public int g_n_CS0_Color;
    /// <summary>
    /// Engine, turbo, gear, wheel, brake and suspension levels. Update_Inside_Property looks up the
    /// XML_DB.g_lis_cardetail row whose nT is 1, 2, 3, 4, 5 or 6 respectively and whose nLv equals
    /// the level.
    /// </summary>
    public int g_n_CS1_Engine;
    public int g_n_CS2_Turbo;
    public int g_n_CS3_Gear;
    public int g_n_CS4_Wheel;
    public int g_n_CS5_brake;
    public int g_n_CS6_susp;
    public int g_n_Car_StartID;
    //
    //weapon
    public int g_nWD_L_Launcher;
    //
    public int g_nWD_L_Rocket_SRKM_Ground;
    /// <summary>
    /// Launcher and rocket levels are passed to every child Shoot_Missile's BodyShow. The launcher
    /// level also picks the current missile script by matching its g_nModel_ID.
    /// </summary>
    public int g_nWD_L_Rocket_SRKM_Sky;
    //
    public int g_nWD_L_Rocket_LRKM_Ground;
    public int g_nWD_L_Rocket_LRKM_Sky;
    //
    public int g_nWD_L_Rocket_AntiM_Ground;
    public int g_nWD_L_Rocket_AntiM_Sky;
    //
    public int g_nWD_L_Gun;
    /// <summary>
    /// Mine level passed to each child Shoot_Mine's BodyShow; the gun level above selects the two
    /// Shoot_Gun scripts and is sent with every gun shot.
    /// </summary>
    public int g_nWD_L_Mine;
    //
    public int g_nArmorDefend;
    // 
    public int g_nRunStage = 0;
    //
    public int g_n_DirFlag = 0;
    /// <summary>
    /// Recorded in tilt steering as tilt times 2.5 times the speed range factor; the wheels get
    /// their own angle, computed next to it.
    /// </summary>
    public float g_fRT_SteerAngle = 0.0f;
    //
    public int g_n_AnitSlipOut = 0;
    /// <summary>
    /// Signed lane offset used when g_n_AnitSlipOut is 1. Touch steering moves it 0.125 per command
    /// and clamps it to ±3.5, so 28 left commands from 0 reach -3.5; tilt steering sets it
    /// directly.
    /// </summary>
    public float g_f_AutoSlip_DrivingRange = 0.0f;
    //
    //weapon
    public Component[]	spt_shoot_gun;    
    //
    public int	g_PlayerControlType = 0;
    public int	g_nTouchDown = 0;
    public int	g_nTurnDir = 0;
    /// <summary>
    /// Remaining physics steps of forced braking after a hit. While it is above 0, Boost_Speed_FOV
    /// sets motor input to -1 whenever the car is faster than 30 km/h, and counts it down by one
    /// each step.
    /// </summary>
    public int g_n_Hit_Brake_Count = 0;
    //
    private int	g_GunShotSide = 0;
    //
    public float	g_faccRaceTime = 0.0f;
    private GameObject		gobj_DatBattle;
    private gDat_Battle		scp_DatBattle;
    /// <summary>
    /// Physics steps since the CPU lane was last rerolled; FixedUpdate increments it and
    /// Rand_LineID acts only when it is above 30.
    /// </summary>
    private int	g_nChangeLineCount = 0;
    private float	g_fSteerWheel = 0.0f;
    //
    private GameObject gobj_Heli_0 = null;
    //
    public int g_nArmor = 0;
    //
    public float	g_f_Sensitive = 1;
    /// <summary>
    /// Base top speed, replaced by the engine row in Update_Inside_Property. FixedUpdate scales it
    /// for the controller's maxSpeed, and Boost_Speed_FOV uses it to scale the FOV and camera
    /// distance.
    /// </summary>
    public float  g_f_MaxSpeed = 180.0f;
    /// <summary>
    /// Snap timer for network-driven cars. It grows by 0.01 each step, and once above 1.0 the car
    /// is placed exactly at g_Net_v3_Pos and the timer restarts at 0, so roughly every hundred
    /// steps. Collisions also snap the car and reset it.
    /// </summary>
    private float	g_f_Pos_Lerp = 0.1f;
    public int	g_nControl = 0;
    //
    public bool		g_bReqUIUpdate = false;
    //
    public Vector3 g_v3LastPos = Vector3.zero;
    //
    public int	g_nScore		= 0;
    /// <summary>
    /// Weapon view mode last set by WeaponRot2View; every child Shoot_Missile receives the same
    /// value.
    /// </summary>
    public int g_nWeaponOrient = 1;
    //
    private Vector3 g_car_last_pos = Vector3.zero;
    private float g_fLastPosY = 0.0f;
    //
    private int g_n_StickSideWallCount = 0;
    //
    private bool g_bBrake = false;
    //
    private int g_Net_n_SendCount = 1;
    /// <summary>
    /// True until the first FixedUpdate, which starts the first child AudioSource once (if sound is
    /// switched on) and clears this flag.
    /// </summary>
    private bool g_b_InitG = true;
    //
    public string g_str_ParticipantId = string.Empty;
    public int g_n_PELSALIA_id = -1;
    //
    private Vector3 g_v3Pos_Next_L = Vector3.zero, g_v3Pos_Next_R = Vector3.zero;
    /// <summary>
    /// Left and right direction vectors of the next waypoint and of the one after it. Lane offsets
    /// scale them, so lane -2 puts the target two left-vectors from the centre.
    /// </summary>
    private Vector3 g_v3Pos_Next_L2 = Vector3.zero, g_v3Pos_Next_R2 = Vector3.zero;
    //
    private Vector3 g_v3NextTargetPos = new Vector3();
    /// <summary>
    /// Steering targets: the next waypoint and the one after, each shifted by the lane offset.
    /// CPU_Run and Player_AntiSlipOut_Run aim at the midpoint of the two.
    /// </summary>
    private Vector3 g_v3NextTargetPos2 = new Vector3();
    public Vector3 g_v3_init_Pos = Vector3.zero;
    /// <summary>
    /// False stops commands, CPU shooting and item pickups. It is cleared when the final lap ends
    /// or when the car's life reaches 0 in mode 2.
    /// </summary>
    public bool	g_bRun = true;
    /// <summary>
    /// Child controller that receives wheel steer angles, motor input, maxSpeed, MaxEngineRPM and
    /// turbo settings; Start and SetCarKit_Sound_Flag look it up.
    /// </summary>
    public CarControllerV1_4 gcomp_JCtrl;
    //
    public float g_f_CPU_Car_Speed = 1.0f;
    /// <summary>
    /// Extra multiplier on CPU max speed and RPM in FixedUpdate; it has no effect on player cars.
    /// </summary>
    public float g_f_CPU_Car_Speed_T2 = 1.0f;
    //
    private float	g_f_Init_RotY = 0;
    //
    private bool		g_b_SpeedUp			= false;
    /// <summary>
    /// Turbo flag and counter. While the flag is set, the counter rises by one per step up to
    /// g_turbo_n_lastingTime and then the flag drops; afterwards the counter falls by one per step
    /// to 0. Max speed and FOV use the counter, so turbo fades out instead of stopping.
    /// </summary>
    private int			g_n_SpeedUp_Count	= 0;
    //
    private float		g_fFovTarget		= 70.0f;
    private int			g_n_Non_Accel_Count	= 100;
    private int			g_n_Non_Accel_Level	= 30;
    /// <summary>
    /// Physics steps since the CPU's last random action roll; a roll happens once the count is
    /// above 15 and the car is running.
    /// </summary>
    private int			 g_n_CPU_Shot_Count = 0;
    /// <summary>
    /// Motor input built each step in Boost_Speed_FOV and written to gcomp_JCtrl.motorInput: 1 to
    /// drive, -1 to brake.
    /// </summary>
    private float g_f_Local_Speed = 0f;
    public float g_f_Dir_Log = 1f;
    /// <summary>
    /// Base engine RPM limit, replaced by the third field of the engine row; scaled in FixedUpdate
    /// like g_f_MaxSpeed.
    /// </summary>
    private float g_f_Max_RPM = 4000f;
    //
    private float g_turbo_f_boost = 1.0f;
    /// <summary>
    /// Turbo duration in physics steps, replaced by the turbo row. It is also the blink length of
    /// the lights and sets the FOV turbo term, which divides by half of it; values below 2 make
    /// that divisor 0.
    /// </summary>
    private int g_turbo_n_lastingTime =100;
    private int g_turbo_n_coolingTime = 3;
    //
    public bool	g_Net_b_PlayerQuit			= false;
    //
    public Quaternion g_Net_Qua_Rot = Quaternion.identity;
    /// <summary>
    /// Network state: FixedUpdate gives remote cars g_Net_Qua_Rot as their rotation and pulls their
    /// height to within 0.5 of g_Net_v3_Pos.y.
    /// </summary>
    public Vector3	g_Net_v3_Rot	= Vector3.zero;
    /// <summary>
    /// Network position: remote cars are snapped here by the periodic timer and by every collision.
    /// </summary>
    public Vector3	g_Net_v3_Pos	= Vector3.zero;
    //
    public Quaternion g_NetB_Qua_Rot = Quaternion.identity;
    public Vector3	g_NetB_v3_Pos	= Vector3.zero;
    //
    public int		g_Net_n_Transform_In = 0;
    //
    public Vector3 g_Net_v3_Target_Pos = Vector3.zero, g_Net_v3_Target_Pos_delta = Vector3.zero;
    public Quaternion g_Net_qua_Target_Rot = Quaternion.identity;
    /// <summary>
    /// Position at the previous step for the local player in mode 10; Vector3.zero means nothing is
    /// recorded yet, so the first step only stores the position.
    /// </summary>
    private Vector3 g_v3_Last_Pos = Vector3.zero;
    //
    public float g_f_Moving_Magnitude = 0f;
    /// <summary>
    /// For the local player in mode 10, the position change over the last step (sent out); for
    /// remote cars, the same delta is added to the position each step.
    /// </summary>
    public Vector3 g_v3_Moving_delta = Vector3.zero;
    //
    public int g_nSet_SW_Snd = 1;
    /// <summary>
    /// Switches: 1 enables sounds or vibration, any other value disables them.
    /// </summary>
    public int g_nSet_SW_Vibra = 1;
    //
    private Vector3 g_v3_Play_CurAngles = Vector3.zero;
    //
    public float g_fRaceTrackLineID = 3f;

    //System Check
    public ObscuredInt	g_nItem_Speed = 0;
    /// <summary>
    /// Item stocks, held as ObscuredInt so the values stay encoded in memory while acting like
    /// ints. Gun counts rounds (a pickup adds 10), the others count single uses.
    /// </summary>
    public ObscuredInt	g_nItem_Gun = 0;
    public ObscuredInt	g_nItem_Missile = 0;
    public ObscuredInt	g_nItem_Mine = 0;
    //
    //Extra Item 
    //Gun
    public ObscuredInt	g_nItem_Gun_S = (ObscuredInt)0;
    //Missile
    public ObscuredInt	g_nItem_Missile_SRAM_S = (ObscuredInt)0;
    /// <summary>
    /// Extra missile stocks: the letter after the last underscore pairs with nPara0 in the
    /// four-argument Car_Touch_Ctrl (0 for the G ones, 1 for the S ones), and the family pairs with
    /// nPara1.
    /// </summary>
    public ObscuredInt	g_nItem_Missile_LRCM_G = (ObscuredInt)0;
    public ObscuredInt	g_nItem_Missile_LRCM_S = (ObscuredInt)0;
    public ObscuredInt	g_nItem_Missile_AMM_G = (ObscuredInt)0;
    public ObscuredInt	g_nItem_Missile_AMM_S = (ObscuredInt)0;
    //
    private AudioSource[] as_Snd;
    //
    public float g_f_road_speed_factor = 1f;
    // 
    public int g_nGameMode = 1;
    /// <summary>
    /// Life used in game mode 2: every trap hit costs 100 minus ten times g_nArmor, and at 0 the
    /// car stops.
    /// </summary>
    public int g_nLife = 500;
    //
    public int	g_nAntiSODir = 1;
    //-------------------------------------------
    //
    //
    public void ResetParam() {
        // Restores lap and progress state to race start. It aims at the object tagged RoadSet_1,
        // which must exist because its transform is read without a check.
        nColliderID = 1;
        //
        g_Race_fAccDistance = 0.0f;
        g_Race_fRunLength = 0.0f;
        //
        g_Race_nLastSetBlock = -1;
        //
        g_nCircle = 1;
        g_bNextRoadSet_CircleUp = false;
        //
        g_fCircleTime = 0.0f;
        //
        g_fLastAngleY = 0.0f;
        //
        GameObject tGobj = GameObject.FindWithTag("RoadSet_1");
        // Point 1/500 of a unit ahead of the car, used as the origin for g_v3Diff.
        Vector3 tvec = this.transform.position + (this.transform.forward / 500.0f);
        //
        g_v3pos = tGobj.transform.position;
        // Only the first target is set here; left/right vectors and the look-ahead target keep
        // their old values until the next block sensor.
        g_v3Diff = tGobj.transform.position - tvec;
        g_v3Pos_Next = g_v3pos;

        // Progress starts negative, at minus the distance to the first target, so passing that
        // point brings it to about zero.
        g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - this.transform.position) * -1.0f;
        //
        g_fLastAngleY = this.transform.eulerAngles.y;
    }
    //
    public void Set_Init_Rot(float fInitAngle) {
        // The angle is applied once as a relative yaw by the next FixedUpdate, which then marks it
        // used with -999. Called after that step, it takes effect on the following step.
        g_f_Init_RotY = fInitAngle;
    }
    //
    // Sound 0 : turbo..
	private void SndEffect_Init() {
		// Holds up to five sources, filled in the order of the SND entries in Resources
		// xml/CAR_Snd; index 0 is played by turbo and index 2 by car-to-car hits.
		as_Snd = new AudioSource[5];
		//
		TextAsset xmlTextAsset = (TextAsset)Resources.Load("xml/CAR_Snd", typeof(TextAsset));
        //
        int nAddCount = 0;
        // The asset must exist under Resources, since ToString is called on the loaded object
        // without a check.
        string strT = xmlTextAsset.ToString();
        XMLInStream istream = new XMLInStream(strT);
        // Runs the callback once for each SND element; nAddCount advances per entry, so each entry
        // gets its own slot.
        istream.List(
                "SND",
                (XMLInStream entryStream) => {
            //
            string strattr;
            entryStream.Attribute("NAME", out strattr);
            // Each entry adds a new AudioSource to this GameObject and loads its clip from
            // Resources snd/ plus the NAME attribute.
            as_Snd[nAddCount] = (AudioSource)gameObject.AddComponent("AudioSource");
			AudioClip change = (AudioClip)Resources.Load("snd/" + strattr, typeof(AudioClip));
			as_Snd[nAddCount].clip = change;
			as_Snd[nAddCount].volume = 1.0f;
			nAddCount++;
        }
        );
    }
    
    private void backLightShow(bool _bShow) {
        // Shows or hides both rear lights through the blink components on the Light_0 and Light_1
        // children; both children must exist.
        blink tscp = (blink)(transform.Find("Light_0")).GetComponent(typeof(blink));
        tscp.VisAllow(_bShow);
        //
        tscp = (blink)(transform.Find("Light_1")).GetComponent(typeof(blink));
        tscp.VisAllow(_bShow);
    }
    //
    private void SndEffect_Play(int _ID) {
		// With sound switched on, configures the source for 3D falloff (full volume within 5
		// units, logarithmic to 500) before each play; with it off, nothing plays.
		if (g_nSet_SW_Snd == 1) {
			as_Snd [_ID].maxDistance = 500.0f;
			as_Snd [_ID].minDistance = 5.0f;
			as_Snd [_ID].rolloffMode = AudioRolloffMode.Logarithmic;
			as_Snd [_ID].volume = 1.0f;
			as_Snd [_ID].Play ();
		}
    }
    //

    public void Init_Set_TargetPos(){
		// Same start setup as Start, but it also applies the lane offset to the first target. For
		// example, with lane -2 the target is the first centre plus twice its left vector.
		Vector3 tvec = this.transform.position + (this.transform.forward / 500.0f);
		g_v3pos = gDat_Battle.lis_WayPoint[0].v3Centre;
		g_v3Pos_Next_L = gDat_Battle.lis_WayPoint [0].v3Left_Dir;
		g_v3Pos_Next_R = gDat_Battle.lis_WayPoint [0].v3Right_Dir;

		int tnMaxCount = gDat_Battle.lis_WayPoint.Count - 1;
		// The direction into the first waypoint comes from the last waypoint, because the track is
		// a loop.
		g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint [0].v3Centre - gDat_Battle.lis_WayPoint [tnMaxCount].v3Centre;
		Vector3 tv3Lerp = new Vector3 ();
		tv3Lerp = Vector3.zero;
		// Negative lane IDs use the left vector and positive ones the right vector, both scaled by
		// the absolute value; 0 keeps the centre line.
		if (g_fRaceTrackLineID < 0) {
			tv3Lerp = g_v3Pos_Next_L * Mathf.Abs (g_fRaceTrackLineID);
		} else if (g_fRaceTrackLineID > 0) {
			tv3Lerp = g_v3Pos_Next_R * Mathf.Abs (g_fRaceTrackLineID);
		} else {
			tv3Lerp = Vector3.zero;
		}
		g_v3NextTargetPos = g_v3pos + tv3Lerp;
		g_v3NextTargetPos2 = g_v3NextTargetPos;
		//
		g_v3Pos_Next = g_v3pos;
		//
		g_v3pos2 = g_v3pos;
		g_v3Pos_Next_L2 = g_v3Pos_Next_L;
		g_v3Pos_Next_R2 = g_v3Pos_Next_R;

    }

    /// <summary>
    /// Caches the scene objects, points the car at the first waypoint, creates the crash sound and
    /// loads the helicopter prefab. Targets begin at the raw centre; Init_Set_TargetPos adds the
    /// lane offset.
    /// </summary>
    void Start () {
		//
		g_bReqUIUpdate = true;
		//
		SndEffect_Init ();
		//
		gobj_DatBattle = GameObject.FindWithTag ("gDatBattle");
		scp_DatBattle = (gDat_Battle)(gameObject.GetComponent (typeof(gDat_Battle)));
		//
		Vector3 tvec = this.transform.position + (this.transform.forward / 500.0f);
		//
		g_v3pos = gDat_Battle.lis_WayPoint[0].v3Centre;
		g_v3Pos_Next_L = gDat_Battle.lis_WayPoint [0].v3Left_Dir;
		g_v3Pos_Next_R = gDat_Battle.lis_WayPoint [0].v3Right_Dir;
		//
		//
		int tnMaxCount = gDat_Battle.lis_WayPoint.Count - 1;
		// The loop closes here: the direction into waypoint 0 is measured from the last waypoint.
		g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint [0].v3Centre - gDat_Battle.lis_WayPoint [tnMaxCount].v3Centre;
		//
		g_v3Pos_Next = g_v3pos;
		//
		g_v3pos2 = g_v3pos;
		//
		g_v3Pos_Next_L2 = g_v3Pos_Next_L;
		g_v3Pos_Next_R2 = g_v3Pos_Next_R;
		//
		g_v3_Forward = g_v3NextTargetPos;
		//
		g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - this.transform.position) * -1.0f;
		//
		g_fLastAngleY = this.transform.eulerAngles.y;
		//
		g_fLastPosY = this.transform.position.y;
		g_v3LastPos = this.transform.position;
		//
		gcomp_JCtrl = GetComponentInChildren<CarControllerV1_4>();
		//
		SndEffect_Crash = new AudioSource ();
		// A separate crash source with clip snd/cr0, set up for the same 5 to 500 unit logarithmic
		// falloff as the other effect sounds.
		SndEffect_Crash = (AudioSource)gameObject.AddComponent("AudioSource");
		AudioClip change = (AudioClip)Resources.Load("snd/cr0", typeof(AudioClip));
		SndEffect_Crash.clip = change;

		SndEffect_Crash.minDistance = 5.0f;
		SndEffect_Crash.maxDistance = 500.0f;
		SndEffect_Crash.rolloffMode = AudioRolloffMode.Logarithmic;
		SndEffect_Crash.volume = 1.0f;

		//
		g_b_SpeedUp = false;
		g_n_SpeedUp_Count = 0;

		// Prefab spawned by command 100 in the four-argument Car_Touch_Ctrl.
		gobj_Heli_0 = (GameObject)Resources.Load("PreFabWeap/Heli_0", typeof(GameObject));

		//
		int tnUpgradeLv_Armor = 0;

		if (ES2.Exists("ACR.DAT?tag=102"))
		{
			tnUpgradeLv_Armor = ES2.Load<int>("ACR.DAT?tag=102");
		}
		//
		print ("armor defend  " + g_nArmorDefend);
	}
    //
    public void mv_Speed_Up() {
        // Starts turbo: plays sound 0, restarts the turbo counter at 0 and blinks both lights for
        // the turbo duration. Calling it during turbo restarts the ramp from 0.
        SndEffect_Play(0);
        //
        g_Speed_Reduce_nCount = 0;
        g_Speed_Reduce_nTime = 90;
        //
        g_b_SpeedUp = true;
        // The counter restarts at 0, so FOV and speed boosts build up again over the following
        // steps.
        g_n_SpeedUp_Count = 0;

        blink tscp = (blink)(transform.Find("Light_0")).GetComponent(typeof(blink));
        tscp.BlinkStart(g_turbo_n_lastingTime, false);
        //
        tscp = (blink)(transform.Find("Light_1")).GetComponent(typeof(blink));
        tscp.BlinkStart(g_turbo_n_lastingTime, false);
	}
	//
	public void Car_Touch_Ctrl(int nType){
        //general
		if (g_nRunStage != 1)
			return;
        // Command codes: -1 centres the steering, 0 and 1 steer left and right, 2 fires a gun, 3
        // spends a basic missile, 4 lays a mine, 5 starts turbo, 6 and 7 press and release the
        // brake. Nothing happens unless the run stage is 1 and g_bRun is true.
        if (g_bRun == false)
            return;
        //
        float fSpeed = 0;
        float f_RangeMul = 1.0f;
        //
        fSpeed = rigidbody.velocity.magnitude * 14.0f;
        fSpeed = Mathf.Clamp(fSpeed, 50, 190);
        f_RangeMul = 1.25f - (fSpeed / 200.0f);
        //

        switch(nType ){
        case -1:
            if(g_PlayerControlType == 0){
                gcomp_JCtrl.TouchTurn(0);
            }
            break;
        case 0:
            if( g_PlayerControlType == 0 )
                {
                    if (g_n_AnitSlipOut == 0) {
                        // Touch steering only drives the wheels in mode 0 (touch control) with the
                        // lane-offset mode off.
                        gcomp_JCtrl.TouchTurn(-1);
                    } else {
                        // With the lane-offset mode on, steering moves the target lane instead of
                        // the wheels; Player_AntiSlipOut_Run then steers toward it.
                        g_f_AutoSlip_DrivingRange -= 0.125f;
                        if (g_f_AutoSlip_DrivingRange < -3.5f) {
                            g_f_AutoSlip_DrivingRange = -3.5f;
                        }
                    }
                }
            break;
        case 1:
            if( g_PlayerControlType == 0 )
                {
                    if (g_n_AnitSlipOut == 0) {
                        gcomp_JCtrl.TouchTurn(1);
                    } else {
                        g_f_AutoSlip_DrivingRange += 0.125f;
                        if (g_f_AutoSlip_DrivingRange > 3.5f) {
                            g_f_AutoSlip_DrivingRange = 3.5f;
                        }
                    }
                }
            break;
        case 2:
            //
            if(g_nItem_Gun >0){
                // A round is spent even when the gun script for this side is missing.
                g_nItem_Gun--;
                //
                if(g_GunShotSide == 0){
                    if( g_Script_Now_Gun0 != null){
                        g_Script_Now_Gun0.Fire_Start(g_GunShotSide,g_nWD_L_Gun);
                    }
                    // Shots alternate between side 0 and side 1.
                    g_GunShotSide = 1;
                } else {
                    if( g_Script_Now_Gun1  != null){
                        g_Script_Now_Gun1.Fire_Start(g_GunShotSide,g_nWD_L_Gun);
                    }
                    g_GunShotSide = 0;
                }
            }
            //
            break;
        case 3:
            //
            if(g_nItem_Missile > 0){
                // This overload only spends the missile stock; launching goes through the
                // four-argument overload.
                g_nItem_Missile--;
            }
            //
            break;
        case 4:
            //
            if (g_nItem_Mine > 0) {
                // A mine is spent only when a mine script is bound.
                if (g_Script_Now_Mine != null) {
                    g_nItem_Mine--;
                    //
                    if (g_Script_Now_Mine != null)
                        g_Script_Now_Mine.Fire_Start();
                }
            }

            break;
        case 5:
            //
            if(g_nItem_Speed > 0){
                // Spends one turbo item and starts the boost.
                g_nItem_Speed--;
                //
                mv_Speed_Up();
            }
            //
            break;
            //
        case 6:
            //
            g_bBrake = true;
            //brake light show
            backLightShow(true);
            //
            break;
            //
        case 7:
            //
            g_bBrake = false;
            backLightShow(false);
            //
            break;

        }
        //
        g_bReqUIUpdate = true;
	}
    //
	public void Car_Touch_Ctrl(int nType, int _Dir, int nPara0,int nPara1){
        //general
		if (g_nRunStage != 1)
			return;
        // Same commands as the one-argument overload, plus targeted weapons and 100 for a
        // helicopter. _Dir and nLine go to the missile; nPara0 goes with gun shots, picks the
        // missile variant and is passed to the helicopter.
        if (g_bRun == false)
            return;
        //
        float fSpeed = 0;
        float f_RangeMul = 1.0f;
        //
        fSpeed = rigidbody.velocity.magnitude * 14.0f;
        fSpeed = Mathf.Clamp(fSpeed, 50, 190);
        f_RangeMul = 1.25f - (fSpeed / 200.0f);
        //
        bool bCheckFire = false;
        //
        switch(nType ){
        case -1:
            if(g_PlayerControlType == 0){
                gcomp_JCtrl.TouchTurn(0);
            }
            break;
        case 0:
            if( g_PlayerControlType == 0 )
                {
                    if (g_n_AnitSlipOut == 0) {
                        gcomp_JCtrl.TouchTurn(-1);
                    } else {
                        g_f_AutoSlip_DrivingRange -= 0.125f;
                        if (g_f_AutoSlip_DrivingRange < -3.5f) {
                            g_f_AutoSlip_DrivingRange = -3.5f;
                        }
                    }
                }
            break;
        case 1:
            if( g_PlayerControlType == 0 )
                {
                    if (g_n_AnitSlipOut == 0) {
                        gcomp_JCtrl.TouchTurn(1);
                    } else {
                        g_f_AutoSlip_DrivingRange += 0.125f;
                        if (g_f_AutoSlip_DrivingRange > 3.5f) {
                            g_f_AutoSlip_DrivingRange = 3.5f;
                        }
                    }
                }
            break;
        case 2:
            //
            if(g_nItem_Gun > 0){
                g_nItem_Gun--;
                //
				if(g_GunShotSide == 0){
                    if( g_Script_Now_Gun0 != null){
						// This overload passes the side explicitly and nPara0 as the gun's extra
						// argument.
						g_Script_Now_Gun0.Fire_Start(0,nPara0,g_nWD_L_Gun);
                    }
                    g_GunShotSide = 1;
                } else {
                    if( g_Script_Now_Gun1  != null){
						g_Script_Now_Gun1.Fire_Start(1,nPara0,g_nWD_L_Gun);
                    }
                    g_GunShotSide = 0;
                }
            }
            //
            break;
        case 3:
            bCheckFire = false;
            //
            if(g_nItem_Missile > 0 && nPara1 == 0 && nPara0 == 0){            
                g_nItem_Missile--;
                bCheckFire = true;
            } else if(g_nItem_Missile_SRAM_S > 0 && nPara1 == 0 && nPara0 == 1){
                g_nItem_Missile_SRAM_S--;
                bCheckFire = true;
            } else if(g_nItem_Missile_LRCM_G > 0 && nPara1 == 1 && nPara0 == 0){
                g_nItem_Missile_LRCM_G--;
                bCheckFire = true;
            } else if(g_nItem_Missile_LRCM_S > 0 && nPara1 == 1 && nPara0 == 1){
                g_nItem_Missile_LRCM_S--;
                bCheckFire = true;
            } else if(g_nItem_Missile_AMM_G > 0 && nPara1 == 2 && nPara0 == 0){
                g_nItem_Missile_AMM_G--;
                bCheckFire = true;
            } else if(g_nItem_Missile_AMM_S > 0 && nPara1 == 2 && nPara0 == 1){               
                g_nItem_Missile_AMM_S--;
                bCheckFire = true;
            }
            // A missile launches only if a stock was spent and a launcher script is bound; the
            // stock stays spent if the script is missing.
            if(bCheckFire == true){
                if (g_Script_Now_Missile != null)
                    g_Script_Now_Missile.Fire_Start(g_nWD_L_Launcher, _Dir, nPara0, nPara1,nLine);
            }
            //
            break;
        case 4:
            //
            if (g_nItem_Mine > 0) {
                if (g_Script_Now_Mine != null) {
                    g_nItem_Mine--;
                    //
                    if (g_Script_Now_Mine != null)
                        g_Script_Now_Mine.Fire_Start();
                }
            }

            break;
        case 5:
            //
            if(g_nItem_Speed > 0){
                g_nItem_Speed--;
                //
                mv_Speed_Up();
            }
            //
            break;
            //
        case 6:
            //
            g_bBrake = true;
            //brake light show
            backLightShow(true);
            //
            break;
            //
        case 7:
            //
            g_bBrake = false;
            backLightShow(false);
            //
            break;
            //
        case 100:
            // The helicopter's height comes from the last passed waypoint when that block index is
            // valid, and from waypoint 0 before the first sensor.
            Vector3 vHeliPos = gDat_Battle.lis_WayPoint[0].v3Centre;
            //
            if(g_Race_nLastSetBlock >=0 && g_Race_nLastSetBlock < gDat_Battle.lis_WayPoint.Count ){
                vHeliPos = gDat_Battle.lis_WayPoint[g_Race_nLastSetBlock].v3Centre;
            }
            //  
            vHeliPos.x = this.transform.position.x;
            vHeliPos.z = this.transform.position.z;
            // The horizontal position is the car's own; only the height is taken from the
            // waypoint, raised by 20.
            vHeliPos.y += 20.0f;
            GameObject _newobj = (GameObject)Instantiate(gobj_Heli_0, vHeliPos, this.transform.rotation);
            // The ID and nLine suffix ties the spawned helicopter's name to this car.
            _newobj.name = _newobj.name + "ID" + nLine.ToString() + "_";
            //
            Heli tScp = _newobj.GetComponent<Heli>();
            // Heli.Create receives nPara0, the last passed block and this car's index.
            tScp.Create(nPara0,g_Race_nLastSetBlock,nLine);
            break;
        }
        //
        g_bReqUIUpdate = true;
	}
    //
    public void RunStart(int _stage){
        // Stage 1 makes the rigidbody dynamic; other stages only record the stage. FixedUpdate
        // does nothing beyond network handling while the stage is 0.
        g_nRunStage = _stage;
        if (_stage == 1) {
            rigidbody.isKinematic = false;
            // start to run
            //
        }
    }
    //
    private void Rand_LineID() {
        // Rerolls only for CPU cars, and only after more than 30 steps since the last reroll, so
        // repeated wall or hit events cannot jitter the lane.
        if(g_nChangeLineCount > 30 
            && g_bPlayerControl == false ){
            // Unity's float Random.Range includes both ends, so the lane falls between -3 and 4
            // and is usually fractional.
            g_fRaceTrackLineID = Random.Range(0f, 7f) - 3f;
            g_nChangeLineCount = 0;
        }
    }
    //
    private void Rand_GetItem() {
        int tnRange = 0;
        // Scenes below 16 draw from the first five outcomes (int Random.Range excludes its
        // maximum); later scenes also reach the four extra missile types.
        if ( gDat_Battle.g_s_nSceneID < 16)
        {
            tnRange = Random.Range(0,5);
        }
        else
        {
            tnRange = Random.Range(0,9);
        }
        //
        switch(tnRange ){
        case 0:
            g_nItem_Speed ++;
            break;
        case 1:
            // A gun pickup gives 10 rounds, while every other pickup adds one use.
            g_nItem_Gun +=  10;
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
        //
        g_bReqUIUpdate = true;
    }
    //
    //
    private void CPU_Run (){
        // CPU only, and only in game modes below 10. A random action roll happens at most once
        // every 16 steps; steering runs on every second call.
        if(g_bPlayerControl == false &&
            g_nGameMode < 10 ){
            g_n_CPU_Shot_Count++;
            //
            if(g_n_CPU_Shot_Count >15 && g_bRun == true ){
                    //
                    int tnType = 0;
                    //
                if (gDat_Battle.g_s_nSceneID < 16)
                {
                    // The roll's range shrinks for later scenes. With 20 scenes and scene 3 it is
                    // 0..679, and only multiples of 10 from 0 to 80 trigger an action, so actions
                    // become more likely as the scene number rises.
                    tnType = Random.Range(0, 40 * XML_DB.g_lis_Scene.Count - gDat_Battle.g_s_nSceneID * 40);
                }
                else {
                    tnType = Random.Range(0, 90 * XML_DB.g_lis_Scene.Count - gDat_Battle.g_s_nSceneID * 90);
                }
                // In scenes below 16, rolls from 40 to 80 move down by 50. Rolls 40 to 50 clamp to
                // 0 (gun), 60 becomes missile, 70 mine and 80 turbo, and 51 to 59 do nothing, so
                // the advanced missiles and helicopters occur only from scene 16.
                if(tnType >= 40 && tnType <= 80 &&  gDat_Battle.g_s_nSceneID < 16 ){
                        tnType -=50;
                        //
                        if (tnType < 0)
                        {
                            tnType = 0;
                        }
                        //
                    }
                // 10 fires a basic missile, 40 fires one with direction 3, 50 and 60 fire from the
                // family-1 ground stock, and 70 and 80 call a helicopter with nPara0 0 or 10.
                switch(tnType ){
                    case 0:
                        Car_Touch_Ctrl(2);
                        break;
                    case 10:
                        //
                        Car_Touch_Ctrl(3,0,0,0);
                        break;
                    case 20:
                        //
                        Car_Touch_Ctrl(4);
                        break;
                    case 30:
                        //
                        Car_Touch_Ctrl(5);
                        break;
                    case 40:
                        Car_Touch_Ctrl(3,3,0,0);
                        break;
                    case 50:
                        Car_Touch_Ctrl(3,0,0,1);
                        break;
                    case 60:
                        Car_Touch_Ctrl(3,3,0,1);
                        break;
                    case 70:
                        Car_Touch_Ctrl(100,0,0,0);
                        break;
                    case 80:
                        Car_Touch_Ctrl(100,0,10,0);
                        break;
                    }
                    //
                    g_n_CPU_Shot_Count = 0;
                }

            //
            g_n_TurnCount++;
            //
            if(g_n_TurnCount > 1){
                // Steering runs on every second call; the other calls return here.
                g_n_TurnCount = 0;
            } else {
                return;
            }
            // Aims at the midpoint between the next target and the one after, which smooths the
            // turn into each waypoint.
            Vector3 _Aheadpos = (g_v3NextTargetPos +  g_v3NextTargetPos2) / 2.0f;
            Vector3 toPos = Vector3.Normalize(_Aheadpos - this.transform.position);
            toPos.y = 0.0f;
            //
            Vector3 Selfpos;
            Selfpos = this.transform.forward;
            Selfpos.y = 0.0f;
            //
            Vector3 Selfpos2;
            Selfpos2 = this.transform.right;
            Selfpos2.y = 0.0f;
            //
            float f_angle = Vector3.Angle(Selfpos, toPos);
            float f2_angle = Vector3.Angle(Selfpos2, toPos);
            //
            float f_sense = 1.0f;
            //
            if (f_angle < 90.0f) {
                // Steering grows with the angle up to 20 degrees and is capped there. At most the
                // wheels turn 20/3, about 6.7 degrees; a target 10 degrees off gives about 3.3.
                // Targets 90 degrees or more away leave the steer angle as it was.
                f_sense = f_angle / 20.0f;
                //
                if (f_sense > 1.0f) {
                    f_sense = 1.0f;
                }
                //
                if (f2_angle  > 90.0f) {
                    gcomp_JCtrl.Wheel_FL.steerAngle = -1.0f * f_sense * 20.0f / 3.0f;
                    gcomp_JCtrl.Wheel_FR.steerAngle = -1.0f * f_sense * 20.0f / 3.0f;
                } else {
                    gcomp_JCtrl.Wheel_FL.steerAngle = f_sense * 20.0f / 3.0f;
                    gcomp_JCtrl.Wheel_FR.steerAngle = f_sense * 20.0f / 3.0f;
                }
            }
            //
            g_f_Local_Speed = 1.0f;
        }
    }
    //
    private void Player_AntiSlipOut_Run() {
        // Player-only steering toward the offset lane when g_n_AnitSlipOut is 1. It rebuilds both
        // targets every step from the current waypoints and g_f_AutoSlip_DrivingRange.
        if (g_n_AnitSlipOut == 0)
            return;
        if (g_bPlayerControl == false)
            return;
        //
        Vector3 _addvec = Vector3.zero;
        if (g_f_AutoSlip_DrivingRange < 0.0f) {
            // A negative range scales the left vector by its absolute value and a positive one
            // scales the right vector, so -2 means two left-vectors from the centre; g_nAntiSODir
            // can flip the side.
            _addvec =  g_v3Pos_Next_L * g_f_AutoSlip_DrivingRange * -1.0f;
        } else if (g_f_AutoSlip_DrivingRange > 0.0f) {
            _addvec =  g_v3Pos_Next_R * g_f_AutoSlip_DrivingRange;
        }
        //
        Vector3 _addvec2 = Vector3.zero;
        if (g_f_AutoSlip_DrivingRange < 0.0f) {
            _addvec2 =  g_v3Pos_Next_L2 * g_f_AutoSlip_DrivingRange * -1.0f;
        } else if (g_f_AutoSlip_DrivingRange > 0.0f) {
            _addvec2 =  g_v3Pos_Next_R2 * g_f_AutoSlip_DrivingRange;
        }
        //

        g_v3NextTargetPos = g_v3Pos_Next +_addvec * (float)g_nAntiSODir;
        // The look-ahead target keeps the offset on the waypoint after next.
        g_v3NextTargetPos2 = g_v3pos2 + _addvec2 * (float)g_nAntiSODir;
        //
        float fAheadDis = Vector3.Magnitude(this.transform.position - g_v3NextTargetPos);
        float fAheadDir = fAheadDis / Vector3.Magnitude(g_v3Pos_Curr - g_v3NextTargetPos);
        //
        Vector3 _Aheadpos = (g_v3NextTargetPos +  g_v3NextTargetPos2) / 2.0f;
        Vector3 toPos = Vector3.Normalize(_Aheadpos - this.transform.position);
        toPos.y = 0.0f;
        //
        Vector3 Selfpos;
        Selfpos = this.transform.forward;
        Selfpos.y = 0.0f;
        //
        Vector3 Selfpos2;
        Selfpos2 = this.transform.right;
        Selfpos2.y = 0.0f;
        //
        float f_angle = Vector3.Angle(Selfpos, toPos);
        float f2_angle = Vector3.Angle(Selfpos2, toPos);
        //
        float f_sense = 1.0f;
        // Same steering rule as CPU_Run, but the divisor 4 caps the wheel angle at 5 degrees.
        float f_limit = 4.0f;
        //
        if (f_angle < 90.0f) {
            f_sense = f_angle / 20.0f;
            //
            if (f_sense > 1.0f) {
                f_sense = 1.0f;
            }
            //
            if (f2_angle  > 90.0f) {
                gcomp_JCtrl.Wheel_FL.steerAngle = -1.0f * f_sense * 20.0f / f_limit;
                gcomp_JCtrl.Wheel_FR.steerAngle = -1.0f * f_sense * 20.0f / f_limit;
            } else {
                gcomp_JCtrl.Wheel_FL.steerAngle = f_sense * 20.0f / f_limit;
                gcomp_JCtrl.Wheel_FR.steerAngle = f_sense * 20.0f / f_limit;
            }
        }
        //
    }
    //
    private void Player_Run (){
        //for iPAD and PAD
        if(g_bPlayerControl == true && g_bRun == true ){

            // Only in tilt mode (type 1) does this steer the wheels; touch mode steers through
            // Car_Touch_Ctrl.
            float fSpeed = 0;
            float f_RangeMul = 1.0f;
            //
            fSpeed = rigidbody.velocity.magnitude * 14.0f;
            fSpeed = Mathf.Clamp(fSpeed, 50, 190);
            // The range factor runs from 1.0 at low speed down to 0.3 near 190, so the same tilt
            // turns less at speed.
            f_RangeMul = 1.25f - (fSpeed / 200.0f);
            //
            if(g_PlayerControlType == 1) {
                float f_handle_ang = 0.0f;
                if (g_nSet_Accelero_Axis_Swap == 0) {
                    // Tilt is clamped to ±0.4 on the chosen axis.
                    f_handle_ang = Mathf.Clamp(Input.acceleration.x, -0.4f, 0.4f);
                } else {
                    f_handle_ang = Mathf.Clamp(Input.acceleration.y, -0.4f, 0.4f);
                }
                if (g_n_AnitSlipOut == 0) {
                    // Wheel angle = tilt × 2 × range factor × 15 × sensitivity. Full tilt at low
                    // speed gives 12 degrees with sensitivity 1, and 3.6 degrees at top speed.
                    g_fRT_SteerAngle = f_handle_ang * 2.5f * f_RangeMul;
                    //
                    gcomp_JCtrl.Wheel_FL.steerAngle = f_handle_ang * 2.0f * f_RangeMul * 15.0f * g_f_Sensitive;
                    gcomp_JCtrl.Wheel_FR.steerAngle = f_handle_ang * 2.0f * f_RangeMul * 15.0f * g_f_Sensitive;
                } else {
                    // With the lane-offset mode on, tilt picks the lane directly: full tilt 0.4
                    // gives ±3.5, the same limit as touch steering.
                    g_f_AutoSlip_DrivingRange = 3.5f * f_handle_ang * 2.5f;
                }
            }
        }
        //
        if (g_bPlayerControl == true) {
            g_f_Local_Speed = 1.0f;
        }
    }
    //
    private void Turn_Head_To_WayPoint() {
        // Turns the car straight toward the next target at its own height. LookAt removes all
        // pitch and roll.
        Vector3 toPos = Vector3.Normalize(g_v3NextTargetPos - this.transform.position);
        Vector3 newPos = Vector3.Lerp(this.transform.forward, toPos, 0.5f);
        //
        //
        newPos.y = 0.0f;
        //
        newPos = newPos + this.transform.position;
        Vector3 new_norm_Pos = new Vector3 (g_v3NextTargetPos.x, g_v3NextTargetPos.y, g_v3NextTargetPos.z);
        new_norm_Pos.y = this.transform.position.y;
        this.transform.LookAt(new_norm_Pos);
    }
    //
    private void Avoid_StickWall_Speed_Up_Down() {
        // Called while the car touches PATH_IN or PATH_OUT. It swings the car back toward the
        // track direction when it has faced away for long, and rights it when it has flipped.
        Vector3 toPos = Vector3.Normalize(g_v3Pos_Curr - this.transform.position);
        Vector3 Selfpos = this.transform.forward;
        Selfpos.y = 0.0f;
        Vector3 Selfpos2 = this.transform.right;
        toPos.y = 0.0f;
        float f_to_angle;
        // Compares the flattened forward vector with the segment direction from the previous
        // waypoint to the next.
        f_to_angle = Vector3.Angle(Selfpos, g_v3Pos_Next_Dir);
        //
        Vector3 _delta = g_v3NextTargetPos - this.transform.position;
        Selfpos = this.transform.forward;
        //
        Vector3 newPos = Vector3.Lerp(this.transform.forward, g_v3Pos_Next_Dir, 0.3f);
        //
        newPos = newPos + this.transform.position;
        //
        if (f_to_angle > 80.0f) {
            // Above 80 degrees for more than 60 consecutive calls, the car is turned on every
            // further call until the angle drops.
            g_n_Face2PointCount++;
            if (g_n_Face2PointCount > 60.0) {
                // The look point blends 30% toward the segment vector, which is not normalised, so
                // on long segments the result lies almost along the track.
                this.transform.LookAt(newPos);
            }
        } else {
            g_n_Face2PointCount = 0;
        }
        //
        //
        //
        Vector3 vAngles = this.transform.localRotation.eulerAngles;
        //
        if ((90.0f < vAngles.z && vAngles.z < 270.0f) ||
            (60.0f < vAngles.x && vAngles.x < 120.0f))
        {
            // A roll between 90 and 270 degrees (on its side or upside down) or a pitch between 60
            // and 120 degrees counts as flipped.
            g_nFlipCount++;
            if (g_nFlipCount > 30.0) {
                //
                vAngles.z = 0.0f;
                // After more than 30 flipped calls, the roll is set to 0; pitch and yaw are kept.
                this.transform.localRotation = Quaternion.Euler(vAngles);
            }
        } else {
            g_nFlipCount = 0;
        }
    }
    //
    private void Boost_Speed_FOV() {
        // Remote cars in mode 10 skip this. For all others it runs the turbo counter, updates the
        // player camera and sets the motor input, including braking.
        if (g_bPlayerControl == false &&
            g_nGameMode == 10)
        {
            return;
        }
        //reset  NITO
        if (g_nRunStage != 1) {
            // Turbo is wound back only when the stage is neither 0 nor 1, since FixedUpdate
            // returns before this at stage 0.
            g_n_SpeedUp_Count = 0;
        }
        //
        if (g_b_SpeedUp == true) {
            g_f_Local_Speed = 1.0f;
            // The turbo ramp ends once the counter passes the duration; it is held at the duration
            // and then falls one per step.
            g_n_SpeedUp_Count++;
            //
            if (g_n_SpeedUp_Count > g_turbo_n_lastingTime) {
                g_n_SpeedUp_Count = g_turbo_n_lastingTime;
                g_b_SpeedUp = false;
            }
        } else {
            g_n_SpeedUp_Count--;
            if (g_n_SpeedUp_Count < 0) {
                g_n_SpeedUp_Count = 0;
            }
        }
        //
        float f_speedCount = 0;
        f_speedCount = rigidbody.velocity.magnitude * 4.5f;
        //
        if (Mathf.Abs(f_speedCount - g_last_speed) > 0.5f) {
            // Only changes larger than 0.5 update the stored speed, which keeps the FOV steady at
            // constant speed.
            g_last_speed = f_speedCount;
        }
        //
        g_fFovTarget = 45.0f + (5.0f * g_last_speed / (g_f_MaxSpeed * 1.05f * g_turbo_f_boost)) + (15 * g_n_SpeedUp_Count / (g_turbo_n_lastingTime/2));
        //
        if (g_bPlayerControl == true) {
            // FOV = 45 + 5 × speed ÷ (max × 1.05 × boost) + 15 × turbo count ÷ (duration ÷ 2),
            // with the last term in integer division. With duration 100 and a full count of 100,
            // the turbo term is 30, so FOV reaches about 80.
            f_speedCount = camfollow.CamFOV - g_fFovTarget;
            if (Mathf.Abs(f_speedCount) > 0.1f) {
                camfollow.CamFOV = Mathf.Lerp(camfollow.CamFOV, g_fFovTarget, 0.2f);
            }
            //
            f_speedCount =  9.0f + 3.0f * (rigidbody.velocity.magnitude * 3.6f) / g_f_MaxSpeed;
            // Camera distance = 9 + 3 × km/h ÷ max speed, e.g. 10.5 at 90 km/h with max 180. It
            // only moves out, when the new value is at least 0.05 further.
            if (f_speedCount - camfollow.distance > 0.05f) {
                camfollow.distance = f_speedCount;
            }
        }
        //
        g_f_Local_Speed = 1.0f;
        //
        // brake sensor
        if (g_bBrake == true) {
            // Brake (commands 6/7) overrides drive with -1, and the hit-brake check below can also
            // force -1.
            g_f_Local_Speed = -1.0f;
        }
        //
        if (g_n_Hit_Brake_Count > 0) {
            g_n_Hit_Brake_Count--;
            //
            if (rigidbody.velocity.magnitude * 3.6f > 30.0f) { 
                g_f_Local_Speed = -1.0f;
            }
        }
        //
        gcomp_JCtrl.motorInput = g_f_Local_Speed;
    }
    //
    private void FixedUpdate() {
        // Remote cars in mode 10 whose player has quit are frozen; every other car runs the step.
        if (g_bPlayerControl == false &&
            g_nGameMode == 10 &&
            g_Net_b_PlayerQuit == true)
        {
            return;
        }
        //
        if (g_b_InitG == true)
        {
            g_b_InitG = false;
            // Starts the first child AudioSource on the first step; it must exist, because it is
            // played without a check when sound is on.
            AudioSource tAudioSource = GetComponentInChildren<AudioSource>();
            if (g_nSet_SW_Snd == 1)
            {
                tAudioSource.Play();
            }
        }
        //
        if (g_bPlayerControl == true || g_nGameMode != 10)
        {
            gcomp_JCtrl.g_b_PlayerControl = g_bPlayerControl;
            gcomp_JCtrl.g_nPlayerControlType = g_PlayerControlType;
            //
            if (g_n_SpeedUp_Count > 0)
            {
                if (g_bPlayerControl == true && g_n_AnitSlipOut == 0) {
                    // Players with the lane-offset mode off get 5% above base max speed; turbo
                    // multiplies by the boost and road factor. E.g. 180 × 1.05 × 1.2 × 0.8 ≈
                    // 181.4.
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * 1.05f * g_turbo_f_boost * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * 1.05f * g_turbo_f_boost * g_f_road_speed_factor;
                } else if(g_bPlayerControl == true && g_n_AnitSlipOut == 1) {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_turbo_f_boost * g_f_road_speed_factor;
                }
                // The controller's turbo multiplier is 1.5 while the counter is above 0 and 1.0
                // otherwise.
                gcomp_JCtrl.g_f_TurboBoost = 1.5f;
            }
            else
            {
                if (g_bPlayerControl == true && g_n_AnitSlipOut == 0) {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * 1.05f * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * 1.05f * g_f_road_speed_factor;
                } else if(g_bPlayerControl == true && g_n_AnitSlipOut == 1) {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_f_road_speed_factor;
                }
                gcomp_JCtrl.g_f_TurboBoost = 1.0f;
            }
            //
            if ( g_n_SpeedUp_Count > 0) {
                if (g_bPlayerControl == false) {
                    // CPU caps leave out the 5% but include the CPU speed multiplier.
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_turbo_f_boost * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                }
            } else {
                if (g_bPlayerControl == false) {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                }
            }
        }
        //
        if (g_f_Init_RotY != -999)
        {
            // Applies the stored initial yaw once, relative to the current rotation, then marks it
            // used with -999.
            Vector3 tRotVec = new Vector3(0.0f, g_f_Init_RotY, 0.0f);
            //
            this.transform.Rotate(tRotVec);
            g_f_Init_RotY = -999;
        }
        //
        if (g_bPlayerControl == true || g_nGameMode != 10)
        {
            // Releases the body on the first step and makes it kinematic on the 90th, unless
            // RunStart(1) releases it again.
            g_nKinectRunCount++;
            //dirll move on
            if (g_nKinectRunCount == 1)
            {
                rigidbody.isKinematic = false;
            }
            else if (g_nKinectRunCount == 90)
            {
                rigidbody.isKinematic = true;
            }
        }
        //
        if (g_bPlayerControl == true &&
            g_nGameMode == 10)
        {
            // The local player in mode 10 sends its pose each step, except the first, which only
            // records the position.
            if (g_v3_Last_Pos != Vector3.zero ){
                g_f_Moving_Magnitude = Vector3.Magnitude(this.transform.position - g_v3_Last_Pos);
                g_v3_Moving_delta = this.transform.position - g_v3_Last_Pos;
                Quaternion q = this.transform.rotation;
                // The position, Euler angles, step distance, step delta, max RPM, front-right
                // brake torque and rotation quaternion are passed in that order.
                SendTransform2Other(
                        transform.position.x,transform.position.y,transform.position.z,
                        transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z,
                        g_f_Moving_Magnitude,
                        g_v3_Moving_delta.x,g_v3_Moving_delta.y,g_v3_Moving_delta.z,
                        gcomp_JCtrl.MaxEngineRPM,
                        gcomp_JCtrl.Wheel_FR.brakeTorque,
                        q.w, q.x, q.y,q.z);
                g_v3_Last_Pos = this.transform.position;
            }else {
                g_v3_Last_Pos = this.transform.position;
            }
        }
        //

    if (g_bPlayerControl == false &&
        g_nGameMode == 10 &&
        g_Net_b_PlayerQuit == false) {
        //
        // force ohter kinematic
        //
            rigidbody.velocity = Vector3.zero;
            // Remote cars are not simulated. Velocities and inertia are cleared each step, they
            // take the received rotation, and they move by the received per-step delta.
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.inertiaTensor = Vector3.zero;
            rigidbody.inertiaTensorRotation = Quaternion.identity;
            //
            this.transform.rotation = g_Net_Qua_Rot;
            // Adding the last delta every step keeps remote cars moving between updates.
            this.transform.position = this.transform.position + g_v3_Moving_delta;
            //
            Vector3 vCheck = this.transform.position;
            // Height drifting more than 0.5 from the network height is snapped back.
            if (Mathf.Abs( vCheck.y - g_Net_v3_Pos.y) > 0.5f) {
                vCheck.y = g_Net_v3_Pos.y;
                this.transform.position = vCheck;
            }
            //
            g_f_Pos_Lerp = g_f_Pos_Lerp + 0.01f;
            // Regular full snap to the network position to cancel accumulated drift.
            if (g_f_Pos_Lerp > 1.0f) {
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
        }
        // Stage 0 stops here, so no driving, item rolls or progress tracking happen before the
        // race starts.
        if (g_nRunStage == 0)
            return;
        //
        g_nChangeLineCount++;
        //
        if (g_nGameMode == 2) {
            // In mode 2 the score gains the whole-number speed each step.
            g_nScore += (int)rigidbody.velocity.magnitude;
        }
		//
		CPU_Run ();
		//
		Player_Run ();
		// Runs after Player_Run so a tilt reading taken this step already moves the lane it steers
		// toward.
		Player_AntiSlipOut_Run ();
		//
		// flash
		Boost_Speed_FOV ();
		//
        Check_Need_Repos();
        //
        if (g_Race_nLastSetBlock == -1) {
            // Before the first sensor, progress is minus the distance to the first target.
            g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - this.transform.position)*-1.0f;
        } else {
            // After it, run length is measured from 0.54 units ahead of the car back to the last
            // passed centre.
            g_Race_fRunLength = Vector3.Magnitude(this.transform.position + (this.transform.forward * 0.54f) - g_v3Pos_Curr);
        }
        g_fCircleTime += Time.deltaTime;
    }
    //
    void OnTriggerEnter(Collider other) {
        // Handles three sensor types by name: SB_ block sensors advance the waypoints and laps,
        // Sensor_Acc starts turbo, and Sensor_Item gives a random item while the car is running.
        bool tn_checkUse = false;
        //
        int tn_Block = 0;
        if (other.gameObject.name.Contains("SB_")) {
            string tstrName;
            string[] splitArray;
            //
            tstrName = other.gameObject.name;
            // The block number is the text between the first and second underscores; it must parse
            // as an integer, or int.Parse throws.
            splitArray = tstrName.Split('_');
            //
            tn_Block = int.Parse(splitArray[1]);
            // Block = sensor number + 1, e.g. SB_7 gives 8.
            tn_Block = tn_Block + 1;
                //
        } else if (other.gameObject.name.Contains("Sensor_Acc")) {
            // Speed pads work even after the race ends, while item sensors need g_bRun.
            mv_Speed_Up();
        } else if (other.gameObject.name.Contains("Sensor_Item") &&
                g_bRun == true) {
            Rand_GetItem();
        }
        // Only an upper bound is checked, so sensors at or behind the expected block also pass,
        // while skipping more than four blocks ahead is refused.
        if ( ((tn_Block - nColliderID) < 5) ) {
            tn_checkUse = true;
        }

        if (other.gameObject.name.Contains("SB_") &&
                tn_checkUse == true
                ) {
            //
            if (g_bNextRoadSet_CircleUp == true) {
                g_bNextRoadSet_CircleUp = false;
                // A lap counts at the first accepted sensor after the list wrapped, not at the
                // wrap itself.
                g_nCircle = g_nCircle + 1;
                //
                Rand_LineID();
                //
                if (g_nCircle > g_nRace_TotalCircle) {
                    // Passing the final lap stops the car, switches to lane-offset mode and undoes
                    // the extra increment, so the lap shown never exceeds the total.
                    g_bRun = false;
                    g_n_AnitSlipOut = 1;
                    g_nCircle--;
                }
            }
            //
            //line change   set  waypoints
            //
            Vector3 _vec3, _left, _right;
            // Before the new waypoint is loaded, the finished segment's length is added to
            // g_Race_fAccDistance and the old target becomes g_v3Pos_Curr.
            _vec3 = new Vector3();
            _left = new Vector3();
            _right = new Vector3();
            //
            g_Race_fAccDistance = g_Race_fAccDistance + (g_v3Pos_Next - g_v3Pos_Curr).magnitude;
                //
            g_v3Pos_Curr = g_v3Pos_Next;
                    //
            g_Race_nLastSetBlock = tn_Block;
            if (g_bPlayerControl) {
                // Records the player's block for CreateTraps.
                CreateTraps.g_n_Player_Reach_Block = tn_Block;
            }
            //
            tn_Block = tn_Block + 1;
                //
            int tnMaxCount =  gDat_Battle.lis_WayPoint.Count - 1;
            // The block is raised again, so the next target is waypoint[sensor number + 1]; SB_7
            // gives waypoint 8 and nColliderID 9.
            if (tn_Block - 1 < gDat_Battle.lis_WayPoint.Count &&
                        tn_Block - 1 >= 0) {
                nColliderID = tn_Block;
                _vec3 = gDat_Battle.lis_WayPoint[tn_Block - 1].v3Centre;
                _left = gDat_Battle.lis_WayPoint[tn_Block - 1].v3Left_Dir;
                _right = gDat_Battle.lis_WayPoint[tn_Block - 1].v3Right_Dir;

                //
                if (tn_Block >= 2) {
                    // The segment direction runs from the previous waypoint to the new target; for
                    // the first index it wraps from the last waypoint.
                    g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[tn_Block - 1].v3Centre - gDat_Battle.lis_WayPoint[tn_Block - 2].v3Centre;
                } else {
                    g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[tnMaxCount].v3Centre;
                }
            } else {
                // Past the end of the list, the target wraps to waypoint 0, the expected sensor
                // resets to 1 and a lap increment is armed.
                _vec3 = gDat_Battle.lis_WayPoint[0].v3Centre;
                nColliderID = 1;
                g_bNextRoadSet_CircleUp = true;
                //
                _left = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
                _right = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
                g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[tnMaxCount].v3Centre;
            }
            //
            g_v3Pos_Next = _vec3;
            g_v3Pos_Next_L = _left;
            g_v3Pos_Next_R = _right;
            //
            Vector3 tvec = this.transform.position + (this.transform.forward / 500.0f);
            //
            Vector3 _addvec = new Vector3();
            _addvec = Vector3.zero;
            // CPU cars take the lane offset (negative is left, positive is right).
            if (g_bPlayerControl == false) {
                if (g_fRaceTrackLineID < 0) {
                    _addvec = g_v3Pos_Next_L * Mathf.Abs(g_fRaceTrackLineID);
                } else if (g_fRaceTrackLineID > 0) {
                    _addvec = g_v3Pos_Next_R * Mathf.Abs(g_fRaceTrackLineID);
                } else {
                    _addvec = Vector3.zero;
                }
            } else {
                // Player cars use g_fSteerWheel, and only with the lane-offset mode off; with it
                // on, Player_AntiSlipOut_Run rebuilds the targets every step.
                if (g_n_AnitSlipOut == 0) {
                    if (g_fSteerWheel < 0) {
                        _addvec = g_v3Pos_Next_L * g_fSteerWheel;
                    } else if (g_fSteerWheel > 0) {
                        _addvec = -g_v3Pos_Next_R * g_fSteerWheel;
                    }
                }
            }
            //
            g_v3NextTargetPos = g_v3Pos_Next +_addvec;
            // g_v3pos keeps the raw centre, and only the target gets the offset.
            g_v3pos = g_v3Pos_Next;
            //
            //
            g_v3Diff = g_v3Pos_Next - tvec +_addvec;
            //
            //
            int _tn2 = tn_Block + 1;
            // The look-ahead target is the waypoint after the new one, wrapping to 0 past the end.
            if (_tn2 - 1 < gDat_Battle.lis_WayPoint.Count &&
                        _tn2 - 1 >= 0) {
                _vec3 = gDat_Battle.lis_WayPoint[_tn2 - 1].v3Centre;
                _left = gDat_Battle.lis_WayPoint[_tn2 - 1].v3Left_Dir;
                _right = gDat_Battle.lis_WayPoint[_tn2 - 1].v3Right_Dir;
            } else {
                _vec3 = gDat_Battle.lis_WayPoint[0].v3Centre;
                //
                _left = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
                _right = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
            }

            //
            g_v3Pos_Next_L2 = _left;
            g_v3Pos_Next_R2 = _right;
            _addvec = Vector3.zero;
            if (g_bPlayerControl == false) {
                if (g_fRaceTrackLineID < 0) {
                    _addvec = g_v3Pos_Next_L2 * Mathf.Abs(g_fRaceTrackLineID);
                } else if (g_fRaceTrackLineID > 0) {
                    _addvec = g_v3Pos_Next_R2 * Mathf.Abs(g_fRaceTrackLineID);
                } else {
                    _addvec = Vector3.zero;
                }
            } else {
                if (g_n_AnitSlipOut == 0) {
                    if (g_fSteerWheel < 0) {
                        _addvec = g_v3Pos_Next_L2 * g_fSteerWheel;
                    } else if (g_fSteerWheel > 0) {
                        _addvec = -g_v3Pos_Next_R2 * g_fSteerWheel;
                    }
                }
            }
            // The look-ahead target gets the same lane rule, applied to that waypoint's own side
            // vectors.
            g_v3NextTargetPos2 = _vec3 + _addvec;
            g_v3pos2 = _vec3;
        }
        //
        //
    }
    //
    private void Update_Vibration() {
        // Vibrates only for car index 0 with vibration switched on.
        if (nLine == 0 && g_nSet_SW_Vibra == 1) {
            Handheld.Vibrate();
        }
    }
    //
    private void OnCollisionEnter(Collision collision)
    {
        // Reacts by object name, and the first matching name wins: bullets, missiles, other cars
        // (caa), side walls, mines and traps. For remote cars in mode 10, every branch snaps to
        // the network position.
        if (collision.contacts.Length <= 0 )
            return;
        //
        Vector3 tvc3;
        float fKoff;
        blink tScp;
        if (collision.gameObject.name.Contains("Bullet")) {
            //
            bullet bScp = collision.gameObject.GetComponent<bullet>();
            fKoff = bScp.g_nDestoryPower - g_nArmorDefend;
            // A bullet spins the car by a random yaw up to its power in degrees either way.
            float fSpin = UnityEngine.Random.Range(-bScp.g_nDestoryPower, bScp.g_nDestoryPower);
            Vector3 vRot = this.transform.eulerAngles;
            vRot.y += fSpin;
            this.transform.rotation = Quaternion.Euler(vRot);
            //
            gcomp_JCtrl.motorInput = -1.0f;
            // Braking lasts as many steps as the bullet's power, starting with immediate reverse
            // motor input.
            g_n_Hit_Brake_Count = bScp.g_nDestoryPower;
            //
            tScp = (blink)(transform.Find("Body")).GetComponent( typeof(blink));
            tScp.BlinkStart(30, true);

            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 10;
            //sync
            if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                // Snapping here, and resetting the timer, keeps remote cars from drifting after a
                // local hit.
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
        } else if (collision.gameObject.name.Contains("Missile")) {
            Missile msScp = collision.gameObject.GetComponent<Missile>();
            // Lift is proportional to power minus armour: power 5 with armour 2 lifts with 3000;
            // armour at or above the power gives none or a downward push.
            fKoff = msScp.g_nDestoryPower - g_nArmorDefend;
            //
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 60;
            //
            tvc3.x = UnityEngine.Random.Range(-0.5f,0.5f);
            // The force is applied up to 0.5 units off centre on a random x/z offset, so the car
            // tips as well as rises.
            tvc3.y = 0.0f;
            tvc3.z = UnityEngine.Random.Range(-0.5f,0.5f);
            //
            rigidbody.AddForceAtPosition(Vector3.up * fKoff * 1000.0f, transform.position + tvc3);
            //
            tScp = (blink)(transform.Find("Body")).GetComponent( typeof(blink));
            tScp.BlinkStart(60, true);
            //
            //
            Rand_LineID();
            //
            Quaternion tempRotation = Quaternion.FromToRotation(Vector3.up, Vector3.zero);
            Vector3 _Pvec = transform.position;

            // The smoke effect follows this car through followObj.
            GameObject PartObj = (GameObject)Instantiate(Effect_Smoke_Big, _Pvec, tempRotation);
            followObj tscp = PartObj.GetComponent<followObj>();
            tscp.follow_GObj = this.gameObject;
            //sync
            if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
        } else if (collision.gameObject.name.Contains("caa")) {
            // Sparks appear at the first contact point, oriented along its normal.
            ContactPoint contact_collider = collision.contacts[0];
            Quaternion rot_collider = Quaternion.FromToRotation(Vector3.up, contact_collider.normal);
            Vector3 pos_collider = contact_collider.point;
            //
            GameObject tGObj = (GameObject)Instantiate(Effect_Spark, pos_collider, rot_collider);

            if (g_nSet_SW_Snd == 1) {
                SndEffect_Play(2);
            }
            //
            Vector3 vcol_npc_add = collision.gameObject.transform.position - transform.position;
            //
            float f_ang = Vector3.Angle(transform.forward,vcol_npc_add);
            //
            if (f_ang < 60.0f) {
                // Hitting another car within 60 degrees of straight ahead brakes for 10 steps;
                // glancing or rear contacts do not.
                g_n_Hit_Brake_Count = 10;
            }
            //sync
            if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
            //
                Rand_LineID ();
        } else if (collision.gameObject.name.Contains("COLLIDER_SIDE_OUT")) {
            // Wall scrapes make sparks and play the crash sound.
            ContactPoint contact_collider = collision.contacts[0];
            Quaternion rot_collider = Quaternion.FromToRotation(Vector3.up, contact_collider.normal);
            Vector3 pos_collider = contact_collider.point;
            //
            GameObject tGObj = (GameObject)Instantiate(Effect_Spark, pos_collider, rot_collider);

            if (g_nSet_SW_Snd == 1) {
                SndEffect_Crash.Play();
            }
            //sync
            if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
        } else if (collision.gameObject.name.Contains("Mine")) {
            Mine mScp = collision.gameObject.GetComponent<Mine>();
            // Mines brake for only 3 steps but lift the car by (power - armour) × 1000.
            g_n_Hit_Brake_Count = 3;
            //
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 120;
            //
            tvc3.x = UnityEngine.Random.Range(-0.5f,0.5f);
            tvc3.y = 0.0f;
            tvc3.z = UnityEngine.Random.Range(-0.5f,0.5f);
            //
            fKoff = (mScp.g_nDestoryPower - g_nArmorDefend) * 1000;
            // Same upward, off-centre push as missiles, with the factor 1000 already in fKoff.
            rigidbody.AddForceAtPosition(Vector3.up * fKoff, transform.position + tvc3);
            //
            tScp = (blink)(transform.Find("Body")).GetComponent( typeof(blink));
            tScp.BlinkStart(90, true);
            //
            //sync
            if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                this.transform.position = g_Net_v3_Pos;
                g_f_Pos_Lerp = 0.0f;
            }
            } else if (collision.gameObject.name.Contains("traps")) {
            //
            //npc on water need stop to push
            //
                g_n_Hit_Brake_Count = 10;
                //
                g_n_Non_Accel_Count = 0;
                g_n_Non_Accel_Level = 10;

                if (g_nGameMode == 2) {
                    // Each trap costs 100 - 10 × armour life in mode 2. With armour 3, 500 life
                    // lasts 8 hits; armour above 10 makes the loss negative.
                    g_nLife = g_nLife - (100 - g_nArmor *10);
                    if (g_nLife <= 0) {
                        g_nLife = 0;
                        g_bRun = false;
                    }
                }
                //sync
                if (g_bPlayerControl == false &&
            g_nGameMode == 10) {
                    this.transform.position = g_Net_v3_Pos;
                    g_f_Pos_Lerp = 0.0f;
                }
            //
            }
        }
    //
    //
    void OnCollisionStay(Collision collision) {
        // Runs every physics step of contact. Path surfaces set the road speed factor and run the
        // wall and flip checks; side walls count contact steps toward turning the car.
        if (collision.contacts.Length <= 0)
            return;
        //
        if (collision.gameObject.name.Contains("PATH_OUT")) {

            // Off-path surfaces cut top speed to 80%, and on-path surfaces restore it.
            g_f_road_speed_factor = 0.8f;

            Avoid_StickWall_Speed_Up_Down();

        } else if (collision.gameObject.name.Contains("PATH_IN")) {

            g_f_road_speed_factor = 1.0f;

            Avoid_StickWall_Speed_Up_Down();

        } else if (collision.gameObject.name.Contains("COLLIDER_SIDE_OUT")) {
            //
            //try to co rect line  id
            g_n_StickSideWallCount++;
            // After more than 30 wall-contact steps, the car is turned straight at its target on
            // every further contact step.
            if (g_n_StickSideWallCount > 30) {
                Turn_Head_To_WayPoint();
            }
            //
            Rand_LineID();
        }
    }
    //
    //
    private Vector3 ClosestPoint(Vector3 vA, Vector3 vB, Vector3 vPoint) {
        // Projects the point onto the infinite line through vA and vB, with no clamp to the
        // segment: A=(0,0,0), B=(10,0,0), P=(15,2,0) gives (15,0,0).
        return Vector3.Project(vPoint - vA, vB - vA) + vA;
    }
    //
    public void SetCarKit_Sound_Flag(int _Flag){
		// Looks the controller up again, so this works even before Start has run.
		gcomp_JCtrl = GetComponentInChildren<CarControllerV1_4>();
        gcomp_JCtrl.g_n_Sound = _Flag;
        gcomp_JCtrl.CheckAllowSound();
	}
    //

    //
    private void Check_Need_Repos()
    {
        // Remote cars in mode 10 are skipped. Others are repositioned when they fall below y = 0,
        // or after a long time at low speed once the first sensor is passed.
        if (g_bPlayerControl == false &&
            g_nGameMode == 10)
        {
            return;
        }
        //
        if (this.transform.position.y < 0.0f)
        {
            // The fall check runs before the block check, but Reposition_ClosePoint itself does
            // nothing before the first sensor.
            Reposition_ClosePoint();
        }
        //
        if (g_Race_nLastSetBlock == -1)
        {
            return;
        }
        //
        float _speed = Mathf.Abs(this.rigidbody.velocity.magnitude * 3.6f);
        // Speed is converted to km/h (m/s × 3.6); below 30 counts as stuck.
        if (_speed < 30.0f)
        {
            g_n_Repos_Low_Speed_Count++;
        }
        else
        {
            g_n_Repos_Low_Speed_Count = 0;
        }
        //
        if (g_n_Repos_Low_Speed_Count > 180)
        {
            // More than 180 slow steps, about 3.6 s at Unity's default 0.02 s step, triggers a
            // reposition.
            Reposition_ClosePoint();
            //
            g_n_Repos_Low_Speed_Count = 0;
        }
        //
    }
    //
    public void Reposition_ClosePoint()
    {
        //
        if (g_Race_nLastSetBlock >= 0)
        {
            // Places the car 2 units above the last passed centre, facing the next centre at that
            // height; nothing happens before the first sensor.
            Vector3 tvec = g_v3Pos_Curr;
            tvec.y = tvec.y + 2;
            this.transform.position = tvec;
            Vector3 toPos = g_v3Pos_Next;
            toPos.y = tvec.y;
            this.transform.LookAt(toPos);
            //
            //
            gcomp_JCtrl.Wheel_FL.motorTorque = 0;
            // Clears the front wheels' drive torque so the car does not lurch on landing.
            gcomp_JCtrl.Wheel_FR.motorTorque = 0;
        }
        //
    }
    //
    public void Update_Inside_Property()
    {
        // Binds the weapon scripts that match the chosen levels, applies the skin, and loads
        // engine, turbo, gear, brake, wheel and suspension values from XML_DB. It must run before
        // weapons fire or tuning takes effect.
        Component[] tscp;
        tscp = GetComponentsInChildren(typeof(Shoot_Missile));
        //
        foreach (Shoot_Missile _t in tscp)
        {
            _t.BodyShow(g_nWD_L_Launcher,
                g_nWD_L_Rocket_SRKM_Ground, g_nWD_L_Rocket_SRKM_Sky,
                    g_nWD_L_Rocket_LRKM_Ground, g_nWD_L_Rocket_LRKM_Sky,
                        g_nWD_L_Rocket_AntiM_Ground, g_nWD_L_Rocket_AntiM_Sky);
            //
            if (_t.g_nModel_ID == g_nWD_L_Launcher) {
                // The last child Shoot_Missile whose model ID equals the launcher level becomes
                // current; without a match, missiles cannot launch.
                g_Script_Now_Missile = _t;
            }
            //
        }
        //
        tscp = GetComponentsInChildren(typeof(Shoot_Gun));
        //
        foreach (Shoot_Gun _t in tscp)
        {            _t.BodyShow(g_nWD_L_Gun);
            // The gun whose model matches on side 0 fires on even shots, and the one on side 1 on
            // odd shots.
            if (_t.g_nModel_ID == g_nWD_L_Gun && _t.g_nGunPosSide == 0) {
                g_Script_Now_Gun0 = _t;
            }
            if (_t.g_nModel_ID == g_nWD_L_Gun&& _t.g_nGunPosSide == 1) {
                g_Script_Now_Gun1 = _t;
            }
            //
        }
        //
        tscp = GetComponentsInChildren(typeof(Shoot_Mine));
        //
        foreach (Shoot_Mine _t in tscp) {            _t.BodyShow(g_nWD_L_Mine);
            // Every child Shoot_Mine is shown, and the last one found becomes current.
            g_Script_Now_Mine = _t;
            //
        }
        //
        tscp = GetComponentsInChildren(typeof(carSkin));
        //
        if( g_n_CS0_Color >= 0 && g_n_CS0_Color < 4){
            // Colours outside 0..3 leave every skin unchanged.
            foreach (carSkin _t in tscp)
            {            _t.Skin_Change(g_n_Car_Sel, g_n_CS0_Color);
                //
            }
        }
        //
        CarControllerV1_4 tCarCtrl = GetComponentInChildren<CarControllerV1_4>();
        string tstr = string.Empty;
        string[] st;
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ; i++ ){
            // Each loop scans all rows; if several match the type and level, the last one wins.
            // Fields are separated by underscores.
            if ((int)XML_DB.g_lis_cardetail [i].nT == 1 &&
                (int)XML_DB.g_lis_cardetail [i].nLv == g_n_CS1_Engine) {
                tstr = (string)XML_DB.g_lis_cardetail [i].strContent;
                st = tstr.Split('_');
                // Engine row fields: top speed, engine torque and max RPM, parsed with the
                // invariant culture so a dot is always the decimal separator.
                g_f_MaxSpeed = float.Parse (st [0], CultureInfo.InvariantCulture);
                tCarCtrl.maxSpeed = float.Parse (st [0], CultureInfo.InvariantCulture);
                tCarCtrl.EngineTorque = float.Parse (st [1], CultureInfo.InvariantCulture);
                
                g_f_Max_RPM = float.Parse (st [2], CultureInfo.InvariantCulture);
                print("max rpm " + g_f_Max_RPM.ToString() + "  Maxspeed  " + g_f_MaxSpeed.ToString() );
            }
        }

        //nitoo
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ; i++ ){
            if ((int)XML_DB.g_lis_cardetail [i].nT == 2 &&
                (int)XML_DB.g_lis_cardetail [i].nLv == g_n_CS2_Turbo) {
                tstr = (string)XML_DB.g_lis_cardetail [i].strContent;
                st = tstr.Split('_');

                // Turbo row: field 1 is the boost multiplier, field 2 the duration in steps and
                // field 3 the cooling time.
                g_turbo_f_boost = float.Parse (st [1], CultureInfo.InvariantCulture);
                g_turbo_n_lastingTime = int.Parse(st[2]);
                g_turbo_n_coolingTime = int.Parse (st [3]);
            }
        }
        //Gear
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ;i++ ){
            if ((int)XML_DB.g_lis_cardetail[i].nT ==  3 &&
                (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS3_Gear) {
                tstr = (string)XML_DB.g_lis_cardetail[i].strContent;
                st = tstr.Split('_');
                // Gear row: five ratios, which need a GearRatio array of at least five entries.
                tCarCtrl.GearRatio [0] = float.Parse (st [0], CultureInfo.InvariantCulture);
                tCarCtrl.GearRatio [1] = float.Parse (st [1], CultureInfo.InvariantCulture);
                tCarCtrl.GearRatio [2] = float.Parse (st [2], CultureInfo.InvariantCulture);
                tCarCtrl.GearRatio [3] = float.Parse (st [3], CultureInfo.InvariantCulture);
                tCarCtrl.GearRatio [4] = float.Parse (st [4], CultureInfo.InvariantCulture);

            }
        }
        //Brake
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ;i++ ){
            if ((int)XML_DB.g_lis_cardetail[i].nT ==  5 &&
                (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS5_brake) {
                tstr = (string)XML_DB.g_lis_cardetail[i].strContent;
                st = tstr.Split('_');
                tCarCtrl.Brake = float.Parse (st [0], CultureInfo.InvariantCulture);
            }
        }
        //Wheel
        float _FC = 1.0f;
        float _SC = 1.0f;
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ; i++ ){
            if ((int)XML_DB.g_lis_cardetail[i].nT == 4 &&
                (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS4_Wheel) {
                tstr = (string) XML_DB.g_lis_cardetail[i].strContent;
                st = tstr.Split('_');
                // Wheel row: forward stiffness, then sideways stiffness; without a matching row
                // both stay 1.0.
                _FC = float.Parse(st[0], CultureInfo.InvariantCulture);
                _SC = float.Parse(st[1], CultureInfo.InvariantCulture);
            }
        }
        //susp
        float _SusD = 1.0f;
        float _Spring = 1.0f;
        float _Damper = 1.0f;
        for(int i = 0 ; i < XML_DB.g_lis_cardetail.Count ; i++ ){
            if ((int)XML_DB.g_lis_cardetail[i].nT == 6 &&
                (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS6_susp) {
                tstr = (string) XML_DB.g_lis_cardetail[i].strContent;
                st = tstr.Split('_');
                // Suspension row: travel distance, spring and damper; defaults of 1.0 apply when
                // no row matches.
                _SusD = float.Parse(st[0], CultureInfo.InvariantCulture);
                _Spring = float.Parse(st[1], CultureInfo.InvariantCulture);
                _Damper = float.Parse(st[2], CultureInfo.InvariantCulture);
            }
        }
        //
        Component[] _lis_Wheels;
        _lis_Wheels = GetComponentsInChildren(typeof(WheelCollider)) ;
        //
        foreach (WheelCollider _tgb in _lis_Wheels) {
            // WheelFrictionCurve and JointSpring are structs, so each is copied, changed and
            // assigned back.
            WheelFrictionCurve sideScp = _tgb.sidewaysFriction;
            sideScp.stiffness = _SC;
            _tgb.sidewaysFriction = sideScp;
            //
            WheelFrictionCurve forwardScp = _tgb.forwardFriction;
            forwardScp.stiffness = _FC;
            _tgb.forwardFriction = forwardScp;
            //
            JointSpring tJS =  _tgb.suspensionSpring;
            _tgb.suspensionDistance = _SusD;
            tJS.spring = _Spring;
            tJS.damper = _Damper;
            //
            if (g_nGameMode == 10 && g_bPlayerControl == false ) {
                // Remote cars in mode 10 get zero travel, a stiff damper and disabled wheel
                // colliders, because their pose comes from the network.
                _tgb.suspensionDistance = 0.0f;
                tJS.spring = 0f;
                tJS.damper = 100000f;
                _tgb.enabled = false;
            }
            //
            _tgb.suspensionSpring = tJS;
            //
        }
        //
    }
    //
    public void Enable_Wheel_Collider() {
        // Makes the body kinematic and hides every renderer in the car's hierarchy.
        rigidbody.isKinematic = true;
        Component[] scripts;
        scripts = GetComponentsInChildren(typeof(Renderer));
        //
        foreach (Renderer _tt in scripts) {
            _tt.enabled = false;
        }

    }
    //
    void SendTransform2Other(float fPx,float fPy,float fPz, float fRx, float fRy, float fRz,
        float fW_FL, float fW_FR, float nMotType, float MaxSpeed, float MaxEngine, float BrakeTorque,
        float fQua_w, float fQua_x, float fQua_y, float fQua_z) {
    }
    //
    public static void Net_Msg_Send_UnReliable(string strOut) {
    }
    //
    //
    public static string Convert2JSON(string _a,string _b, string _c,string _d) {
        // Serialises the four strings as a JSON object with keys a, b, c and d, in that order.
        JSONOutStream outStream = new JSONOutStream();
        //
        outStream.Content("a",_a)
            .Content("b",_b)
            .Content("c",_c)
            .Content("d",_d).End();
        //
        return outStream.Serialize();
    }
    //
    public void WeaponRot2View(int _View) {
        // Stores the view mode and pushes it to every child Shoot_Missile.
        g_nWeaponOrient = _View;
        //
        print("ssset view   aaaa");
        Component[] tscp;
        tscp = GetComponentsInChildren(typeof(Shoot_Missile));
        //
        foreach (Shoot_Missile _t in tscp) {
            _t.g_n_WeaponOritent = _View;
        }
    }
}
