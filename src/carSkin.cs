using UnityEngine;

public class carSkin : MonoBehaviour {

    public int g_n_Type;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Loads texture carskin/car_{car}_{type}_{color}. For example car 3, type 1, color 2 loads
    /// car_3_1_2.
    /// </summary>
    public void Skin_Change(int _nCarID, int _nColor)
    {
        string sName = "car_" + _nCarID + "_" + g_n_Type + "_" + _nColor;

        renderer.material.mainTexture = Resources.Load("carskin/" + sName) as Texture;

    }


}
