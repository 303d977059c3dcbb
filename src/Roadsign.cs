/*
 * Cycles the material through three textures, switching at counts 10, 20 and 30 and resetting at
 * 30, so each texture shows for 10 frames.
 */
using UnityEngine;

public class RoadSign : MonoBehaviour {

	public Texture2D texture0;
	public Texture2D texture1;
	public Texture2D texture2;
	
	
	int g_nTimeCount;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		g_nTimeCount++;
		
		if( g_nTimeCount == 10 ){
			renderer.material.mainTexture	=	texture0;
		}else
		if( g_nTimeCount == 20 ){
			renderer.material.mainTexture	=	texture1;
		}else
		if( g_nTimeCount == 30 ){
			renderer.material.mainTexture	=	texture2;
			
			g_nTimeCount = 0;
		}
		
	}
	
}
