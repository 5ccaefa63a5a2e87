/*
 * Holds steering and acceleration inputs plus a torque value that UpdateTorque replaces.
 */
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public	float			g_fSteer			;		// -1 .. 1
	public	float			g_fAccel			;		// -1 brake .. 1
	
	float	g_fTorque	= 1000.0f;
	/////////////////////////////////////////////////////////////
	public	void	UpdateTorque(float torque)
	{
		g_fTorque	=	torque;
	}
}
