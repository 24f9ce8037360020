/*
 * Shows the saved outfit on a menu character at start and keeps it in step with PlayerPrefs every
 * frame, so choices made in the menu appear at once. The GameObject's name picks the key: clothing
 * keys set a texture, while the hat and glasses keys pick one accessory to show.
 */
using UnityEngine;

public class Costume_for_menu : MonoBehaviour {
	public Texture[] costumes;
	public GameObject[] other_outifts;
	private int no_player;
	private int other;
		
	void Start()
	{
		if (gameObject.name == "Tops") {
			no_player = PlayerPrefs.GetInt ("Jackets");
		}
		if (gameObject.name == "Bottoms") {
			no_player = PlayerPrefs.GetInt ("Pants");
		}
		if (gameObject.name == "Shoes") {
			no_player = PlayerPrefs.GetInt ("shoes");
		}
		if (gameObject.name == "Body") {
			other = PlayerPrefs.GetInt ("hat");
		}
		if (gameObject.name == "Eyes") {
			other = PlayerPrefs.GetInt ("glasses");
		}

		if (no_player >0){	
			gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = costumes[no_player-1];	
		}
		// Only the entry at other - 1 is shown and all the rest are hidden, so glasses = 2 leaves
		// just other_outifts[1] active.
		if (other > 0) {
			for(int a=0; a<other_outifts.Length; a++){
				if(other - 1 == a){
					other_outifts[a].SetActive(true);
				}
				else{
					other_outifts[a].SetActive(false);
				}
			}
		}
	}
	void Update () {
		if (gameObject.name == "Tops") {
			no_player = PlayerPrefs.GetInt ("Jackets");
		}
		if (gameObject.name == "Bottoms") {
			no_player = PlayerPrefs.GetInt ("Pants");
		}
		if (gameObject.name == "Shoes") {
			no_player = PlayerPrefs.GetInt ("shoes");
		}
		if (gameObject.name == "Body") {
			// This logs the value from the previous frame, because it is printed before being read
			// again.
			print ("otherbody = " + other);
			other = PlayerPrefs.GetInt ("hat");
		}
		if (gameObject.name == "Eyes") {
			print ("otherglass = " +other);
			other = PlayerPrefs.GetInt ("glasses");
		}
		if (no_player > 0) {	

			gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = costumes[no_player-1];	

		}

		if (other > 0) {
			print ("what others are for ="+ other);
			for(int i = 0; i < other_outifts.Length; i++){
				if(other - 1 == i){
					other_outifts[i].SetActive(true);
				}
				else{
					other_outifts[i].SetActive(false);
				}
			}
		}
		else if (other== 0) {
				for(int i = 0; i < other_outifts.Length; i++){
				other_outifts[i].SetActive(false);
						}


			}

		}



}   
