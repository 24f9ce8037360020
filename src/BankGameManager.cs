/*
 * Runs a bank level: cash places under one parent are revealed one at a time, and after the last
 * one the drive-away place appears, whose arrival shows the success panel. Other scripts drive the
 * flow by starting the CashPlaceDone and door coroutines and calling DrivePlaceReached or
 * ShowLevelFail. Button handlers pause through Time.timeScale, play a tap sound when the Sound
 * preference is 1, and reload or switch scenes, restoring the time scale to 1 first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BankGameManager : MonoBehaviour {

    public GameObject Player;

    public GameObject CashPlacesParent;
    /// <summary>
    /// Children of CashPlacesParent in hierarchy order; the one at index currentCashPlace is the
    /// place currently shown.
    /// </summary>
    private List<GameObject> CashPlaces;
    public GameObject LastCashPlace;

    private int currentCashPlace;
    /// <summary>
    /// Number of cash places still to finish; it reaches zero when the last one is done.
    /// </summary>
    private int CashPlacesCount;

    public GameObject DriveCarPlace;

    public GameObject GameplayUI;

    public GameObject LevelSuccessPanel;
    public GameObject LevelFailPanel;
    public GameObject PausePanel;

    private AudioSource btnTap;

    public TweenPosition FirstDoorAnimation;
    public TweenRotation SecondDoorAnimation;

    void Awake()
    {
        // A scene object named Player replaces any value assigned in the inspector.
        if (GameObject.Find("Player"))
        {
            Player = GameObject.Find("Player");
        }

        if (!Player)
        {
            print("No Player Assigned");
        }

        CashPlaces = new List<GameObject>();
        foreach(Transform trans in CashPlacesParent.transform) 
        {
            CashPlaces.Add(trans.gameObject);
            trans.gameObject.SetActive(false);
        }
        // Needs at least one child, or this index throws; only the first place starts visible.
        CashPlaces[0].SetActive(true);
        CashPlacesCount = CashPlaces.Count;

        print("Total Cash Places: " + CashPlacesCount);

        DriveCarPlace.SetActive(false);




    }


	// Use this for initialization
	void Start () {

		btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Must be run with StartCoroutine. Example with three places: after each call the count goes 3
    /// to 2 to 1 to 0, showing index 1, then index 2, then the drive place.
    /// </summary>
    public IEnumerator CashPlaceDone()
    {

        yield return new WaitForSeconds(2.0f);

        currentCashPlace++;
        CashPlacesCount--;

        if (CashPlacesCount > 0)
        {
            CashPlaces[currentCashPlace].SetActive(true);
       
        }
        else
        {
            DriveCarPlace.SetActive(true);
        }
    }


    public void DrivePlaceReached()
    {
        ShowLevelSuccess();
    }




    public void ShowLevelSuccess()
    {
        GameplayUI.SetActive(false);
        LevelSuccessPanel.GetComponent<TweenPosition>().PlayForward();

        // Started by name, so the string must match the coroutine's method name.
        StartCoroutine("ShowADSuccess");
    }

    public void ShowLevelFail()
    {
        GameplayUI.SetActive(false);
        LevelFailPanel.GetComponent<TweenPosition>().PlayForward();

        StartCoroutine("ShowADFail");
    }

    IEnumerator ShowADSuccess()
    {
        yield return new WaitForSeconds(2.0f);
    }

    IEnumerator ShowADFail()
    {
        yield return new WaitForSeconds(2.0f);
      
    
    }

    public IEnumerator OpenFirstDoor()
    {
        yield return new WaitForSeconds(1.5f);
        print("PLAY DOOR ANIMATION");
        FirstDoorAnimation.PlayForward();

    }

    public IEnumerator OpenSecondDoor()
    {
        yield return new WaitForSeconds(1.5f);
        print("PLAY SECONT DOOR ANIMATION");
        SecondDoorAnimation.PlayForward();
        SecondDoorAnimation.transform.parent.GetComponent<TweenRotation>().PlayForward();
    }



    public void PauseBtnPressed()
    {
        
        if (PlayerPrefs.GetInt("Sound")==1)
        {
            btnTap.Play();
        }

        // A zero time scale also holds the WaitForSeconds delays in the coroutines above until
        // resume sets it back to 1.
        Time.timeScale = 0.0f;
        PausePanel.GetComponent<TweenPosition>().PlayForward();
        GameplayUI.SetActive(false);
    }

    public void ResumeBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1.0f;
        PausePanel.GetComponent<TweenPosition>().PlayReverse();
        GameplayUI.SetActive(true);
    }

    public void RestartBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void NextBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1.0f;
        // Any Next press stores level 1 and loads scene index 1.
        PlayerPrefs.SetInt("CurrentLevel", 1);
        Application.LoadLevel(1);
    }

    public void HomeBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1.0f;
        Application.LoadLevel(0);
    }



    public void EnableGamePlayUI()
    {
        GameplayUI.SetActive(true);
    }

    public void DisableGamePlayUI()
    {
        GameplayUI.SetActive(false);
    }
}
