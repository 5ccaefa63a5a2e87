/*
 * Flickers the renderer: it is hidden on frames 0, 5, 10 and so on, and shown on all others.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
	
	int	g_nRunCount;

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
	
		if(g_nRunCount%5 == 0)
		{
			renderer.enabled = false;
			
		}
		else
		{
			renderer.enabled = true;
		}
		
		g_nRunCount ++;
		
	}
}
