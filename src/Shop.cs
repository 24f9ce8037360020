/*
 * Shows or hides the player's saved weapon to match the Animator's Sword flag whenever Stark is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {
	public GameObject [] allweapons;
	public GameObject hero;
	private static bool i = true;
	private int weaponNo;

	// Use this for initialization
	void Start () {
		// Start looks up the object named Player, which replaces any hero set in the Inspector.
		hero = GameObject.Find ("Player");
		}
	
	// Update is called once per frame
	void Update () {
			}


	public void Stark()
	{
		weaponNo = PlayerPrefs.GetInt ("WeaponsNo");
		print ("the value of temp = " + weaponNo);
		// WeaponsNo is used directly as an index into playerWeapons, counting from 0.
		if (!hero.GetComponent<Animator>().GetBool("Sword")){
		
				hero.GetComponent<ActiveWeapon>().playerWeapons[weaponNo].SetActive(false);
		} else if (hero.GetComponent<Animator>().GetBool("Sword")){
		
			hero.GetComponent<ActiveWeapon>().playerWeapons[weaponNo].SetActive(true);
		}

}



}
