using UnityEngine;

public class carSkin : MonoBehaviour {
	public int g_n_Type = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Skin_Change(int _nCarID, int _nColor)
	{
		string s_filename = "car_" + _nCarID + "_" + g_n_Type + "_" + _nColor;
		
		renderer.material.mainTexture = (Texture)Resources.Load("carskin/" + s_filename);
	}
}
