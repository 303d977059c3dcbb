using UnityEngine;

/// <summary>
/// This script has no behavior. It only acts as a marker component.
/// </summary>
public class shader_lm : MonoBehaviour {
    public shader_lm()
    {
    }
	// Use this for initialization
	void Start () {	
	}
}
