/*
 * Lets the player switch between three vehicles with on-screen buttons. Each button enables one
 * vehicle's controller, disables the other two, and points the main camera's SmoothFollow at the
 * chosen vehicle with its own distance and height.
 */
using UnityEngine;

public class CarChange : MonoBehaviour {
	
	public GameObject bus;

	public GameObject car;

	public GameObject polCar;

	private GameObject cam;
	private SmoothFollow cameraScript;
	private CarControllerV1_4 carScript;
	private CarControllerV1_4 busScript;
	private CarControllerV1_4 polScript;

	void Start () {
		// Needs an object tagged MainCamera that carries SmoothFollow. Start changes only the
		// camera distance, so the target stays as configured until a button is pressed.
		cam = GameObject.FindGameObjectWithTag("MainCamera");
		cameraScript = cam.GetComponent<SmoothFollow>();
		cameraScript.distance = 5f;
		carScript = car.GetComponent<CarControllerV1_4>();
		carScript.enabled = true;
		busScript = bus.GetComponent<CarControllerV1_4>();
		busScript.enabled = false;
		polScript = polCar.GetComponent<CarControllerV1_4>();
		polScript.enabled = false;
	}
	
	void Update () {
	}
	
	void OnGUI(){
		
		// The buttons sit 250 pixels in from the right edge and are stacked 50 pixels apart, so
		// they stay anchored to the right side at any screen width.
		if(GUI.Button(new Rect(Screen.width-250,50,200,40),"Car"))
		{

			polScript.enabled = false;
			carScript.enabled = true;
			busScript.enabled = false;
			cameraScript.target = car.transform;
			cameraScript.distance = 7f;
			cameraScript.height = 1f;
		}
		
		if(GUI.Button(new Rect(Screen.width-250,100,200,40),"Bus"))
		{
			
			polScript.enabled = false;
			carScript.enabled = false;
			busScript.enabled = true;
			cameraScript.target = bus.transform;
			cameraScript.distance = 12f;
			cameraScript.height = 3.5f;
		}
		
		if(GUI.Button(new Rect(Screen.width-250,150,200,40),"Police Car"))
		{

			polScript.enabled = true;
			carScript.enabled = false;
			busScript.enabled = false;
			cameraScript.target = polCar.transform;
			cameraScript.distance = 7f;
			cameraScript.height = 1f;
		}
		
	}
}
