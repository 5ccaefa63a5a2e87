/*
 * Flies a Rigidbody aircraft along the first Spline found in the scene by steering it, every
 * physics step, toward a chase point tied to the spline point nearest a probe 15 units ahead of
 * the nose. FixedUpdate waits until gDat_Battle.g_bLoad_Done is set, then Flying chooses how the
 * chase point is built from g_nGameStage and g_nFlyingMode, and Fly_ChasingPoint aims the body at
 * it, adds pitch and a ramped roll, sets the velocity and angles the wing tails. Public methods
 * such as ManualControl, AxisControl, TurnControl and SpeedUp change the shared steering and speed
 * fields between steps.
 */
using UnityEngine;
using SplineUtilities;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]

public class Jet_Fight_System : MonoBehaviour {

    public bool	AutoPilot = false;
    [HideInInspector]
    public bool FollowTarget;
    public  float Speed = 5f;		// Velocita'
    public  float SpeedMax = 50f;		// Velocita'

    private WingTail_L g_WingTail_L;
    private WingTail_R g_WingTail_R;
    public float g_fWingRot_L_Angle;
    public float g_fWingRot_R_Angle;


    private float MoveSpeed = 1f;		// Velocita'
    public float RotationSpeed = 1f;

    public  float TurnSpeed = 2f;        // Velocita' di curva

    public float SpeedPitch = 1f;
    public float SpeedRoll = 1f;          // Velocita' di rotazione dell'avvvitamento per curva
    public float SpeedYaw = 1f;           // Velocita' di rotazione dell'imbardata per curva
    public float DampingTarget = 10f;    // Attenuazione di rotzione del verso dell'inclinazione dell'aereo

    [HideInInspector]
    public float roll;
    [HideInInspector]
    public float pitch;
    [HideInInspector]
    public float yaw;

    [HideInInspector]
    public Vector3 PositionTarget = Vector3.zero;
    private Vector3 positionTarget = Vector3.zero;
    private Quaternion mainRot = Quaternion.identity;

    private bool g_b_InitReq = true;

    // Reference to 'Spline'
    private Spline spline;
    // select a flow control style, either Clamp or loop to the start
    public WrapMode wMode = WrapMode.Clamp;
    // iterations you want to keep fine tuning the location of the point along the spline
    public int iterations = 5;
    // if you are currently looking along or across the spline, the closest point can flip to oppositve arrow
    // offset by +- this value to avoid this if necessary
    public float offset;
    public float diff = 0.5f;
    /// <summary>
    /// Sideways distance from the spline that ResetChasingPoint places the chase point at,
    /// multiplied by g_nTurnDir.
    /// </summary>
    public float g_f_LineID;

    public bool g_b_TouchDown;
    private float g_f_prev_roll;
    public  float g_f_RollAngle;

    /// <summary>
    /// The two most recent positions give the flight heading used for roll; Vector3.zero means "not
    /// recorded yet", so a position exactly at the world origin also counts as unrecorded.
    /// </summary>
    private Vector3 g_v3_Last_Pos_0;
    private Vector3 g_v3_Last_Pos_1;

    /// <summary>
    /// Roll limit in degrees: Fly_ChasingPoint holds it at 0 while g_nAllowCount is below 30, then
    /// raises it by 1 per step up to 25.
    /// </summary>
    public float g_f_RollCur;
    public float g_f_RollLerp;

    public int g_n_Turn;
    public bool g_b_Allow_Flying = true;

    /// <summary>
    /// Flying increments this every physics step, skips flight while it is below 5, and
    /// Fly_ChasingPoint suppresses roll below 30; starting from 5, the first 24 flying steps stay
    /// level.
    /// </summary>
    public int g_nAllowCount = 5;
    /// <summary>
    /// Multiplies every sideways chase-point offset, so -1 puts the point on the opposite side of
    /// the spline from 1.
    /// </summary>
    public int g_nTurnDir = 1;

    private float g_f_ChasingHeight = 0;

    public int g_nGameStage;//( 0 : Running  1:  Flying )
    public int g_nFlyingMode;//( 0: Automatic  1: Manual  )
    public int g_n_Control_Type;//( 0: Static  1: Dynamic  )
    public Vector3 g_v3_ChasePoint;
    public Vector3 g_v3_ChasePointNet;
  
    public float g_f_SpeedAllowRate = 1f;
    public float g_f_SpeedAllowRateTarget = 1f;
    public float g_f_BrakeAfterRate = 1f;

    public Vector2 g_v2_SteerDir;
    public Vector2 g_v2_SteerDirManual;

    /// <summary>
    /// x is the sideways offset and y the height above the spline for the automatic chase point;
    /// Start sets y to 5.
    /// </summary>
    public Vector2 g_v2_ChasePointSpline;
    
    void  Start()
    {
        // Find the first spline in the scene
        spline = (Spline)FindObjectOfType(typeof(Spline));
        g_WingTail_L = GetComponentInChildren<WingTail_L>();
        g_WingTail_R = GetComponentInChildren<WingTail_R>();
        g_v2_ChasePointSpline.y = 5;
    }
 
    void  ManualFly(Vector3 v3PosOnSpline,Quaternion QRotOnSpline){
        Quaternion TargetRot = Quaternion.identity;
        Vector3 moveVec = Vector3.zero;
        TargetRot.eulerAngles = new Vector3(pitch,yaw,-roll);
        // The increment is multiplied into mainRot on every call, so a held input keeps turning
        // the target orientation instead of holding one attitude.
        mainRot *= TargetRot;
        rigidbody.rotation = Quaternion.Lerp(rigidbody.rotation ,mainRot, Time.fixedDeltaTime * RotationSpeed );      
        float fSpeedTarget = Speed * g_f_SpeedAllowRate * g_f_BrakeAfterRate;
        // Velocity here is only 0.3 of the target speed plus MoveSpeed, slower than in
        // Fly_ChasingPoint.
        moveVec = rigidbody.rotation * Vector3.forward *((fSpeedTarget + MoveSpeed)*0.3f);
        rigidbody.velocity = moveVec;
        MoveSpeed = Mathf.Lerp(MoveSpeed , fSpeedTarget, Time.deltaTime);
    }
    void  Fly_ChasingPoint(Vector3 v3PosOnSpline){

        float fRollNum = 0;
        float fR_A = 10;
        float fWingR_L = 0;
        float fWingR_R = 0;   

        // Roll is computed only once two earlier positions exist; until then the else branch fills
        // the first and then the second slot, one per call.
        if(g_v3_Last_Pos_0 != Vector3.zero &&  g_v3_Last_Pos_1 != Vector3.zero){

            Vector3 v3Vec = v3PosOnSpline - transform.position;
            v3Vec.y = 0;
            Vector3 v3Project_1 = v3Vec;//트랙의 포지션에 대한 벡터

            Vector3 p0 = g_v3_Last_Pos_1 - g_v3_Last_Pos_0;
            p0.y = 0;

            // A 90° turn about up sends the heading to its right-hand side, giving a side vector
            // that tells which side of the heading the target lies on.
            Quaternion q_90 = Quaternion.AngleAxis( 90f, Vector3.up );
            Vector3 v3Project_0 = q_90 * p0;
            v3Project_0.y = 0;

            float fAngle_tStart = Vector3.Angle(p0, v3Project_1);
            float fAngle_tEnd = Vector3.Angle(v3Project_0, v3Project_1);

            // Roll is 10 per degree off heading, positive when the target lies away from the
            // right-side vector and negative otherwise; for example, 2° off gives ±20. A target
            // 90° or more off heading gives no roll.
            if(fAngle_tStart < 90){
                if(fAngle_tEnd >= 90){
                    fRollNum = fAngle_tStart*fR_A;
                }
                else{
                    fRollNum = -fAngle_tStart*fR_A;
                }
            }
            // Continuing the example, 5° off gives 50, which is cut to 25 once g_f_RollCur has
            // reached its cap.
            fRollNum = Mathf.Clamp(fRollNum,  - g_f_RollCur, g_f_RollCur);

            g_v3_Last_Pos_0 = g_v3_Last_Pos_1;
            g_v3_Last_Pos_1 = transform.position;
        }
        else{
            if(g_v3_Last_Pos_0 != Vector3.zero &&  g_v3_Last_Pos_1 == Vector3.zero){
                g_v3_Last_Pos_1 = transform.position;
            }
            if(g_v3_Last_Pos_0 == Vector3.zero){
                g_v3_Last_Pos_0 = transform.position;
            }
        }   

        rigidbody.rotation = Quaternion.identity;
        Quaternion TargetRot = Quaternion.identity;
        Vector3 moveVec = Vector3.zero;
        // Interpolating with t = 1 returns v3PosOnSpline itself, so the aim point is the new chase
        // point each step.
        positionTarget = Vector3.Lerp(positionTarget , v3PosOnSpline , 1);
        // The local direction is normalized, so its y lies in -1..1 and the pitch added below is
        // at most 30°; the negative sign raises the nose for a target above.
        Vector3 targetDir = transform.InverseTransformPoint (positionTarget).normalized;
        mainRot = Quaternion.LookRotation( positionTarget -transform.position);
        rigidbody.rotation = mainRot;


        if(g_nAllowCount < 30){
            fRollNum = 0;        
            g_f_RollCur = 0;
        }
        else{
            g_f_RollCur +=  1;
            if (g_f_RollCur >= 25){
                g_f_RollCur = 25;
            }
        }

        if(g_nGameStage == 1){
            // Mode 2 reuses the pitch and roll values last stored in g_f_RollAngle and
            // g_f_RollLerp, whether stored below or written by other code, instead of computing
            // them.
            if(g_nFlyingMode == 2){
                rigidbody.rotation *= Quaternion.Euler(-g_f_RollAngle *30,0,g_f_RollLerp); 
            }
            else{
                g_f_RollAngle = targetDir.y;
                // Each step closes a quarter of the gap to the new roll, smoothing sudden changes
                // of side.
                g_f_RollLerp = Mathf.Lerp (g_f_RollLerp ,fRollNum , 0.25f);
                rigidbody.rotation *= Quaternion.Euler(-targetDir.y*30,0,g_f_RollLerp); 
            }
        }
        else{
            g_f_RollAngle = targetDir.y;
            g_f_RollLerp = Mathf.Lerp (g_f_RollLerp ,fRollNum , 0.25f);
            rigidbody.rotation *= Quaternion.Euler(-targetDir.y*30,0,g_f_RollLerp);    
        }        

        // The target speed is Speed times both rates, and velocity adds MoveSpeed, which eases
        // toward that target; with Speed 5 and both rates 1, MoveSpeed climbs from 1 toward 5, so
        // velocity tends toward 10.
        float fSpeedTarget = Speed * g_f_SpeedAllowRate * g_f_BrakeAfterRate;
        moveVec = rigidbody.rotation * Vector3.forward *(fSpeedTarget + MoveSpeed);
        if(g_nGameStage > 0){
            moveVec = rigidbody.rotation * Vector3.forward *(fSpeedTarget + MoveSpeed);
        }
        else{
            // At game stage 0 the speed is fixed at 1000 × 0.05556 ≈ 55.56 units per second,
            // whatever Speed is.
            moveVec = rigidbody.rotation * Vector3.forward *(1000*0.05556f);    
        }
      
        rigidbody.velocity = moveVec;
        // Yaw from TurnControl or AxisControl is used up here and cleared each step.
        yaw = 0;
        MoveSpeed = Mathf.Lerp(MoveSpeed , fSpeedTarget, Time.deltaTime);
        // The tails deflect in opposite directions by half the roll, so a roll of 20 gives -10 and
        // +10.
        fWingR_L = -fRollNum/2;
        fWingR_R = fRollNum/2;

        if(g_WingTail_L){
            g_WingTail_L.RotX(fWingR_L);
        }
        if(g_WingTail_R){
            g_WingTail_R.RotX(fWingR_R);
        }

        if(g_nGameStage == 1){
            if(g_nFlyingMode == 2){
                if(g_WingTail_L){
                    g_WingTail_L.RotX(g_fWingRot_L_Angle);
                }
                if(g_WingTail_R){
                    g_WingTail_R.RotX(g_fWingRot_R_Angle);
                }
            }
            else{

                // Stored so that mode 2 can replay the last tail angles.
                g_fWingRot_L_Angle = fWingR_L;
                g_fWingRot_R_Angle = fWingR_R;

                if(g_WingTail_L){
                    g_WingTail_L.RotX(fWingR_L);
                }
                if(g_WingTail_R){
                    g_WingTail_R.RotX(fWingR_R);
                }
            }
        }
        else{
            if(g_WingTail_L){
                g_WingTail_L.RotX(fWingR_L);
            }
            if(g_WingTail_R){
                g_WingTail_R.RotX(fWingR_R);
            }
        }
    }

    /// <summary>
    /// Puts the chase point back on the spline: 5 units up and g_f_LineID sideways from the spline
    /// point nearest a probe 15 units ahead, and resets the manual height to 5.
    /// </summary>
    public void  ResetChasingPoint(){
         
        g_v3_ChasePoint = (transform.position +transform.forward*15);
        
        Vector3 v3PosOnSpline = Vector3.zero;
        Quaternion QRotOnSpline;    
        // The closest-point parameter is shifted by offset and wrapped into 0..1 by wMode,
        // clamping at the ends or looping back to the start.
        float param = SplineUtils.WrapValue(spline.GetClosestPointParam(g_v3_ChasePoint, iterations) + offset, 0f, 1f, wMode);
        v3PosOnSpline = spline.GetPositionOnSpline(param);
        QRotOnSpline = spline.GetOrientationOnSpline(param);

        g_v3_ChasePoint = v3PosOnSpline + QRotOnSpline * Vector3.up *5 + QRotOnSpline * Vector3.right *  g_f_LineID*g_nTurnDir;

        g_f_ChasingHeight = 5;
    }

    void  Flying(){

        if(!rigidbody || !g_b_Allow_Flying){
            return;
        }

        if(!spline){
            return;
        }

        // Counted before the check, so a count starting below 5 delays flight by the missing
        // number of steps.
        g_nAllowCount ++;
        if(g_nAllowCount < 5){
            return;
        }

        // Probe point 15 units ahead of the nose; the nearest spline point to it is where the
        // chase point is built.
        g_v3_ChasePoint = (transform.position +transform.forward*15);

        Vector3 v3PosOnSpline = Vector3.zero;
        Quaternion QRotOnSpline;    
        float param = SplineUtils.WrapValue(spline.GetClosestPointParam(g_v3_ChasePoint, iterations) + offset, 0f, 1f, wMode);
        v3PosOnSpline = spline.GetPositionOnSpline(param);
        QRotOnSpline = spline.GetOrientationOnSpline(param);

        if(g_nGameStage == 0 ||  g_nGameStage == 2  ||  (g_nGameStage == 1 && g_nFlyingMode == 0)){
              
            // The spline orientation gives local up and right, so the offsets follow the track's
            // banking and turning.
            Vector3 v3ChasingPointTarget = v3PosOnSpline + QRotOnSpline * Vector3.up * g_v2_ChasePointSpline.y + QRotOnSpline * Vector3.right * g_v2_ChasePointSpline.x *  g_nTurnDir;
           
            // The point was just set to the probe ahead, so this takes the midpoint between the
            // probe and the spline-based target.
            g_v3_ChasePoint = Vector3.Lerp(g_v3_ChasePoint ,v3ChasingPointTarget , 0.5f);
            g_f_ChasingHeight = g_v2_ChasePointSpline.y;

            Fly_ChasingPoint(g_v3_ChasePoint);  
        }

        if(g_nGameStage == 1 && g_nFlyingMode == 1){
            // Manual mode swings and lifts the probe point directly instead of tying it to the
            // spline offsets.
            ManualControl(v3PosOnSpline.y);  
            Fly_ChasingPoint(g_v3_ChasePoint); 
        }

        if(g_nGameStage == 1 && g_nFlyingMode == 2){
            // Mode 2 steers toward g_v3_ChasePointNet, which nothing shown here sets.
            Fly_ChasingPoint(g_v3_ChasePointNet);   
        }
    } 

    void FixedUpdate(){

        // Flight does not start until the battle data report that loading is done.
        if(!gDat_Battle.g_bLoad_Done){
            return;
        }

        Flying();
    }

    public void  AxisControl(Vector2 axis){

        print(" x " + axis.x + "  y  " + axis.y);
        // Roll is clamped to ±2 and pitch to ±1, while yaw keeps the raw x input.
        roll = Mathf.Clamp(axis.x, -2, 2);
        pitch = Mathf.Clamp(axis.y, -1, 1);
        yaw = axis.x;
    }

    void  ManualControl(float fHeightOnSpline){

        if(Mathf.Abs(g_v2_SteerDir.x)>0.1f){
            // Steering input above 0.1 swings the point around the jet by 2.3° per unit per step;
            // for example, x = 0.5 turns it 1.15°.
            g_v3_ChasePoint = (Quaternion.AngleAxis(g_v2_SteerDir.x*2.3f, Vector3.up) * (g_v3_ChasePoint -transform.position)) + transform.position;   
        }
        if(Mathf.Abs(g_v2_SteerDir.y)>0.1f){
            // The height persists across steps, so holding y = 1 lowers the point by 0.1 every
            // step.
            g_f_ChasingHeight -= g_v2_SteerDir.y*0.1f; 
        }
        // Height is measured from the spline point's height, not the jet's own.
        g_v3_ChasePoint.y = g_f_ChasingHeight + fHeightOnSpline;
    }

    public void TurnControl(float turn)
	{
        // Yaw is scaled by frame time; turn 1 at a frame time of 0.02 with SpeedYaw 1 gives 2.
        yaw = ((turn * Time.deltaTime) * SpeedYaw * 100);
        roll =  Mathf.Lerp(roll, turn * SpeedRoll,Time.deltaTime);
    }

    public void  SpeedUp() {
		// Each call moves MoveSpeed 10 × frame time of the way toward SpeedMax; the flight step
		// then eases it back toward the target speed.
		MoveSpeed = Mathf.Lerp(MoveSpeed, SpeedMax, Time.deltaTime * 10f);            
    }
}
