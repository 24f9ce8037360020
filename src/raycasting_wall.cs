/*
 * Each frame, casts a ray from the centre of this camera. A "wall" hit closer than 14 units
 * switches on a camera object, and any other hit switches both off.
 */
using UnityEngine;

public class raycasting_wall : MonoBehaviour {

	private Camera camera;
	public GameObject camera2;
	public GameObject camera1;


	// Use this for initialization
	void Start () 
	{
		camera = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{


		Ray ray = camera.ViewportPointToRay (new Vector3(.5F, .5F,0));
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit)) 
		{
			if(hit.transform.tag == "wall" && hit.distance < 14.0f)
			{
				print ("distance between object" + hit.distance);
                // An ActivePlayer value of 1 selects camera2, and any other value selects camera1.
                if (PlayerPrefs.GetInt("ActivePlayer") == 1)
                {
                    camera2.SetActive(true);                   
                }
                else
                {
                    camera1.SetActive(true);
                }
				
			}
			else 
			{
                camera2.SetActive(false);
			    camera1.SetActive(false);

			}
			
		}
		else print ("I'm looking at nothing!");  


	}
}
