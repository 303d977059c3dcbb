using UnityEngine;

public class MissileBlink : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The renderer is switched off on start and every frame, so this object is never drawn.
		renderer.enabled	 = false;
	}
	
	// Update is called once per frame
	void Update () {
		renderer.enabled	 = false;
	}
}
