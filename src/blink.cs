/*
 * Makes the attached renderer flash. BlinkStart resets the frame count and arms a run; while a run
 * is armed or g_bAlways is set, each Update hides the renderer on frames whose count is a multiple
 * of nHideTime and shows it on the others. VisAllow sets visibility directly.
 */
using UnityEngine;

public class blink : MonoBehaviour {

    private int g_nRunCount;
    public int nHideTime = 5;
    public int g_nBlinkTime = 30;

    public bool g_bReq = false;
    private bool g_bVisibleAtTheEnd = false;

    public bool g_bAlways = false;

	// Use this for initialization
	void Start () {	
	}

    public void BlinkStart( int _nblinktime, bool _bVisibleAfter )
    {
        g_nRunCount = 0;
        g_bReq = true;
        g_nBlinkTime = _nblinktime;
        g_bVisibleAtTheEnd = _bVisibleAfter;
    }

    public void VisAllow( bool _bVis )
    {
        if ( _bVis == true ) 
        {
            renderer.enabled = true;
        }
        else
        {
            renderer.enabled = false;
        }
    }

	// Update is called once per frame
	void Update () {
        if ( g_bReq == true || g_bAlways == true)
        {
            // With nHideTime 5, frames 0, 5, 10 and so on are hidden and the four frames between
            // them are shown; nHideTime must be nonzero, since integer modulo by zero throws.
            if ( (g_nRunCount % nHideTime) == 0)
            {
                renderer.enabled = false;
            }
            else
            {
                renderer.enabled = true;
            }

            g_nRunCount ++;

            // The run only ends while g_bAlways is off; with it set, blinking never stops. If the
            // run ends on a hidden frame and g_bVisibleAtTheEnd is false, the renderer stays
            // hidden.
            if ( g_nRunCount > g_nBlinkTime )
            {
                if ( g_bAlways == false )
                {
                    g_bReq = false;

                    if ( g_bVisibleAtTheEnd == true )
                    {
                        renderer.enabled = true;
                    }
                }

            }
        }

	}
}
