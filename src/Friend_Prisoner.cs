using UnityEngine;

public class Friend_Prisoner : MonoBehaviour {
	private GeneratePrisoners GPrisoner;
	private int deathCount;
	public GameObject door;
	
	void Start () {
		GPrisoner = GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
		gameObject.GetComponent<Animator>().SetBool("Yelling",true);
		// The door starts fully frozen so it cannot be pushed open before every prisoner is down.
		door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		deathCount = GameObject.Find ("Player").GetComponent<HealthScript> ().count;
		// Resetting deathCount only clears the local copy, which is re-read next frame, so this
		// block runs every frame while the counts match.
		if (deathCount == GPrisoner.prisonersCount) {
			gameObject.GetComponent<Animator>().SetBool("Yelling",false);
			GameObject.Find ("prisoner").GetComponent<NavAgentMove> ().enabled = true;
			
			// The door is freed to swing open: it keeps its height and turns only about its hinge.
			door.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionY;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationX;
			door.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezeRotationZ;
			deathCount = 0;
		}
	}
}
