using UnityEngine;

public class SndControl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Plays only when the sound setting is 1; otherwise the source stays as it is.
		if (gDat_Battle.g_nSet_SW_Snd == 1) {
			GetComponentInChildren <AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
