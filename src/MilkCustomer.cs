/*
 * Works as a delivery point with two timed interactions driven by OnTriggerStay. A Player inside
 * it fills the tank image over 10 seconds, then switches this trigger off and MilkShop's collider
 * on. A Vehicle moving slower than 2 units per second fills a drop slider over 3 seconds, then
 * takes one bottle from MilkManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MilkCustomer : MonoBehaviour 
{
	public bool isReceived;
	public GameObject MilkShop;
	public GameObject MilkDrop_Slider;
	public GameObject TankFill_Slider;

	/// <summary>
	/// Seconds spent in the trigger, added up frame by frame; both fills share it and nothing here
	/// resets it, so time from one fill carries into the other.
	/// </summary>
	public float rate;
	// Use this for initialization
	void Start () 
	{
		MilkShop = GameObject.Find("MilkShop");
	}

	void OnTriggerStay(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle")
		{
			Debug.Log(collide.gameObject.rigidbody.velocity.magnitude);
			if(collide.gameObject.rigidbody.velocity.magnitude < 2 )
			{
				MilkReceived();
			}
		}
		if(collide.gameObject.tag == "Player")
		{
			MilkTank_Fill();
		}
	}

	public void MilkTank_Fill()
	{
		TankFill_Slider.SetActive(true);
		gameObject.GetComponent<ParticleEmitter>().enabled = true;
		rate += Time.deltaTime;
		TankFill_Slider.GetComponent<Image>().fillAmount = Mathf.Lerp(0,1,rate/10);
		if(TankFill_Slider.GetComponent<Image>().fillAmount == 1 && gameObject.collider.enabled)
		{
			gameObject.GetComponent<ParticleEmitter>().emit = false;
			gameObject.collider.enabled = false;
			MilkShop.collider.enabled = true;			
		}
	}

	public void MilkReceived()
	{	
		if(MilkShop.GetComponent<MilkManager>().MilkBottles_Current > 0)
		{	
			MilkDrop_Slider.SetActive(true);
			rate += Time.deltaTime;
			MilkDrop_Slider.GetComponent<Slider>().maxValue = 4;
			MilkDrop_Slider.GetComponent<Slider>().value = Mathf.Lerp(0,4,rate/3);						

			// The slider reaches 4 once rate reaches 3; the renderer check lets the hand-over run
			// once, because the renderer is disabled inside it.
			if(MilkDrop_Slider.GetComponent<Slider>().value == 4 && gameObject.renderer.enabled)
			{
				
				MilkShop.GetComponent<MilkManager>().DropPointsLeft ++;
				MilkShop.GetComponent<MilkManager>().MilkBottles_Current--;
				gameObject.renderer.enabled = false;
				gameObject.collider.enabled = false;
				MilkDrop_Slider.SetActive(false);
				if(MilkShop.GetComponent<MilkManager>().DropPointsLeft  == MilkShop.GetComponent<MilkManager>().MilkBottles_Required)
				{
					GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
				}
			}
		}
	}
	
	void Update () 
	{
		
	}
}
