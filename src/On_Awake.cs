using UnityEngine;
using UnityEngine.UI;
public class On_Awake : MonoBehaviour {
	public Text text;
	public GameObject play;
	public GameObject more;
	public GameObject rate;

	// Use this for initialization
	void Start () {
		play.SetActive(true);
		more.SetActive(true);
		rate.SetActive(true);


	}
	
	// Update is called once per frame
	void Update () {

		// Re-read every frame so coin changes made elsewhere show at once. A missing key shows 0.
		for_main_coins();
	}
	public void for_main_coins(){
		text.text = PlayerPrefs.GetInt ("currencyPref").ToString (string.Empty);
	}
}
