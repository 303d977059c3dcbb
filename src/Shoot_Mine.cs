/*
 * Drops one mine at this object's position, rotated -90 degrees about x, after each Fire_Start,
 * then ends the shot through the same step 1, 2, 3 sequence as Shoot_Gun.
 */
using UnityEngine;

public class Shoot_Mine : MonoBehaviour {

	private int g_nRunCount;
	private bool g_bFire;
	private int g_nStep;
	public GameObject gobj_Mine;
	// Use this for initialization
	void Start () {
	
	}
	public void Fire_Start ()
	{
		g_bFire = true;
		renderer.enabled = false;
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
			// Fire_Start does not reset g_nRunCount, so the mine falls on the next frame whose
			// count is a multiple of 5.
			if (g_nRunCount%5 == 0) {
				g_nStep = 1;
				Vector3 v3Pos = this.gameObject.transform.position;
				Vector3 v3Rot = new Vector3 (-90, 0, 0);
				Quaternion q4Rot = Quaternion.Euler (v3Rot);
				GameObject gMine = Instantiate (gobj_Mine, v3Pos, q4Rot) as GameObject;
				if (gDat_Battle.g_nSet_SW_Snd == 0) 
					gMine.audio.Stop();
			}
			else
			if (g_nStep == 1 && g_nRunCount%5 == 4) {
				g_nStep = 2;
			}
		}
		g_nRunCount ++;
	}
}
