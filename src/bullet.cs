/*
 * Drives a fired projectile. Each frame it either homes on a locked target, or scans objects
 * tagged "enemy" for one in a region on its world -z side and locks any that is within 20 degrees
 * of its velocity. On its first collision it spawns the hit effect prefab at the contact and
 * destroys itself, and g_bDoneJob makes later callbacks return at once. A frame counter removes
 * the bullet after 300 frames.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	
    private int g_nTimeCount = 0;
    public GameObject gobj_Hit000 = null;
    public Vector3 g_v3InitDir = Vector3.zero;

    private bool g_bTargetFound = false;
    public GameObject g_obj_Target = null;       // target

    private bool g_bDoneJob = false;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {


        if ( g_bDoneJob == true )
        {
            renderer.enabled = false;
            rigidbody.isKinematic = true;
            Destroy(gameObject);
            return;
        }


        // The count is in frames, not seconds, so the 300-frame lifetime depends on the frame
        // rate.
        g_nTimeCount++;

        // 删除无效的弹道
        if ( g_nTimeCount > 300 )
        {
            Destroy(gameObject);
        }

        // if target found
        if ( g_obj_Target )
        {

            Vector3 LookDir = g_obj_Target.transform.position - transform.position;

            Vector3 v3ForwardDir = LookDir / LookDir.magnitude;

            // rotate direction
            transform.forward = v3ForwardDir;

            // Speed scales with distance. A target 5 units away gives a velocity of 5 * 10 = 50
            // toward it, so the bullet slows as it closes in.
            rigidbody.velocity = v3ForwardDir * Vector3.Magnitude(LookDir) * 10;
        }
        else 
        {
            bool bTargetRegion = false;
            Vector3 v3Dir_Target = Vector3.zero;

            // 计算车体径向加速度 
            Vector3 v3A_Cent = transform.rigidbody.velocity;
            // Despite the name, this is the bullet's squared speed, and it picks how wide the
            // search region below is.
            float   fACent   = v3A_Cent.sqrMagnitude;


            // 只要目标方向和实际方向的方位是一致的 就可以了
            GameObject[] Obj2Check = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject obj in Obj2Check)
            {

                bool bTargetRegion_Sub = false;

                Vector3 v3Dir_T = obj.transform.position - transform.position;


                Vector3 v3Dir_B = v3Dir_T / v3Dir_T.magnitude;


                // 只要方向角度小于角度 就可以


                // 小于 指定角度 视为可以拦截的目标
                // 计算出一个可能被拦截的区域 包含 2度 ~ 90度


                // 0.60 - 0.30
                if ( fACent > 0.3f )
                {
                    // A squared speed above 0.6 accepts enemies whose unit direction has z below
                    // -0.75. Between 0.3 and 0.6 it needs z below -0.95. At 0.3 or less the enemy
                    // must lie almost on the -z axis, with |x| under 0.1 and z negative.
                    if ( v3Dir_B.z < -0.75f && ( fACent > 0.6f ) )
                    {
                        bTargetRegion_Sub = true;
                    }
                    else if ( fACent <= 0.6f && fACent > 0.3f )
                    {
                        if ( v3Dir_B.z < -0.95f )
                        {
                            bTargetRegion_Sub = true;    
                        }
                    }
                }
                else
                {
                    if ( Mathf.Abs(v3Dir_B.x) < 0.1f && v3Dir_B.z < 0 )
                    {
                        bTargetRegion_Sub = true;
                    }
                }

                // Each enemy in the region overwrites the steering direction, so the last one
                // found wins. The exception is an earlier enemy within 20 degrees of the velocity:
                // it is locked, and the scan ends there.
                if ( bTargetRegion_Sub == true )
                {
                    bTargetRegion = true;
                    v3Dir_Target = v3Dir_B;

                    float fAngle = Vector3.Angle( v3Dir_B, rigidbody.velocity );
                    float fangleSet = 20.0f;
                    if ( fAngle < fangleSet )
                    {
                        g_obj_Target = obj;
                        break;
                    }
                }

            }    


            // 未找到目标情况   沿着预估路线直行
            if ( bTargetRegion == true )
            {

                // Without a lock, the bullet still steers toward the chosen in-region enemy at a
                // fixed speed of 200. That is twice the speed of 100 it uses to fly straight when
                // no enemy is in the region.
                Vector3 v3Dir = v3Dir_Target;


                // 如果车辆偏离路线较厉害  则修正方向

                // rotate direction
                transform.forward = v3Dir;
                rigidbody.velocity = v3Dir * 200;
            }
            else
            {
                // 正常直行
                rigidbody.velocity = transform.forward * 100;
            }
        }

	}


    void OnCollisionEnter(Collision collision)
    {

        // Update also checks this flag and destroys the object, so only the first collision spawns
        // a hit effect.
        if ( g_bDoneJob == true ) return;

        g_bDoneJob = true;

        // The effect is rotated so its up axis matches the surface normal at the first contact
        // point. With no contacts, no effect appears, but the bullet is still destroyed.
        if (collision.contacts.Length > 0)
        {
            ContactPoint contact = collision.contacts[0];

            // 计算撞击后的位置
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;

            // 产生 爆炸效果
            GameObject gobj = Instantiate(gobj_Hit000, pos, rot) as GameObject;

            // When the sound setting is 0, the audio on the spawned effect instance is stopped.
            if ( gDat_Battle.g_nSet_SW_Snd == 0)
            {
                gobj.audio.Stop();
            }
        }

        Destroy(gameObject);            // destroy Bullet

    }


}
