/*
 * Sets up a prison level. On load it picks which player model is shown, then reads the chosen
 * level and the static difficulty to decide which scene objects are on, how many enemies spawn and
 * where. Start places three anchor points, calls PrisonersPositions once to fix prisonersCount,
 * then launches one delayed coroutine per prisoner. Each coroutine re-runs PrisonersPositions for
 * a fresh random spot, instantiates a random prefab from policePrefabs, registers it on the
 * player's radar and tunes its AI. The first coroutine to finish its setup also spawns the police
 * group and, on level 8, wakes the Gangster; the isPoliceCreated flag limits that to one time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GeneratePrisoners : MonoBehaviour {

	public GameObject level3_prisoner;
	public GameObject Player;
	/// <summary>
	/// Two alternative player objects. Awake turns on index 0 or 1 from the ActivePlayer
	/// preference, and any other stored value leaves both as they are in the scene.
	/// </summary>
	public GameObject[] active_player;
	public GameObject lazers;
	/// <summary>
	/// Only entries 0 and 1 are used. They are switched on for level 1 and off for levels 2 to 8 on
	/// every difficulty.
	/// </summary>
	public GameObject[] inMates;
	public GameObject Warden;
	/// <summary>
	/// Scene guards switched per level: off for easy levels 2 to 6 and hard 7, and on for every
	/// level 8 and for easy and medium 7. Easy 1, medium 1 to 6 and hard 1 to 6 leave them
	/// untouched.
	/// </summary>
	public GameObject[] level7_guards;
	/// <summary>
	/// Pool of spawnable enemy prefabs. Each spawn picks one at random and stores it in prisoner,
	/// so prisoner's inspector value is always replaced in Start.
	/// </summary>
	public GameObject[] policePrefabs;
	/// <summary>
	/// prisoner is the reference prefab whose position and rotation seed the spawn points.
	/// policeMan is instantiated policeCount times. Gangster is a scene object whose attack
	/// cooldown is set on every spawn, so it must be assigned on every level.
	/// </summary>
	public  GameObject prisoner,policeMan,Gangster;
	/// <summary>
	/// Overwritten by PrisonersPositions for levels 1 to 8. For other level numbers the inspector
	/// value is kept, and it sizes both the spawn loop and the per-spawn array.
	/// </summary>
	public int prisonersCount;
	/// <summary>
	/// Read from the LevelSelected preference in Awake, defaulting to 1.
	/// </summary>
	public int levelNumber;
	private bool isPoliceAvail,prisonhasBat,hasShield;

	/// <summary>
	/// Needs at least three entries. Start moves entries 0 to 2 for levels 3 to 6 and copies them
	/// into ReferenceObject.
	/// </summary>
	public GameObject[] PrisonerPosition;
	private GameObject[] ReferenceObject;
	public bool CanDie=true;
	private GeneratePrisoners Gprisoners;
	public Texture[] texture;

	public RuntimeAnimatorController easyLevelAnimator;
	/// <summary>
	/// Static, so it is shared by all instances and keeps its value across scene loads. It drives
	/// the UI toggles in Awake, the level layout and the attack cooldowns.
	/// </summary>
	public static GameLevel currentGameLevel;

	public enum GameLevel{
		Easy,
		Medium,
		Hard
	}
	public Text PrisonerCountText;
	/// <summary>
	/// Number of police the first spawn creates when canCreatePolice is set. Comparing it with
	/// prisonersCount decides how prisoners are paired with police.
	/// </summary>
	private int policeCount;
	/// <summary>
	/// isPoliceCreated turns true at the end of the first spawn and blocks a second police group.
	/// The other three are per-level switches that decide police creation or are copied onto each
	/// spawned prisoner.
	/// </summary>
	private bool isPoliceCreated,canCreatePolice,canNavAgentMove,canAIEnemyHit;
	/// <summary>
	/// Spawn point drawn by the latest PrisonersPositions call and used by the next Instantiate.
	/// </summary>
	private Vector3 positionPrisoners;
	/// <summary>
	/// Random anchor from 0 to 2, redrawn on each PrisonersPositions call. Police placement uses
	/// whichever anchor the first spawn drew.
	/// </summary>
	private int anchorIndex;
	/// <summary>
	/// TempPolice holds the police group. prisoners is rebuilt with prisonersCount slots on every
	/// spawn, so it only ever holds the current call's prisoner.
	/// </summary>
	private GameObject[] TempPolice,prisoners;
	private int policeIndex;
	private GameObject police;
	private int count;
	void Awake() {
		// Time.timeScale is global and survives scene changes, so it is reset here to normal
		// speed.
		Time.timeScale = 1f;
		levelNumber = PlayerPrefs.GetInt ("LevelSelected", 1);
		// Easy hides the weapon button. On the other difficulties, levels 1 and 2 show the hint
		// panel instead.
		if (currentGameLevel == GameLevel.Easy) {
			GameObject.Find ("UIManager").GetComponent<UIManager> ().weaponBtn.SetActive (false);
		} else if (levelNumber == 1 || levelNumber == 2) {
			GameObject.Find ("UIManager").GetComponent<UIManager> ().hint.SetActive (true);
		}

		int activePlayer = PlayerPrefs.GetInt ("ActivePlayer");
		print ("what is it yellow or casual = " + activePlayer);
		if (activePlayer == 0) {
			active_player [0].SetActive (true);
			active_player [1].SetActive (false);
		} else if (activePlayer == 1) {
			print("Player2 active");
			active_player [0].SetActive (false);
			active_player [1].SetActive (true);
		}
		// GameObject.Find only returns active objects, so this lookup runs after the model switch
		// above.
		Player = GameObject.Find ("Player");
		CheckCurrentWeapons ();
	}
	void Start () {
		Player = GameObject.Find ("Player");
		// Levels 3 to 6 move the three anchors to fixed world points. Other levels keep the
		// anchors' scene positions.
		switch (levelNumber) {
		case 3:
			PrisonerPosition [0].transform.position = new Vector3 (185.4f, 2.8f, 247);
			PrisonerPosition [1].transform.position = new Vector3 (224.3f, 3.6f, 220.3f);
			PrisonerPosition [2].transform.position = new Vector3 (141.8f, 3.1f, 249.2f);
			break;
		case 4:
			PrisonerPosition [0].transform.position = new Vector3 (259.6f, 2.8f, 279.3f);
			PrisonerPosition [1].transform.position = new Vector3 (224.3f, 3.6f, 220.3f);
			PrisonerPosition [2].transform.position = new Vector3 (324, 3.1f, 247.7f);
			break;
		case 5:
			PrisonerPosition [0].transform.position = new Vector3 (405f, 2.8f, 287.7f);
			PrisonerPosition [1].transform.position = new Vector3 (404.9f, 3.6f, 223.9f);
			PrisonerPosition [2].transform.position = new Vector3 (405.2f, 3.1f, 240.9f);
			break;
		case 6:
			PrisonerPosition [0].transform.position = new Vector3 (401.6f, 2.8f, 247);
			PrisonerPosition [1].transform.position = new Vector3 (404.9f, 3.6f, 223.9f);
			PrisonerPosition [2].transform.position = new Vector3 (405.2f, 3.1f, 240.9f);
			break;
		}
		// Must be filled before PrisonersPositions runs, because levels 3 to 8 read
		// ReferenceObject[anchorIndex].
		ReferenceObject = new GameObject[3];
		ReferenceObject [0] = PrisonerPosition [0];
		ReferenceObject [1] = PrisonerPosition [1];
		ReferenceObject [2] = PrisonerPosition [2];

		// A prefab must be chosen before PrisonersPositions, which reads prisoner.transform for
		// the spawn height and, on levels 1 and 2, for the whole position.
		prisoner = policePrefabs [UnityEngine.Random.Range (0, policePrefabs.Length)];

		// Called here for its side effects on prisonersCount and the level flags, which the loop
		// and counter text below read. Each coroutine calls it again.
		PrisonersPositions ();  
		// The first prisoner spawns after 0.1 s. No other delay is shorter, so this call normally
		// reaches the police and Gangster setup first.
		StartCoroutine (GeneratePrisonersPrefab (0,0.1f));
	
		// The remaining prisoners get random delays of 0.1 to 15 s. With prisonersCount 6, five
		// more coroutines start at scattered times; a count of 1 starts none here.
		for (int i = 1; i < prisonersCount; i++) {
			StartCoroutine (GeneratePrisonersPrefab (i, UnityEngine.Random.Range (0.1f, 15f)));
		}

		// Shows kills over total, e.g. "0 / 6" on easy level 7 when the death count is 0.
		PrisonerCountText.text = HealthScript.prisonerDeathCount + " / " + prisonersCount;
	}

	/// <summary>
	/// Applies the layout for the current difficulty and level: it toggles scene objects, sets
	/// prisonersCount and the flags, and draws a random spawn point. Any flag a case does not
	/// assign keeps its previous value; fields start false.
	/// </summary>
	void PrisonersPositions(){
		// The int overload excludes the upper bound, so the result is 0, 1 or 2, matching the
		// three ReferenceObject entries.
		anchorIndex = UnityEngine.Random.Range (0, 3);
		if (currentGameLevel == GameLevel.Easy) {
			switch (levelNumber) {
			//easy 1st level
			case 1:
				inMates [0].SetActive (true);
				inMates [1].SetActive (true);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 1;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				// Level 1 spawns exactly at the chosen prefab's own position.
				positionPrisoners = prisoner.transform.position;
				prisonhasBat = true;
				break;
				//easy 2 
			case 2:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 4;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				// Level 2 jitters around the prefab: x falls within 1 unit below its own value and
				// z within 5 units below.
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, UnityEngine.Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
				break;
				//easy 3
			case 3:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (true);
				prisonersCount = 3;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				// Levels 3 and up draw inside a square beside the anchor, at the prefab's height.
				// With anchor 0 on level 3 at (185.4, 2.8, 247), x falls in 169.4..185.4 and z in
				// 247..263. The square is 16 units wide here, 20 on level 4 and 12 on levels 5 to
				// 8.
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 16f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 16f));
				break;
				//prisoners of level 4 easy
			case 4:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 6;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 20f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 20f));
				hasShield = false;
				break;
				//Prisoners of easy level 5
			case 5:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 2;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				// Makes the first spawn create police. Since policeCount 2 equals prisonersCount
				// 2, prisoner i follows police i.
				canCreatePolice = true;
				policeCount = 2;
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				hasShield = false;
				break;
				//Prisoners of easy level 6
			case 6:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 4;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				break;
				//Prisoners of easy level 7
			case 7:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (true);
				level3_prisoner.SetActive (false);
				prisonersCount = 6;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				// Five police for six prisoners selects the alternating pairing: even indices
				// follow police 0 and odd indices follow police 1, so police 2 to 4 get no
				// follower.
				policeCount = 5;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (true);
				}
				isPoliceAvail = true;
				prisonhasBat = false;
				hasShield = false;
				break;
				//Easy level 8
			case 8:
				// Level 8 does not touch Warden, so it keeps its scene state.
				lazers.SetActive (true);
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (true);
				}
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 1;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				// Cleared so no police group is made. On level 8 the spawn coroutine wakes the
				// Gangster instead.
				canCreatePolice = false;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				break;
			default:
				break;
			}
		} else if (currentGameLevel == GameLevel.Medium) {
			switch (levelNumber) {
			case 1:
				inMates [0].SetActive (true);
				inMates [1].SetActive (true);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 2;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				positionPrisoners = prisoner.transform.position;
				break;
			case 2:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 5;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, UnityEngine.Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
				break;
			case 3:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (true);
				prisonersCount = 6;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 16f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 16f));
				break;
			case 4:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 8;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 20f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 20f));
				hasShield = false;
				break;
			case 5:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 4;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				policeCount = 2;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				hasShield = false;
				break;
			case 6:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 6;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				// Four police for six prisoners also uses the alternating pairing, so only police
				// 0 and 1 are followed.
				policeCount = 4;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				prisonhasBat = false;
				hasShield = false;
				break;
			case 7:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (true);
				level3_prisoner.SetActive (false);
				prisonersCount = 6;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				// Six police and six prisoners: each prisoner follows the police with the same
				// index.
				policeCount = 6;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (true);
				}
				isPoliceAvail = true;
				prisonhasBat = false;
				hasShield = false;
				break;
			case 8:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				lazers.SetActive (true);
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (true);
				}
				prisonersCount = 2;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = false;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				break;
			default:
				break;
			}
		} else if (currentGameLevel == GameLevel.Hard) {
			switch (levelNumber) {
			case 1:
				inMates [0].SetActive (true);
				inMates [1].SetActive (true);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 3;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				positionPrisoners = prisoner.transform.position;
				hasShield = false;
				break;
			case 2:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 3;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (prisoner.transform.position.x, prisoner.transform.position.x - 1), prisoner.transform.position.y, UnityEngine.Random.Range (prisoner.transform.position.z, prisoner.transform.position.z - 5));
				hasShield = false;
				break;
			case 3:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (true);
				prisonersCount = 7;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 16f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 16f));
				hasShield = false;
				break;
			case 4:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 12;
				canNavAgentMove = false;
				canAIEnemyHit = true;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 20f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 20f));
				hasShield = false;
				break;
				//Hard level 5
			case 5:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 6;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				policeCount = 2;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				hasShield = false;
				break;
			case 6:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (false);
				level3_prisoner.SetActive (false);
				prisonersCount = 8;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				policeCount = 8;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				prisonhasBat = true;
				hasShield = false;
				break;
			//hard level 7
			case 7:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				Warden.SetActive (true);
				level3_prisoner.SetActive (false);
				prisonersCount = 10;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = true;
				policeCount = 10;
				// Unlike easy and medium level 7, hard level 7 switches the guards off.
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (false);
				}
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				isPoliceAvail = true;
				prisonhasBat = true;
				hasShield = false;
				break;
			case 8:
				inMates [0].SetActive (false);
				inMates [1].SetActive (false);
				lazers.SetActive (true);
				for (int i = 0; i < level7_guards.Length; i++) {
					level7_guards [i].SetActive (true);
				}
				prisonersCount = 5;
				canNavAgentMove = true;
				canAIEnemyHit = true;
				canCreatePolice = false;
				positionPrisoners = new Vector3 (UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.x, ReferenceObject [anchorIndex].transform.position.x - 12f), prisoner.transform.position.y, UnityEngine.Random.Range (ReferenceObject [anchorIndex].transform.position.z, ReferenceObject [anchorIndex].transform.position.z + 12f));
				hasShield = false;
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Spawns one prisoner after the given delay. PrefabIndex must be below the prisonersCount set
	/// by the layout call inside, since it indexes the fresh prisoners array and, when the counts
	/// are equal, TempPolice.
	/// </summary>
	IEnumerator GeneratePrisonersPrefab (int PrefabIndex, float time) {

		yield return new WaitForSeconds (time);
		// The buzzer is restarted only when it is silent, so overlapping spawns do not cut it off.
		if (!GameObject.Find ("Audios").transform.FindChild ("Buzzer").GetComponent<AudioSource> ().isPlaying) {
			GameObject.Find ("Audios").transform.FindChild ("Buzzer").GetComponent<AudioSource> ().Play ();
		}
		// A new random prefab is chosen each time, so spawns in one level can differ in model. The
		// layout call after it measures from this prefab.
		prisoner = policePrefabs [UnityEngine.Random.Range (0, policePrefabs.Length)];

		PrisonersPositions ();

		if (hasShield) {
			Player.GetComponent<ActiveWeapon> ().ShowShield ();
		}
		// The int overload gives 2, 3, 4 or 5. The value is assigned to the agent at the end.
		float prisonerSpeed = UnityEngine.Random.Range (2, 6);
		prisoners = new GameObject[prisonersCount];
		//generating prisoners
		//instiate prisoner at earlier declared random positions
		GameObject prefab = Instantiate (prisoner, positionPrisoners, prisoner.transform.rotation) as GameObject;
		Player.GetComponent<Radar> ().createRadarObjects (prefab);	
		prisoners [PrefabIndex] = prefab;
		// Only the first coroutine to reach this sees isPoliceCreated false. The flag is set
		// further down, after the level-8 check that also depends on it.
		if(!isPoliceCreated && canCreatePolice){
			TempPolice = new GameObject[policeCount];
			for (int i = 0; i < policeCount; i++) {
				// Police spawn in a 22-unit square on the other side of the anchor from the
				// prisoners: x from anchor.x to anchor.x+22 and z from anchor.z-22 to anchor.z, at
				// the prefab's height.
				GameObject police = Instantiate (policeMan,new Vector3(UnityEngine.Random.Range(ReferenceObject[anchorIndex].transform.position.x, ReferenceObject[anchorIndex].transform.position.x + 22f)
					, prisoner.transform.position.y,
					UnityEngine.Random.Range
					(ReferenceObject[anchorIndex].transform.position.z,
						ReferenceObject[anchorIndex].transform.position.z - 22f)
					), 
					prisoner.transform.rotation) as GameObject;
				TempPolice [i] = police;
				police.SetActive (true);
				// On each police copy, two child objects, the camera script and the controller are
				// switched off.
				police.transform.GetChild (0).gameObject.SetActive (false);
				police.transform.GetChild (1).gameObject.SetActive (false);
				police.GetComponent<HeroCamera> ().enabled = false;
				police.GetComponent<HeroCtrl> ().enabled = false;

			}
		}
		// Pairing rule: equal counts give prisoner i police i. More than one police gives even
		// indices police 0 and odd indices police 1. Otherwise every stored prisoner follows
		// police 0. Prisoners whose NavAgentMove is disabled still get a target.
		if (canCreatePolice && policeCount == prisonersCount) {
			print ("EQUAL");
			prisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [PrefabIndex];
		}
		else if (canCreatePolice && policeCount>1) {			
			print ("GREATER");

			if (isPoliceAvail) {
				if (PrefabIndex%2==0) {
					prisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [0];
				} else
					prisoners [PrefabIndex].GetComponent<NavAgentMove> ().FollowObject = TempPolice [1];

			}
		}else if (canCreatePolice) {
			print ("OTHER");
			if (isPoliceAvail) {
				// The array was just recreated, so only this call's prisoner is non-null, and the
				// null check skips the empty slots.
				foreach (GameObject item in prisoners) {
					if (item != null) {
						item.GetComponent<NavAgentMove> ().FollowObject = TempPolice [0];
					}
				}

			}
		}

		// Levels 1 to 4 enable the idle animation component on every difficulty.
		if (levelNumber == 1 || levelNumber == 2 || levelNumber == 3 || levelNumber == 4) {
			prefab.GetComponent<RandomIdleAnim> ().enabled = true;
		}

		// Only the first level-8 spawn runs this, so the Gangster is added to the radar once.
		if (levelNumber == 8 && !isPoliceCreated) {
			// Gangster is a scene object, so it is registered and enabled rather than
			// instantiated, and its agent speed is set to 6.
			Player.GetComponent<Radar> ().createRadarObjects (Gangster);			//creating radar object through scripting
			Gangster.SetActive (true);
			Gangster.GetComponent<NavMeshAgent> ().speed = 6;
		}
		// Set after the police and level-8 blocks, so both see false only on the first spawn.
		isPoliceCreated = true;
	
		prefab.SetActive (true);
		// Components follow the level flags; for example, levels 3 and 4 disable NavAgentMove on
		// every difficulty.
		prefab.GetComponent<NavAgentMove> ().enabled = canNavAgentMove;
		prefab.GetComponent<AIEnemyHit> ().enabled = canAIEnemyHit;
		// Cooldowns shrink with difficulty: prisoners get 3, 2.5 and 2, and the Gangster gets 3, 2
		// and 1.5, for easy, medium and hard.
		switch (currentGameLevel) {
		case GameLevel.Easy:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 3;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 3;

			break;
		case GameLevel.Medium:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2.5f;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 2f;
			break;
		case GameLevel.Hard:
			
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 1.5f;
			break;
		default:
			prefab.GetComponent<AIEnemyHit> ().attackCoolDown = 2;
			Gangster.GetComponent<AIEnemyHit> ().attackCoolDown = 3;
			break;
		}
		prefab.GetComponent<NavMeshAgent> ().speed = prisonerSpeed;
		// prisonhasBat is written only by some levels. The others inherit its last value, which is
		// false by default.
		if (prisonhasBat) {
			prefab.GetComponent<ActiveWeapon> ().ChangeEnemyWeaponState ();
		}
	}
	void CheckCurrentWeapons(){
		switch (currentGameLevel) {
		case GameLevel.Easy:
			break;
		case GameLevel.Medium:
			break;
		case GameLevel.Hard:
			break;
		default:
			break;
		}
	}
	void NumbersOfPrisoners(){
		prisonersCount = 1;

	}
	void Update () {
	}

}
