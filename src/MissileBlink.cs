using UnityEngine;

public class MissileBlink : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

        renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        renderer.enabled = false;

	}
}
