using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public	float			g_fSteer			;		// -1 .. 1
	public	float			g_fAccel			;		// -1 brake .. 1
	public	float			g_fMaxSteerAngle	= 30.0f;
	public	WheelCollider[]	g_wc_Steer			;		// front wheels
	public	WheelCollider[]	g_wc_Drive			;		// driven wheels
	
	float	g_fTorque	= 1000.0f;
	/////////////////////////////////////////////////////////////
	public	void	UpdateTorque(float torque)
	{
		g_fTorque	=	torque;
	}
	void	FixedUpdate () 
	{
		if(g_wc_Steer != null)
			foreach(WheelCollider wc in g_wc_Steer)
				wc.steerAngle	=	Mathf.Clamp(g_fSteer, -1.0f, 1.0f) * g_fMaxSteerAngle;
		if(g_wc_Drive != null)
			foreach(WheelCollider wc in g_wc_Drive)
			{
				wc.motorTorque	=	(g_fAccel > 0) ? g_fAccel * g_fTorque : 0;
				wc.brakeTorque	=	(g_fAccel < 0) ? -g_fAccel * g_fTorque : 0;
			}
	}
}
