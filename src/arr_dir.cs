using UnityEngine;

public class arr_dir : MonoBehaviour {
	public bool g_b_Reverse = false;
	// Use this for initialization
	void Start () {
		
		if(!g_b_Reverse)
		{
			renderer.material.mainTexture = (Texture)Resources.Load("game/arr");
		}
		else
		{
			renderer.material.mainTexture = (Texture)Resources.Load("game/arr_r");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
