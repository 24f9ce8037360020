/*
 * Handles weapon contacts for whoever holds it, with damage set by the root's tag and hasBat:
 * prisoners deal 10 or 20, the player 30 or 40. Contacts with the holder itself or a same-tagged
 * root are ignored. A Player target is hurt when its shield is off and the holder is mid-attack. A
 * Prisoner target is hurt, set to chase a player attacker and shown hit effects. Other animated
 * objects only get the hit animation, plus the police hook if they have one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponHit : MonoBehaviour 
{
	private AIEnemyHit parentHit;
	public bool hasBat;
	/// <summary>
	/// Stays 0 when the root is tagged neither Prisoner nor Player.
	/// </summary>
	private float healthDecValue;

	private GameObject _particleList;
	public GameObject[] particlesList;
	
	// Use this for initialization
	void Start () 
	{
		_particleList = GameObject.Find("ParticleList");
		if(gameObject.transform.root.tag == "Prisoner")
		{
			parentHit = GetComponentInParent<AIEnemyHit>();
			if(hasBat)
			{
				healthDecValue = 20;
			}
			else
			{
				healthDecValue = 10;
			}
		}
		else if(gameObject.transform.root.tag == "Player")
		{
			if(hasBat)
			{
				healthDecValue = 40;
			}
			else
			{
				healthDecValue = 30;
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnTriggerEnter(Collider CollisionObject)
	{
		if(CollisionObject.gameObject != gameObject.transform.root.gameObject && gameObject.transform.root.tag != CollisionObject.transform.root.tag)
		{
			if(CollisionObject.gameObject.tag == "Player")
			{
				if(!CollisionObject.gameObject.GetComponent<ActiveWeapon>().isShieldActive)
				{
					print(CollisionObject.name + healthDecValue);

					if(gameObject.transform.root.GetComponent<IsHittingScript>().isHitting)
					{
						if(!CollisionObject.GetComponent<HealthScript>().isDead)
						{
							CollisionObject.gameObject.GetComponent<HealthScript>().DecreaseHealth(healthDecValue);
						}
					}
				}
			}
			else if(CollisionObject.gameObject.tag == "Prisoner")
			{
				
				print(CollisionObject.name + healthDecValue);

				if(gameObject.transform.root.GetComponent<Animator>().GetBool("NewCombo") || gameObject.transform.root.GetComponent<Animator>().GetBool("Attack1"))
				{
					// Lets NewCombo count as a hit; IsHittingScript rewrites the flag from Attack1
					// on its next Update.
					gameObject.transform.root.GetComponent<IsHittingScript>().isHitting = true;
				}
				
				if(gameObject.transform.root.GetComponent<IsHittingScript>().isHitting)
				{
					if(!CollisionObject.GetComponent<HealthScript>().isDead)
					{
						if(CollisionObject.GetComponent<NavAgentMove>() && gameObject.transform.root.tag == "Player")
						{
							// A prisoner struck by the player turns to chase the player.
							CollisionObject.GetComponent<NavAgentMove>().FollowObject = gameObject.transform.root.gameObject;
						}
						CollisionObject.gameObject.GetComponent<HealthScript>().DecreaseHealth(healthDecValue);
					}
					// Effects play even when the target is already dead.
					GettingHitEffect(CollisionObject);
				}
			}
			else if(CollisionObject.GetComponent<Animator>())
			{
				if(CollisionObject.GetComponent<PolicePrefatHit>())
				{
					CollisionObject.GetComponent<PolicePrefatHit>().StartHit(gameObject.transform.root.gameObject);
				}
				CollisionObject.GetComponent<Animator>().SetBool("GettingHit",true);
				StartCoroutine(StopHit(CollisionObject.gameObject));
			}
		}
	}
	
	IEnumerator StopHit(GameObject GO)
	{
		yield return new WaitForSeconds(0.7f);
	}
	
	void GettingHitEffect(Collider col)
	{
		Vector3 spreadPosition = new Vector3(col.transform.position.x, col.transform.position.y + 3.0f, col.transform.position.z);

		// Random.Range(0,9) picks index 0–8, so particlesList needs at least 9 entries; soundList
		// likewise needs 3.
		GameObject hitEffect = _particleList.GetComponent<AssignPArticleList>().particlesList[Random.Range(0,9)].gameObject;
		GameObject bloodEffect = _particleList.GetComponent<AssignPArticleList>().bloodParticle;
		GameObject hitCopy = Instantiate (hitEffect, spreadPosition, col.transform.rotation) as GameObject;
		GameObject bloodCopy = Instantiate (bloodEffect, spreadPosition, col.transform.rotation) as GameObject;
		_particleList.GetComponent<AssignPArticleList>().HitSound.clip = _particleList.GetComponent<AssignPArticleList>().soundList [Random.Range (0,3)];
		_particleList.GetComponent<AssignPArticleList>().HitSound.Play();
		// Both effect clones are removed after 3 seconds.
		Destroy(hitCopy,3f);
		Destroy(bloodCopy,3f);
	}
}
