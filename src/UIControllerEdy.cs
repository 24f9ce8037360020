/*
 * Turns UI button calls into input values on the CarMain on the same object, and drives the bus
 * brake lights and the switch to its drive camera. Awake finds the GameManager before Start reads
 * its Bus, so these handlers need Start to have run.
 */
using UnityEngine;

public class UIControllerEdy : MonoBehaviour {
	
	//The Reference to the Cars Control Assets
	
	private GameManager GM;
	CarMain CarControl;
	CarVisuals CarVis;
	int cameraCount;
	public GameObject DriveCam;
	public GameObject MainCamera;
	
	
	void Awake () 
	{
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		CarControl = GetComponent<CarMain> ();
	}
	void Start () 
	{
		CarVis = GM.Bus.GetComponent<CarVisuals> ();

		// Replaces any DriveCam set in the inspector with the bus child of that name.
		DriveCam = GM.Bus.transform.FindChild ("DriveCam").gameObject;
	}

	void Update () 
	{


	}

	public void Drive()
	{
		CarControl.Forward = 1;
		CarVis.brakeLights [0].color = Color.red;
		CarVis.brakeLights [1].color = Color.red;
		CarVis.brakeLights [0].intensity = 0;
		CarVis.brakeLights [1].intensity = 0;
	}
	public void ReverseBrake()
	{
		CarControl.Reverse = -1;
		CarVis.brakeLights [0].intensity = 8;
		CarVis.brakeLights [1].intensity = 8;
	}
	
	public void Idle()
	{
		CarControl.Forward = 0;
		CarControl.Reverse = 0;
		CarVis.brakeLights [0].intensity = 0;
		CarVis.brakeLights [1].intensity = 0;
	}
	
	public void ChangeCam()
	{
		CarControl.MainCamera.Next ();
	}
	
	public void RightSteer()
	{
		CarControl.tempSteer = 1f;
	}
	public void LeftSteer()
	{
		CarControl.tempSteer = -1f;
	}
	public void IdleSteer()
	{
		CarControl.tempSteer = 0f;
	}
	public void isBrake(bool brake)
	{
		CarControl.isBrake = brake ? 1 : 0;
	}
	
	public void changeCamera()
	{
		// cameraCount starts at 0, so the first call takes the else branch (far plane 1, drive
		// camera on, count 1); the next sets far 200, drive camera off, count 3; then it
		// alternates.
		if(cameraCount == 1)
		{
			print("Back CAM");
			cameraCount =3;
			MainCamera.GetComponent<Camera>().far = 200;
			DriveCam.SetActive (false);
			
		}
		else
		{
			print("Drive CAM");
			MainCamera.GetComponent<Camera>().far = 1;
			DriveCam.SetActive (true);
			cameraCount = 1;
		}
	}
}
