/*
 * Launches one missile per Fire_Start, on the next frame whose count is a multiple of 5. The
 * missile starts 5 units ahead of the root with the root's rotation and moves at 150 along the
 * root's forward. The renderer shows only on that frame.
 */
using UnityEngine;

public class Shoot_Missile : MonoBehaviour {

	private int g_nRunCount;
	private bool g_bFire;
	private int g_nStep;
	public GameObject gobj_Missile;
	// Use this for initialization
	void Start () {
		g_bFire = false;
		renderer.enabled = false;
		if (g_nStep == 3) {
			g_nStep = 0;
		}
	}
	public void Fire_Start ()
	{
		g_bFire = true;
		if (g_nStep == 3) {
			g_nStep = 0;
		}
	}
	// Update is called once per frame
	void Update () {
		if (g_nStep == 2) {
			g_nStep = 3;
			g_bFire = false;
		}
		if (g_bFire) {
			if (g_nRunCount%5 == 0) {
				renderer.enabled = true;
				g_nStep = 1;
				Vector3 v3Pos = this.gameObject.transform.position + this.gameObject.transform.root.forward * 5.0f;
				Vector3 v3Rot = new Vector3 (90, 0, 0);
				Quaternion q4Rot = Quaternion.Euler (v3Rot);
				GameObject gMissile = Instantiate (gobj_Missile, v3Pos, this.gameObject.transform.root.rotation) as GameObject;
				if (gMissile != null) {
					if (gDat_Battle.g_nSet_SW_Snd == 0) 
						gMissile.audio.Stop();
					gMissile.rigidbody.velocity = this.gameObject.transform.root.forward * 150.0f;
				}
			}
			else {
				renderer.enabled = false;
				// Step 2 comes four frames after the launch, and the next Update sets 3 and stops
				// firing before another launch can happen.
				if (g_nStep == 1 && g_nRunCount%5 == 4) {
					g_nStep = 2;
				}
			}
		}
		g_nRunCount ++;
	}
}
