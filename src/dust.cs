/*
 * Cycles the material through three textures, one per frame. RunStart shows or hides the renderer,
 * which starts hidden.
 */
using UnityEngine;

public class dust : MonoBehaviour {
	
	public Texture g_Tex0;
	public Texture g_Tex1;
	public Texture g_Tex2;
	
	int g_nRunCount = 0;
	bool g_bShow = false;
	
	// Use this for initialization
	void Start () {
	
		renderer.enabled = false;
	
	}
	
	public void RunStart(int _Type)
	{
		// Type 1 shows and type 0 hides. g_bShow turns repeat calls in the same state into no-ops,
		// and other values are ignored.
		if(_Type == 1 && !g_bShow)
		{
			renderer.enabled = true;
			g_bShow = true;
		}
		else if (_Type == 0 && g_bShow)
		{
			renderer.enabled = false;
			g_bShow = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The count goes 0, 1, 2, 0, so each texture is shown for one frame in every three.
		if(g_nRunCount == 0)
			renderer.material.mainTexture = g_Tex0;
		else if (g_nRunCount == 1)
			renderer.material.mainTexture = g_Tex1;
		else if (g_nRunCount == 2)
			renderer.material.mainTexture = g_Tex2;

		
		g_nRunCount++;
		
		if(g_nRunCount > 2)
			g_nRunCount = 0;
		
	}
}
