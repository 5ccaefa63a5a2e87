/*
 * Keeps a menu stage number in a static field and keeps this object alive across scene loads
 * through DontDestroyOnLoad.
 */
using UnityEngine;

public class GlobalParam : MonoBehaviour {
	
	public static int			g_nWorldGUIStage		= 0;
	
	
	void Awake(){
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
