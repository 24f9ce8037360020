using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger for one sneak spot. A spot named "1" to "6" selects Prisoner and positions index name -
/// 1, e.g. "3" gives 2. value_for_sneak is static, so every instance shares the last spot entered.
/// </summary>
public class Sneak_attack : MonoBehaviour {

	public GameObject button;			// On Screen Button (UI button)
	public GameObject hero;				// The hero who has to go behind the target
	public GameObject[] Prisoner;		// The Prisoner is the target GameObject
	public GameObject[] positions;		// The Position from where the hero is to sneak
	static int value_for_sneak;			// The index value of the Prisoners
	public GameObject Child;			// The boundary between the dove and the attack position
	public bool Horizontal;				// Horizontal or vertical position to attack (this depends in the position of the target)

	// Use this for initialization
	void Start () {
		hero = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider obj)
	{
		// Only the player entering sets the spot. Names outside "1" to "6" leave the previous
		// value in place.
		if(obj.tag != "Player")
			return;
		if(gameObject.name == "1")
		{
			value_for_sneak = 1;
		}
		else if(gameObject.name == "2")
		{
			value_for_sneak = 2;
		}
		else if(gameObject.name == "3")
		{
			value_for_sneak = 3;
		}
		else if(gameObject.name == "4")
		{
			value_for_sneak = 4;
		}
		else if(gameObject.name == "5")
		{
			value_for_sneak = 5;
		}
		else if(gameObject.name == "6")
		{
			value_for_sneak = 6;
		}
		print("this is the player "+value_for_sneak);

		button.SetActive(true);
	}

	void OnTriggerExit(Collider obj) {
		// Any collider leaving clears fromBehind, not only the player.
		hero.GetComponent<Animator>().SetBool("fromBehind",false);
		if(obj.tag == "Player")
		{
			button.SetActive(false);
		}
		
	}
	
	public void clicked()
	{
		print("player when clicked " + value_for_sneak);
		// This needs a named trigger to have fired first. The static starts at 0, which would give
		// index -1.
		if_clicked1(value_for_sneak - 1);
	}
	/// <summary>
	/// Prisoner and positions must line up by index, with one entry per spot name used.
	/// </summary>
	public void if_clicked1(int index)						
	{	// Once the attack button is enabled, the sneak attack now happens

		//**transform the player 
		hero.transform.position = positions[index].transform.position;	// Place the Player infront of the position
		hero.transform.rotation = Prisoner[index].transform.rotation;	// Face the hero in a direction where the target/prisoner would be
		hero.GetComponent<Animator>().SetBool("fromBehind",true);		// The Animation for the Player (from behind)
		Prisoner[index].GetComponent<Rifle_police>().enabled = false;	// The gunShooting of the Prisoner is disabled
		hero.GetComponent<Animator>().SetBool("Sword",false);			// The Swordshaking of hte Player is disabled (The Sword is in a scab by default)

		//**Prisoner Changes
		Prisoner[index].GetComponent<Animator>().SetBool("IsWalking",false);		// Turns on the walking false
		Prisoner[index].GetComponent<Animator>().SetBool("IsIdle",false);		// Sset the idle behavior false
		Prisoner[index].GetComponent<Animator>().SetBool("IsChoking",true); 		// Set the choking true that is another animation made from the system
		Prisoner[index].GetComponent<Rifle_police>().enabled = false; 			// Stops the rildepolice script

		StartCoroutine(wait_for_it(index));			// sets all the start and end time of the animation and tranition.
	}
	/// <summary>
	/// Timeline: choking for 2 s, then dead. The hero leaves the fromBehind pose 1 s later, and the
	/// prisoner is deactivated 3 s after that, 6 s in all on scaled time.
	/// </summary>
	IEnumerator wait_for_it(int index)				// sets all the start and end time of the animation and tranition.
	{
		yield return new WaitForSeconds(2);
		Prisoner[index].GetComponent<Animator>().SetBool("IsChoking",false);
		Prisoner[index].GetComponent<Animator>().SetBool("IsDead",true);
		yield return new WaitForSeconds(1);
		hero.GetComponent<Animator>().SetBool("fromBehind",false);
		yield return new WaitForSeconds(3);
		Prisoner[index].SetActive(false);
	}
}
