using UnityEngine;

public class Shoot : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Hidden on one frame in five, starting with the first frame, which gives a flicker.
		if( g_nRunCount%5==0 ){
			renderer.enabled	 = false;
		}else{
			renderer.enabled	 = true;
		}

		g_nRunCount++;

	}


	int	g_nRunCount;
}
