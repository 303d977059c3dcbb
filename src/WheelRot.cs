/*
 * Spins a wheel about its x axis by how far the root moved each frame. When g_nYTurn is 1, it also
 * swings the wheel's yaw past the parent's by 15 times the parent's turn that frame.
 */
using UnityEngine;

public class WheelRot : MonoBehaviour {
	private float fAngle;
	private Vector3 g_v3LastPos;

	// Use this for initialization
	void Start ()
	{
		g_v3LastPos = this.transform.root.position;
		g_fLastY = this.transform.parent.rotation.eulerAngles.y;
	}

	private float g_fLastY;
	public int g_nYTurn = 1;

	// Update is called once per frame
	void Update ()
	{
		// Distance moved since last frame stands in for speed.
		float fSpeed =  Vector3.Magnitude(this.transform.root.position - g_v3LastPos);
		g_v3LastPos = this.transform.root.position;
		// Moving 0.1 units in a 0.02 second frame adds 0.02 × 500 × 0.1 × 10 = 10 degrees.
		fAngle += Time.deltaTime * 500.0f * fSpeed * 10.0f;

		float fAngle_x = this.transform.parent.rotation.eulerAngles.x + fAngle;
		if (fAngle_x > 360.0f) fAngle_x -= 360.0f;
		if (fAngle_x < -360.0f) fAngle_x += 360.0f;

		// DeltaAngle gives the shortest signed turn, so a parent yaw going from 359 to 1 counts as
		// 2 degrees and adds 30 degrees of yaw.
		float fRot = Mathf.DeltaAngle(g_fLastY, this.transform.parent.rotation.eulerAngles.y);
		this.transform.rotation = this.transform.parent.rotation;

		if (g_nYTurn == 1)
			this.transform.rotation = Quaternion.Euler (fAngle_x, this.transform.parent.rotation.eulerAngles.y+ fRot *15.0f, this.transform.parent.rotation.eulerAngles.z);
		else 
			this.transform.rotation = Quaternion.Euler (fAngle_x, this.transform.parent.rotation.eulerAngles.y, this.transform.parent.rotation.eulerAngles.z);
		g_fLastY =  this.transform.parent.rotation.eulerAngles.y;

	}
}
