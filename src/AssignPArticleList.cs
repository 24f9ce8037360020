using UnityEngine;

/// <summary>
/// The hit effects and sounds that WeaponHit picks from.
/// </summary>
public class AssignPArticleList : MonoBehaviour {

	public ParticleEmitter[] particlesList;
	public GameObject bloodParticle;
	public AudioSource HitSound;
	public AudioClip[] soundList;
}
