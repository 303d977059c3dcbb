using UnityEngine;

/// <summary>
/// Copies only the position of the followed object each frame, never its rotation.
/// </summary>
public class followObj : MonoBehaviour {

    public GameObject follow_GObj = null;

	// Use this for initialization
	void Start () 
    {	
	}
	
	// Update is called once per frame
	void Update () {

        if ( follow_GObj ) 
        {
            transform.position = follow_GObj.transform.position;
        }
	}
}
