/*
 * Manages an object that removes itself after 15 seconds, below y -10, or on contact with objects
 * whose names contain cccc, caa, ullet, Missile or traps. Only the last three also spawn the hit
 * effect prefab at the first contact point, turned so its up axis follows the surface normal.
 * Contacts from cccc or caa remove it with no effect.
 */
using UnityEngine;

public class treasure : MonoBehaviour {

    private bool g_b_ReqDestroy = false;
    private bool g_b_ReqExplo = false;

    public GameObject gobj_Hit000 = null;

    private float g_f_TimeHold = 0;
	// Use this for initialization
	void Start () 
    {	
	}
	
	// Update is called once per frame
	void Update () 
    {

        if ( g_b_ReqDestroy == true )
        {
            Destroy(gameObject);
        }

        // 坐标太小
        if ( transform.position.y < - 10 )
        {
            Destroy(gameObject);
        }


        // 15秒后销毁
        g_f_TimeHold += Time.deltaTime;
        // Time.deltaTime adds up seconds, so the limit does not depend on the frame rate.
        if ( g_f_TimeHold > 15 ) Destroy(gameObject);
	}


    void OnCollisionEnter(Collision collision)
    {
        // A collision that reports no contacts is ignored, so none of the removal rules apply to
        // it.
        if (collision.contacts.Length <= 0) return;
        ContactPoint contact = collision.contacts[0];
        
        // 计算撞击后的位置
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        
        // Substring tests run in this order, so a name that matches several takes the first
        // branch. A name that matches none leaves the object in place.
        if ( collision.gameObject.name.Contains("cccc") == true)
        {
            Destroy(gameObject);            // destroy treasure
        }
        else if (collision.gameObject.name.Contains("caa") == true)
        {
            Destroy(gameObject);            // destroy treasure
        }
        else if (collision.gameObject.name.Contains("ullet") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy treasure
        }
        else if (collision.gameObject.name.Contains("Missile") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy treasure
        }
        else if (collision.gameObject.name.Contains("traps") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy treasure
        }

        if ( g_b_ReqExplo == true )
        {

            Vector3 pos = contact.point;
            // 产生 爆炸效果
            GameObject gobj = Instantiate(gobj_Hit000, pos, rot) as GameObject;
            g_b_ReqDestroy = true;
        }
        
    }

}
