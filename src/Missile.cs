/*
 * A projectile whose steering is chosen by g_n_MisType. Type 0 picks the nearest named target
 * inside a cone once, type 1 follows track waypoints learned from "SB_" trigger blocks, and type 2
 * hunts objects tagged "Missile". Update first runs a countdown started by ReqDel, otherwise
 * enforces the travel-distance limit and runs all three routines, each of which returns at once
 * unless its type matches. A collision marks the missile done, spawns gobj_Hit000 at the contact
 * and destroys it. Steering always blends the current forward with the direction to the target and
 * sets the velocity from the blend.
 */
using UnityEngine;
using System.Collections.Generic;
using DLL_Game_Map;

public class Missile : MonoBehaviour {
	
    private int g_nTimeCount;


    public GameObject  gobj_Hit000;
    private GameObject  gobj_Target;
    private int nRunCount;
    private bool g_bTargetFound;

    public int g_nSpeed;         
    public int g_nDistance;
    public int g_nDestoryPower;      
    
    private float g_fLerpRate;       
    private bool g_bDoneJob;
     
    public int g_n_MisType;

    /// <summary>
    /// Ids of the first two "SB_" blocks entered; -1 means not yet reached, and type 1 steering
    /// waits for both.
    /// </summary>
    private int g_nReachID_Init0 = -1;
    private int g_nReachID_Init1 = -1;

    /// <summary>
    /// Fraction of the way from a waypoint's left edge to its right edge where the missile entered;
    /// it is replayed on each later waypoint.
    /// </summary>
    private float g_f_RatioFromLeft = 0.5f;
    private Vector3 g_v3_NextTarget;
    private float g_f_Delta_HeightFromL;
    public bool g_b_Sky_Missile;

    private bool g_b_SearchDone;

    /// <summary>
    /// Vector3.zero marks the first Update, when no distance is added.
    /// </summary>
    private Vector3 g_v3_Last_Pos = Vector3.zero;
    private float g_f_Acc_Distance;
    public bool g_bStart2Del;
    
    /// <summary>
    /// Filled once in Start, so "Player"-tagged objects spawned later are never adopted by type 1.
    /// </summary>
    private List<GameObject> g_lis_cars_in_scene;
	void Start () {
        g_lis_cars_in_scene = new List<GameObject>();

        GameObject[] objs = GameObject.FindGameObjectsWithTag("Player");

        foreach(GameObject gobj in objs){
            g_lis_cars_in_scene.Add(gobj);
        }
	}

    void  LRCM_G_Run(){
 
   }

    /// <summary>
    /// After this call, Update only counts 100 frames and then destroys the missile, with all
    /// steering stopped.
    /// </summary>
    public   void ReqDel(){//jet의 지뢰를 위해
        g_nTimeCount = 0;   
        g_bStart2Del = true;
    }


    void  SRAM_G_Run(){

        if(g_n_MisType != 0){
            return;
        }

        g_nTimeCount ++;
        // Lifetime is counted in Update calls, so the missile goes after 600 frames.
        if(g_nTimeCount > 600){
            Destroy(gameObject);
        }

        int nTotal = 0;
        nRunCount ++;        

        bool bTargetNew = false;

        // The search runs only on the first call; if nothing qualifies, the missile never searches
        // again and keeps its velocity.
        if(!g_bTargetFound && !g_b_SearchDone){//최초의 한번 역치 내에 있는지 찾는다.

            g_b_SearchDone = true;
            float fNextMin = 1000;
            float fNextMinangle = 1000;

            GameObject[] gobjs = (GameObject[])FindObjectsOfType(typeof(GameObject));
            foreach(GameObject gobj in gobjs) {      
                if(!gobj){
                    continue;    
                }
                bTargetNew = false;
                // Sky missiles consider only "Heli_" objects; others consider the ground name
                // fragments as well as "Heli_".
                if(g_b_Sky_Missile){
                    if(gobj.name.Contains("Heli_")){
                        bTargetNew = true;
                    }
                }
                else{
                    if(gobj.name.Contains("caa") || gobj.name.Contains("ccc")  || gobj.name.Contains("traps") || gobj.name.Contains("Mine") || gobj.name.Contains("jet")){
                        bTargetNew = true;
                    }else if(gobj.name.Contains("Heli_")){
                        bTargetNew = true;
                    }
                }

                if(!bTargetNew){
                    continue;   
                }

                nTotal ++;
                float ang = Vector3.Angle(transform.forward,gobj.transform.position - transform.position);
                float dist = Vector3.Magnitude(gobj.transform.position - transform.position);               
                
                // A candidate must be within 45° of the nose and 300 units, and the nearest such
                // candidate wins.
                if(ang < 45 && dist < 300 && dist < fNextMin){
                    fNextMinangle = ang;
                    fNextMin = dist;    
                    g_bTargetFound = true; 
                    gobj_Target = gobj;              
                }                
            }
        }

        if(g_bTargetFound && gobj_Target){
            
            // Aims 0.4 units above the target's origin.
            Vector3 targetDelta = gobj_Target.transform.position + new Vector3(0,0.4f,0) - transform.position;
            float targetMag = Vector3.Magnitude(targetDelta);
            Vector3 targetDeltaNorm = targetDelta/targetMag;
            g_fLerpRate=0.5f;
            // Half-way blending turns the nose by up to half the angle per frame; for forward
            // (0,0,1) and target direction (1,0,0) the result is (0.5,0,0.5), of length about
            // 0.71, so the speed drops to about 71% of g_nSpeed while turning.
            Vector3 newTarget = Vector3.Lerp(transform.forward, targetDeltaNorm, g_fLerpRate);
            Vector3 newTargetPos = newTarget*10f + transform.position;
            transform.LookAt( newTargetPos );
            rigidbody.velocity = newTarget * g_nSpeed; 
        }
    }

    void  AMM_Run(){

        if(g_n_MisType != 2){
            return;
        }


        if(g_bDoneJob){

            renderer.enabled = false;
            rigidbody.isKinematic = true;
            Destroy(gameObject);
            
                return;
        }
        g_nTimeCount ++;
        if(g_nTimeCount > 600){
            Destroy(gameObject);
        }

        int nTotal = 0;
        nRunCount ++;

        if(!g_bTargetFound){

            float fNextMin = 1000;
            float fNextMinangle = 1000;

            // Unlike type 0, this search repeats every frame until a target is found.
            GameObject[] gobjs = GameObject.FindGameObjectsWithTag("Missile");
            foreach(GameObject gobj in gobjs) {      
                nTotal ++;
                float ang = Vector3.Angle(transform.forward,gobj.transform.position - transform.position);
                float dist = Vector3.Magnitude(gobj.transform.position - transform.position);               
                
                // The 2-unit lower bound excludes anything at or next to the missile's own
                // position, including the missile itself if it carries the tag.
                if(ang < 60 && dist < 100  && dist > 2){
                    print("============ mis  " + gobj.name);
                    if(dist < fNextMin){
                        fNextMinangle = ang;
                        fNextMin = dist;    
                        g_bTargetFound = true; 
                        gobj_Target = gobj;       
                    }
                }                
            }
            
        }

        if(g_bTargetFound && gobj_Target){
            
            Vector3 targetDelta = gobj_Target.transform.position + new Vector3(0,0.4f,0) - transform.position;
            float targetMag = Vector3.Magnitude(targetDelta);
            Vector3 targetDeltaNorm = targetDelta/targetMag;
            g_fLerpRate=0.75f;
            Vector3 newTarget = Vector3.Lerp(transform.forward, targetDeltaNorm, g_fLerpRate);
            Vector3 newTargetPos = newTarget*10f + transform.position;
            transform.LookAt( newTargetPos );
            rigidbody.velocity = newTarget * g_nSpeed; 

        }
    }

    void  Travel_Distance()
    {
        // Each frame adds the distance moved since the last frame, and the missile is destroyed
        // once the total passes g_nDistance.
        if(g_v3_Last_Pos != Vector3.zero){
            g_f_Acc_Distance += Vector3.Magnitude(transform.position - g_v3_Last_Pos);

            if( g_f_Acc_Distance > g_nDistance)
            {
                    Destroy(gameObject);
            }
        }

       g_v3_Last_Pos = transform.position;
    }

	// Update is called once per frame
	void Update () {

        // During a requested deletion, this branch skips distance tracking and every steering
        // routine.
        if(g_bStart2Del){
            g_nTimeCount ++;
            if(g_nTimeCount >100){
                Destroy(gameObject);
            }
            return;
        }
       
        Travel_Distance();
        if(g_bDoneJob){
            
            renderer.enabled = false;
            rigidbody.isKinematic = true;
            Destroy(gameObject);
            
            return;
        }
        
        // All three routines run every frame; g_n_MisType lets only one of them act.
        SRAM_G_Run();

        LRCM_G_RUN();

        AMM_Run();
    }

    void OnCollisionEnter(Collision collision) {
 
        if(g_bDoneJob){
            return;
        }
        g_bDoneJob = true;
        // With no contact points the missile is not destroyed here; the next Update sees
        // g_bDoneJob and destroys it.
        if(collision.contacts.Length >0)
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
            Vector3 position = contact.point;
            GameObject gO_Hit = Instantiate(gobj_Hit000, position, rotation) as GameObject;
            if((int)XML_DB.g_lis_GV_I[13].nValue == 0){
                gO_Hit.audio.Stop();
            }

            Destroy(gameObject);//미사일 삭제 
        }
    }

    void  LRCM_G_RUN(){


        if(g_n_MisType != 1){
            return;
        }

        // Until two trigger blocks have set the travel direction, type 1 missiles fly straight.
        if(g_nReachID_Init0 == -1){
            return;   
        }
        if(g_nReachID_Init1 == -1){
            return;   
        }

        Vector3 v3Target = g_v3_NextTarget;
        // Once a target exists it is chased directly; until then, the steering aims at the next
        // waypoint point and adopts any listed "Player" object that comes within 5 units.
        if(gobj_Target){
            v3Target = gobj_Target.transform.position;
        }else{


            // The object adopted here only becomes the aim point on the next frame.
            for(int i = 0 ; i < g_lis_cars_in_scene.Count ; i ++){
                float fDist = Vector3.Magnitude(g_lis_cars_in_scene[i].transform.position - transform.position);
                if(fDist<5){
                    gobj_Target = g_lis_cars_in_scene[i];
                    break;
                }
            }
        }
        
        Vector3 targetDelta = v3Target - transform.position  ;
        float targetMag = Vector3.Magnitude(targetDelta);
        Vector3 targetDeltaNorm = targetDelta/targetMag;
        g_fLerpRate=0.5f;
        Vector3 newTarget = Vector3.Lerp(transform.forward, targetDeltaNorm, g_fLerpRate);
        Vector3 newTargetPos = newTarget*10f + transform.position;
        transform.LookAt( newTargetPos );
        rigidbody.velocity = newTarget * g_nSpeed; 
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name.Contains("SB_")){
            string strNum = other.gameObject.name;
            string[] splitArray;
            splitArray = strNum.Split(new char[]{'_'});
            
          
            // The number after the first underscore is the block id; for example, "SB_12" gives
            // 12.
            int nBlockID = int.Parse(splitArray[1]);

            if(g_nReachID_Init0 == -1){
                g_nReachID_Init0 = nBlockID;
                float dist0 = Vector3.Magnitude(gDat_Battle.lis_WayPoint[g_nReachID_Init0].v3Left - transform.position);
                float dist1 = Vector3.Magnitude(gDat_Battle.lis_WayPoint[g_nReachID_Init0].v3Right - transform.position);
                // Ratio of the distance to the left edge over the sum of both distances; 3 units
                // from left and 1 from right gives 0.75, which keeps later aim points near the
                // right edge.
                g_f_RatioFromLeft = (dist0 / (dist0+dist1));

                if(g_b_Sky_Missile){
                    g_f_Delta_HeightFromL = 20;
                }
                else{
                    g_f_Delta_HeightFromL = 2;
                }
            }
            
            else if (g_nReachID_Init0 != -1 && g_nReachID_Init1 == -1){
                g_nReachID_Init1 = nBlockID;
            }

            if(g_nReachID_Init0 != -1 && g_nReachID_Init1 != -1){
                
                int nShiftDir = nBlockID;
                // The order of the first two block ids fixes the travel direction: if the second
                // is larger the waypoint index steps up, otherwise down, wrapping at either end,
                // so with 10 waypoints block 9 leads to 0.
                if(g_nReachID_Init1 >  g_nReachID_Init0){
                    nShiftDir ++;
                    if(nShiftDir >= gDat_Battle.lis_WayPoint.Count){
                        nShiftDir  = 0;
                    }
                }
                else{
                    nShiftDir --;
                    if(nShiftDir < 0){
                        nShiftDir = gDat_Battle.lis_WayPoint.Count-1;
                    }
                }
                float dist0 = Vector3.Magnitude(gDat_Battle.lis_WayPoint[nShiftDir].v3Left - transform.position);
                float dist1 = Vector3.Magnitude(gDat_Battle.lis_WayPoint[nShiftDir].v3Right - transform.position);
                // The aim point lies at the stored fraction across the next waypoint, raised 20
                // units above its left edge for sky missiles and 2 for others.
                g_v3_NextTarget =  gDat_Battle.lis_WayPoint[nShiftDir].v3Left 
                    + (gDat_Battle.lis_WayPoint[nShiftDir].v3Right - gDat_Battle.lis_WayPoint[nShiftDir].v3Left)*g_f_RatioFromLeft;

                g_v3_NextTarget.y = gDat_Battle.lis_WayPoint[nShiftDir].v3Left.y + g_f_Delta_HeightFromL;
            }
        }    
    }
}
