/*
 * Destroys a mine when an object whose name contains "caa" or "Bullet" hits it. The hit effect
 * spawns at the first contact point with its up axis along the surface normal, and its audio is
 * stopped when the sound setting is 0. g_bDoneJob guards against a second collision, and a mine
 * that is never hit destroys itself after 15 seconds.
 */
using UnityEngine;

public class Mine : MonoBehaviour {
	
	int g_nTimeCount;
	float g_f_TimeHold;

	public	GameObject	gobj_Hit000;

	bool g_bDoneJob;

	// Use this for initialization
	void Start () {
		
		g_nTimeCount = 0;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(g_bDoneJob)
		{
			renderer.enabled = false;
			rigidbody.isKinematic = true;
			Destroy(gameObject);
			
		}else
		{
			g_f_TimeHold += Time.deltaTime;
			if(g_f_TimeHold>15.0f){
				Destroy(gameObject);
			}
		}

			
	}
	

	void OnCollisionEnter( Collision collision ){
		
		if( collision.gameObject.name.Contains("caa") || collision.gameObject.name.Contains("Bullet") ){
			
			if(g_bDoneJob) return;
			
			
			g_bDoneJob = true;
			
			if( collision.contacts.Length > 0)
			{
				ContactPoint contact 		= collision.contacts[0];
				Quaternion rotation 		= Quaternion.FromToRotation( Vector3.up, contact.normal );
				Vector3 position 			= contact.point;			
				GameObject go000			= Instantiate(gobj_Hit000,position,rotation) as GameObject;

				//Sound Effect
				if(gDat_Battle.g_nSet_SW_Snd==0 && go000){
					go000.audio.Stop();
				}
				
			}
			
			
			Destroy(gameObject);
		}
		
	}
	


	}
