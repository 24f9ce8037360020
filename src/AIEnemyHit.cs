using UnityEngine;

/// <summary>
/// An enemy's swing: at most one every attackCoolDown seconds while this is enabled.
/// </summary>
public class AIEnemyHit : MonoBehaviour {

	public float attackCoolDown = 3;
	public float swingTime = 0.5f;
	private float nextAttack;

	// Called every frame while the enemy stands at its target.
	public void Attack () {
		if (!enabled || Time.time < nextAttack)
			return;
		nextAttack = Time.time + attackCoolDown;
		GetComponent<Animator>().SetBool("Attack1", true);
		Invoke("EndSwing", swingTime);
	}

	void EndSwing () {
		GetComponent<Animator>().SetBool("Attack1", false);
	}
}
