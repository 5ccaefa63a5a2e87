using UnityEngine;

public class RTSCam : MonoBehaviour
{
	public	static	bool	g_b_AllowRot	= true;
	
	public	Transform	target					;
	public	float		g_f_RotSpeed			= 0.3f;
	
	bool	g_b_Touching	;
	float	g_f_LastX		;
	/////////////////////////////////////////////////////////////
	// garage camera : one finger drag turns the camera around the car
	void	Update () 
	{
		Touch[]	touches	=	Input.touches;
		if(!g_b_AllowRot || touches.Length != 1)
		{
			g_b_Touching	=	false;
			return;
		}
		float	fX	=	touches[0].position.x;
		if(g_b_Touching)
		{
			Vector3	v3Center	=	(target != null) ? target.position : Vector3.zero;
			transform.RotateAround(v3Center, Vector3.up, (fX - g_f_LastX) * g_f_RotSpeed);
		}
		g_b_Touching	=	true;
		g_f_LastX		=	fX;
	}
}
