using UnityEngine;

public class Hit000 : MonoBehaviour {

	float g_falpha=1.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()  {

		// g_falpha never changes here, so the colour stays opaque white.
		renderer.material.color	=	new Color(1.0f,1.0f,1.0f,g_falpha);
	}
}
