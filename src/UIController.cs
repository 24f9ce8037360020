using UnityEngine;

/// <summary>
/// The jet ski level's interface; BoatController finds it.
/// </summary>
public class UIController : MonoBehaviour {
}
