/*
 * Copies the Animator's Attack1 flag into isHitting every frame for WeaponHit.
 */
using UnityEngine;

public class IsHittingScript : MonoBehaviour 
{
	public bool isHitting;
	void Update () 
	{
		if(GetComponent<Animator>().GetBool("Attack1"))
		{
			isHitting = true;		
		}
		else
		{
			isHitting = false;
		}
	}
}
