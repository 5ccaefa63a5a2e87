/*
 * Spins a wheel about X in proportion to how far the root object moved since the last frame, and
 * can steer it by magnifying the parent's change in yaw.
 */
using UnityEngine;

public class WheelRot : MonoBehaviour {
	private	float		    fAngle;
	private	float		    g_fLastY;
	
	public int       g_nYTurn = 1;
	
	private Vector3    g_v3LastPos;
	
	// Use this for initialization
	void Start () {
		g_v3LastPos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		float d = (transform.root.position-g_v3LastPos).magnitude;
		g_v3LastPos = transform.root.position;
		
		// For example, moving 0.2 units in a 0.02 second frame adds 0.02 * 500 * 0.2 * 10 = 20
		// degrees.
		fAngle += Time.deltaTime * 500f * d * 10f;
		
		float fx = transform.parent.rotation.eulerAngles.x + fAngle;
		if(fx > 360) fx -= 360;
		if(fx < -360) fx += 360;
		
		float	fRotY = transform.parent.rotation.eulerAngles.y - g_fLastY;

	   	transform.rotation = transform.parent.rotation;
		
		if(g_nYTurn == 1)
		{
		// With g_nYTurn set to 1, the wheel's yaw adds 15 times the parent's yaw change since the
		// last frame, so a 1 degree turn shows as 15 extra degrees.
		transform.rotation = Quaternion.Euler(fx, transform.parent.rotation.eulerAngles.y + fRotY * 15, transform.parent.rotation.eulerAngles.z);
		}
		else
		{
			transform.rotation = Quaternion.Euler(fx, transform.parent.rotation.eulerAngles.y, transform.parent.rotation.eulerAngles.z);
		}
			
		g_fLastY = transform.parent.rotation.eulerAngles.y;
		
	}
}
