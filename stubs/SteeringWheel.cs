// Stand-in for the UI steering wheel: the angle is what the player's drag set.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float angle;
	public float maximumSteeringAngle = 200f;

	// The wheel's angle over its largest angle, within -1..1.
	public float GetClampedValue () {
		return System.Math.Max(-1f, System.Math.Min(1f, angle / maximumSteeringAngle));
	}
}
