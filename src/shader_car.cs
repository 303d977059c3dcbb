/*
 * Runs once at start and sets each material's shader from XML_DB.g_nSet_3D_Quality. Quality 0
 * keeps the assigned shaders, 1 uses a mobile vertex-lit shader, and 2 uses an unlit texture
 * shader and also disables this object's FS_ShadowSimple component. Other values change nothing.
 */
using UnityEngine;

public class shader_car : MonoBehaviour {

    public shader_car()
    {
    }
	// Use this for initialization
	void Start () 
    {	
        for (int index = 0; index < renderer.materials.Length; index++)
        {

            // 0 高配置
            if ( XML_DB.g_nSet_3D_Quality == 0 ){
            }
            else if ( XML_DB.g_nSet_3D_Quality == 1 ){
                renderer.materials[index].shader = Shader.Find("Mobile/VertexLit (Only Directional Lights)");
            }
            else if ( XML_DB.g_nSet_3D_Quality == 2 ){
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
