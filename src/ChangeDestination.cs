/*
 * Steers a walking agent around a loop of sibling waypoints by resetting its NavAgentMove follow
 * target: Start aims it at sibling "1", and each trigger entry advances it one waypoint, wrapping
 * after "5".
 */
using UnityEngine;

public class ChangeDestination : MonoBehaviour
{
	public GameObject PrisonerWalking;
	// Use this for initialization
	void Start ()
	
	{
		PrisonerWalking.GetComponent<NavAgentMove>().FollowObject = gameObject.transform.parent.FindChild("1").gameObject;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{

		print("name!!"+col.transform.root.name);
		// Only colliders whose root object has this exact name advance the target.
		if(col.transform.root.name=="Prisoner123"){
			if (gameObject.name=="5"){
				PrisonerWalking.GetComponent<NavAgentMove>().FollowObject = gameObject.transform.parent.FindChild("1").gameObject;

			}
			else{
				// The waypoint name must parse as an integer, e.g. "3" selects sibling "4".
				PrisonerWalking.GetComponent<NavAgentMove>().FollowObject = gameObject.transform.parent.FindChild((int.Parse(gameObject.name)+1).ToString()).gameObject;
			}
			print("adasd jname"+PrisonerWalking.GetComponent<NavAgentMove>().FollowObject.name);
		
		}
	}
}
