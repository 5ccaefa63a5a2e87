/*
 * RotX sets the local rotation to an angle about X only, which clears any Y and Z rotation.
 */
using UnityEngine;

public class WingTail_L : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void RotX(float fRot)
	{
		Vector3 v3Angle = Vector3.zero;
		v3Angle.x = fRot;
		transform.localEulerAngles = v3Angle;
	}	
}
