/*
 * Handles shop purchases paid from the "currencyPref" balance in PlayerPrefs. A purchase sets a
 * stored pref, calls EnablePlayer and deducts the price. An unaffordable purchase shows the sorry
 * object briefly.
 */
using UnityEngine;
using System.Collections;

public class popUps : MonoBehaviour {

	public GameObject mainMenu;
	int balance;
	public GameObject sorry;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void healthClick()
	{
		balance = PlayerPrefs.GetInt ("currencyPref");

		// The check is strictly greater, so a balance of exactly 1500 is refused. A balance of
		// 2000 leaves 500.
		if (balance > 1500) 
		{
			
			PlayerPrefs.SetInt ("Health", 500);
			mainMenu.GetComponent<MainMenu> ().EnablePlayer ();
			PlayerPrefs.SetInt ("currencyPref", balance - 1500);
		} 
		else 
		{
			sorry.SetActive (true);
			StartCoroutine (wait_for_it ());
		}

	}

	public void comboClick()
	{
		balance = PlayerPrefs.GetInt ("currencyPref");

		if (balance > 1800) 
		{
			
			PlayerPrefs.SetInt ("NewCombo", 0);
			mainMenu.GetComponent<MainMenu> ().EnablePlayer ();
			PlayerPrefs.SetInt ("currencyPref", balance - 1800);
		} 
		else 
		{
			sorry.SetActive (true);
			StartCoroutine (wait_for_it ());
		}
	}
	public void Cancel()
	{
		mainMenu.GetComponent<MainMenu> ().EnablePlayer ();
	}
	/// <summary>
	/// Hides the sorry message two seconds after it was shown.
	/// </summary>
	IEnumerator wait_for_it()
	{
		yield return new WaitForSeconds (2);
		sorry.SetActive (false);
	}
}
