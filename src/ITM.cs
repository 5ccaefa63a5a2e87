/*
 * Spins the object about its vertical axis at 100 degrees per second and destroys it after 20
 * seconds or on its first collision with anything.
 */
using UnityEngine;

public class ITM : MonoBehaviour {

	private	float	g_f_Time2Del	;
	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(-Vector3.up * Time.deltaTime * 100);
		
		g_f_Time2Del	+=	Time.deltaTime;
		if(g_f_Time2Del > 20){
			Destroy(gameObject);	
		}
	}
	void	OnCollisionEnter(Collision	collision){
		Destroy(gameObject);
	}
}
