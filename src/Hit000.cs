/*
 * Sets the material colour to white with alpha g_falpha every frame, and nothing in this class
 * changes g_falpha from 1.
 */
using UnityEngine;

public class Hit000 : MonoBehaviour {

	private float	g_falpha	=	1	;
	void Start () {
	
	}
	
	void Update () {
		renderer.material.color					=	new Color(1f,1f,1f,g_falpha);   
	
	}
}
