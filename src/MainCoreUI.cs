using UnityEngine;

public class MainCoreUI : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

        iGUICode_World.root1.setEnabled(true);
        iGUICode_pelsalia.root2.setEnabled(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
