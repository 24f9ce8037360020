/*
 * Spins a pickup that disappears on contact. A tagged Key opens the cell door, and anything else
 * adds coins to the saved balance. On level 1 the door also opens once enough prisoners have died.
 * The counters are static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnCollisionScript : MonoBehaviour {


	public GameObject door;
	public GameObject door2;
	private GeneratePrisoners GPrisoner;
	public Text text;
	public Text main_coin_value;
	public int currentBalance;
	public GameObject warden;
	public static int currencyInKill = 0;
	private static int collisionCount;
	private bool key;




	void Start () {
		key = false;
		GPrisoner = GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
		currentBalance = PlayerPrefs.GetInt ("currencyPref");
		if (gameObject.tag == "Key") {
			print ("its a key");
				}
		else{
			// The door starts frozen, and only the later change of constraints lets it swing.
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				}
	}


	void Update () {
		transform.Rotate (0,20 * Time.deltaTime, 0);
		try{

			// The door opens when deaths reach two more than the number of generated prisoners, so
			// 5 prisoners need 7 deaths.
			if(GPrisoner.levelNumber == 1 && GPrisoner.prisonersCount + 2 == HealthScript.prisonerDeathCount)
			{
				Destroy (door2);

			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionY;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationX;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationZ;
			
			}
		}

		catch (UnityException ex) { throw ex; }		
	}
	
	
		void OnCollisionEnter (Collision colObj)
		{
		collisionCount++;
		print ("Temp = " +collisionCount +"  Gprisoner = " + (GPrisoner.prisonersCount+2));

		// Destroy takes effect at the end of the frame, so the code below still runs.
		Destroy (gameObject);


			if (gameObject.tag == "Key") {
				print ("its a key");
				key = true;
				Destroy (door2);

					door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionY;
				door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationX;
				door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationZ;
				Destroy(gameObject);
			}
			else{
			currencyInKill+=12;
				set_coins();

					Destroy(gameObject);
					}
				
				}

		

	public void set_coins(){
		// This adds the running total rather than just 12: the first pickup adds 12 and the second
		// adds 24 more.
		currentBalance += currencyInKill;
		PlayerPrefs.SetInt ("currencyPref", currentBalance);
		text.text = currencyInKill.ToString();

		main_coin_value.text = currencyInKill.ToString();

	}

	}
