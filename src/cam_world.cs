using UnityEngine;

/// <summary>
/// Orbits the camera around the world origin at 20 degrees per second, so the rate does not depend
/// on frame rate.
/// </summary>
public class cam_world : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.RotateAround(Vector3.zero, Vector3.up, -20 * Time.deltaTime);
	}

}
