/*
 * Moves a projectile each frame. While g_obj_Target is set, it steers toward a point 0.5 above the
 * target at 300 units per second. It is destroyed after 300 frames or on its first collision,
 * which spawns gobj_Hit000 at the contact point.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	
	int g_nTimeCount = 0;
	public GameObject gobj_Hit000;
	public int g_nDestoryPower = 0;
	public Vector3 g_v3InitDir;
	bool g_bTargetFound = false;
	GameObject gobj_Target;
	bool g_bDoneJob = false;

	public GameObject g_obj_Target;

	void Start () 
	{
		
	}
	
	void Update () 
	{
		
		// Set by OnCollisionEnter, so this only finishes tearing down an already spent projectile.
		if(g_bDoneJob)
		{
			renderer.enabled = false;
			rigidbody.isKinematic = true;
			Destroy (gameObject);
			return;
		}
		
		g_nTimeCount++;
		
		if(g_nTimeCount > 300)
		{
			Destroy (gameObject);
		}
		
		if(g_obj_Target)
		{
			// The target point is raised 0.5 on y. Dividing by the magnitude gives a unit
			// direction, so speed stays fixed at 300.
			Vector3 v3Dir = g_obj_Target.transform.position + new Vector3(0.0f, 0.5f, 0.0f)  - transform.position;
			float fDirMag = v3Dir.magnitude;
			Vector3 v3NorDir = v3Dir/fDirMag;
			transform.forward = v3NorDir;
			rigidbody.velocity = v3NorDir * 300.0f;
		}	
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		// Only the first collision spawns a hit effect, even if more contacts arrive before
		// destruction takes effect.
		if(g_bDoneJob)
			return;
		
		g_bDoneJob = true;
		
		if(collision.contacts.Length > 0)
		{
			ContactPoint cp = collision.contacts[0];       
			// Turns the effect's up axis to match the surface normal at the first contact.
			Quaternion q = Quaternion.FromToRotation(Vector3.up, cp.normal);
			
			Vector3 v3GenPos = cp.point;

			GameObject gobj_Hit = Instantiate(gobj_Hit000, v3GenPos, q) as GameObject;
			
			
			// When the global integer setting at index 13 is 0, the spawned effect's sound is
			// stopped.
			if(XML_DB.g_lis_GV_I[13].nValue == 0)
			{
				gobj_Hit.audio.Stop();
			}
		}
		
		Destroy (gameObject);
	}
}
