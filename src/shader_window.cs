/*
 * Runs once at start and reads XML_DB.g_nSet_3D_Quality. Quality 0 keeps the assigned shaders;
 * otherwise every material gets a mobile vertex-lit shader at quality 1, or an unlit texture
 * shader at quality 2.
 */
using UnityEngine;


public class shader_window : MonoBehaviour {

    public shader_window()
    {
    }
	// Use this for initialization
	void Start () 
    {	
        for (int index = 0; index < renderer.materials.Length; index++)
        {

            // 0 高配置
            if (XML_DB.g_nSet_3D_Quality == 0) {
            }
            else if (XML_DB.g_nSet_3D_Quality == 1) {
                renderer.materials[index].shader = Shader.Find("Mobile/VertexLit (Only Directional Lights)");
            }
            else if (XML_DB.g_nSet_3D_Quality == 2) {
                renderer.materials[index].shader = Shader.Find("Unlit/Texture");
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
