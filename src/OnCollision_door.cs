/*
 * Shows warningPanel when the Player root enters the trigger while the static open flag is false.
 * Any entering collider starts the two-second hide timer.
 */
using UnityEngine;
using System.Collections;

public class OnCollision_door : MonoBehaviour {
	public GameObject warningPanel;
	public static bool open;

	// Use this for initialization
	void Start () {
		open=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider obj){
	
		if (obj.transform.root.name == "Player" && !open) {
			warningPanel.SetActive (true);
		} 
		StartCoroutine (wait_for_it ());
	}
	IEnumerator wait_for_it(){
		yield return new WaitForSeconds (2);
		warningPanel.SetActive (false);
			
	}
}
