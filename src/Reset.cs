/*
 * Each frame shows hero[0] or hero[1] according to the ActivePlayer pref; other values leave both
 * unchanged. if_clicked resets hat and glasses to 0 and ActivePlayer to 1.
 */
using UnityEngine;

public class Reset : MonoBehaviour {
	public GameObject[] hero;
	int activePlayer;
	// Use this for initialization
	void Start () {
		activePlayer = 1;
	}
	
	// Update is called once per frame
	void Update () {
		activePlayer = PlayerPrefs.GetInt ("ActivePlayer");
		if (activePlayer == 0) {
			hero[0].SetActive(true);
			hero[1].SetActive(false);		
		} else if (activePlayer == 1) {
			hero[0].SetActive(false);
			hero[1].SetActive(true);		
		} 
	}
	public void if_clicked(){
		PlayerPrefs.SetInt ("hat",0);
		PlayerPrefs.SetInt ("glasses",0);
		PlayerPrefs.SetInt ("ActivePlayer" ,1);
		print ("reset is done");
	}
}
