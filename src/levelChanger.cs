/*
 * Sits on a level exit: every frame it compares the player's kill count from HealthScript with a
 * per-level target built from GeneratePrisoners.prisonersCount and shows an arrow once the target
 * is met. When the Player object touches it with enough kills, it ends the level by hiding the
 * controller and main camera, enabling the player's EndCam, playing the success sound, resetting
 * shared counters and showing the success panel through UIManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class levelChanger : MonoBehaviour
{


    protected HealthScript call;
    public GameObject  success_panel ;
    public GameObject police;
    public GameObject[] level;
    public GameObject arrow;
    public GameObject Controller;
    private GeneratePrisoners Gprisoners;
    private int deathCount=0;

    public static GameObject hero;

    void Start()
    {
        hero = GameObject.Find("Player");

        Gprisoners= GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
    }

    void Update() {
        print("level Number = "+Gprisoners.levelNumber);
        // Re-read every frame by looking up Player by name.
        deathCount = GameObject.Find("Player").GetComponent<HealthScript>().count;
       if (Gprisoners.levelNumber == 1)
        {
            // Level 1 needs two beyond the prisoner count; for example 5 prisoners means 7 kills.
            // It also sets the shared door flag, and clears it while below the target.
            if ((Gprisoners.prisonersCount + 2) <= deathCount)
            {
                arrow.SetActive(true);
                OnCollision_door.open = true;
            }
            else {
                OnCollision_door.open = false;
            }
        }
        else if (Gprisoners.levelNumber == 8)
        {
            if ((Gprisoners.prisonersCount + 1) <= deathCount)
            {
                arrow.SetActive(true);
            }
        }
        else if (Gprisoners.levelNumber == 7)
        {
            if ((Gprisoners.prisonersCount + 2) <= deathCount)
            {
                arrow.SetActive(true);
            }
        }
        else if (Gprisoners.levelNumber == 2 || Gprisoners.levelNumber == 3 || Gprisoners.levelNumber == 4 || Gprisoners.levelNumber == 5 || Gprisoners.levelNumber == 6)
        {
            // Levels 2 to 6 add HealthScript.temp_police to the target and hide the arrow again
            // while below it.
            if ((Gprisoners.prisonersCount + HealthScript.temp_police) <= deathCount)
            {
                arrow.SetActive(true);
            }
            else
            {
                arrow.SetActive(false);
            }
        }
        
        
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Player")
        {
            OnCollisionScript.currencyInKill = 0;
            deathCount = GameObject.Find("Player").GetComponent<HealthScript>().count;
            // The collision check uses the temp_police target for every level, not the per-level
            // targets in Update.
            if ((Gprisoners.prisonersCount + HealthScript.temp_police) <= deathCount)
            {
                callGameComplete();
                GameObject.Find("Player").GetComponent<HealthScript>().callGameComplete();
            }
            
        }
        
    }

    void callGameComplete()
    {
        print("LEVELSUCCESS");
        
        StartCoroutine(for_Panel(success_panel));
        Controller.SetActive(false);
        GameObject.Find("Player").GetComponent<HealthScript>().j = 0;
        GameObject.Find("UIManager").GetComponent<UIManager>().RadarCam.SetActive(false);
        Camera.main.gameObject.SetActive(false);
        GameObject.Find("Player").transform.FindChild("EndCam").gameObject.SetActive(true);
        GameObject.Find("Audios").transform.FindChild("LevelSuccessSound").GetComponent<AudioSource>().Play();
        // Static and per-player counters are zeroed so the next level starts from no kills.
        HealthScript.prisonerDeathCount = 0;
        GameObject.Find("UIManager").GetComponent<UIManager>().ShowLevelSuccess();
        GameObject.Find("Player").GetComponent<HealthScript>().count = 0;
       
    }

    IEnumerator for_Panel(GameObject obj)
    {
        // The panel appears one second after success.
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("UIManager").GetComponent<UIManager>().turn_on = true;
        obj.SetActive(true);
    }
    

}
