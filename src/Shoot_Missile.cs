/*
 * Launches missiles from a weapon mount on one vehicle model. For the matching model, the
 * seven-argument BodyShow builds six slots holding prefabs plus speed, distance and power from
 * weapon data. The full Fire_Start records the missile kind, direction type and car ID, and may
 * yaw the mount. Update reads the mount's abilities once, then, on the fire flag, sparks the flame
 * children and spawns the slot chosen by kind and direction. While idle, the mount eases back to
 * rest.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shoot_Missile : MonoBehaviour {

	bool	g_bFire;
	
	/// <summary>
	/// While idle, values under 10 return the mount to zero rotation, and 10 or more return it to a
	/// 180 degree flip about X.
	/// </summary>
	public int	g_n_WeaponOritent;
	
	public GameObject		gobj_Missile;
	
	GameObject		gobj_Missile_0_0;
	GameObject		gobj_Missile_0_1;
	GameObject		gobj_Missile_1_0;
	GameObject		gobj_Missile_1_1;
	GameObject		gobj_Missile_2_0;
	GameObject		gobj_Missile_2_1;
	
	public int		g_nModel_ID;
	
	int				g_nShotaftercount;
	
	bool	g_b_Sky_Missile;
	int		g_n_MisType;
	int		g_n_DirType;
	
	bool	g_b_Shot_Rear;
	bool	g_b_Shot_Sky;
	bool	g_b_Shot_AM;	
	
	int		g_nCarID;
	
	int		g_nCreateCount;
	
	/// <summary>
	/// Slot index is kind * 2 + direction type: 0-1 SRAM, 2-3 LRCM, 4-5 AMM, with the _G_ prefab at
	/// even indices and the _S_ prefab at odd ones.
	/// </summary>
	List<clsMissilePPT>	g_lis_MissilePPT;	
	
// Use this for initialization
	void Start () {
		g_bFire = false;
		
	}
	
	public void Fire_Start()
	{
		g_bFire = true;
	}
	
	public void Fire_Start(int _Model)
	{
		if(_Model == g_nModel_ID) g_bFire = true;
	}
	
	/// <summary>
	/// _Type becomes g_n_DirType, which picks between the paired slots, while _Dir only sets the
	/// mount's yaw and the sky flag.
	/// </summary>
	public void Fire_Start(int _Model, int _Dir, int _Type, int _MisType, int _CarID)
	{
		if(_Model != g_nModel_ID) return;
		
		g_nCarID = _CarID;
		g_n_MisType = _MisType;
		g_n_DirType = _Type;
		
		Vector3		v3Temp = new Vector3(0f, 0f, 0f);
		
		// Directions 1 and 2 turn the mount only when InitG found the sky ability, and direction 3
		// only with the rear ability. Otherwise v3Temp stays zero and the sky flag keeps its last
		// value. For example, direction 2 with missile kind 1 gives a yaw of -165 instead of -135.
		switch(_Dir)
		{
		case 0:
				v3Temp.y = 0f;
				
				g_b_Sky_Missile = false;
			break;
		case 1:
			if(g_b_Shot_Sky)
			{
				v3Temp.y = -15f;
				
				if(_MisType == 1)
				{
					v3Temp.y = -15f;
				}
				
				g_b_Sky_Missile = true;
			}
			break;
		case 2:
			if(g_b_Shot_Sky)
			{
				v3Temp.y = -135f;
				
				if(_MisType == 1)
				{
					v3Temp.y = -165f;
				}
				
				g_b_Sky_Missile = true;
			}
			break;
		case 3:
			if(g_b_Shot_Rear)
			{
				v3Temp.y = -180f;
				
				g_b_Sky_Missile = false;
			}
			break;
		}
		
		// With either ability the yaw is applied, so direction 0 resets the mount to zero
		// rotation.
		if(g_b_Shot_Rear || g_b_Shot_Sky)
		{
			Quaternion vOrient = Quaternion.Euler(v3Temp);
			
			transform.localRotation = vOrient;
		}
		
		if(_Model == g_nModel_ID) g_bFire = true;
		
	}
	
	public void BodyShow(int _ModelID)
	{
		if(_ModelID == g_nModel_ID)
		{
			renderer.enabled = true;
		}
		else
		{
			renderer.enabled = false;
		}
	}
	
	public class clsReturnValue
	{
		public int	nV0;
		public int	nV1;
		public int	nV2;
	}
	
	/// <summary>
	/// Parses fields 0, 1 and 2 of the weapon group 1 record as speed, distance and power; with
	/// fewer than three fields all stay 0.
	/// </summary>
	clsReturnValue	GetMissilePPT(int nType1, int nType2)
	{
		clsReturnValue	reVal = new clsReturnValue();
		
		string	strDB = XML_DB.Get_WeaponDetail_Content(1, nType1, nType2);
		
		string[]	arryPPT = strDB.Split('_');
		if(arryPPT.Length >= 3)
		{
			string	strPPT;
			
			strPPT = arryPPT[0];
			reVal.nV0 = int.Parse(strPPT);
			
			strPPT = arryPPT[1];
			reVal.nV1 = int.Parse(strPPT);
			
			strPPT = arryPPT[2];
			reVal.nV2 = int.Parse(strPPT);
			
			return reVal;
		}
		
		return reVal;
	}
	/// <summary>
	/// Uses the same parse as GetMissilePPT but returns only field 2, or 0 when the record is too
	/// short.
	/// </summary>
	int	GetDestroyPower(int nType1, int nType2)
	{
		string	strDB = XML_DB.Get_WeaponDetail_Content(1, nType1, nType2);
		
		string[]	arryPPT = strDB.Split('_');
		if(arryPPT.Length >= 3)
		{
			string	strPPT;
			
			strPPT = arryPPT[2];
			return int.Parse(strPPT);
		}
		
		return 0;
	}
	
	public void BodyShow(int _ModelID, int nMis_0_0, int nMis_0_1, int nMis_1_0, int nMis_1_1, int nMis_2_0, int nMis_2_1)
	{
		if(_ModelID == g_nModel_ID)
		{
			g_lis_MissilePPT = new List<clsMissilePPT>();
			
			for(int i = 0 ; i < 6 ; i ++)
			{
				clsMissilePPT	mis = new clsMissilePPT();
				g_lis_MissilePPT.Add(mis);
			}
			
			renderer.enabled = true;
			//SRAM: 0_0, 0_1
			//LRCM: 1_0, 1_1
			//AMM: 2_0, 2_1
			
			g_lis_MissilePPT[0].nType = 0;	//SRAM
			g_lis_MissilePPT[0].nModelID = nMis_0_0;
			g_lis_MissilePPT[1].nType = 0;
			g_lis_MissilePPT[1].nModelID = nMis_0_1;
			g_lis_MissilePPT[2].nType = 1;	//LRCM
			g_lis_MissilePPT[2].nModelID = nMis_1_0;
			g_lis_MissilePPT[3].nType = 1;
			g_lis_MissilePPT[3].nModelID = nMis_1_1;
			g_lis_MissilePPT[4].nType = 2;	//AMM
			g_lis_MissilePPT[4].nModelID = nMis_2_0;
			g_lis_MissilePPT[5].nType = 2;
			g_lis_MissilePPT[5].nModelID = nMis_2_1;

			g_lis_MissilePPT[0].obj = Resources.Load("PreFabWeap/Missile_SRAM_G_"+nMis_0_0, typeof(GameObject)) as GameObject;
			g_lis_MissilePPT[1].obj = Resources.Load("PreFabWeap/Missile_SRAM_S_"+nMis_0_1, typeof(GameObject)) as GameObject;
			g_lis_MissilePPT[2].obj = Resources.Load("PreFabWeap/Missile_LRCM_G_"+nMis_1_0, typeof(GameObject)) as GameObject;
			g_lis_MissilePPT[3].obj = Resources.Load("PreFabWeap/Missile_LRCM_S_"+nMis_1_1, typeof(GameObject)) as GameObject;	
			g_lis_MissilePPT[4].obj = Resources.Load("PreFabWeap/Missile_AMM_G_"+nMis_2_0, typeof(GameObject)) as GameObject;
			g_lis_MissilePPT[5].obj = Resources.Load("PreFabWeap/Missile_AMM_S_"+nMis_2_1, typeof(GameObject)) as GameObject;
			
			
			for(int i = 0 ; i < g_lis_MissilePPT.Count ; i ++)
			{
				clsReturnValue	reVal = GetMissilePPT(g_lis_MissilePPT[i].nType, g_lis_MissilePPT[i].nModelID);
				g_lis_MissilePPT[i].nSpeed = reVal.nV0;
				g_lis_MissilePPT[i].nDistance = reVal.nV1;
				g_lis_MissilePPT[i].nPower = reVal.nV2;
			}
		}
		else
		{
			renderer.enabled = false;
		}
	}
	
	public class clsMissilePPT
	{
		public int	nType;
		public int	nModelID;
		
		public GameObject	obj;
		
		public int	nSpeed;
		public int	nDistance;
		public int	nPower;
	}
	
	/// <summary>
	/// Reads the mount's abilities from this model's weapon group 0 record: fields 1, 2 and 3 equal
	/// to "1" set rear, sky and g_b_Shot_AM. Nothing clears these flags, and field 0 has no effect.
	/// </summary>
	void	InitG()
	{
		string	strDB = XML_DB.Get_WeaponDetail_Content(0, 0, g_nModel_ID);

		string	strTmp;
		string[]	arryPPT = strDB.Split('_');

		if(arryPPT.Length >= 4)
		{				
			strTmp = arryPPT[0];
			if(strTmp == "1")
			{
			}
			
			strTmp = arryPPT[1];
			if(strTmp == "1")
			{
				g_b_Shot_Rear = true;
			}
			
			strTmp = arryPPT[2];
			if(strTmp == "1")
			{
				g_b_Shot_Sky = true;
			}			
			
			strTmp = arryPPT[3];
			if(strTmp == "1")
			{
				g_b_Shot_AM = true;
			}
		}
	}
	
	bool	g_bReq_Init = true;
	
	void Update () {
		
		// InitG runs in the first Update, not in Start, so a Fire_Start called before then sees
		// both abilities off.
		if(g_bReq_Init == true)
		{
			g_bReq_Init = false;
			InitG();
		}
		
		// A hidden mount neither returns to rest nor fires, so a pending fire flag waits until the
		// mount is shown.
		if(renderer.enabled == false) return;

		if(g_bFire == false)
		{
			g_nShotaftercount ++;
			
			// Once more than ten idle frames have passed since a shot, the mount eases back,
			// covering 2 percent of the remaining rotation each frame.
			if(g_nShotaftercount > 10)
			{
				if(g_b_Shot_Rear || g_b_Shot_Sky)
				{
					if(g_n_WeaponOritent < 10)
					{
						Vector3	vTmpAngle = new Vector3(0f, 0f, 0f);
						Quaternion vTmpOrient = Quaternion.Euler(vTmpAngle);
							
						transform.localRotation = Quaternion.Lerp(transform.localRotation, vTmpOrient, 0.02f);
					}
					else if(g_n_WeaponOritent >= 10)
					{
						Vector3	vTmpAngle = new Vector3(180f, 0f, 0f);
						Quaternion vTmpOrient = Quaternion.Euler(vTmpAngle);

						transform.localRotation = Quaternion.Lerp(transform.localRotation, vTmpOrient, 0.02f);
					}
				}
			}
			
			return;
		}
		
		if(g_bFire == true)
		{
			g_nShotaftercount = 0;
			
			g_bFire = false;
		
			Component[] childrenFlame = this.GetComponentsInChildren<FlameSpark>();
			Vector3 v3Flame = new Vector3();
			foreach(FlameSpark item_Flame in childrenFlame)
			{
				v3Flame = item_Flame.transform.position;
				item_Flame.ShowSpark();
			}
			
			// The spawn point is ten units ahead of the last flame child, along the mount's own
			// forward, measured from the origin if there are no flame children.
			Vector3 v3Pos = v3Flame + transform.forward * 10.0f;


			Vector3	v3Angle = transform.eulerAngles;
			Quaternion v3Orient = Quaternion.Euler(v3Angle);
			
			// A missile kind outside 0 to 2 spawns nothing.
			switch(g_n_MisType)
			{
			case 0:
				if(g_n_DirType == 0) Create_Missile(0, v3Pos);
				else Create_Missile(1, v3Pos);
				break;
			case 1:
				if(g_n_DirType == 0) Create_Missile(2, v3Pos);
				else Create_Missile(3, v3Pos);
				break;
			case 2:
				if(g_n_DirType == 0) Create_Missile(4, v3Pos);
				else Create_Missile(5, v3Pos);
				break;
			}
			
		}
	}

	void	Create_Missile(int nID, Vector3 vPos)
	{		
		GameObject mis;
		
		mis = Instantiate(g_lis_MissilePPT[nID].obj, vPos, transform.rotation) as GameObject;
		
		// Appends the car ID and a per-mount counter to the name; for example, car 3's fifth
		// missile gets "ID3_C4_" after its clone name.
		mis.name = (mis.name + "ID"+g_nCarID.ToString()+"_C"+g_nCreateCount.ToString()+"_");	
		g_nCreateCount ++;
		
		Missile	s_mis = mis.GetComponent<Missile>();
		
		s_mis.g_n_MisType = g_n_MisType;
		s_mis.g_b_Sky_Missile = g_b_Sky_Missile;

		s_mis.g_nSpeed = g_lis_MissilePPT[nID].nSpeed;
		s_mis.g_nDistance = g_lis_MissilePPT[nID].nDistance;
		s_mis.g_nDestoryPower = g_lis_MissilePPT[nID].nPower;
		
		if(mis)
		{
			if((int)XML_DB.g_lis_GV_I[13].nValue == 0)
			{
				mis.audio.Stop();					
			}	
			
			// Launch speed is the slot's weapon-data speed, applied along the spawned missile's
			// forward, which matches the mount's rotation.
			mis.rigidbody.velocity = mis.transform.forward * s_mis.g_nSpeed;
		}
	}
}
