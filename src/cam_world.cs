using UnityEngine;

public class cam_world : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 v3LookAt = Vector3.zero;
		
		transform.RotateAround(v3LookAt, Vector3.up, 20.0f * Time.deltaTime);
	}
}
