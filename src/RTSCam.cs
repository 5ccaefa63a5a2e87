using UnityEngine;

public class RTSCam : MonoBehaviour
{
	public	static	bool	g_b_AllowRot	= true;
	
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
			transform.RotateAround(Vector3.zero, Vector3.up, (fX - g_f_LastX) * 0.3f);
		}
		g_b_Touching	=	true;
		g_f_LastX		=	fX;
	}
}
