using UnityEngine;

public class followObj : MonoBehaviour {
	public GameObject follow_GObj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(follow_GObj)
		{
			transform.position = follow_GObj.transform.position;
		}
	}
}
