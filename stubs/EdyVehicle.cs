// Stand-ins for Edy's vehicle physics (CarMain, CarVisuals and CarMain's camera switcher): plain. They
// hold the driving inputs and the lights; there is no vehicle physics.
using UnityEngine;

public class CarMain : MonoBehaviour
{
	public int Forward, Reverse, isBrake;
	public float tempSteer;
	public CarCameras MainCamera;
}

public class CarCameras : MonoBehaviour
{
	public GameObject[] cameras;
	int current;

	// Switches to the next camera.
	public void Next () {
		cameras[current].SetActive(false);
		current = (current + 1) % cameras.Length;
		cameras[current].SetActive(true);
	}
}

public class CarVisuals : MonoBehaviour
{
	public Light[] brakeLights;
}
