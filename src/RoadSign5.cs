/*
 * Cycles the renderer's main texture through five textures on a frame counter, switching once
 * every ten frames, so one full cycle takes fifty frames.
 */
using UnityEngine;

public class RoadSign5 : MonoBehaviour {

	// Use this for initialization
	
	public Texture2D		texture0;
	public Texture2D		texture1;
	public Texture2D		texture2;	
	public Texture2D		texture3;	
	public Texture2D		texture4;		
	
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
			renderer.material.mainTexture = texture2;	
		
		else if(g_nTimeCount == 40)
			renderer.material.mainTexture = texture3;	
		
		else if(g_nTimeCount == 50)
		{
			renderer.material.mainTexture = texture4;				
			
			// Resetting to 0 means the next frame counts 1, so texture0 comes back ten frames
			// after texture4.
			g_nTimeCount = 0;
		}
		
		
	}
}
