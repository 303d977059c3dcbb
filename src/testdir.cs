using UnityEngine;


/// <summary>
/// Turns the object each frame to face the world point (0, 1, 0).
/// </summary>
public class testdir : MonoBehaviour {
	
    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        Vector3 v3 = new Vector3(0, 1, 0);

        transform.LookAt(v3);

	}
}
