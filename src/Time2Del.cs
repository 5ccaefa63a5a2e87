/*
 * Destroys its game object once the summed frame time passes g_fTimeSec2Del seconds (3 by
 * default), or at once through DestroyNow.
 */
using UnityEngine;

public class Time2Del : MonoBehaviour {

	public float g_fTimeSec2Del = 3f;
	
	
	
	float g_f_Now;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		g_f_Now += Time.deltaTime;
		
		if(g_f_Now > g_fTimeSec2Del)
		{
			Destroy(this.gameObject);
		}
	}
	
	public void DestroyNow()
	{
		Destroy(this.gameObject);
	}
}
