/*
 * Moves a guard or floating coin back and forth around its starting point along a sine wave, and
 * pauses at each end. Update moves it while walking. Near an end, Update stops it and starts one
 * coroutine, which idles five seconds, turns it and lets Update resume.
 */
using UnityEngine;
using System.Collections;

public class Rifle_police : MonoBehaviour {
	public float delta = 1.5f; 
	public float speed = 2.0f;
	public int rotation_y;

	private Vector3 startPos;
	private bool walking = true;
	private bool waiting;
	public  bool For_coins;
	public bool horizontal;
	private int endsReached;
	private float currentZ;
	private float currentX;

	private int z = 1;
	private int x = 1;
	private Animator police;
	
	void Start () {

		startPos = transform.position;
		police = gameObject.GetComponent<Animator>();
		police.SetBool("IsWalking", true);
	}
	
	
	void Update () {
		// The position is rebuilt from startPos each frame, with an offset of delta *
		// sin(Time.time * speed) along x, y or z, so it never drifts.
		Vector3 pos = startPos;
		if (walking) {
			police.SetBool("IsIdle", false);
			police.SetBool ("IsWalking", true);
			currentZ = gameObject.transform.position.z;
			currentX = gameObject.transform.position.x;
			if(horizontal) 
			{
				pos.x += delta * Mathf.Sin (Time.time * speed);
				
				// currentX holds last frame's position, so this comparison gives the direction of
				// travel, and the guard turns to face it.
				if(currentX < pos.x){
					transform.rotation = Quaternion.Euler (new Vector3(0,84.66156f,0));
				}
				else if(currentX > pos.x){
					transform.rotation = Quaternion.Euler (new Vector3(0,-94.92343f,0));
				}


				// An end counts once the offset is within 0.1 of delta, so with delta 1.5 it must
				// pass ±1.4.
				if(delta * Mathf.Sin (Time.time * speed) < - (delta-0.1f)){
					walking = false;

					endsReached++;
				}
				else if (delta * Mathf.Sin (Time.time * speed) > delta-0.1f){
					walking = false;

					endsReached++;
				}

			}

			else if(For_coins) 
			{
				pos.y += delta * Mathf.Sin (Time.time * speed);
				
				
				if(delta * Mathf.Sin (Time.time * speed) < - (delta-0.1f)){
					walking = false;

					endsReached++;
				}
				else if (delta * Mathf.Sin (Time.time * speed) > delta-0.1f){
					walking = false;

					endsReached++;
				}
				
			}

else
			if(!For_coins&& !horizontal)
			{
			pos.z += delta * Mathf.Sin (Time.time * speed);

			if(currentZ < pos.z){
					transform.rotation = Quaternion.Euler (new Vector3(0,-8.481415f,0));
				}
				else if(currentZ > pos.z){
					transform.rotation = Quaternion.Euler (new Vector3(0,173,0));
				}
				
				
				if(delta * Mathf.Sin (Time.time * speed) > delta-0.1f){
					walking = false;

					endsReached++;
				}
				else if (delta * Mathf.Sin (Time.time * speed) < - (delta-0.1f)){
					walking = false;

					endsReached++;
				}
		}			

			
			transform.position = pos;
		}
		else if(!waiting)
			StartCoroutine(wait_for_it());

		
	}
	
	
	IEnumerator wait_for_it()
	{
		// One rest at a time: Update starts no other while this one waits.
		waiting = true;
		 // Each stop adds 1 and this resets it, so every rest turns the object 180 degrees. On the
		 // x and z paths, the next step sets the heading again.
		 if (endsReached==1) {
						gameObject.transform.Rotate (0, 180, 0);
						endsReached = 0;

		}
		police.SetBool("IsWalking",false);
		police.SetBool("IsIdle" , true);
		yield return new WaitForSeconds (5);
		walking = true;
		waiting = false;


	}
	
}
