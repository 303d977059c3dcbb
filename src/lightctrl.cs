using UnityEngine;

/// <summary>
/// Lets other scripts switch this object's light on or off.
/// </summary>
public class lightctrl : MonoBehaviour {
	
    // Use this for initialization
	void Start () {
	
	}

    public void SwitchOnOff(bool _Status)
    {
        light.enabled = _Status;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
