/*
 * Homing projectile: until it locks a target, it scans every scene object each frame for names
 * containing "caa", "ccc", "traps", "treas" or "Mine". Once locked, it steers its velocity toward
 * that object. A hit spawns the hit effect once and destroys the missile.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
	
	int g_nTimeCount;
	
	public	GameObject	gobj_Hit000;
	
	GameObject	gobj_Target;
	
	int	nRunCount;
	
	bool g_bTargetFound;
	
	float g_fLerpRate;
	
	bool g_bDoneJob;
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(g_bDoneJob)
		{
			renderer.enabled = false;
			rigidbody.isKinematic = true;
			Destroy(gameObject);
			return;
			
		}else
		{
			// Lifetime is counted in frames rather than seconds, so the missile expires after 600
			// frames whatever the frame rate.
			g_nTimeCount++;
			if( g_nTimeCount>600 ){
				Destroy(gameObject);
			}
		}
		
		
		int nCandidateCount	=	0;
		
		
		nRunCount++;
		
		if(g_bTargetFound==false )
		{
			
			float fMinDistance = 1000.0f;
			float fFoundAngle = 1000.0f;
			
			GameObject[]  gos = (GameObject[])GameObject.FindSceneObjectsOfType(typeof(GameObject));
			
			foreach(GameObject go in gos){
				
				if(go.name.Contains("caa") || go.name.Contains("ccc") || go.name.Contains("traps") || go.name.Contains("treas") || go.name.Contains("Mine")){
					nCandidateCount++;
					
					float fAngle	=	Vector3.Angle(transform.forward, go.transform.position-transform.position);
					
					float fDis		=	Vector3.Magnitude(go.transform.position-transform.position);
					
					// A candidate must lie within 45 degrees of the nose and closer than 500
					// units; the nearest one wins, and once a target is locked the scan stops.
					if(fAngle<45.0f && fDis<500.0f)
					{
						
						if(fDis<fMinDistance)
						{
							
							fFoundAngle = fAngle;
							fMinDistance = fDis;
							
							g_bTargetFound = true;
							gobj_Target	=	go;
						}
					}
					
				}
				
			}
			
			
		}
		
		
		if(g_bTargetFound && gobj_Target){
			
			// Aims 0.4 above the target's pivot.
			Vector3 tar_v3Pos = gobj_Target.transform.position + new Vector3(0.0f,0.4f,0.0f);
			
			Vector3 v3Forword	=	tar_v3Pos-transform.position;
			
			float	fLen	=	Vector3.Magnitude(v3Forword);
			
			Vector3 dir 	=	(v3Forword)/fLen;
			
			// Turn blending grows by 0.02 per frame and reaches a full turn toward the target
			// after 50 frames; inside 20 units it is held at 0.5.
			g_fLerpRate += 0.02f;
			if(g_fLerpRate>1.0f)	g_fLerpRate=1.0f;
			
			if(fLen<20.0f){
				g_fLerpRate	=	0.5f;
			}
			
			Vector3 vLerp = Vector3.Lerp (transform.forward, dir, g_fLerpRate);			
			
			Vector3 v3LookAt = vLerp*10.0f + transform.position;
			
			transform.LookAt(v3LookAt);
			
			rigidbody.velocity = vLerp * 160.0f;
			
		}
		
	}
	
	void OnCollisionEnter( Collision collision )
	{
		if(g_bDoneJob) return;
		
		g_bDoneJob = true;
		
		//Instantiate the explosion where the rocket hit.
		if( collision.contacts.Length > 0)
		{
			ContactPoint contact 		= collision.contacts[0];
			Quaternion rotation 		= Quaternion.FromToRotation( Vector3.up, contact.normal );
			Vector3 position 			= contact.point;
			
			GameObject go000			= Instantiate(gobj_Hit000,position,rotation) as GameObject;
			
			//Sound Effect
			if(gDat_Battle.g_nSet_SW_Snd==0){
				go000.audio.Stop();
			}
			
			Destroy(gameObject);
		}
	}
	
}
