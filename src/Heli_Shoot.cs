/*
 * Drives one gun of a helicopter. When told to fire, it picks an opposing car in front, spawns a
 * homing bullet at it, and shows its own renderer as a flash for a few frames. Start fills the
 * target list once, so the car ID must be set before then.
 */
using UnityEngine;
using System.Collections.Generic;

public class Heli_Shoot : MonoBehaviour {
	
	private int		g_nRunCount		;
	private int		g_nStep			;
	public int		g_nGunPosSide	;
	
	private int		nRun	;
	
	private bool 	g_bFire	= true	;
	
	bullet 			g_blt__AI	;
	
	public 	GameObject	gobj_Bullet	;
	
	private	bool		g_bTargetFound		;
	private GameObject	gobj_Target			;
	private List<GameObject>	g_lis_cars_in_scene;
	
	public	int			g_nCarID		=	10	;
	
	// Use this for initialization
	void Start () {
	
		// The flash starts hidden and the gun stays idle until Fire_Start.
		g_bFire		=	false;
		renderer.enabled	=	false;
		
		g_lis_cars_in_scene		=	new List<GameObject>();
		// Player-tagged objects whose names contain "ID<carID>_" belong to the helicopter's own
		// car and are left out. Cars that appear later are never added.
		string	str_name		=	"ID" + g_nCarID.ToString() + "_";
		GameObject[] arrPlayer	=	GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject obj_Player in arrPlayer){
			if(!obj_Player.name.Contains(str_name)){
				g_lis_cars_in_scene.Add(obj_Player);
			}
		}
		print("heli shoot car id  " + g_nCarID.ToString());
	}
	
	public void	Fire_Start(){
		g_nRunCount	=	0;
		g_bFire		=	true;
		if(g_nStep == 3)	g_nStep	=	0;
	}
	
	/// <summary>
	/// Only the gun on the matching side responds. Resetting the count to 0 starts a new shot on
	/// the next frame, and a finished cycle (step 3) goes back to step 0.
	/// </summary>
	public void	Fire_Start(int _shootSide){
		if(_shootSide == g_nGunPosSide){
			g_nRunCount	=	0;
			g_bFire		=	true;
			if(g_nStep == 3)	g_nStep	=	0;
		}
	}
	
	//----hit delay------
	void	Fire_Run(){
		if(g_nStep == 2){
			g_nStep		=	3;
			g_bFire		=	false;
		}
		
		if(g_bFire){
			if(g_nRunCount == 0){
				g_bTargetFound	=	false;
				g_nStep			=	1;
				float	fMinAngle	=	1000;
				float	fMinDist	=	1000;
				Vector3 v3			=	transform.position + transform.forward * 2;
				Vector3 vRotation 	= 	new Vector3(0, 0, 0);
				Quaternion q 		= 	Quaternion.Euler(vRotation);
				
				g_bTargetFound	=	false;
	
				for(int nCC = 0 ; nCC < g_lis_cars_in_scene.Count ; nCC++){
					float angle		= Vector3.Angle(transform.root.forward, g_lis_cars_in_scene[nCC].transform.position - v3);
					float dist		= Vector3.Magnitude(g_lis_cars_in_scene[nCC].transform.position-v3);
					float fAngleCar = Vector3.Angle(transform.root.forward, g_lis_cars_in_scene[nCC].transform.forward);
					// A car counts only if it is within 45 degrees of the helicopter's forward and
					// between 1 and 150 units from the muzzle point 2 units ahead. The stored
					// limit is 1.5 times the chosen distance, so a later car wins when it is
					// closer than that: a first car at 40 sets the limit to 60, and a later one at
					// 50 replaces it.
					if(angle < 45 && dist > 1 && dist < 150){
						if(dist < fMinDist){
							fMinAngle		=	angle*2;	//---enhance accuracy
							fMinDist		=	dist*1.5f;	//---enhance tracing ability
							g_bTargetFound	=	true;
							gobj_Target		=	g_lis_cars_in_scene[nCC];
						}
					}
				}
				float	fAngle_Acc	=	0;
				if(g_bTargetFound){
					renderer.enabled	=	true;
					nRun			=	1;
					
					if(gobj_Target){
						GameObject	objNowBullet	=	Instantiate(gobj_Bullet, v3, q) as GameObject;
						// The bullet's sound is stopped when entry 13 of XML_DB.g_lis_GV_I holds
						// 0.
						if(XML_DB.g_lis_GV_I[13].nValue == 0){
							objNowBullet.audio.Stop();
						}
						
						g_blt__AI	=	objNowBullet.GetComponent<bullet>();
						g_blt__AI.g_v3InitDir	=	transform.root.forward;
						g_blt__AI.g_nDestoryPower	=	30;
						objNowBullet.rigidbody.velocity	=	objNowBullet.transform.forward * 1200;
						g_blt__AI.g_obj_Target	=	gobj_Target;
						
						//---rotation
						Vector3	v3Inv	=	gobj_Target.transform.position - transform.position;
						Vector3	v3Mainly	=	v3Inv / v3Inv.magnitude;
						Vector3	v3More		=	gobj_Target.transform.position + v3Mainly * 1 - transform.position;
						Vector3	v3More_Mainly		=	v3More / v3More.magnitude;
						objNowBullet.transform.forward		=	v3Mainly;
						// The bullet points straight at the target and its speed is ten times the
						// distance, so a car 50 units away gives a speed of 500. This replaces the
						// speed of 1200 set above.
						objNowBullet.rigidbody.velocity		=	v3Mainly * Vector3.Magnitude(v3Inv) * 10;
						
						Vector3	v3Rot_Target	=	Vector3.Normalize(gobj_Target.transform.position - transform.root.position);
						v3Rot_Target.y	=	0;
						Vector3	v3Rot_Forward	=	transform.root.forward;
						v3Rot_Forward.y	=	0;
						Vector3	v3Rot_Right	=	transform.root.right;
						v3Rot_Right.y	=	0;
						float	fComAngle	=	Vector3.Angle(v3Rot_Forward, v3Rot_Target);
						float	fComAngle2	=	Vector3.Angle(v3Rot_Right, v3Rot_Target);
						if(fComAngle2 > 90){
							fAngle_Acc	=	-fComAngle;
						}else{
							fAngle_Acc	=	fComAngle;
						}
					}

				}
			}else if(g_nStep == 1){
				if(g_nRunCount % 5 == 4){
					renderer.enabled	=	false;
					g_nStep	=	2;
				}
			}
		}
		
		g_nRunCount++;
	}
	
	void Update () {
		
		Fire_Run();
	}
}
