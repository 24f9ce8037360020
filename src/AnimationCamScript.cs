using UnityEngine;

public class AnimationCamScript : MonoBehaviour {

    private GameManager GM;

	// Use this for initialization
	void Start ()
    {
        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Forwards to GameManager.StartAnimationDone. GM is looked up in Start, so that object must
    /// exist by then.
    /// </summary>
    public void OnAnimationComplete()
    {
        GM.StartAnimationDone();
    }
}
