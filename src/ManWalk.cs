using UnityEngine;


public class ManWalk : MonoBehaviour
{
	protected Animator animator;
	
	private float speed;

	private Rigidbody body;
	// Use this for initialization
	void Start ()
	{
	body = GetComponent<Rigidbody>();
		animator = GetComponent<Animator>();
			}
	void Update ()
	{

		if (animator)
		{
		
			// Assigns only when the constraints differ from FreezeRotation, which freezes all three
			// rotation axes.
			if(body.constraints!=RigidbodyConstraints.FreezeRotation){
			body.constraints = RigidbodyConstraints.FreezeRotation;
			}
			// The walk animation is driven every frame at a fixed speed of 1.
			animator.SetFloat("Speed", 1);
		

		}
	}
}
