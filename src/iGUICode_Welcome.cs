using UnityEngine;
using iGUI;
using PreviewLabs;

public class iGUICode_Welcome : MonoBehaviour
{
	[UnityEngine.HideInInspector]public iGUIContainer container1;
	[UnityEngine.HideInInspector]public iGUIImage image1;
	[UnityEngine.HideInInspector]public iGUIRoot root1;
	private static iGUICode_Welcome instance = null;
	
	private float g_fOpacity = 1.5f;
	
	// Use this for initialization
	void Awake ()
	{		
		instance = this;
 	}

	public static iGUICode_Welcome getInstance()
	{
		return instance;
	} 

	// Update is called once per frame
	void Update ()
	{
        if (g_fOpacity < 1f) { image1.opacity = g_fOpacity; }
		g_fOpacity -= 0.5f * Time.deltaTime;
		if (g_fOpacity < 0)
		{
			PreviewLabs.PlayerPrefs.SetInt("WordGUIStatus", 555);	//Just for One time~
            GlobalParam.g_nWorldGUIStage = 10;
            Application.LoadLevel(1); //Our game.
		}
	}	
}
