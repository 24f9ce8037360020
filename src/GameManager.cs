using UnityEngine;
using System.Collections;

/// <summary>
/// Runs a level: the saved level number, the player's vehicle (Bus) with its engine and lights, the
/// map, the siren, and the start, fail and complete of the level.
/// </summary>
public class GameManager : MonoBehaviour {

	public int CurrentLevelNum;
	public GameObject Bus;
	public GameObject Map;
	public AudioSource SirenSound;
	public Light[] BusLights;
	public GameObject LevelCompletePanel;
	bool isLightOn;

	void Awake () {
		// Saved by BankGameManager under "CurrentLevel"; 1 when nothing was saved.
		CurrentLevelNum = PlayerPrefs.GetInt("CurrentLevel", 1);
	}

	public void StartGamePressed () {
		GameObject.Find("UIManager").GetComponent<UIManager>().EnableGamePlayUI();
	}

	// End of the intro camera's animation.
	public void StartAnimationDone () {
		StartGamePressed();
	}

	public void EngineStarted () {
		Bus.GetComponent<AudioSource>().Play();
	}

	public void lightActions () {
		isLightOn = !isLightOn;
		for (int i = 0; i < BusLights.Length; i++) {
			BusLights[i].enabled = isLightOn;
		}
	}

	public void LevelFailed () {
		SirenSound.Stop();
	}

	public IEnumerator LevelComplete () {
		yield return new WaitForSeconds(2);
		LevelCompletePanel.SetActive(true);
	}
}
