/*
 * Manages a placed hazard that removes itself 15 seconds after it starts, after falling below y
 * -10, or when hit. Hits from objects whose names contain cccc, caa, Missile or traps destroy it
 * at once. Any matching hit, including names containing ullet, spawns the hit effect prefab at the
 * contact, turned to the surface normal, and sets a request that the next Update acts on by
 * destroying the object.
 */
using UnityEngine;

public class traps : MonoBehaviour {

    public GameObject gobj_Hit000 = null;
    private bool g_b_ReqExplo = false;
    private bool g_b_ReqDestroy = false;

    private float g_f_TimeHold = 0;

    private int g_nLife = 3;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {


        if ( g_b_ReqDestroy == true )
        {
            Destroy(gameObject);
        }

        // 坐标太小
        if ( transform.position.y < -10 )
        {
            Destroy(gameObject);
        }

        // 15秒后销毁
        g_f_TimeHold += Time.deltaTime;
        // Time.deltaTime adds up seconds, so the 15-second limit holds at any frame rate.
        if ( g_f_TimeHold > 15 ) Destroy(gameObject);
	}

    void OnCollisionEnter(Collision collision)
    {
        // A collision with no contact point is ignored entirely, even from a name that would
        // otherwise destroy the trap.
        if (collision.contacts.Length <= 0) return;
        ContactPoint contact = collision.contacts[0];

        // 计算撞击后的位置
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);

        // Names are tested by substring in this order, so a name that matches several is handled
        // by the first branch. A name that matches none leaves the trap untouched.
        if ( collision.gameObject.name.Contains("cccc") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy traps
        }
        else if (collision.gameObject.name.Contains("caa") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy traps
        }
        else if (collision.gameObject.name.Contains("ullet") == true)
        {
            g_b_ReqExplo = true;
            g_nLife--;
            if (g_nLife < 0)
            {
                Destroy(gameObject);            // destroy traps
            }
        }
        else if (collision.gameObject.name.Contains("Missile") == true)
        {
            g_b_ReqExplo = true;
            Destroy(gameObject);            // destroy traps
        }
        else if (collision.gameObject.name.Contains("traps") == true)
        {
            g_b_ReqExplo = true;            // 爆炸更多的东西

            Destroy(gameObject);            // destroy traps
        }


        if (g_b_ReqExplo == true)
        {

            Vector3 pos = contact.point;
            // 产生 爆炸效果
            GameObject gobj = Instantiate(gobj_Hit000, pos, rot) as GameObject;
            g_b_ReqDestroy = true;
        }
    }


}
