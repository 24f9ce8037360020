using UnityEngine;

public class AnimationCompleteMethods : MonoBehaviour {


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starts the ship game, then destroys this object so it can only fire once.
    /// </summary>
    void OnCraneCamAnimComplete()
    {
        GameObject.Find("GameManager").GetComponent<ShipGameManager>().StartBtnPressed();
        Destroy(gameObject);
    }


}
