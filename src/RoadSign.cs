/*
 * Cycles the renderer's main texture through three textures on a frame counter: texture0 at frame
 * 10, texture1 at 20, texture2 at 30, then the count restarts.
 */
using UnityEngine;

public class RoadSign : MonoBehaviour {

	// Use this for initialization
	
	public Texture2D		texture0;
	public Texture2D		texture1;
	public Texture2D		texture2;	
	
	int					g_nTimeCount;	
	
	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		g_nTimeCount ++;	
		
		if(g_nTimeCount == 10)
			renderer.material.mainTexture = texture0;
		
		else if(g_nTimeCount == 20)
			renderer.material.mainTexture = texture1;
		
		else if(g_nTimeCount == 30)
		{
			renderer.material.mainTexture = texture2;	
			g_nTimeCount = 0;
		}
		
		
	}
}
