/*
 * Cycles the material's main texture through three textures, one per frame. It also shows or hides
 * the renderer on request.
 */
using UnityEngine;

public class dust : MonoBehaviour {

    public Texture g_Tex0 = null;
    public Texture g_Tex1 = null;
    public Texture g_Tex2 = null;

    private int g_nRunCount = 0;

    private int _Type;
    private bool g_bShow = false;

	// Use this for initialization
	void Start () {
        renderer.enabled = false;
	}

    public void RunStart( int _Type )
    {

        // RunStart(1) shows the renderer and RunStart(0) hides it. g_bShow makes a repeated call
        // with the same value do nothing, and any other value is ignored.
        if (_Type == 1 && g_bShow == false)
        {
            renderer.enabled = true;
            g_bShow = true;
        }
        else if ( _Type == 0 && g_bShow == true) 
        { 
            renderer.enabled = false;
            g_bShow = false;
        }
    }
	
	// Update is called once per frame
	void Update () {

        // The counter runs 0, 1, 2, 0 and on, even while the renderer is hidden.
        if ( g_nRunCount == 0 )
        {
            renderer.material.mainTexture = g_Tex0;
        }
        else if (g_nRunCount == 1)
        {
            renderer.material.mainTexture = g_Tex1;
        }
        else if (g_nRunCount == 2)
        {
            renderer.material.mainTexture = g_Tex2;
        }

        g_nRunCount ++;
        if ( g_nRunCount > 2 )
        {
            g_nRunCount = 0;
        }

	}
}
