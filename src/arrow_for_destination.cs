/*
 * Each frame, keeps this object 2 units right of and 1 unit above the player, and turns it toward
 * the current level's object.
 */
using UnityEngine;

public class arrow_for_destination : MonoBehaviour {
	public GameObject[] level;
	public GameObject hero;
	int deathCount;
	GeneratePrisoners Gprisoners;
	// Use this for initialization
	void Start () {
		hero = GameObject.Find ("Player");
		Gprisoners = GameObject.Find ("generatePrisons").GetComponent<GeneratePrisoners> ();
	}
	
	// Update is called once per frame
	void Update () {

		this.gameObject.transform.position = new Vector3(hero.transform.position.x + 2.0f, hero.transform.position.y + 1.0f, hero.transform.position.z);

		// levelNumber counts from 1, so level 1 reads level[0]. It must stay within 1 to
		// level.Length.
		this.gameObject.transform.LookAt (level[Gprisoners.levelNumber-1].transform);
		
	}
}
