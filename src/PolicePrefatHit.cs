using UnityEngine;

public class PolicePrefatHit : MonoBehaviour 
{
	private GameObject FollowObject;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Anything but the player that hits a police object becomes its chase target.
	/// </summary>
	public void StartHit(GameObject followObj)
	{
		if(followObj.tag != "Player")
		{
			GetComponent<NavAgentMove>().FollowObject = followObj;
			GetComponent<NavAgentMove>().enabled = true;
		}
	}
}
