using UnityEngine;

/// <summary>
/// The hero's follow camera; the police copies switch it off.
/// </summary>
public class HeroCamera : MonoBehaviour {
}
