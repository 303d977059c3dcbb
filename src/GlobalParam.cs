using UnityEngine;

public class GlobalParam : MonoBehaviour {

	public	static int		g_nWorldGUIStage	= 0;

	// Use this for initialization
	void Awake() 
	{
		// Survives scene loads, so this object lasts for the whole session.
		DontDestroyOnLoad(this);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
