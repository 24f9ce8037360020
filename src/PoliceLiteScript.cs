/*
 * Flashes two groups of lights without end: after 0.5 seconds it starts a four-toggle burst on the
 * first two lights, after another 0.5 seconds on the rest, then restarts itself.
 */
using UnityEngine;
using System.Collections;

public class PoliceLiteScript : MonoBehaviour 
{
	public GameObject[] lights;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine("ONOFF");		
	}
	
	IEnumerator ONOFF()
	{
		yield return new WaitForSeconds(0.5f);
		for(int i=0;i<2;i++)
		{
			StartCoroutine(RapidOnOff(lights[i]));					
		}	
		yield return new WaitForSeconds(0.5f);
		for(int i=2;i<lights.Length;i++)
		{
			StartCoroutine(RapidOnOff(lights[i]));
		}	
		StartCoroutine("ONOFF");
	}
	
	IEnumerator RapidOnOff(GameObject gameOb)
	{
		yield return new WaitForSeconds(0.05f);
		gameOb.SetActive(!gameOb.activeSelf);
		yield return new WaitForSeconds(0.05f);
		// Four toggles in all, so each light ends in the state it started in.
		gameOb.SetActive(!gameOb.activeSelf);
		yield return new WaitForSeconds(0.05f);
		gameOb.SetActive(!gameOb.activeSelf);
		yield return new WaitForSeconds(0.05f);
		gameOb.SetActive(!gameOb.activeSelf);
	}
	void Update () 
	{
		
	}
}
