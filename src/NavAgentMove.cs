/*
 * Drives a NavMeshAgent toward FollowObject each frame. When the agent has stopped within its
 * stopping distance, the object faces the target flat, stops walking and calls AIEnemyHit.Attack;
 * otherwise it plays the walk. Start targets the Player on levels 5, 7 and 8 only for the listed
 * character names, and on every other level for all objects. A target named Gangster is swapped
 * for the Player on arrival, and this object retags itself Prisoner.
 */
using UnityEngine;

public class NavAgentMove : MonoBehaviour
{
	private NavMeshAgent agent;
	public GameObject FollowObject;

	public bool police;

	private Animator anim;
	private AIEnemyHit AIEnemH;
	private GeneratePrisoners Gprisoner;

	public GameObject[] Wheels;

	void Start()
	{
		Gprisoner = GameObject.Find("generatePrisons").GetComponent<GeneratePrisoners>();
		if (gameObject.name == "Warden" || gameObject.name == "Gangster" || gameObject.name == "Prisoner1" || gameObject.name == "Prisoner2" || gameObject.name == "Prisoner3" || gameObject.name == "Prisoner4" || gameObject.name == "Prisoner5" || gameObject.name == "Prisoner6") {
				
			// On levels 5, 7 and 8, other objects keep whatever FollowObject was assigned.
			if(Gprisoner.levelNumber == 7 || Gprisoner.levelNumber == 8 || Gprisoner.levelNumber == 5) {
					FollowObject = GameObject.Find("Player");
			}
		}
			if (Gprisoner.levelNumber != 7 && Gprisoner.levelNumber != 8 && Gprisoner.levelNumber != 5) {
				FollowObject = GameObject.Find ("Player");
			}
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
		AIEnemH = GetComponent<AIEnemyHit>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!police)
		{
			if(FollowObject)
				agent.SetDestination(FollowObject.transform.position);

			if(FollowObject)
			{
				// Zero velocity within stoppingDistance counts as arrived.
				if(agent.velocity.magnitude <= 0 && Vector3.Distance(FollowObject.transform.position,this.gameObject.transform.position) <= agent.stoppingDistance)
				{
					if(FollowObject)
					{
						this.transform.LookAt(FollowObject.transform);
						// Keeps only the yaw so the body does not tilt toward a taller or shorter
						// target.
						this.transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
					}

					if (FollowObject.name == "Gangster") {
						print ("IT IS GANGSTER");
						FollowObject = GameObject.FindWithTag ("Player");
							// Retagging as Prisoner makes WeaponHit and HealthScript treat this
							// object as a prisoner.
							gameObject.tag = "Prisoner";
					}
					anim.SetBool("Walking",false);
					anim.SetFloat("AxisY",0);
					AIEnemH.Attack();
				}
				else
				{
					anim.SetBool("Walking",true);
					anim.SetFloat("AxisY",1);
				}
			}
		}
		else
		{
			if(FollowObject)
				agent.SetDestination(FollowObject.transform.position);
		}
		
		// Runs whether or not police is set, so police also stop, face the target and attack on
		// arrival.
		if(FollowObject)
		{
			if(agent.velocity.magnitude <= 0 && Vector3.Distance(FollowObject.transform.position,this.gameObject.transform.position) <= agent.stoppingDistance)
			{
				if(FollowObject)
				{
					this.transform.LookAt(FollowObject.transform);
					this.transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
				}
				// Snaps the height to 0 on arrival.
				gameObject.transform.position = new Vector3(transform.position.x,0,transform.position.z);
				if (FollowObject.name == "Gangster") {
					print ("IT IS GANGSTER");
					FollowObject = GameObject.FindWithTag ("Player");
						gameObject.tag = "Prisoner";
				}
				anim.SetBool("Walking",false);
				anim.SetFloat("AxisY",0);
				AIEnemH.Attack();
			}
			else
			{
				anim.SetBool("Walking",true);
				anim.SetFloat("AxisY",1);
			}
		}
	}
}
