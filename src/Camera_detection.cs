/*
 * Acts as a detection trigger on a watching object, either a camera or a police figure. A player
 * entering a non-cone trigger drains the detection slider by 0.1 and plays the hero's hit
 * animation; emptying the slider starts the delayed level-fail sequence. If the trigger's root is
 * tagged "Man" and the shared canShoot flag is set, that root also turns and shoots the player,
 * and the player's exit puts it back to walking. Entering a "cone" trigger instead spawns a police
 * object and adds it to the player's radar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Camera_detection : MonoBehaviour {



	public Animator hero;
	public Text text;
	GeneratePrisoners GPrisoner;

	public Slider slide;
	public GameObject gameManager;
	public GameObject Cam;
	public GameObject police;
	/// <summary>
	/// Static, so one flag serves every instance: while any "Man" root is shooting, no other
	/// trigger can start shooting until an exit sets it back; each instance's Start also sets it to
	/// true.
	/// </summary>
	static bool canShoot = false;

	static int escapeCount;

     /// <summary>
     /// Counts cone entries across all instances and is copied to HealthScript.temp_police, which
     /// adds to the prisoner-count total on levels other than 1, 7 and 8.
     /// </summary>
     public static int policeCalled;


	void Start () {

		hero = GameObject.Find ("Player").GetComponent<Animator> ();
		GPrisoner = GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
		canShoot = true;	

	}
	void OnTriggerEnter(Collider colObj) {

		if ((colObj.name == "Player")&& (transform.tag != "cone"))
						{
						// Each entry costs 0.1 and the slider clamps at its minimum, so the tenth
						// entry from 1 reads exactly 0. Only the entry that empties it fails the level.
						float lastValue = slide.value;
						slide.value -= 0.1f;
						hero.SetBool ("GettingHit", true);
						if (slide.value == 0 && lastValue > 0) {

								StartCoroutine (wait_for_it ());
						}
			// The trigger may sit on a child, so shooter checks and animator changes go to the
			// topmost object in the hierarchy.
			GameObject root = gameObject.transform.root.gameObject;
			if (root.tag == "Man" && canShoot) {
				print ("In police");
				// Lowers the player's health slider by 0.1 directly rather than through
				// HealthScript.DecreaseHealth, so no death check runs here.
				GameObject.Find ("Player").GetComponent<HealthScript> ().PlayerSlider.value = GameObject.Find ("Player").GetComponent<HealthScript> ().PlayerSlider.value - 0.1f;
				root.transform.LookAt (hero.transform);
				root.GetComponent<Animator> ().SetBool (
					"IsShooting", true);
				root.GetComponent<Animator> ().SetBool ("IsWalking", false);

				root.GetComponent<Animator> ().SetBool ("IsIdle", false);
				root.GetComponent<Rifle_police> ().enabled = false;
				canShoot = false;
			}
				}

		else if ((colObj.name == "Player")&& (transform.tag == "cone"))
						{
								policeCalled++;
			HealthScript.temp_police = policeCalled;
			print("I am here");
								GameObject go;
							// Spawns 10 units off on x and z with no rotation; a cone at (5, 0, 5)
							// puts the police at (15, 0, 15).
							go = 	(GameObject)Instantiate(police,new Vector3(this.gameObject.transform.position.x+10,this.gameObject.transform.position.y,this.gameObject.transform.position.z+10),Quaternion.identity);
								go.SetActive(true);
			GameObject.Find("Player").GetComponent<Radar>().createRadarObjects(go);
						}

				}
	void OnTriggerExit(Collider colObj) {
		if (colObj.name != "Player")
			return;
		GameObject root = gameObject.transform.root.gameObject;
		hero.SetBool ("GettingHit",false);
		// Only the first exit after a shooting entry resets the police, since it sets canShoot back
		// to true.
		if (root.tag == "Man" && !canShoot) {
			
			// Turns the root's NavAgentMove back on so it resumes chasing after the player leaves.
			if_caught ();
			root.GetComponent<Animator> ().SetBool (
				"IsShooting", false);
			root.GetComponent<Animator> ().SetBool ("IsWalking", true);
			escapeCount++;
			canShoot = true;
		}
		}

	/// <summary>
	/// The 3-second wait lets the hit animation play before the death pose and the fail screen.
	/// </summary>
	IEnumerator wait_for_it()
	{
		yield return new WaitForSeconds (3);
		hero.SetBool ("PersonDead", true);
		callGameOver();
	}
	/// <summary>
	/// Requires scene objects named UIManager, Player (with an EndCam child), Audios (with
	/// LevelFailSound) and the assigned gameManager; it swaps this script's camera for the end
	/// camera before showing the fail UI.
	/// </summary>
	void callGameOver(){
		
		GameObject.Find("UIManager").GetComponent<UIManager>().RadarCam.SetActive(false);
		Cam.SetActive(false);
		GameObject.Find("Player").transform.FindChild("EndCam").gameObject.SetActive(true);
		gameManager.GetComponent<GameManager> ().LevelFailed ();
		GameObject.Find("Audios").transform.FindChild("LevelFailSound").GetComponent<AudioSource>().Play();
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();
		
	}

			/// <summary>
			/// Public, so other scripts can return the root to walking with navigation on and its
			/// rifle script off.
			/// </summary>
			public void if_caught(){
		GameObject root = gameObject.transform.root.gameObject;
		root.GetComponent<Animator> ().SetBool ("IsShooting", false);
		root.GetComponent<Animator> ().SetBool ("IsWalking", true);
		root.GetComponent<Animator> ().SetBool ("IsIdle", false);
		root.GetComponent<NavAgentMove> ().enabled = true;
		root.GetComponent<Rifle_police> ().enabled = false;
	}
}
