using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Moving hazard sliding between its start position and farEnd. Each Player touch drains 0.1 from
/// both health sliders. When slide reaches 0, the level fails after 2 seconds.
/// </summary>
public class SlideBackFore : MonoBehaviour {

	public Transform farEnd;        // Reference to the end location of the platform.
	float secondsForOneLength = -10f;      // Speed of the platform.

	public GameObject player;

	public Animator hero;	// animator of the hero
	
	Vector3 frometh;                      // The start location of the platform.
	public Slider slide;
	Vector3 untoeth;
	public GameObject gameManager;
	public GameObject Cam;
	
	// Use this for initialization
	void Start ()
	{
		frometh = transform.position;           // Set the second location to the current position of the platform.
		untoeth = farEnd.position;    // Set the end location of the platform to the serialized transform's position.
	}

	// Update is called once per frame
	public float temp = 1f;
	void Update ()
	{
		//Calculate how far this tilt has travelled by using the time the game is running multiplied by the speed (in seconds) which I've set to 1.
		transform.position = Vector3.Lerp(frometh, untoeth, Mathf.SmoothStep(0.0f, 1.0f, Mathf.PingPong(Time.time / secondsForOneLength*temp, 1.0f)));
	}
	
	void callGameOver()
	{
		GameObject.Find("UIManager").GetComponent<UIManager>().RadarCam.SetActive(false);
		Cam.SetActive(false);
		GameObject.Find("Player").transform.FindChild("EndCam").gameObject.SetActive(true) ;
		gameManager.GetComponent<GameManager>().LevelFailed();
		GameObject.Find("Audios").transform.FindChild("LevelFailSound").GetComponent<AudioSource>().Play();
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();
	}
	void OnTriggerEnter(Collider obj)
	{
		print (obj.name);
		if(obj.name == "Player") {
			print (obj.name);
			float lastValue = slide.value;
			slide.value = slide.value - 0.1f;
			player.GetComponent<HealthScript>().PlayerSlider.value = player.GetComponent<HealthScript>().PlayerSlider.value - 0.1f;
			hero.SetBool("GettingHit",true);
			// Slider clamps its value to minValue, so with a minimum of 0 this check catches the
			// hit that empties it, and only that one.
			if(slide.value == 0f && lastValue > 0f)
			{
				StartCoroutine(wait_for_it());
			}
		}
	}
	
	void OnTriggerExit(Collider colObj)
	{
		hero.SetBool("GettingHit",false);
	}
	
	/// <summary>
	/// The 2 second wait, in scaled time, lets the hit animation play before the death animation
	/// and the fail panel.
	/// </summary>
	IEnumerator wait_for_it()
	{
		yield return new WaitForSeconds(2);
		hero.SetBool("PersonDead",true);
		callGameOver();
	}
}
