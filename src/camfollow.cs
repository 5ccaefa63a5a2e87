/*
 * Places the camera around target on every fixed step once XML_DB has finished loading. The view
 * mode comes from global setting 11. Modes 0–3 follow the target's facing and 10–13 mirror them
 * toward the reverse side. On the first step after loading, far clip comes from setting 17 and fog
 * from setting 16. The static fields distance, CamFOV and g_f_CameraRotX are public, so other code
 * can change zoom, field of view and pitch, and each step applies them.
 */
using UnityEngine;
 
public class camfollow : MonoBehaviour {
	
	public Transform target;
	
	public float targetHeight = 5.5f;
	public float targetLookAtHeight = 1.5f;
	public Vector3 Offset = new Vector3(20, .4f, 20);
	
	/// <summary>
	/// Base follow distance. Mode 0 uses distance/1.5, mode 10 uses the full value, and modes 3 and
	/// 13 use distance minus 1.5.
	/// </summary>
	public static float distance= 6.0f;
	
	float x= 0.0f;
	float y= 0.0f;
	
	public static float CamFOV = 60.0f;
	
	public static Vector3 g_v3camPos;
	public static Vector3 g_v3camLookAt;
	
	Vector3 g_v3LastForward;
	
	int g_nViewType = 0;
	
	public static float g_f_CameraRotX = 0.0f;
	
	bool g_b_InitG = false;
	
	// Use this for initialization
	void Start () 
	{
		g_f_CameraRotX = 0.0f;
	}
	
	void FixedUpdate () 
	{
		
		if(!target)
			return;
		
		// Every step reads XML_DB.g_lis_GV_I, so nothing runs until that list is loaded.
		if(!XML_DB.g_bLoad_Done)
			return;
		
		
		// Runs once per component. It fixes the field of view at 45 and sets clip and fog from the
		// loaded settings.
		if(!g_b_InitG)
		{
			g_b_InitG = true;
			CamFOV = 45.0f;
		
			x = 0.0f;
			y = 0.0f;
			
			// Values 0, 1 and 2 pick far clip 450, 800 or 2000. Any other value leaves the
			// camera's far clip unchanged.
			int nfar = (int)XML_DB.g_lis_GV_I[17].nValue;
			if(nfar == 0)
			{
				camera.farClipPlane = 450.0f;
			}
			else if (nfar == 1)
			{
				camera.farClipPlane = 800.0f;
			}
			else if (nfar == 2)
			{
				camera.farClipPlane = 2000.0f;
			}
			
		
			int nfog = (int)XML_DB.g_lis_GV_I[16].nValue;
			if(nfog == 0)
			{
				RenderSettings.fog = false;
				
			}
			else
			{
				RenderSettings.fog = true;
				// Fog starts at 10% and ends at 80% of the far clip. For example, far clip 800
				// gives start 80 and end 640.
				RenderSettings.fogStartDistance = camera.farClipPlane * 0.1f;
				RenderSettings.fogEndDistance = camera.farClipPlane * 0.8f;
				RenderSettings.fogDensity = 0.003f;
		        RenderSettings.fogColor = new Color(0.76f,  0.69f,  0.57f,  1);
			
				print("start " + RenderSettings.fogStartDistance + "  end  " + RenderSettings.fogEndDistance);	
			
			}
			
			
			g_nViewType = (int)XML_DB.g_lis_GV_I[11].nValue;
			
			
		}
		
		camera.fieldOfView = CamFOV;
		
		// The mode is read from setting 11 on every step, so changing that setting switches the
		// view on the next step.
		if((int)XML_DB.g_lis_GV_I[11].nValue == 0)
		{
			// LerpAngle moves the yaw 20% of the way toward the target's yaw each step, taking the
			// short way round 360 degrees. This gives a lagging follow.
			y = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, 0.2f);
			
			transform.rotation = Quaternion.Euler(g_f_CameraRotX, y, 0);
			// With distance 6 and targetHeight 5.5, the camera sits 4 units behind along its own
			// rotation and 2.75 above the target.
			transform.position = target.position - (transform.rotation * Vector3.forward * distance/1.5f + new Vector3(0, -targetHeight/2, 0));
			camera.nearClipPlane = 1.0f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 1)
		{
			// The forward direction is blended halfway toward the target's forward. The camera is
			// placed 6 units ahead of the target and 1 up, looking further along that direction.
			Vector3 v3Dir = Vector3.Lerp(transform.forward, target.forward, 0.5f);
			
			Vector3 v3Pos = v3Dir * 6.0f + target.position;
			v3Pos.y += 1.0f;
			
			transform.position = v3Pos;
			
			transform.LookAt(v3Pos + v3Dir);
			
			
			camera.nearClipPlane = 0.3f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 2)
		{
			Vector3 v3Dir = Vector3.Lerp(transform.forward, target.forward, 0.5f);
			
			Vector3 v3Pos = v3Dir * 6.0f + target.position;
			v3Pos.y += 1.0f;
			
			transform.position = v3Pos;
			
			// Unlike mode 1, this passes target.up, so the camera rolls with the target.
			transform.LookAt(v3Pos + v3Dir, target.up);
			
			camera.nearClipPlane = 0.3f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 3)
		{
			camera.nearClipPlane = 1.0f;
			
			float fCamDistance = distance - 1.5f;
			
			
			// Chases the negated target yaw with no pitch. The position is pushed 2 forward of the
			// target, then pulled back by distance minus 1.5 and raised by a quarter of
			// targetHeight.
			y = Mathf.LerpAngle(transform.eulerAngles.y, -target.eulerAngles.y, 0.2f);

			transform.rotation = Quaternion.Euler(0, y, 0);
			transform.position = target.forward * 2.0f + target.position - (transform.rotation * Vector3.forward * fCamDistance  /1.0f + new Vector3(0, -targetHeight/4, 0));
		}
		
		// A separate if chain handles the mirrored modes. Each mode value matches at most one
		// branch across both chains.
		if((int)XML_DB.g_lis_GV_I[11].nValue == 10)
		{
			// Same as mode 0 but aimed at the target yaw plus 180 degrees, at the full distance
			// and a third of targetHeight up.
			y = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y + 180.0f, 0.2f);
			
			transform.rotation = Quaternion.Euler(g_f_CameraRotX, y, 0);
			transform.position = target.position - (transform.rotation * Vector3.forward * distance * 1.0f + new Vector3(0, -targetHeight/3, 0));
			camera.nearClipPlane = 1.0f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 11)
		{
			Vector3 v3Dir = Vector3.Lerp(transform.forward, -target.forward, 0.5f);
			
			Vector3 v3Pos = v3Dir * 5.0f + target.position;
			v3Pos.y += 1.0f;
			
			transform.position = v3Pos;
			
			transform.LookAt(v3Pos + v3Dir);
			
			
			camera.nearClipPlane = 0.3f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 12)
		{
			Vector3 v3Dir = Vector3.Lerp(transform.forward, -target.forward, 0.5f);
			
			Vector3 v3Pos = v3Dir * 5.0f + target.position;
			v3Pos.y += 1.0f;
			
			transform.position = v3Pos;
			
			transform.LookAt(v3Pos + v3Dir, target.up);
			
			camera.nearClipPlane = 0.3f;
		}
		else if ((int)XML_DB.g_lis_GV_I[11].nValue == 13)
		{
			camera.nearClipPlane = 1.0f;
			
			float fCamDistance = distance - 1.5f;
			
			
			y = Mathf.LerpAngle(transform.eulerAngles.y, -target.eulerAngles.y, 0.2f);
			
			transform.rotation = Quaternion.Euler(0, y, 0);
			transform.position = target.position - (transform.rotation * Vector3.forward * fCamDistance  /2.0f + new Vector3(0, -targetHeight/4, 0));
		}
		
	}
}
