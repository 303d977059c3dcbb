/*
 * Runs once at start and replaces each material's shader according to XML_DB.g_nSet_3D_Quality.
 * Quality 0 gives a mobile vertex-lit shader, and 1 and 2 give an unlit texture shader. Quality 2
 * also disables this object's FS_ShadowSimple component, and other values change nothing.
 */
using UnityEngine;


public class shader_shadow : MonoBehaviour {

    public shader_shadow()
    {
    }

	// Use this for initialization
	void Start () 
    {	
        for (int index = 0; index < renderer.materials.Length; index++)
        {

            // 0 高配置
            if (XML_DB.g_nSet_3D_Quality == 0) {
                renderer.materials[index].shader = Shader.Find("Mobile/VertexLit (Only Directional Lights)");
            }
            else if (XML_DB.g_nSet_3D_Quality == 1) {
                renderer.materials[index].shader = Shader.Find("Unlit/Texture");
            }
            else if (XML_DB.g_nSet_3D_Quality == 2) {
                renderer.materials[index].shader = Shader.Find("Unlit/Texture");

                // 关闭阴影效果
                FS_ShadowSimple shodow = this.GetComponent<FS_ShadowSimple>();
                shodow.enabled = false;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
