/*
 * Turns the object to a given yaw relative to its parent and holds it for 60 frames. After that it
 * eases the local rotation back to identity.
 */
using UnityEngine;

public class gun_archor : MonoBehaviour {

    private int g_nCountDown2Zero = 0;
	// Use this for initialization
	void Start () {	
	}

    public void LookAtTo( Vector3 v3Pos) 
    {
        transform.rotation= Quaternion.AngleAxis(30, Vector3.up);
    }

    public void TurnTo(float fAngle)
    {
        Vector3 v3Pos_rot = Vector3.zero;

        v3Pos_rot.y = fAngle;

        // Rotating from identity makes the angle absolute around local y, instead of adding to the
        // current turn.
        transform.localRotation = Quaternion.identity;

        transform.Rotate(v3Pos_rot);

        g_nCountDown2Zero = 60;     // 2 seconds

    }
	
	// Update is called once per frame
	void Update () {


        if (g_nCountDown2Zero > 0)
        {
            g_nCountDown2Zero --;
        }
        else
        {

            // Each frame closes 10% of the remaining rotation, so the object approaches identity
            // gradually.
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.identity, 0.1f );

        }

	}
}
