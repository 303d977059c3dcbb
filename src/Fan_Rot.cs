using UnityEngine;

/// <summary>
/// Spins about X at 50 degrees a second and keeps the starting Y and Z angles.
/// </summary>
public class Fan_Rot : MonoBehaviour {

	float	fAngle;
	Vector3 g_v3InitAngle;

	// Use this for initialization
	void Start () {
		g_v3InitAngle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {

		fAngle += Time.deltaTime*50.0f;
			


		if(fAngle>360.0f)	fAngle-=360.0f;
		if(fAngle<-360.0f)	fAngle+=360.0f;

			
		transform.rotation	=	Quaternion.Euler( fAngle, g_v3InitAngle.y,g_v3InitAngle.z);



	}
}
