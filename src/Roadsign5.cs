/*
 * Cycles the material through five textures, switching every 10 frames at counts 10 to 50. The
 * counter resets at 50, so texture4 stays until count 10 of the next cycle.
 */
using UnityEngine;

public class RoadSign5 : MonoBehaviour {

	public Texture2D texture0;
	public Texture2D texture1;
	public Texture2D texture2;
	public Texture2D texture3;
	public Texture2D texture4;
	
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
		}else
		if( g_nTimeCount == 40 ){
			renderer.material.mainTexture	=	texture3;
		}else
		if( g_nTimeCount == 50 ){
			renderer.material.mainTexture	=	texture4;
			g_nTimeCount = 0;
		}
	}
}
