/*
 * Handles this character touching a Player-tagged object: on GameManager levels 1 to 3 it boards
 * the car, otherwise it destroys itself.
 */
using UnityEngine;

public class ManCollision : MonoBehaviour
{
	GameManager GM;


	void Start()
	{
		GM = GameObject.Find ("GameManager").GetComponent <GameManager>();

	}
	/// <summary>
	/// Set from outside this class; while false, every collision is ignored apart from logging the
	/// tag.
	/// </summary>
	public bool  canCollide;
	void Update()
	{

	}
	void OnCollisionEnter(Collision ColObj)
	{
		print (ColObj.gameObject .tag);
		if(canCollide){
		if(ColObj.gameObject .tag=="Player")
		{
			if(GM.CurrentLevelNum==1||GM.CurrentLevelNum==2 ||GM.CurrentLevelNum==3){
			gameObject .GetComponent <Animator>().SetFloat ("Speed", 0);
			gameObject .GetComponent <Animator>().SetBool ("EnterCar", true);
			rigidbody .useGravity =false;
			GetComponent <CapsuleCollider>().enabled =false;
			
			// Finds the child named car2 under the struck object's parent, then enables and plays
			// its animator.
			ColObj.transform.parent.FindChild ("car2").GetComponent <Animator>().enabled =true;				
			ColObj.transform.parent.FindChild ("car2").GetComponent <Animator>().Play (0);	
			
			}
			else{
				Destroy(gameObject);
			}
			
		}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		
	}

}
