using UnityEngine;

/// <summary>
/// Resume button: hides the panel and gives control back to the player.
/// </summary>
public class on_click_button : MonoBehaviour {

    public GameObject panel;
    
    public GameObject controller;
	// Use this for initialization
	void Start ()
    {

        // Controls stay hidden until this button is clicked.
        controller.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void when_clicked()
    {
        panel.SetActive(false);
        controller.SetActive(true);
		GameObject.Find ("UIManager").GetComponent<UIManager> ().ResumeBtnPressed ();
    }
}
