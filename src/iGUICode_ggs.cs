using UnityEngine;
using iGUI;

public class iGUICode_ggs : MonoBehaviour
{
	[HideInInspector]
	public static iGUIRoot root2;
}
