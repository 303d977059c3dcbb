/*
 * Runs once at start and gives each material a transparent shader chosen by
 * XML_DB.g_nSet_3D_Quality. Quality 0 uses cutout vertex-lit, and 1 and 2 use blended vertex-lit.
 * Other values leave the assigned shaders.
 */
using UnityEngine;


public class shader_trans : MonoBehaviour {

    public shader_trans()
    {
    }
	// Use this for initialization
	void Start () 
    {	
        for (int index = 0; index < renderer.materials.Length; index++)
        {

            // 0 高配置
            if (XML_DB.g_nSet_3D_Quality == 0) {
                renderer.materials[index].shader = Shader.Find("Transparent/Cutout/VertexLit");
            }
            else if (XML_DB.g_nSet_3D_Quality == 1) {
                renderer.materials[index].shader = Shader.Find("Transparent/VertexLit");
            }
            else if (XML_DB.g_nSet_3D_Quality == 2) {
                renderer.materials[index].shader = Shader.Find("Transparent/VertexLit");
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
