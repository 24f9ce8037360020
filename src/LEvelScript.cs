using UnityEngine;

public class LEvelScript : MonoBehaviour {

	public GameObject Player,weapon;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Sets the sword pose and calls Stark on the weapon's Shop, then starts the attack two seconds
	/// later.
	/// </summary>
	public void hitBtnClick(){
		Player.GetComponent<Animator>().SetBool("Sword",true);
		weapon.GetComponent<Shop>().Stark();
		// Attack is invoked by name, so renaming the method breaks this without an error.
		Invoke("Attack",2f);
	}
	void Attack(){
		Player.GetComponent<Animator>().SetBool("Attack1",true);
	}
	void AnimFalse(){
		
	}
}
