using UnityEngine;

public class WingTail_R : MonoBehaviour {
	void Start() {
	}
	void Update() {
    }

	public void RotX(float fRot) {
		// Starting from zero resets the y and z rotation on every call.
		Vector3 euler = Vector3.zero;
		euler.x = fRot;
    	transform.localEulerAngles = euler;
	}
}
