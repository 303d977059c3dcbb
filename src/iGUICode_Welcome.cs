/*
 * Shows a welcome image for a few frames, first creating a GlobalParam object if the scene lacks
 * one, then fades the image and loads scene 1.
 */
using UnityEngine;
using iGUI;
using PreviewLabs;

public class iGUICode_Welcome : MonoBehaviour
{
	//-------_---------
	// Editable Fields
	//-------_---------
	
	[HideInInspector]
	public iGUIContainer container1;
	
	[HideInInspector]
	public iGUIImage image1;
	
	[HideInInspector]
	public iGUIRoot root1;
	
	private static iGUICode_Welcome instance;
	
	/// <summary>
	/// Starting above 1 keeps the image fully shown for the first two frames.
	/// </summary>
	private float g_fOpacity = 1.5f;
	//-------_---------
	// Initializations
	//-------_---------
	
	void Awake()
	{
		instance = this;
		
		bool bFlag_GlobalParam = false;
		
		GameObject[] go = FindSceneObjectsOfType(typeof(GameObject)) as GameObject[];
    	foreach (GameObject obj in go) {
			if(obj.name.Contains("GlobalParam"))
			{
				bFlag_GlobalParam = true;
				break;
			}
		}
		
		// The prefab is created only when no object's name contains GlobalParam, so no duplicate
		// is made.
		if( bFlag_GlobalParam == false )
		{
			GameObject originalobj_Globalparam = Resources.Load("PreFab/GlobalParam", typeof(GameObject)) as GameObject;
			Instantiate(originalobj_Globalparam);
		}
	}
	
	public static iGUICode_Welcome getInstance()
	{
		return instance;
	}

	void Update()
	{
		if( g_fOpacity < 1.0f)
		{
			image1.opacity = g_fOpacity;
		}

		// The value drops per frame, not per second: 1.5, 1.0, 0.5, 0.0, then -0.5 on frame four
		// loads the next scene.
		g_fOpacity -= 0.5f;
		
		if ( g_fOpacity < 0.0f )
		{
			PreviewLabs.PlayerPrefs.SetInt("WordGUIStatus", 555);
			GlobalParam.g_nWorldGUIStage = 10;
			
			Application.LoadLevel(1);
		}
	}

}
