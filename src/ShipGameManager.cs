using UnityEngine;

/// <summary>
/// Starts and fails the jet ski level.
/// </summary>
public class ShipGameManager : MonoBehaviour {

	public GameObject GameplayUI;
	public GameObject LevelFailPanel;

	public void StartBtnPressed () {
		GameplayUI.SetActive(true);
	}

	public void ShowLevelFail () {
		GameplayUI.SetActive(false);
		LevelFailPanel.GetComponent<TweenPosition>().PlayForward();
	}
}
