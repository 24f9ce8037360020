using UnityEngine;

/// <summary>
/// Marks objects for the radar camera: each gets a copy of the marker, which goes with it.
/// </summary>
public class Radar : MonoBehaviour {

	public GameObject RadarMarker;

	public void createRadarObjects (GameObject target) {
		GameObject marker = Instantiate(RadarMarker, target.transform.position, Quaternion.identity) as GameObject;
		marker.transform.parent = target.transform;
		marker.SetActive(true);
	}
}
