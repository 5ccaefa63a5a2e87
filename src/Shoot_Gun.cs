/*
 * Fires one bullet per trigger from a gun on one side of a vehicle model. BodyShow shows only the
 * gun whose model ID matches and loads its two bullet prefabs and stats. A matching Fire_Start
 * raises a flag, and the next Update consumes it: it sparks the flame children, spawns a bullet
 * ahead of the vehicle and steers it toward a target in a forward cone. The direction type picks
 * both the prefab and the kind of target searched for.
 */
using UnityEngine;

public class Shoot_Gun : MonoBehaviour {
	
	
	/// <summary>
	/// Fire_Start sets this flag and the next Update clears it, so several calls in one frame still
	/// fire only once.
	/// </summary>
	bool	g_bFire = true;
	int		g_nStep;		
	
	public int		g_nModel_ID;		//機械人編號
	int		g_nHitType;				//被射中的物種類
	
	public int		g_nGunPosSide;		
	
	int			g_n_DirType;
	
	public GameObject		gobj_Bullet;
	
	GameObject		gobj_Bullet_0;
	GameObject		gobj_Bullet_1;
	bullet			g_blt__AI;	
	
	int				g_nDestroyPower_0;		
	int				g_nDestroyPower_1;		
	
	int				g_nSpeed_0;		
	int				g_nDistance_0;		
	
	// Use this for initialization
	void Start () {
		g_bFire = false;
		
	}
	
	public class clsReturnValue
	{
		public int	nV0;
		public int	nV1;
		public int	nV2;
	}
	
	/// <summary>
	/// Splits the weapon-data record on underscores and parses fields 3, 4 and 5 into nV0 to nV2.
	/// With fewer than six fields all three stay 0, and a field that is not a number makes
	/// int.Parse throw.
	/// </summary>
	clsReturnValue GetGunPPT(int nType)
	{
		clsReturnValue	reVal = new clsReturnValue();
		
		string	strDB = XML_DB.Get_WeaponDetail_Content(2, 0, nType);			
		
		string[]	arryPPT = strDB.Split('_');		
		if(arryPPT.Length >= 6)
		{
			string	strPPT;
			
			strPPT = arryPPT[3];
			reVal.nV0 = int.Parse(strPPT);
			
			strPPT = arryPPT[4];
			reVal.nV1 = int.Parse(strPPT);
			
			strPPT = arryPPT[5];
			reVal.nV2 = int.Parse(strPPT);
			
			return reVal;
		}
		
		return reVal;
	}
	
	public void BodyShow(int _ModelID)
	{
		if(g_nModel_ID == _ModelID)
		{
			renderer.enabled = true;
			
			gobj_Bullet_0 = Resources.Load("PreFabWeap/Bullet_"+_ModelID+"_0", typeof(GameObject)) as GameObject;
			gobj_Bullet_1 = Resources.Load("PreFabWeap/Bullet_"+_ModelID+"_1", typeof(GameObject)) as GameObject;
			
			// The fields are read in order as speed, distance and power, and the second direction
			// reuses the first power.
			clsReturnValue	reVal = GetGunPPT(_ModelID);
			g_nSpeed_0 = reVal.nV0;
			g_nDistance_0 = reVal.nV1;
			g_nDestroyPower_0 = reVal.nV2;
			
			g_nDestroyPower_1 = g_nDestroyPower_0;
		}
		else
		{
			renderer.enabled = false;
		}
	}
	
	public void Fire_Start(int _shootSide)
	{
		if(_shootSide == g_nGunPosSide)
		{
			g_bFire = true;
		}
	}
	
	public void Fire_Start(int _shootSide, int _Model)
	{
		if(_Model != g_nModel_ID) return;

		if(_shootSide == g_nGunPosSide)
		{
			g_bFire = true;
		}
	}
	
	/// <summary>
	/// Only this overload changes the direction type; the other two keep the last value set, which
	/// starts at 0.
	/// </summary>
	public void Fire_Start(int _shootSide, int _Dir, int _Model)
	{
		if(_Model != g_nModel_ID) return;
		
		if(_shootSide == g_nGunPosSide)
		{
			g_n_DirType = _Dir;
			
			g_bFire = true;
		}
	}
	
	bool	g_bTargetFound;
	GameObject	gobj_Target;
	
	// Update is called once per frame
	void Update () {
		
		if(g_bFire == true)
		{
			g_bFire = false;
			
			g_bTargetFound = false;
			
			
			g_nStep = 1;
			bool bGood;
			
			float fMinimumDist = 1000;
			float fMinimumAngle = 1000;
			float fDist, fAngle;
			
			
			
			 Component[] childrenFlame = this.GetComponentsInChildren<FlameSpark>();
			Vector3 v3Flame = new Vector3();
			foreach(FlameSpark item_Flame in childrenFlame)
			{
				v3Flame = item_Flame.transform.position;
				item_Flame.ShowSpark();
			}
			
			Vector3 v3Pos;
			// The spawn point is ten units ahead of the last flame child, along the vehicle root's
			// forward; with no flame children it is measured from the world origin.
			v3Pos = v3Flame + transform.root.forward * 10.0f;
			Vector3	v3Angle = new Vector3(0f, 0f, 0f);
			Quaternion v3Orient = Quaternion.Euler(v3Angle);
			
			GameObject objTmp = null;
			if(g_n_DirType == 0)
			{
				objTmp = Instantiate(gobj_Bullet_0, v3Pos, v3Orient) as GameObject;
			}
			else
			{
				objTmp = Instantiate(gobj_Bullet_1, v3Pos, v3Orient) as GameObject;	
			}				
			
			// When global setting 13 is 0, the spawned bullet's audio is stopped.
			if((int)XML_DB.g_lis_GV_I[13].nValue == 0)
			{
				objTmp.audio.Stop();					
			}						

			bullet	blt = objTmp.GetComponent<bullet>();
			blt.g_v3InitDir = transform.root.forward;
			
			blt.g_nDestoryPower = g_nDestroyPower_0;
						
			objTmp.rigidbody.velocity = transform.root.forward * 300.0f; 
			
			GameObject[] GenericGameObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
			g_bTargetFound = false;
			foreach (GameObject item in GenericGameObjects)
			{
				bGood = false;
				
				if(g_n_DirType == 0)
				{
					if( item.name.Contains("ccc")
						|| item.name.Contains("traps")
						|| item.name.Contains("caa")
						|| item.name.Contains("Mine")
			           )
						bGood = true;			
				}
				else if( item.name.Contains("Heli_")) bGood = true;			
			
				if(bGood == true)
				{
					fAngle = Vector3.Angle(transform.root.forward, item.transform.position - v3Pos);
					fDist = Vector3.Magnitude(item.transform.position - v3Pos);
					
					float fItemAngle = Vector3.Angle(transform.root.forward, item.transform.forward);
					
					// A candidate must lie within 35 degrees of the root's forward, be 0.1 to
					// 500 units away and nearer than the best found so far.
					if(fAngle < 35.0f && fDist > 0.1f && fDist < 500f && fDist < fMinimumDist)
					{
						fMinimumAngle = fAngle * 2.0f;		
						fMinimumDist = fDist;
						
						g_bTargetFound = true;
						
						gobj_Target = item;
						
						if(item.name.Contains("caa"))
							g_nHitType = 1;
						else if(item.name.Contains("traps"))
							g_nHitType = 2;
					}
				}
				
				// This runs for every scanned object, so the bullet ends up heading toward
				// whichever target is current when the scan finishes.
				if(g_bTargetFound == false)
				{
					objTmp.transform.forward = transform.root.forward;
					objTmp.rigidbody.velocity = transform.root.forward * 300.0f; 
				}
				
				else
				{
					if(gobj_Target)
					{
						blt.g_obj_Target = gobj_Target;
						
						Vector3	v3Dir = gobj_Target.transform.position + new Vector3(0f, 0.5f, 0f) - transform.position;
						Vector3	v3Normal = v3Dir/v3Dir.magnitude;
						
						// The aim runs from the gun's own position to the target; the bullet is
						// turned and launched along that unit vector at 300 units per second.
						v3Dir = gobj_Target.transform.position - transform.position;
						
						v3Normal=v3Dir/v3Dir.magnitude;
						
						objTmp.transform.forward = v3Normal;
						objTmp.rigidbody.velocity = v3Normal * 300.0f; 
						
					}
					
				}
				
			}
		}
		
	}
}
