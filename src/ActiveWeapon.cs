using UnityEngine;

/// <summary>
/// The weapons a fighter carries: the player's hand weapons and shield, an enemy's bat.
/// </summary>
public class ActiveWeapon : MonoBehaviour {

	public GameObject[] playerWeapons;
	public GameObject bat;
	public GameObject shield;
	public bool isShieldActive;

	/// <summary>
	/// Draws or sheathes the weapon saved under "WeaponsNo", as Shop.Stark picks it.
	/// </summary>
	public void ChangePlayerWeaponState () {
		Animator anim = GetComponent<Animator>();
		anim.SetBool("Sword", !anim.GetBool("Sword"));
		playerWeapons[PlayerPrefs.GetInt("WeaponsNo")].SetActive(anim.GetBool("Sword"));
	}

	public void ChangeEnemyWeaponState () {
		GetComponent<Animator>().SetBool("Sword", true);
		bat.SetActive(true);
	}

	public void ShowShield () {
		shield.SetActive(true);
		GameObject.Find("UIManager").GetComponent<UIManager>().shieldBtn.SetActive(true);
	}
}
