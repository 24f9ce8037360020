/*
 * Relays on-screen button presses to the player's HeroCtrl, and to its Animator and ActiveWeapon
 * components. Button events call the paired Down/Up methods. Update keeps the attack button's
 * sprite in step with the animator's "Sword" flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroUIController : MonoBehaviour {

	public HeroCtrl Player;
	private BankGameManager BGM;


	[HideInInspector]public bool isInteracting = false;

	public GameObject attackBtn;
	bool isBatActive;
	public Sprite punchAttack;
	public Sprite batAttack;
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null when no object is named "Player", and the chained
		// GetComponent call then throws.
		Player = GameObject.Find("Player").GetComponent<HeroCtrl>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		// The sprite is chosen again every frame, so the button follows weapon changes made
		// anywhere.
		if(Player.GetComponent<Animator>().GetBool("Sword"))
			attackBtn.GetComponent<Image>().overrideSprite = batAttack;
		else
			attackBtn.GetComponent<Image>().overrideSprite = punchAttack;
	}


	public void AttackWeaponDown()
	{
		Player.AttackWeaponDown ();
	}

	public void AttackWeaponUp()
	{
		Player.AttackWeaponUp ();
	}

	public void Attack1Down()
	{
		Player.Attack1Down();
        // Root motion stays on only while the attack button is held. Attack1Up turns it off, so
        // the two calls must be paired.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().applyRootMotion = true;
    }

	public void Attack1Up()
	{
		Player.Attack1Up ();
		GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ().applyRootMotion = false;
	}
	public void JumpBtnPressed()
	{
		Player.JumpBtnPressed ();
	}

	public void JumpBtnUp()
	{
		Player.JumpBtnUp ();
	}

	public void SneakToggle()
	{
		Player.SneakToggle ();
	}
	public void sneakUp()
	{
		Player.sneakUp ();
	}

	public void InteractDown()
	{
		Player.InteractDown ();
		// This flag is true between InteractDown and InteractUp.
		isInteracting = true;
	}

	public void InteractUp()
	{
		Player.InteractUp ();
		isInteracting = false;
	}

	public void WeaponTogDown()
	{
		Player.WeaponTogDown ();
	}

	public void WeaponTogUp()
	{
		Player.WeaponTogUp ();
	}

	public void ShieldBtnDown()
	{
		// Blocking is set on both the Animator and ActiveWeapon, and ShieldBtnUp clears both.
		Player.gameObject.GetComponent<Animator> ().SetBool ("isBlocking", true);
		Player.gameObject.GetComponent<ActiveWeapon> ().isShieldActive = true;
	}

	public void ShieldBtnUp()
	{
		Player.gameObject.GetComponent<Animator> ().SetBool ("isBlocking", false);
		Player.gameObject.GetComponent<ActiveWeapon> ().isShieldActive = false;
		
	}

	public void ChangePlayerWeaponState()
	{
        Player.gameObject.GetComponent<ActiveWeapon> ().ChangePlayerWeaponState ();
	}
}
