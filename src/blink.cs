/*
 * Makes the renderer blink by hiding it on one frame in every nHideTime. Blinking runs while a
 * BlinkStart request or g_bAlways is active. Once the frame count passes g_nBlinkTime, the request
 * ends and the renderer is shown again if BlinkStart asked for that.
 */
using UnityEngine;

public class blink : MonoBehaviour {
	int g_nRunCount = 0;
	public int nHideTime = 5;
	public int g_nBlinkTime = 30;
	public bool g_bReq = false;
	bool g_bVisibleAtTheEnd = true;
	public bool g_bAlways = false;
	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Resets the frame count, so a new call restarts the blink from a hidden frame.
	/// </summary>
	public void BlinkStart(int _nblinktime, bool _bVisibleAfter)
	{
		g_nRunCount = 0;
		g_bReq = true;
		g_nBlinkTime = _nblinktime;
		g_bVisibleAtTheEnd = _bVisibleAfter;

	}
	
	public void VisAllow(bool _bVis)
	{
		if(_bVis)
			renderer.enabled = true;
		else
			renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(g_bReq || g_bAlways)
		{
				// With nHideTime 5, frames 0, 5, 10 and so on are hidden and the other four in
				// each group of five are shown.
				if(g_nRunCount%nHideTime == 0)
			{
				renderer.enabled = false;
			}
			else
			{
				renderer.enabled = true;
			}
			
			g_nRunCount++;
			
			// g_bAlways keeps the blink running with no end.
			if(g_nRunCount > g_nBlinkTime && !g_bAlways)
			{
				g_bReq = false;
				
				if(g_bVisibleAtTheEnd)
					renderer.enabled = true;
				
			}
		}
	}
}
