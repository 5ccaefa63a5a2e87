/*
 * Sizes a GUITexture to the full screen once, at start.
 */
using UnityEngine;

public class GUIImage_Ctrl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		float w	= Screen.width	;
		float h	= Screen.height	;
		float x	= -Screen.width /2	;
		float y	= -Screen.height /2	;
		// Offsetting by minus half the screen size centres the image on the object's position, so
		// it fills the screen when that position is the screen centre.
		guiTexture.pixelInset = new Rect(x, y, w, h);		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
