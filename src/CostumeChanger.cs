/*
 * Applies the player's saved outfit to one character part every frame. The GameObject's name
 * decides which PlayerPrefs key is read: Tops, Bottoms and Shoes get a texture, while Body and
 * Eyes switch accessory objects.
 */
using UnityEngine;

public class CostumeChanger : MonoBehaviour {
	public Texture[] costumes;
	
	public GameObject[] other_outifts;
	private int no_player;

	private int other;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
	
	
	{
		if (gameObject.name == "Tops"){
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
		
		// Saved values count from 1, so Jackets = 3 selects costumes[2], and 0 leaves the texture
		// as it is.
		if (no_player > 0) { 
			gameObject.GetComponent<SkinnedMeshRenderer>().material.mainTexture = costumes[no_player-1];
		}
		
		if (other > 0){
			for(int i = 0; i < other_outifts.Length; i++){
				if(other - 1 ==  i){
					other_outifts[i].SetActive(true);
				}
				else{
					other_outifts[i].SetActive(false);
				}
				
			}
		}
	}
}
