/*
 * Runs the in-level interface: pause, resume and scene changes, the success and fail panels with
 * their interstitial ads, the lifter, engine, light, siren and horn buttons, and per-level setup.
 * Start gathers scene references and sets up the level through hero_position, and Update then
 * polls for_endpoints each frame until the level's kill target is met and its end point is shown.
 * Static counters in other classes are zeroed here before each scene load, since statics outlive
 * the scene. Button sounds play only when the Sound preference is 1, and ads are skipped only when
 * removeAd is 1.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour {

    public GameObject[] objective;
    public GameObject Controller;
	public GameObject Lifter;// lifter in the level
	public GameObject [] locked; 
	bool isLifterUp;
	 private GameManager GM;
	public GameObject liftupbtn;
	public Texture[] liftText; // declared as textures here but its made sure that they are images from inspector 
	private AudioSource btnTap;
	public GameObject engineBtn;
	public  AudioSource hornSound;
	public GameObject GameplayUI;
	public GameObject PausePanel;
	public GameObject LevelSuccessPanel;
	public GameObject LevelFailPanel;


	public Texture lightOn;
	public Texture lightOff;
	/// <summary>
	/// Starts false; LightsToggle flips it after picking a texture.
	/// </summary>
	bool isLightOn;

	// level fail reasons
	public UnityEngine.UI.Text gameoverText;
	
	// Others Buttons & Bars on NGUI
	public GameObject topBar;
	public GameObject bottomBar;
	public GameObject TextforStops;
	public GameObject weaponBtn;
	public GameObject shieldBtn;
	public GameObject RadarCam ;
	public GameObject loading;
	public GameObject hint;
	/// <summary>
	/// While true, Update checks the level's kill target each frame; for_endpoints sets it false
	/// once the target is met.
	/// </summary>
	public bool turn_on;

	public GameObject[] levels;

	public GameObject hero;

	GeneratePrisoners Gprisoners;

	public GameObject cam;
	public GameObject topViewCam;
	
	// Use this for initialization
	void Start () {

        InvokeRepeating("RemoveBanners", 5, 5);

		hero = GameObject.Find("Player");
		turn_on=true;
		// The weapon button is hidden only on Easy difficulty.
		weaponBtn.SetActive(GeneratePrisoners.currentGameLevel != GeneratePrisoners.GameLevel.Easy);
		btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();
		GM = GameObject.Find("GameManager").GetComponent<GameManager>();
		// Overrides any Lifter set in the inspector with the GameManager's Bus.
		Lifter = GameObject.Find("GameManager").GetComponent<GameManager>().Bus;
		// From level 9 on, the first child of the success panel is hidden and the second is moved
		// to the panel's centre.
		if(GM.CurrentLevelNum >= 9)
		{
			LevelSuccessPanel.transform.GetChild(0).gameObject.SetActive(false);
			LevelSuccessPanel.transform.GetChild(1).localPosition = Vector3.zero;
		}
		// Must be found before hero_position, which switches on its levelNumber.
		Gprisoners=GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
		StartBtnPressed();

		hero_position();

		// Runs after hero_position, so the controller ends up active even for the levels where
		// hero_position switched it off.
		Controller.SetActive(true);
	}
	
	public void RemoveBanners()
	{
	}
	// Update is called once per frame
	void Update () {
		if(turn_on)
		for_endpoints();
	}

	public void LiftUpBtnPressed()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so there is no tap sound until Sound has
		// been set to 1.
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		Animation LifterAnim = Lifter.GetComponentInChildren<Animation>();
		// A press while the clip is playing does nothing beyond the tap sound, so the up or down
		// state cannot flip mid-motion.
		if (!LifterAnim.isPlaying && isLifterUp == false)
		{
			// Raising plays the Liftup clip at a tenth of normal speed, and liftText[0] is shown
			// while up.
			LifterAnim["Liftup"].speed = 0.1f;
			LifterAnim.Play("Liftup");	
			isLifterUp = true;
			liftupbtn.GetComponent<UnityEngine.UI.RawImage>().texture = liftText[0];
		}
		else if(!LifterAnim.isPlaying && isLifterUp == true)
		{
			isLifterUp = false;
			// Lowering reuses the same clip backwards: a negative speed with the time set to the
			// clip's end plays it from the end to the start.
			LifterAnim["Liftup"].speed = -0.1f;
			LifterAnim["Liftup"].time = LifterAnim["Liftup"].length;
			LifterAnim.Play("Liftup");



			liftupbtn.GetComponent<UnityEngine.UI.RawImage>().texture = liftText[1];
		}
	}

	public void PauseBtnPressed()
	{
		Controller.SetActive(false);
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		
		// A time scale of 0 freezes time-based motion and scaled waits such as WaitForSeconds
		// until ResumeBtnPressed sets it back to 1.
		Time.timeScale = 0f;
		PauseBtnsAnimation("Pause");
		PausePanel.SetActive(true);
		GameplayUI.SetActive(false);
		RadarCam.SetActive(false);
        // A missing removeAd key reads as 0, so the ad shows unless the key was set to 1.
        if (PlayerPrefs.GetInt("removeAd") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
	}

	void PauseBtnsAnimation(string Param)
	{
		// Any parameter other than "Pause" hides the panel.
		if(Param == "Pause")
		{
			PausePanel.SetActive(true);
		}
		else
		{
			PausePanel.SetActive(false);
		}
	}

	public void ResumeBtnPressed()
	{
		Controller.SetActive(true);
		PausePanel.SetActive(false);
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		
		Time.timeScale = 1f;
		PauseBtnsAnimation("Reverse");
		GameplayUI.SetActive(true);
		RadarCam.SetActive(true);
	}

	public void RestartBtnPressed()
	{
		Controller.SetActive(true);
		// These counters are static and survive the scene reload, so they are zeroed before
		// loading again.
		HealthScript.temp_police=0;
		Camera_detection.policeCalled = 0;
		OnCollisionScript.currencyInKill = 0;
		HealthScript.prisonerDeathCount = 0;
		PausePanel.SetActive(false);
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		// Time.timeScale is global and is not reset by loading a scene, so leaving from the paused
		// state needs it set back to 1.
		Time.timeScale = 1f;
		loading.SetActive(true);
		// Reloads the scene that is loaded now.
		Application.LoadLevel(Application.loadedLevel);

	}

	public void NextBtnPressed()
	{
		HealthScript.temp_police=0;
		Camera_detection.policeCalled = 0;
		OnCollisionScript.currencyInKill = 0;
		HealthScript.prisonerDeathCount = 0;
		PausePanel.SetActive(false);
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		Time.timeScale = 1f;

		// Unlike HomeBtnPressed, this marks the return for MainMenu before loading scene 0.
		MainMenu.backFromGame = true;
		loading.SetActive(true);
		MainMenu.backFromGame = true;
		Application.LoadLevel(0);
	}

	public void HomeBtnPressed()
	{
		HealthScript.temp_police=0;
		Camera_detection.policeCalled = 0;
		OnCollisionScript.currencyInKill = 0;
		HealthScript.prisonerDeathCount = 0;
		if (PlayerPrefs.GetInt("Sound")==1)
		{
			btnTap.Play();
		}
		Time.timeScale = 1f;
		loading.SetActive(true);
		Application.LoadLevel(0);
		

	}
	public void EnableGamePlayUI()
	{
		GameplayUI.SetActive(true);
		// Only levels 1 to 3 have the map shown and hidden along with the gameplay UI.
		if(GM.CurrentLevelNum == 1 || GM.CurrentLevelNum == 2 || GM.CurrentLevelNum == 3)
			GM.Map.SetActive(true);
	}
	public void DisableGamePlayUI()
	{
		GameplayUI.SetActive(false);
		if(GM.CurrentLevelNum == 1 || GM.CurrentLevelNum == 2 || GM.CurrentLevelNum == 3)
			GM.Map.SetActive(false);
	}
	/// <summary>
	/// Keeps the higher of the stored value and levelNumber + 1 under a separate key for each
	/// difficulty. For example, finishing Easy level 4 writes locked = 5, unless it is higher already.
	/// </summary>
	public void ShowLevelSuccess()
	{
		// Controls are turned off before the unlock progress is written.
		Controller.SetActive(false);

		print ("current level" + GeneratePrisoners.currentGameLevel); 
		if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Easy)
		{
			if(Gprisoners.levelNumber+1 > PlayerPrefs.GetInt("locked"))
				PlayerPrefs.SetInt("locked",Gprisoners.levelNumber+1);
		}
		if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Medium) 
		{
			if(Gprisoners.levelNumber+1 > PlayerPrefs.GetInt("locked_m"))
				PlayerPrefs.SetInt ("locked_m",Gprisoners.levelNumber+1);
		}
		if (GeneratePrisoners.currentGameLevel == GeneratePrisoners.GameLevel.Hard) 
		{
			if(Gprisoners.levelNumber+1 > PlayerPrefs.GetInt("locked_h"))
				PlayerPrefs.SetInt ("locked_h",Gprisoners.levelNumber+1);
		}

		// Calls Attack1Up and AttackWeaponUp on the scene's HeroUIController on each level
		// success.
		GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().Attack1Up ();
		GameObject.Find ("HeroUIController").GetComponent<HeroUIController> ().AttackWeaponUp ();
		LevelSuccesBtnsAnimation();
		if (PlayerPrefs.GetInt("removeAd")!=1)
		{
			StartCoroutine("ShowADSuccess");
		}
	}
	public void ShowLevelFail()
	{

		print("---- show level failed");
		GameplayUI.SetActive(false);
		// Also turns the controls off, then plays the forward tween on the fail panel's first
		// child.
		LevelFailBtnsAnimation();
		if (PlayerPrefs.GetInt("removeAd")!=1)
		{
			StartCoroutine("ShowADFail");
		}
	}


	void LevelFailBtnsAnimation()
	{
		Controller.SetActive(false);
		LevelFailPanel.transform.GetChild(0).GetComponent<TweenPosition>().PlayForward();
	}
	void LevelSuccesBtnsAnimation()
	{
	}
	// in-app ads
	IEnumerator ShowADSuccess()
	{
        ConsoliAds.Instance.ShowInterstitial(4);
		// The interstitial is requested before this short wait, so the wait does not delay it.
		yield return new WaitForSeconds(0.001f);
	}
	IEnumerator ShowADFail()
	{
        ConsoliAds.Instance.ShowInterstitial(5);
		yield return new WaitForSeconds(0.001f);
	}


	public void StartBtnPressed()
	{
		GM.StartGamePressed ();
	}

	public void EngineStart(GameObject sender)
	{
		print ("ENGINNEEEEE");
		GM.EngineStarted ();
		
		// Stops the pulsing scale tween on the pressed button and puts its scale back to one.
		sender.GetComponent<TweenScale>().enabled=false;
		sender.transform.localScale =Vector3.one;//reseting the scale to normal what it was
		StartCoroutine ("DisableEngineBtn");
		
	}

	IEnumerator DisableEngineBtn()
	{
		// This is scaled time, so while the game is paused the wait does not advance.
		yield return new WaitForSeconds(2);
		engineBtn.SetActive (false);

		// After the wait the engine button is hidden and both bars play their forward position
		// tweens.
		topBar.GetComponent<TweenPosition>().PlayForward();
		bottomBar.GetComponent<TweenPosition>().PlayForward();
	}

	public void LightsToggle(GameObject sender)
	{
		GM.lightActions ();

		// The texture comes from the state before the flip: the first press, with isLightOn false,
		// shows lightOff and sets it true; the second shows lightOn.
		if(isLightOn)
		{
			sender.GetComponent<UnityEngine.UI.RawImage>().texture = lightOn;
		}
		else
		{
			sender.GetComponent<UnityEngine.UI.RawImage>().texture = lightOff;
		}
		isLightOn = !isLightOn;
	}


	/// <summary>
	/// Places the hero and sets which objective and level objects are active for levelNumber 1 to
	/// 8; any other number leaves the scene as it is. Levels 1 to 7 also pause through
	/// PauseBtnPressed, ad included, so play starts on the pause panel with the objective shown;
	/// level 8 does not pause. Needs at least seven objective entries and eight levels entries.
	/// </summary>
	void hero_position()
	{
		switch(Gprisoners.levelNumber)
		{
		case 1:
			PauseBtnPressed();
			Controller.SetActive(false);
			objective[0].SetActive(true);
			break;
		case 2: 
			PauseBtnPressed();
			objective[1].SetActive(true);
			Controller.SetActive(false);
			// The hero starts 3 units along x from the level 1 end point, which is then hidden.
			hero.transform.position = new Vector3(levels[0].transform.position.x + 3, levels[0].transform.position.y , levels[0].transform.position.z );
			levels[0].SetActive(false);
			break;
		case 3: 
			PauseBtnPressed();
			objective[2].SetActive(true);
			Controller.SetActive(false);
			// Only levels[2] stays active, and on the first Update for_endpoints hides it again
			// until the kill target is met; levels 4 to 7 follow the same pattern.
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 2)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			hero.transform.position = new Vector3(180.73f , 0.1f , 233.15f);
			break;
		case 4: 
			PauseBtnPressed();
			objective[3].SetActive(true);
			Controller.SetActive(false);
			hero.transform.position = new Vector3(256.2246f , 0.6199999f , 216.6454f );
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 3)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			// Rotate adds this turn about the y axis to the hero's current rotation rather than
			// setting it.
			hero.transform.Rotate(0,96.48557f,0);
			break;
		case 5: 
			PauseBtnPressed();
			objective[4].SetActive(true);
			Controller.SetActive(false);
			// The hero starts at the previous level's end point.
			hero.transform.position = levels[3].transform.position;
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 4)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			hero.transform.Rotate(0,96.48557f,0);
			break;
		case 6: 
			PauseBtnPressed();
			objective[5].SetActive(true);
			Controller.SetActive(false);
			hero.transform.position = levels[4].transform.position;
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 5)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			hero.transform.Rotate(0,96.48557f,0);
			break;
		case 7: 
			PauseBtnPressed();
			objective[6].SetActive(true);
			Controller.SetActive(false);
			hero.transform.position = new Vector3(428 , levels[5].transform.position.y , levels[5].transform.position.z );
			hero.transform.Rotate(0,96.48557f,0);
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 6)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			break;
		case 8: 
			// Level 8 has no pause or objective, and since for_endpoints has no case 8, levels[7]
			// stays active from here on.
			hero.transform.position = new Vector3(levels[6].transform.position.x , levels[6].transform.position.y , levels[6].transform.position.z );
			for(int i=0;i<levels.Length;i++)
			{
				if(i == 7)
				{
					levels[i].SetActive(true);
				}
				else
				{
					levels[i].SetActive(false);
				}
			}
			hero.transform.Rotate(0,96.48557f,0);
			break;
		}
	}

	/// <summary>
	/// For levels 1 to 7, shows levels[levelNumber - 1] once prisonerDeathCount reaches
	/// prisonersCount plus temp_police and keeps it hidden before that. For example, with 5
	/// prisoners and temp_police 2, the seventh death shows it and clears turn_on, which ends the
	/// checks. Other level numbers match no case, so turn_on stays true and nothing changes.
	/// </summary>
	void for_endpoints()
	{
		switch(Gprisoners.levelNumber)
		{
		case 1:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[0].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[0].SetActive(false);
			}
			break;
		case 2:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[1].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[1].SetActive(false);
			}
			break;
		case 3:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[2].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[2].SetActive(false);
			}
			break;
		case 4:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[3].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[3].SetActive(false);
			}
			break;
		case 5:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[4].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[4].SetActive(false);
			}
			break;
		case 6:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[5].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[5].SetActive(false);
			}
			break;
		case 7:
			if(HealthScript.prisonerDeathCount >= Gprisoners.prisonersCount + HealthScript.temp_police)
			{
				levels[6].SetActive(true);
				turn_on = false;
			}
			else
			{
				levels[6].SetActive(false);
			}
			break;
		}
	}

	public void SirenToggle()
	{
		// Toggles by whether the siren is playing at this moment.
		if(GM.SirenSound.isPlaying==true)
		{
			GM.SirenSound.Stop();
		}
		else
		{
			GM.SirenSound.Play();
		}
	}
	public void hornSoundPlay()
	{
		// Pressing again while the horn plays does not restart the clip.
		if (hornSound.isPlaying == false) 
		{
			hornSound.Play();
		}
	} 
	public void hornSoundStop()
	{
		hornSound.Stop();
	}
}
