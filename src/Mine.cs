/*
 * A mine that is removed after 15 seconds, or explodes on its first collision with an object whose
 * name contains one of four substrings. The explosion spawns gobj_Hit000 at the first contact
 * point, rotated to the contact normal, and stops that effect's audio when entry 13 of
 * XML_DB.g_lis_GV_I holds 0.
 */
using UnityEngine;

public class Mine : MonoBehaviour {


    private int g_nTimeCount;
    private float g_f_TimeHold;

    public int g_nDestoryPower;
    public  GameObject  gobj_Hit000;

    private  bool g_bDoneJob;
	// Use this for initialization
	void Start () {
        g_nTimeCount = 0;
	}


	// Update is called once per frame
	void Update () {
	
        // After a hit, the mine is hidden and made kinematic while its destruction completes.
        if(g_bDoneJob){

            renderer.enabled = false;
            rigidbody.isKinematic = true;
            Destroy(gameObject);
            
            return;
        }

        g_f_TimeHold += Time.deltaTime;
        if(g_f_TimeHold > 15){//15초 후에 지뢰 사라진다.
            Destroy(gameObject);
        }
	}

    void OnCollisionEnter(Collision collision) {

        // Collisions with any object not matching these name fragments are ignored, and the mine
        // stays armed.
        if(!collision.gameObject.name.Contains("caa") 
            && !collision.gameObject.name.Contains("Bullet") 
                && !collision.gameObject.name.Contains("Missile")    
                 && !collision.gameObject.name.Contains("jet")        
        ){
            return;
        }

        // Destruction completes only at the end of the frame, so this flag keeps a second
        // collision in the same frame from spawning another effect.
        if(g_bDoneJob){
            return;
        }
        g_bDoneJob = true;
        if(collision.contacts.Length >0)
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
            Vector3 position = contact.point;
            GameObject gO_Hit = Instantiate(gobj_Hit000, position, rotation) as GameObject;
            if((int)XML_DB.g_lis_GV_I[13].nValue == 0){
                if(gO_Hit){
                    gO_Hit.audio.Stop();
                }
            }
         }

        Destroy(gameObject);//지뢰 삭제 

    }
}
