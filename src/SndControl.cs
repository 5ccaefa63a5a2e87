/*
 * At start, plays the first audio source on this object or its children, but only when global
 * setting 13 equals 1.
 */
using UnityEngine;

public class SndControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		if(XML_DB.g_lis_GV_I[13].nValue == 1)
		{
			AudioSource	s_AudioSource = GetComponentInChildren<AudioSource>();
			s_AudioSource.Play();
		}		
	}

	// Update is called once per frame
	void Update () {
	}
}
