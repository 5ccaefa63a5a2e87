/*
 * Drops mines at this object's position. BodyShow loads the mine prefab and its power for a model.
 * Fire_Start hides the body and arms firing, and Update spawns a mine on a frame where the run
 * count is a multiple of five.
 */
using UnityEngine;

public class Shoot_Mine : MonoBehaviour {

	int	g_nRunCount;
	
	bool	g_bFire;
	int		g_nStep;		
	
	int		g_nDestroyPower;
	
	public GameObject		gobj_Mine;
	
	// Use this for initialization
	void Start () {
	}
	
	public void Fire_Start()
	{
		g_bFire = true;
		renderer.enabled = false;
		
		if(g_nStep == 3) 
		{
			g_nStep = 0;
		}
			
	}

	int		GetDestroyPower(int nType)
	{
		string	strDB = XML_DB.Get_WeaponDetail_Content(3, 0, nType);
		return int.Parse(strDB);
	}

	public void BodyShow(int _ModelID)
	{
		gobj_Mine = Resources.Load("PreFabWeap/Mine_"+_ModelID, typeof(GameObject)) as GameObject;
		
		g_nDestroyPower = GetDestroyPower(_ModelID);
	}

	// Update is called once per frame
	void Update () {
		
		// g_nStep becomes 1 on a spawn, 2 four frames later, and 3 here, which ends firing, so
		// each Fire_Start drops one mine. Fire_Start resets only step 3 back to 0.
		if(g_nStep == 2)
		{
			g_nStep = 3;
			g_bFire = false;
		}
		
		if(g_bFire == true)
		{
			if(g_nRunCount%5 == 0)
			{
				g_nStep = 1;
				
				
				Vector3	vPos = transform.position;
				Vector3	v3Angle = new Vector3(0f, 0f, 0f);
				Quaternion v3Orient = Quaternion.Euler(v3Angle);

				GameObject mine = Instantiate(gobj_Mine, vPos, v3Orient) as GameObject;
				Mine	s_min = mine.GetComponent<Mine>();
				
				s_min.g_nDestoryPower = g_nDestroyPower;
				
				if((int)XML_DB.g_lis_GV_I[13].nValue == 0)
				{
					mine.audio.Stop();					
				}				
				
			}
			else if(g_nStep == 1 && g_nRunCount%5 == 4)
			{
				g_nStep = 2;			
			}
		}
		
		g_nRunCount ++;
		
	}
}
