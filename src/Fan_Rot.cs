/*
 * Spins the object about its X axis at 50 degrees per second while keeping the Y and Z angles it
 * had at Start.
 */
using UnityEngine;

public class Fan_Rot : MonoBehaviour {
	
	private float	fAngle		;
	private Vector3	g_v3InitAngle	;
	
	void Start () {
		g_v3InitAngle	=	transform.eulerAngles;	
	}
	
	void Update () {
		fAngle			+=	Time.deltaTime * 50;
		float	fMyAngle	=	fAngle;
		if(fMyAngle > 360)		fMyAngle	-=	360;
		if(fMyAngle < -360)		fMyAngle	+=	360;
		transform.rotation	=	Quaternion.Euler(fMyAngle,g_v3InitAngle.y,g_v3InitAngle.z);
	}
}
