/*
 * Plays splash sounds and shows interstitial ads. The static iterator survives scene loads, so
 * after EndAnimation has run once, later Starts hide the splash parent and show an ad at once
 * instead of after 3 s.
 */
using UnityEngine;
using System.Collections;

public class LoadingTimer : MonoBehaviour {
	public GameObject SoundObj;
	public AudioClip Sound;
	AudioSource Audio;
	public static int iterator=0;
	// Use this for initialization
	void Start () {
		
		if(iterator>0){
			gameObject.transform.parent.gameObject.SetActive(false);
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		else
			StartCoroutine(CallAd());
	}
	IEnumerator CallAd(){
		yield return new WaitForSeconds(3f);
		print ("splash ad");
		ConsoliAds.Instance.ShowInterstitial(7);
	}
	public void Sound1()
	{
		Audio = gameObject.GetComponent<AudioSource>();
		Audio.Play ();
	}
	/// <summary>
	/// Uses the Audio reference that Sound1 assigns, so Sound1 must run first.
	/// </summary>
	public void Sound2()
		{
			Audio.clip = Sound;
			Audio.Play ();
		}
	public void SlowVolume()
		{
		audio.volume = 0.3f;
		}
	public void Stop()
		{
			Audio.Stop();
		}
	public void EndAnimation() {
	 
				gameObject.transform.parent.gameObject.SetActive (false);
				SoundObj.SetActive (true);
				SoundObj.GetComponent<AudioSource> ().Play ();
				iterator++;
				ConsoliAds.Instance.ShowInterstitial (0);
				print ("MenuCall1");
		
	}
}
