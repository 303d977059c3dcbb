/*
 * Sets each material's shader once at start from the 3D quality setting: 0 picks a cutout
 * vertex-lit shader, 1 and 2 a transparent vertex-lit one, and other values leave the shaders
 * unchanged.
 */
using UnityEngine;

public class Shader_Tree : MonoBehaviour {

	// Use this for initialization
	void Start () {


		for( int i = 0 ; i < renderer.materials.Length ; ++i ){

			switch (XML_DB.g_nSet_3D_Quality){

			case 0:
				renderer.materials[i].shader = Shader.Find("Transparent/Cutout/VertexLit");
				break;

			case 1:
				renderer.materials[i].shader = Shader.Find("Transparent/VertexLit");
				break;

			case 2:
				renderer.materials[i].shader = Shader.Find("Transparent/VertexLit");
				break;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
