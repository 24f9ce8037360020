using UnityEngine;

/// <summary>
/// The hero's controls: each on-screen button sets its flag on the hero's Animator while held.
/// </summary>
public class HeroCtrl : MonoBehaviour {

	private Animator anim;

	void Awake () {
		anim = GetComponent<Animator>();
	}

	public void Attack1Down () {
		anim.SetBool("Attack1", true);
		// The combo is bought for one level in the level popup, which saves "NewCombo" as 0; a
		// level started with nothing saved has not bought it.
		if (PlayerPrefs.GetInt("NewCombo", 1) == 0)
			anim.SetBool("NewCombo", true);
	}

	public void Attack1Up () {
		anim.SetBool("Attack1", false);
		anim.SetBool("NewCombo", false);
	}

	public void AttackWeaponDown () {
		anim.SetBool("Sword", true);
		anim.SetBool("Attack1", true);
	}

	public void AttackWeaponUp () {
		anim.SetBool("Attack1", false);
	}

	public void JumpBtnPressed () {
		anim.SetBool("Jump", true);
	}

	public void JumpBtnUp () {
		anim.SetBool("Jump", false);
	}

	public void SneakToggle () {
		anim.SetBool("Sneak", true);
	}

	public void sneakUp () {
		anim.SetBool("Sneak", false);
	}

	public void InteractDown () {
		anim.SetBool("Interact", true);
	}

	public void InteractUp () {
		anim.SetBool("Interact", false);
	}

	public void WeaponTogDown () {
		anim.SetBool("WeaponTog", true);
		GetComponent<ActiveWeapon>().ChangePlayerWeaponState();
	}

	public void WeaponTogUp () {
		anim.SetBool("WeaponTog", false);
	}
}
