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
		
			// FreezeRotation equals all three axis flags combined, so this assigns only when a
			// rotation axis is still free.
			if(body.constraints!=(RigidbodyConstraints .FreezeRotationX|RigidbodyConstraints .FreezeRotationZ|RigidbodyConstraints .FreezeRotationY)){
			body.constraints = RigidbodyConstraints.FreezeRotation;
			}
			// The walk animation is driven every frame at a fixed speed of 1.
			animator.SetFloat("Speed", 1);
		

		}
	}
}
