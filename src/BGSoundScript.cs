using UnityEngine;

public class BGSoundScript : MonoBehaviour
{
    public static BGSoundScript instance = null;

    // Use this for initialization
    void Awake()
    {
        // Kept across scene loads. The first instance survives, and any copy from a reloaded scene
        // is destroyed.
        DontDestroyOnLoad(this);

        if (instance == null)

            instance = this;

        else

            Destroy(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
