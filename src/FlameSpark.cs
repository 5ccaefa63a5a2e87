/*
 * Flashes the renderer for a few frames each time ShowSpark is called.
 */
using UnityEngine;

public class FlameSpark : MonoBehaviour {

		private int		g_nShowCount		;
	
	void Start () {
		renderer.enabled	=	false;
	}
	
	public void	ShowSpark(){
		renderer.enabled	=	true;
		g_nShowCount		=	1;
	}
	// Update is called once per frame
	void Update () {
	
		// The count goes 2, 3, 4 over three frames and the renderer hides on the third; -1 then
		// stops the counting until ShowSpark sets 1 again.
		if(g_nShowCount > 0){
			g_nShowCount++;
			if(g_nShowCount > 3){
				renderer.enabled	=	false;
				g_nShowCount		=	-1;
			}
		}
	}
}
