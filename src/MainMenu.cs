using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ChartboostSDK;

public class MainMenu : MonoBehaviour {
	public GameObject logo;
	public GameObject SoundBtn,MusicBtn;
	public GameObject settingsPopup;
	public Texture[] SoundText; 
	private AudioSource btnTap;

	public GameObject popups;
	public GameObject[] locked;
	public GameObject shop,Home;
	public GameObject mainScreen,modeScreen;
	public GameObject Indicators;
	private int  lstManNum;

	GameObject MAN;
	public GameObject ManStartPos; 

	public  GameObject feedbackPopup;
	bool feedbackShow;
	public GameObject[] buttons;

	public GameObject Loading;
	public GameObject level_select;
	public GameObject[] levels_no;		//Defines the Level number objects on level select Screen.
	public GameObject LevelSelection;
	public GameObject modeSelection;

	public GameObject player,Prisoner;
	public GameObject CrosspromoImage;
	private static bool canShowFeedback=false;
	public Image BlackImage;
	public GameObject removeBtn;
	public static int iteration=0;
	
	bool canPressBack;

	void Start()
	{
		if(PlayerPrefs.GetInt("removeAd")==1)
			removeBtn.SetActive(false);
		else
			removeBtn.SetActive(true);

		iteration++;
		if(iteration==1){
			PlayerPrefs.SetInt("ActivePlayer",1);
		}


		Time.timeScale=1;

		BlackImage.CrossFadeAlpha(0,0.01f,true);
		
		PlayerPrefs.SetInt ("LevelSelected", 1);
		LevelButtons = new GameObject[8];

		
		Time.timeScale = 1;

		PlayerPrefs.SetInt ("Sound", PlayerPrefs.GetInt("Sound", 1));

		if(GameObject.Find ("BGsound")) {
			GameObject.Find ("BGsound").transform.position =GameObject.Find ("Main Camera").transform.position ;
		}

		if(PlayerPrefs.GetInt("Sound")==1)
		{
			
			if(GameObject.Find ("BGsound")) {
				if (!GameObject.Find ("BGsound").GetComponent <AudioSource>().isPlaying){
					GameObject.Find ("BGsound").GetComponent <AudioSource>().Play ();
				}
				else {
					GameObject.Find ("BGsound").AddComponent <TweenVolume>();
					GameObject.Find ("BGsound").GetComponent <TweenVolume>().from =.2f;
					GameObject.Find ("BGsound").GetComponent <TweenVolume>().to=1f;
					GameObject.Find ("BGsound").GetComponent <TweenVolume>().duration=1.5f;
					GameObject.Find ("BGsound").GetComponent <TweenVolume>().PlayForward ();
					StartCoroutine("RemoveTweenVol");
				}
				SoundBtn.GetComponent <RawImage>().texture = SoundText[1];
			}
		}
		 
		else
		{
			
			SoundBtn.GetComponent <RawImage>().texture = SoundText[0];
			if(GameObject.Find ("BGsound")) {
				GameObject.Find ("BGsound").GetComponent <AudioSource>().Stop ();
			}
		}
		
		if(!canShowFeedback){
			canShowFeedback=true;
			PlayerPrefs.SetInt("FeedbackCount",0);
		}
		if(!backFromGame){
		PlayerPrefs.SetInt("FeedbackCount",PlayerPrefs.GetInt("FeedbackCount",0)+1);
		if(PlayerPrefs.GetInt("FeedbackCount",0)>=2){
			feedbackPopup.GetComponent<TweenScale>().PlayForward();
			feedbackShow = true;
		}
		}
		canPressBack = false;
		if(backFromGame){
			backFromGame =false;
			currentScreen="Modes";
			logo.GetComponent<TweenPosition>().enabled=false;
			logo.GetComponent<TweenRotation>().enabled=false;
			buttons[0].GetComponent<TweenPosition>().enabled=false;
			buttons[1].GetComponent<TweenPosition>().enabled=false;
			buttons[2].GetComponent<TweenPosition>().enabled=false;
			buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			buttons[4].GetComponent<TweenPosition>().PlayForward();
			StartCoroutine("EnableModes","mode");
		}

		#if UNITY_ANDROID

		Prisoner.GetComponent<Animator>().SetBool("Yelling",true);

		#endif

		if(PlayerPrefs.GetInt("removeAd")!=1)	{
			if(LoadingTimer.iterator==1){
				InvokeRepeating("callChartAds",0.1f,0.4f);

			}
			else{
				StartCoroutine(waitForFirstAd());
			}
		}
	}
	IEnumerator waitForFirstAd(){

	
		yield return new WaitForSeconds(6);InvokeRepeating("callChartAds",0.1f,0.4f);
		
	}
	void callChartAds(){
		if(Chartboost.hasInterstitial(CBLocation.Default)){
			Chartboost.showInterstitial(CBLocation.Default);CancelInvoke("callChartAds");
		}
		else{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
	}
	void Update()
	{
		if(PlayerPrefs.GetInt("removeAd")==1)
			removeBtn.SetActive(false);
		else
			removeBtn.SetActive(true);
		
		

		if(GeneratePrisoners.currentGameLevel==GeneratePrisoners.GameLevel.Easy)
		{
			int unLockedLevel = PlayerPrefs.GetInt("locked");
			for(int ind=0;ind< unLockedLevel && ind<8;ind++)
			{
				locked[ind].SetActive(false);
			}
			
			for(int ind=unLockedLevel; ind<=7;ind++)
			{
				if(unLockedLevel==0 && ind!=7)
					locked[ind+1].SetActive(true);
				else
					locked[ind].SetActive(true);
			}
		}
		if(GeneratePrisoners.currentGameLevel==GeneratePrisoners.GameLevel.Medium)
		{
			int unLockedLevel = PlayerPrefs.GetInt("locked_m");
			print("temp2   " + unLockedLevel);
			for(int ind=0;ind< unLockedLevel && ind<8;ind++)
			{
				locked[ind].SetActive(false);
			}
			
			for(int ind=unLockedLevel; ind<=7;ind++)
			{
				if(unLockedLevel==0 && ind!=7)
					locked[ind+1].SetActive(true);
				else
					locked[ind].SetActive(true);
			}
		}
		if(GeneratePrisoners.currentGameLevel==GeneratePrisoners.GameLevel.Hard)
		{
			int unLockedLevel = PlayerPrefs.GetInt("locked_h");
			print("temp3   " + unLockedLevel);
			for(int ind=0;ind< unLockedLevel && ind<8;ind++)
			{
				locked[ind].SetActive(false);
			}
			
			for(int ind=unLockedLevel; ind<=7;ind++)
			{
				if(unLockedLevel==0 && ind!=7)
					locked[ind+1].SetActive(true);
				else
					locked[ind].SetActive(true);
			}
		}

	}

	void EnableBack()
	{
		canPressBack = true;
	}
	IEnumerator ToggleIndicators()
	{
		yield return new WaitForSeconds(0.5f);
		Indicators.SetActive(!Indicators.activeSelf);
		StartCoroutine("ToggleIndicators");
	}

	IEnumerator RemoveTweenVol()
	{
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find ("BGsound").GetComponent <TweenVolume>());
	}

	public GameObject LevelBtnParent;

	private static Dictionary<string,int> gm;

	public static bool backFromGame=false;

	public void PlayBtnPressed()
	{


		canPressBack = false;
		if(GameObject.Find ("BGsound"))
			GameObject.Find ("BGsound").transform.parent =null ;
		
		logo.GetComponent<TweenPosition>().PlayReverse();

		logo.GetComponent<TweenRotation>().PlayReverse();
		
		currentScreen="Modes";
		buttons[0].GetComponent<TweenPosition>().PlayReverse();
		buttons[1].GetComponent<TweenPosition>().PlayReverse();
		buttons[2].GetComponent<TweenPosition>().PlayReverse();
		buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
		buttons[4].GetComponent<TweenPosition>().PlayForward();
		#if UNITY_ANDROID
		
		if(PlayerPrefs.GetInt("removeAd")!=1)
			ConsoliAds.Instance.ShowInterstitial(1); //show by button click
		#endif

		StartCoroutine("EnableModes","mode");
		Loading.SetActive(true);
		
		StartCoroutine("waitForLoad");
	}

	IEnumerator waitForLoad()
	{
		yield return new WaitForSeconds(6f);
		
		Loading.SetActive(false);
	}
	IEnumerator EnableModes(string param)
	{
		canPressBack = false;
		yield return new WaitForSeconds(1f);
		shop.SetActive(false);

		if(param=="mode"){
			modeSelection.SetActive(true);
			for(int i=0;i<8;i++){
				levels_no[i].GetComponent<TweenPosition>().PlayForward();
			}
		}
		if(param=="level"){
			level_select.SetActive(true);
			modeSelection.SetActive(false);
			LevelSelection.GetComponent<TweenPosition>().PlayForward();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			CheckUnlockedLevels(GeneratePrisoners.currentGameLevel.ToString());
		}
	}

	public void RateBtnPressed()
	{


		if(feedbackShow){
			feedbackShow=false;feedbackPopup.GetComponent<TweenScale>().PlayReverse();
			foreach(GameObject obj in buttons){
				obj.SetActive(true);
			}
		}
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.milkgame");
	}
	public void BackBtn3()
	{
		modeScreen.SetActive(false);
		mainScreen.SetActive(true);
		for(int i=0;i<3;i++){
			buttons[i].GetComponent<TweenPosition>().PlayForward();
		}
	}
	public void NotNowPressed(){
		feedbackShow=false;feedbackPopup.GetComponent<TweenScale>().PlayReverse();
		PlayerPrefs.SetInt("FeedbackCount",0);
		foreach(GameObject obj in buttons){
			obj.SetActive(true);
		}
	}

	public void MoreGameBtnPressed()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}


	public void SoundBtnPressed()
	{
		if (PlayerPrefs.GetInt("Sound", 1) == 1)
		{
			PlayerPrefs.SetInt("Sound", 0);
			SoundBtn.GetComponent <RawImage>().texture = null;
			SoundBtn.GetComponent <RawImage>().color = new Color(1,1,1,0f);
		}
		else 
		{
			PlayerPrefs.SetInt("Sound", 1);
			SoundBtn.GetComponent <RawImage>().texture = SoundText[1];
			SoundBtn.GetComponent <RawImage>().color = new Color(1,1,1,1);
		}
	}
	public void MusicBtnPressed()
	{
		if(PlayerPrefs.GetInt("Music")==1 && btnTap != null)
		{
			btnTap.Play ();
		}
		if (PlayerPrefs.GetInt("Music", 1) == 1) 
		{
			PlayerPrefs.SetInt("Music", 0);
			MusicBtn.GetComponent <RawImage>().texture = null;
			MusicBtn.GetComponent <RawImage>().color = new Color(1,1,1,0f);
			if(GameObject.Find ("BGsound")) {
				GameObject.Find ("BGsound").GetComponent <AudioSource>().Stop (); 
			}
		}
		else 
		{
			PlayerPrefs.SetInt("Music", 1);
			MusicBtn.GetComponent <RawImage>().texture = SoundText[1];
			MusicBtn.GetComponent <RawImage>().color = new Color(1,1,1,1);
			if(GameObject.Find ("BGsound")) {
				GameObject.Find ("BGsound").GetComponent <AudioSource>().Play (); 
			} 
		}
	}

	string currentScreen="Main";

	public void ModeSelect(GameObject sender){

		shop.SetActive(false);
		canPressBack = false;
		currentScreen="Levelselect";
		print(sender.name);
		switch(sender.name){
			case "easy":  
				GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Easy;
				break;
			case "medium":  
				GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Medium;
				break;
			case "hard":  GeneratePrisoners.currentGameLevel = GeneratePrisoners.GameLevel.Hard;
				break;
			default:break;
		}
	
		StartCoroutine("EnableModes","level");
	}
	GameObject[] LevelButtons;
	int UnlockedLevel;
	
	public void LevelSelected(int levelNo)
	{
		PlayerPrefs.SetInt("Health",0);
		PlayerPrefs.SetInt("NewCombo",1);
		if(!locked[levelNo-1].activeSelf)
		{
			CrosspromoImage.SetActive(false);
			for(int i=0;i<8;i++)
			{
				
				levels_no[i].GetComponent<TweenPosition>().PlayReverse();
			}
			buttons[4].GetComponent<TweenPosition>().PlayReverse();
			PlayerPrefs.SetInt ("LevelSelected", levelNo);
			popups.SetActive(true);
		}
	}
	public void EnablePlayer()
	{
		print("level no "+8);
		
			StartCoroutine(MovePlayer());

}
	public void RemoveTween()
	{
		print("inside");
		StartCoroutine(MovePlayer());
		
	}
	
	IEnumerator MovePlayer()
	{
		yield return new WaitForSeconds(0.85f);
		ChangeLevel();
	}
	
	void ChangeLevel()
	{
		Loading.SetActive(true);
		Application.LoadLevel ("Level1New");
	}
	public void settingsBtnPressed()
	{
		if(settingsPopup.transform.localScale.x<1){
			logo.SetActive(false);settingsPopup.GetComponent<TweenScale>().PlayForward();
		}
		else{
			settingsPopup.GetComponent<TweenScale>().PlayReverse();
			logo.SetActive(true);
		}

	}
	void callAds(){
	}
	public void BackBtnPressed(GameObject backBtn){
		Home.SetActive(true);
		for(int i=0;i<8;i++)
		{
			levels_no[i].GetComponent<TweenPosition>().PlayReverse();
		}
		
		canPressBack = false;
		if(currentScreen=="Modes"){
			currentScreen="Main";

			#if UNITY_ANDROID


			if(PlayerPrefs.GetInt("removeAd")!=1){
				ConsoliAds.Instance.ShowInterstitial(0); //show by button click
				InvokeRepeating("callChartAds",0.1f,0.4f); //show by button click
			}
			#endif
			logo.GetComponent<TweenPosition>().PlayForward();
			
			logo.GetComponent<TweenRotation>().PlayForward();
			for(int i=0;i<3;i++)
				buttons[i].GetComponent<TweenPosition>().PlayForward();
			buttons[2].GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
			backBtn.GetComponent<TweenPosition>().PlayReverse();
			StartCoroutine(backbtn());
		}
		else if(currentScreen=="Levelselect"){
			currentScreen="Modes";
			
			backBtn.GetComponent<TweenPosition>().PlayReverse();
			for(int i=0;i<3;i++)
				buttons[i].GetComponent<TweenPosition>().PlayForward();
			StartCoroutine(backbtn());
			LevelSelection.GetComponent<TweenPosition>().PlayReverse();
			LevelSelection.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this,"EnableBack"));
		}
	}
	IEnumerator backbtn()
	{
		yield return new WaitForSeconds(1);
		level_select.SetActive(false);
	}
	void CheckUnlockedLevels(string Param)
	{
		UnlockedLevel = PlayerPrefs.GetInt(Param,1);
	}
}
