/*
 * While NavAgentMove is off, switches to a random RandomIdle animator flag about every 10 seconds
 * of fixed time. Once NavAgentMove is on, it clears idles 1–4 and disables itself.
 */
using UnityEngine;

public class RandomIdleAnim : MonoBehaviour
{

	int lastIndex = 1;
	/// <summary>
	/// Starting at 5 makes the first switch come after about 5 seconds.
	/// </summary>
	float currentTime = 5;

	void Start ()
	{
		
	}

	void FixedUpdate()
	{
		if(!gameObject.GetComponent<NavAgentMove>().enabled)
		{
			if(currentTime <= 10)
			{
				currentTime += Time.fixedDeltaTime;
			}
			else
			{
				currentTime = 0;

				gameObject.GetComponent<Animator>().SetBool("RandomIdle" + lastIndex,false);

				// Integer Range excludes the top, giving 0–4, so "RandomIdle0" can be set.
				lastIndex = Random.Range(0,5);
				gameObject.GetComponent<Animator>().SetBool("RandomIdle" + lastIndex,true);
			}
		}
		else
		{
			gameObject.GetComponent<Animator>().SetBool("RandomIdle" + 1,false);
			gameObject.GetComponent<Animator>().SetBool("RandomIdle" + 2,false);
			gameObject.GetComponent<Animator>().SetBool("RandomIdle" + 3,false);
			gameObject.GetComponent<Animator>().SetBool("RandomIdle" + 4,false);
			this.enabled = false;
		}
	}
}
