/*
 * Fires one aimed shot per Fire_Start call. On the first frame after the call it shows the gun,
 * spawns a bullet and scans the scene for the nearest matching object in a 30 degree cone ahead of
 * the root. It then aims the bullet at that object and tells the bullet about it. It also turns
 * every gun_archor under the parent toward the object. g_nStep then goes 1, 2, 3 over five frames,
 * which hides the gun and clears g_bFire.
 */
using UnityEngine;

public class Shoot_Gun : MonoBehaviour {

	private int g_nRunCount;
	private int g_nStep;
	private int g_nHitType;
	private int nRun;
	public GameObject gobj_Bullet;
	private bullet g_blt_Bullet;
	private bool g_bTargetFound;
	private GameObject gobj_Target;
	// Use this for initialization
	void Start () {
		g_bFire = false;
		renderer.enabled = false;
	}
	private bool g_bFire = true;
	public void Fire_Start() {
		// Resetting the count sends the next Update into the spawn branch; a step of 3 is cleared
		// so a finished shot can repeat.
		g_nRunCount = 0;
		g_bFire = true;
		if (g_nStep == 3) {
			g_nStep = 0;
		}
	}
	// Update is called once per frame
	void Update () {
		// Step 2 is set at count 4 and becomes 3 here at count 5, ending the shot, so the gun is
		// visible only on counts 0 to 3.
		if (g_nStep == 2) {
			g_nStep = 3;
			g_bFire = false;
		}
		if (g_bFire) {
			if (g_nRunCount == 0) {
				g_bTargetFound = false;
				renderer.enabled = true;
				g_nStep = 1;
				// Starting at 1000 means an object 1000 or more units away is never picked.
				float fMinDist = 1000.0f;
				float fAngle = 1000.0f;
				float fAngle2;
				Vector3 v3Pos = gameObject.transform.position;
				Vector3 v3Rot = new Vector3(0,0,0);
				Quaternion q4Rot = Quaternion.Euler(v3Rot);
				GameObject gBullet = Instantiate(gobj_Bullet, v3Pos, q4Rot) as GameObject;
				if (gDat_Battle.g_nSet_SW_Snd == 0) 
					gBullet.audio.Stop();

				g_blt_Bullet = gBullet.GetComponent<bullet>();
				g_blt_Bullet.g_v3InitDir = gameObject.transform.root.forward;
				gBullet.rigidbody.velocity = gBullet.transform.forward * 1200.0f;
                
				GameObject [] gObj_All = FindSceneObjectsOfType(typeof(GameObject)) as GameObject[];
				g_bTargetFound = false;
				foreach (GameObject gTarget in gObj_All) {
					if (gTarget.name.Contains("ccc") || gTarget.name.Contains("traps") || gTarget.name.Contains("caa") || gTarget.name.Contains("treas")  || gTarget.name.Contains("Mine")) {
						float fAngle_Source = Vector3.Angle(gameObject.transform.root.forward, gTarget.transform.position - v3Pos);
						float fDist = Vector3.Magnitude(gTarget.transform.position - v3Pos);
						fAngle2 = Vector3.Angle(gameObject.transform.root.forward, gTarget.transform.forward);
						// An object qualifies only within 30 degrees of the root's forward, more
						// than 1 unit away and less than 10 units apart in height.
						if (fAngle_Source < 30.0f && fDist > 1.0f) {
							if (Mathf.Abs(gTarget.transform.position.y - gameObject.transform.position.y) < 10.0f) {
								if (fDist < fMinDist) {
									fAngle = fAngle_Source * 2.0f;
									fMinDist = fDist;
									g_bTargetFound = true;
									gobj_Target = gTarget;
									if (gTarget.name.Contains("caa")) { // Attack..
										g_nHitType = 1;
									}
									else if (gTarget.name.Contains("traps")) {
										g_nHitType = 2;
									}
								}
							}
						}
					}
					// This block runs inside the loop after each object is checked, so the bullet
					// follows the nearest target found so far; with none, it flies along the
					// root's forward at 600.
					float fCursorTurn = 0;
					if (g_bTargetFound == false) {
						gBullet.transform.forward = gameObject.transform.root.forward;
						gBullet.rigidbody.velocity = gameObject.transform.root.forward * 600.0f;
					}
					else {
						nRun = 1;
						if (gobj_Target) {
							g_blt_Bullet.g_obj_Target = gobj_Target;

							// Find the Forward Direction and velocity Direction
							Vector3 v3CurrentVector = gobj_Target.transform.position - gameObject.transform.position;
							Vector3 v3Reduce = (v3CurrentVector) / v3CurrentVector.magnitude;
							Vector3 v3TargetDir;
							if (g_nHitType == 1) {
								v3TargetDir = (gobj_Target.transform.position + v3Reduce * 1.0f) - gameObject.transform.position;
							}
							else {
								v3TargetDir = (gobj_Target.transform.position + v3Reduce * 1.0f) - gameObject.transform.position;
							}
							Vector3 v3VelocityDir = v3TargetDir / v3TargetDir.magnitude;

							// Velocity...
							gBullet.transform.forward = v3Reduce;
							// Speed grows with range: a target 50 units away gives 500.
							gBullet.rigidbody.velocity = v3Reduce * Vector3.Magnitude(v3CurrentVector) * 10.0f;

							// Turning Target..
							Vector3 v3BaseForward = Vector3.Normalize(gobj_Target.transform.position - gameObject.transform.root.position);
							v3BaseForward.y = 0;
							Vector3 v3ForwardCur = gameObject.transform.root.forward;
							v3ForwardCur.y = 0;
							Vector3 v3Right = gameObject.transform.root.right;
							v3Right.y = 0;
							float fTurnAngle = Vector3.Angle(v3ForwardCur, v3BaseForward);
							float fAngleFromRight = Vector3.Angle(v3Right, v3BaseForward);
							// An angle from the right vector above 90 puts the target on the left,
							// so a target 40 degrees left gives -40.
							if (fAngleFromRight > 90.0f) {
								fCursorTurn = -fTurnAngle;
							}
							else {
								fCursorTurn = fTurnAngle;
							}
						}
					}
					gun_archor[] aArchor = gameObject.transform.parent.GetComponentsInChildren<gun_archor>();
					foreach (gun_archor archor in aArchor) {
						archor.TurnTo(fCursorTurn);
					}
				}
			}
			else if (g_nStep == 1 && g_nRunCount % 5 == 4) {
				renderer.enabled = false;
				g_nStep = 2;
			}
		}
		g_nRunCount++;
	}
}
