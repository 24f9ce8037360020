/*
 * Tracks health for the player and for enemies, and handles their death. Start picks MaxHealth
 * from difficulty and level and records the full height of the bar. DecreaseHealth subtracts
 * damage and plays the hit animation. On enemies it shrinks a bar's y scale, and on the player it
 * updates PlayerSlider. A hit that lands once the bar or slider is already at zero starts
 * PrisonerDeath, and the isDead flag lets that happen only once. Enemy deaths raise the shared
 * prisonerDeathCount shown in the counter text. Player death slows time and ends in the level-fail
 * sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class HealthScript : MonoBehaviour {


	public GameObject Key;
	private GameObject prefabKey;

	public int j;

	private Animator anim;


	public GameObject Bar;
	public float MaxHealth = 100;
	public float currentHealth = 100;
	private GeneratePrisoners GPrisoner;


	public float maxBarScale;


	public bool isDead;
	/// <summary>
	/// Static, shared by every instance; levelChange, callGameComplete and callGameOver reset it to
	/// 0.
	/// </summary>
	public static int prisonerDeathCount = 0;
	/// <summary>
	/// Set by Camera_detection to the number of police called.
	/// </summary>
	public static int temp_police;

	public int noOfHitstoDie;
	bool isHit;

	public Slider PlayerSlider;

	public float decValue;

	public int count;
	// Use this for initialization
	void Start () 
	{
		GPrisoner = GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();

		anim = GetComponent<Animator> ();

		
		// Must run before currentHealth is set so the level's MaxHealth is used.
		SetValueToDecreaseWRTLevels();
		
		currentHealth = MaxHealth;
		// Full bar height taken before any damage; DecreaseHealth measures each hit against it.
		maxBarScale = Bar.transform.localScale.y;
		if(gameObject.tag != "Player")
		{
			SetScaleOfBar();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		count = prisonerDeathCount;
		// Total shown is prisonersCount + 2 on levels 1 and 7, + 1 on level 8, otherwise +
		// temp_police; e.g. 5 prisoners on level 3 with 2 police called gives "0 / 7". Every
		// instance rewrites the same text each frame.
		if(GPrisoner.levelNumber == 1)
		{
			GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 2);
		}
		else if(GPrisoner.levelNumber == 8)
		{
			GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 1);
		}
		else if(GPrisoner.levelNumber == 7)
		{
			GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 2);
		}
		else
		{
			GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + temp_police);
		}
	}


	public void levelChange(){
		prisonerDeathCount = 0;
	
	}

	void SetValueToDecreaseWRTLevels()
	{
		if(gameObject.tag == "Player")
		{
			// GetInt returns 0 for a missing key, so the player's MaxHealth is 100 plus the stored
			// value, e.g. 20 gives 120.
			int VitalityLevel = PlayerPrefs.GetInt("Health");
			MaxHealth = 100;
			MaxHealth = MaxHealth + VitalityLevel;
			noOfHitstoDie = 30;
		}
		else if(GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Easy)
		{
			switch(GPrisoner.levelNumber)
			{
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 50;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 50;
				break;
			
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 100;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 100;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 130;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 160;
				break;
			default:
				break;
			}
		}
		else if(GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Medium)
		{
			switch(GPrisoner.levelNumber)
			{
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 100;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 100;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 170;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 170;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 170;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 170;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 170;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 200;
				break;
			default:
				break;
			}
		}
		else if(GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Hard)
		{
			switch(GPrisoner.levelNumber)
			{
			case 1:
				noOfHitstoDie = 1;
				MaxHealth = 120;
				break;
			case 2:
				noOfHitstoDie = 2;
				MaxHealth = 120;
				break;
			case 3:
				noOfHitstoDie = 3;
				MaxHealth = 200;
				break;
			case 4:
				noOfHitstoDie = 3;
				MaxHealth = 200;
				break;
			case 5:
				noOfHitstoDie = 3;
				MaxHealth = 200;
				break;
			case 6:
				noOfHitstoDie = 3;
				MaxHealth = 250;
				break;
			case 7:
				noOfHitstoDie = 3;
				MaxHealth = 250;
				break;
			case 8:
				noOfHitstoDie = 3;
				MaxHealth = 250;
				break;
			default:
				break;
			}
		}
	}
	
	void OnCollisionEnter(Collision col)
	{
	}



	
	
	public void DecreaseHealth(float value)
	{
		currentHealth = currentHealth - value;
		PlayHitAnimation();
		// Enemies are matched by Prisoner or Man tag or the Warden name. Death only starts on a
		// hit that arrives after the bar is already at zero, so the hit that empties it does not
		// kill.
		if(gameObject.tag == "Prisoner" || gameObject.name == "Warden" || gameObject.tag=="Man")
		{
			if(Bar.transform.localScale.y <= 0)
			{
				if(gameObject.tag == "Player")
				{
					if(GPrisoner.CanDie && !isDead )
					{
						StartCoroutine(PrisonerDeath());
					}
				}
				else
				{
					
					if(!isDead)
					{
						StartCoroutine(PrisonerDeath());
					}
				}
			}
			else
			{

				
				if(gameObject.name == "Gangster" || gameObject.name == "Warden" || gameObject.tag == "Man")
				{
					// Gangster, Warden and Man always scale damage against 1000; with maxBarScale
					// 1, a 30-point hit shrinks the bar by 0.03 here but by 0.3 against a
					// MaxHealth of 100.
					MaxHealth = 1000;
				}
				
				decValue = (value/MaxHealth)*maxBarScale;
				// Clamps the last hit to what remains so the scale lands on exactly 0 instead of
				// going negative.
				if(Bar.transform.localScale.y - decValue < 0)
					decValue = Bar.transform.localScale.y;
				Bar.transform.localScale = new Vector3(Bar.transform.localScale.x,Bar.transform.localScale.y - decValue,Bar.transform.localScale.z);
			}
		}
		else if(gameObject.tag == "Player")
		{
			if(PlayerSlider.value <= 0)
			{
				if(gameObject.tag == "Player")
				{
					if(GPrisoner.CanDie && !isDead)
					{
						StartCoroutine(PrisonerDeath());
					}
				}
				else
				{
					if(!isDead)
					{
						StartCoroutine(PrisonerDeath());
					}
				}
			}
			else
			{
				// Slider shows the health fraction, e.g. 90 of 120 reads 0.75; death waits for a
				// hit once it is at or below 0.
				PlayerSlider.value = currentHealth/MaxHealth;
			}
		}

		// From level 3 the first hit schedules EnableAttacking; isHit is never cleared, so this
		// happens once per instance.
		if(GPrisoner.levelNumber >= 3)
		{
			if(!isHit)
			{
				isHit = true;
				
				StartCoroutine(EnableAttacking());
			}
			
		}
	}
	
	
	void SetScaleOfBar()
	{
		// An even share of the bar per hit; DecreaseHealth replaces decValue with a damage-based
		// amount on every hit.
		decValue = Bar.transform.localScale.y / noOfHitstoDie;
	}
	
	public void PlayHitAnimation()
	{
		anim.SetBool("GettingHit",true);
		StartCoroutine("DisableHitAnimation");
	}


	IEnumerator PrisonerDeath()
	{
		// Set first so further hits during the 3-second wait cannot start a second death.
		isDead = true;
		anim.SetBool("PersonDead",true);
		if(gameObject.tag == "Player")
		{
			print ("TIME SCALE CHANGED");
			GameObject.Find("GameManager").GetComponent<GameManager>().LevelFailed();
			// WaitForSeconds uses scaled time, so at 0.3 the 3-second wait below lasts about 10
			// real seconds.
			Time.timeScale = 0.3f;
			GameObject.Find("UIManager").GetComponent<UIManager>().GameplayUI.SetActive(false);
			GameObject.Find("UIManager").GetComponent<UIManager>().RadarCam.SetActive(false);
			GameObject.Find("HeroUIController").GetComponent<HeroUIController>().Attack1Up();
			GameObject.Find("HeroUIController").GetComponent<HeroUIController>().AttackWeaponUp();
			Camera.main.gameObject.SetActive(false);
			GameObject.Find("Player").transform.FindChild("EndCam").gameObject.SetActive(true);
		}
		// Dead enemies lose their capsule collider so nothing keeps colliding with them.
		if(gameObject.GetComponent<CapsuleCollider>() && gameObject.tag != "Player")
		{
			gameObject.GetComponent<CapsuleCollider>().enabled = false;
		}


		yield return new WaitForSeconds(3);
		if(gameObject.tag == "Prisoner")
		{
			Instantiate(Key , new Vector3(gameObject.transform.position.x,gameObject.transform.position.y + 3.0f , gameObject.transform.position.z) , Quaternion.identity );
		}
		if(gameObject.tag != "Player")
		{
			// Removes the health bar by destroying the bar's parent object.
			Destroy(Bar.transform.parent.gameObject);
			gameObject.GetComponent<AIEnemyHit>().enabled = false;
			prisonerDeathCount++;

			if(GPrisoner.levelNumber == 1)
			{
				GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 2);
			}
			else if(GPrisoner.levelNumber == 8)
			{
				GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 1);
			}
			else if(GPrisoner.levelNumber == 7)
			{
				GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + 2);
			}
			else
			{
				GPrisoner.PrisonerCountText.text = prisonerDeathCount + " / " + (GPrisoner.prisonersCount + temp_police);
			}
		}
		if(gameObject.tag == "Player")
		{
			
			callGameOver();
		}
		else if(GPrisoner.levelNumber == 8)
		{
			print("LEVEL 8");
		}
	}
	public void callGameComplete(){
		print( "I m here ");
		print ("LEVELSUCCESS");
		prisonerDeathCount = 0;
		// Unlocks the next level under a key named after the difficulty, only if higher; finishing
		// level 3 with 2 stored saves 4.
		if(GPrisoner.levelNumber + 1 > PlayerPrefs.GetInt(GeneratePrisoners.currentGameLevel.ToString()))
		{
			PlayerPrefs.SetInt(GeneratePrisoners.currentGameLevel.ToString() , GPrisoner.levelNumber + 1);
		}
	}
	void callGameOver()
	{
		// Saves collected coins only when a 3DCoin object exists in the scene.
		if(GameObject.Find ("3DCoin"))
			GameObject.Find ("3DCoin").GetComponent<OnCollisionScript>().set_coins();
		prisonerDeathCount = 0;
		GameObject.Find("UIManager").GetComponent<UIManager>().RadarCam.SetActive(false);
		// PrisonerDeath has already switched the main camera off, so Camera.main may find none.
		if(Camera.main)
			Camera.main.gameObject.SetActive(false);
		GameObject.Find("Player").transform.FindChild("EndCam").gameObject.SetActive(true);
		StopPrisonersAttacking();
		GameObject.Find("Audios").transform.FindChild("LevelFailSound").GetComponent<AudioSource>().Play();
		GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelFail();

	}
	
	/// <summary>
	/// After 2 seconds turns on NavAgentMove for every Prisoner-tagged object that has one.
	/// </summary>
	IEnumerator EnableAttacking()
	{
		yield return new WaitForSeconds(2);
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Prisoner")) {
			if(obj.GetComponent<NavAgentMove>())
				obj.GetComponent<NavAgentMove>().enabled = true;
		}
	}
	
	/// <summary>
	/// Freezes the player's Animator only when the player has a HeroCtrl, and switches off
	/// AIEnemyHit on every Prisoner.
	/// </summary>
	void StopPrisonersAttacking()
	{
		if(GameObject.FindGameObjectWithTag("Player").GetComponent<HeroCtrl>())
			GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().enabled = false;
		
		foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Prisoner"))
		{
			obj.GetComponent<AIEnemyHit>().enabled = false;
		}
	}
	IEnumerator DisableHitAnimation()
	{
		yield return new WaitForSeconds(0.7f);
		anim.SetBool("GettingHit",false);
	}
}
