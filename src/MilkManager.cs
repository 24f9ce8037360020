/*
 * Runs the milk shop. A Vehicle moving slower than 4 units per second inside its trigger fills
 * MilkBottles_Current up to MilkBottles_Required. A Player inside drains the tank image, and the
 * loaded level chooses between one continuous drain and three staged drains. MilkCustomer reads
 * and changes MilkBottles_Current and DropPointsLeft, and FixedUpdate copies both into the HUD
 * texts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MilkManager : MonoBehaviour {

	public bool isFilled, isEmpty;
	public float MilkBottles_Required;
	public int MilkBottles_Current,DropPointsLeft;
	/// <summary>
	/// Stage index for the staged drain on level 3; Start resets it to 0 and only Delay advances
	/// it.
	/// </summary>
	public static int emptyCount;
	public GameObject HouseDropPoints, ShopDropPoints;
	GameObject MilkLeft_Text;
	public GameObject HousesLeft_Text;
	public GameObject MilkFill_Slider;
	public GameObject TankFill_Slider;

	public float rate;
	public float ttime;
	void Start () 
	{
		emptyCount = 0;
		rate = 0;
		MilkLeft_Text = GameObject.Find("MilkBottleNum");
		MilkFill_Slider = GameObject.Find("FillSlider");
		HousesLeft_Text = GameObject.Find("DropPoints_Num");
	}
	
	void OnTriggerStay(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			if(collide.gameObject.rigidbody.velocity.magnitude < 4)
			{
				FillMilkShop();
			}
		}
		if(collide.gameObject.tag == "Player")
		{
			EmptyMilkTanker();
		}
	}

	void OnTriggerExit(Collider collide)
	{
		if(collide.gameObject.tag == "Vehicle" && !isFilled)
		{
			MilkFill_Slider.SetActive(false);
		}
	}
	/// <summary>
	/// Advances the unloading stage after 3 seconds, so the next Lerp segment starts from where the
	/// previous one ended, over 5 seconds of its own.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3);
		emptyCount ++;
		rate = 0;
		Debug.Log(emptyCount);
	}
	public void EmptyMilkTanker()
	{
	
		// On level 1 the tank drains from full to empty over 10 seconds; on level 3 each stage
		// covers part of the range over 5 seconds, for example stage 0 goes from 1 to 0.7.
		rate += Time.deltaTime;
		if(Application.loadedLevel == 1)
		{
			TankFill_Slider.GetComponent<Image>().fillAmount = Mathf.Lerp(1,0,rate/10);   
		}
		if(Application.loadedLevel == 3)
		{
			if(emptyCount == 0)
			{
				TankFill_Slider.GetComponent<Image>().fillAmount = Mathf.Lerp(1,0.7f,rate/5);  
				if(TankFill_Slider.GetComponent<Image>().fillAmount == 0.7f && gameObject.renderer.collider)
				{
					// Disabling the collider stops further OnTriggerStay calls on this object
					// while Delay advances the stage.
					gameObject.collider.enabled = false;
					StartCoroutine("Delay");
				}
			}
			if(emptyCount == 1)
			{
				TankFill_Slider.GetComponent<Image>().fillAmount = Mathf.Lerp(0.7f,0.3f,rate/5);   
				if(TankFill_Slider.GetComponent<Image>().fillAmount == 0.3f && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;
					StartCoroutine("Delay");
				}								
			}
			if(emptyCount == 2)
			{
				TankFill_Slider.GetComponent<Image>().fillAmount = Mathf.Lerp(0.3f,0,rate/5);   
				if(TankFill_Slider.GetComponent<Image>().fillAmount == 0 && gameObject.renderer.collider)
				{
					gameObject.collider.enabled = false;		
				}
			}
		}
		// Level completion starts here only for loaded levels 2 and 4.
		if(TankFill_Slider.GetComponent<Image>().fillAmount == 0 && gameObject.renderer.collider)
		{	
			gameObject.collider.enabled = false;		
			if( Application.loadedLevel==2 || Application.loadedLevel==4 ) 	
			{
				GameObject.Find("GameManager").GetComponent<GameManager>().StartCoroutine("LevelComplete");
			
			}		
		}
	}

	public void FillMilkShop()
	{	
		MilkFill_Slider.SetActive(true);	
		rate += Time.deltaTime;
		MilkFill_Slider.GetComponent<Slider>().maxValue = MilkBottles_Required;	
		// Filling takes MilkBottles_Required seconds because t is rate divided by that count; with
		// 5 required, after 2.5 seconds the slider reads 2.5 and truncation makes
		// MilkBottles_Current 2.
		MilkFill_Slider.GetComponent<Slider>().value = Mathf.Lerp(0,MilkBottles_Required,rate/MilkBottles_Required);	
		MilkBottles_Current = (int)MilkFill_Slider.GetComponent<Slider>().value;	
		if(MilkBottles_Current == MilkBottles_Required)
		{
			isFilled = true;			
			gameObject.renderer.enabled = false;
			MilkFill_Slider.SetActive(false);
		}
	}

	void FixedUpdate () 
	{
		MilkLeft_Text.GetComponent<Text>().text = MilkBottles_Current.ToString();
		HousesLeft_Text.GetComponent<Text>().text = DropPointsLeft.ToString() + "/"+ MilkBottles_Required.ToString();
	}
}
