/*
 * Flies a helicopter from waypoint to waypoint 15 units above each centre, fires its child
 * Heli_Shoot guns in turn, and removes itself after 1200 units of travel or a crash. Create must
 * be called after spawning to set the direction, the first target and the car ID that the guns
 * ignore. After that, triggers whose names contain "SB_" move the target on.
 */
using UnityEngine;

public class Heli : MonoBehaviour {
	
	//--private variable---
	private Vector3	g_v3Rot			= Vector3.zero;
	public bool		g_bFlyForward	= true;
	private Vector3	g_v3_NextTarget	;
	private float	g_fLerpRate		;
	
	private int		g_nShotCount	;
	private int		g_nShotSide		;
	private	Vector3	g_v3_Last_Pos	= Vector3.zero;
	private	int		g_nCarID		;
	
	private bool	g_bDoneJob	;
	private float	g_f_Acc_Distance	;
	
	public	GameObject	gobj_Explo	;
	// Use this for initialization
	void Start () {
		// Up vector for LookAt in Heli_RUN, which keeps the helicopter from rolling.
		g_v3Rot.y	=	1;
	}
	
	/// <summary>
	/// The first call only records the position, because a last position of zero counts as unset;
	/// after that each frame adds the distance moved.
	/// </summary>
	void	Travel_Distance(){
		if(g_v3_Last_Pos != Vector3.zero){
			g_f_Acc_Distance	+=	Vector3.Magnitude(transform.position - g_v3_Last_Pos);
			if(g_f_Acc_Distance > 1200){
				Destroy(gameObject);
			}
		}
		g_v3_Last_Pos		=	transform.position;
	}
	
	/// <summary>
	/// A view value of 10 or more makes the helicopter fly backward through the waypoint list. With
	/// 8 waypoints and _nCurrent_WP 7, forward flight targets index 0 and backward flight targets
	/// index 6. Handing the ID to the guns here, before their Start runs, lets them leave that car
	/// out of their targets.
	/// </summary>
	public void Create(int nView, int _nCurrent_WP, int _CarID){
		g_nCarID	=	_CarID;
		if(nView >= 10){
			g_bFlyForward	=	false;
		}
		
		int nNextTarget	=	_nCurrent_WP + 1;
		if(nNextTarget >= gDat_Battle.lis_WayPoint.Count){
			nNextTarget	=	0;
		}
		
		if(g_bFlyForward == false){
			nNextTarget		=	_nCurrent_WP - 1;
			if(nNextTarget	<	0){
				nNextTarget	=	gDat_Battle.lis_WayPoint.Count - 1;
			}
		}
		
		if(nNextTarget >= 0 && nNextTarget < gDat_Battle.lis_WayPoint.Count){
			g_v3_NextTarget		=	gDat_Battle.lis_WayPoint[nNextTarget].v3Centre;
			g_v3_NextTarget.y	+=	15;
		}

		Component[] scriptArr	= GetComponentsInChildren<Heli_Shoot>();
		foreach(Heli_Shoot heli_sh in scriptArr){
			heli_sh.g_nCarID	=	_CarID;
		}
	}
	/// <summary>
	/// The counter fires on every 11th call. The side is toggled before firing, so the first volley
	/// uses side 1, the next side 0, and only guns whose g_nGunPosSide matches shoot.
	/// </summary>
	void Shot(){
		g_nShotCount++;
		if(g_nShotCount > 10){
			g_nShotCount	=	0;
			
			Component[] scriptArr	= GetComponentsInChildren<Heli_Shoot>();
			if(g_nShotSide == 0){
				g_nShotSide	=	1;
			}else{
				g_nShotSide	=	0;
			}
			foreach(Heli_Shoot heli_sh in scriptArr){
				heli_sh.Fire_Start(g_nShotSide);
			}
		}
	}
	
	void	Heli_RUN(){

		Vector3	v3Next	=	g_v3_NextTarget;
		Vector3	v3Dir		=	v3Next - transform.position;
		float		fDist		=	Vector3.Magnitude(v3Dir);
		Vector3	v3Dir_Next	=	v3Dir / fDist;
		//------------
		g_fLerpRate			=	0.5f;
		Vector3		v3Cfg		=	Vector3.Lerp(transform.forward, v3Dir_Next, g_fLerpRate);
		Vector3 v3LookAt	=	v3Cfg * 10 + transform.position;
		
		//---turning steerring
		transform.LookAt(v3LookAt,g_v3Rot);
		//---turing flying
		rigidbody.velocity	=	v3Cfg * 25;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(g_bDoneJob)
		{
			Destroy(gameObject);
			return;
		}
		
		Heli_RUN();
		Shot();
		Travel_Distance();
	}
	
	/// <summary>
	/// The number after the first underscore is the trigger's waypoint index, and the target moves
	/// to its neighbour in the flight direction, wrapping at the ends. With 10 waypoints, "SB_9"
	/// leads forward to 0 and "SB_0" leads backward to 9.
	/// </summary>
	void	OnTriggerEnter(Collider other){
		if(other.gameObject.name.Contains("SB_")){
			string	strNow		=	other.gameObject.name;
			string	[]	strArr		=	strNow.Split('_');
			
			int		nValue		=	int.Parse(strArr[1]);	
			int		nCC			=	nValue;
			
			if(g_bFlyForward){
				nCC++;
				if(nCC >= gDat_Battle.lis_WayPoint.Count){
					nCC		=	0;
				}
			}else{
				nCC--;
				if(nCC < 0){
					nCC		=	gDat_Battle.lis_WayPoint.Count - 1;
				}
			}
			
			g_v3_NextTarget		=	gDat_Battle.lis_WayPoint[nCC].v3Centre;
			g_v3_NextTarget.y	+=	15;
		}
	}
	
	/// <summary>
	/// Only objects whose names contain "Miss" or "Heli" end the helicopter, and g_bDoneJob lets
	/// the explosion spawn at most once. Destroy takes effect after the frame, so the explosion
	/// still spawns at the first contact point, with its up axis along the surface normal.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if(	collision.contacts.Length <= 0)		return;
		
		if(	collision.gameObject.name.Contains("Miss")){
			if(g_bDoneJob)	return;
			//--it has hit missile
			g_bDoneJob	=	true;
			Destroy(gameObject);		
			
		}else if( collision.gameObject.name.Contains("Heli")){
			if(g_bDoneJob)	return;
			//--it has hit other helicopter
			g_bDoneJob	=	true;
			Destroy(gameObject);
		}
		
		if(g_bDoneJob){
			ContactPoint contact = collision.contacts[0];
    		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			Vector3 position = contact.point;
			GameObject	expo_obj = Instantiate(gobj_Explo, position, rotation) as GameObject;
		}		
	}
}
