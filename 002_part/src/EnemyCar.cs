using UnityEngine;

/// <summary>
/// On every racing car, the player's included: sums the distance its object has moved since Start.
/// </summary>
public class EnemyCar : MonoBehaviour {

	Vector3 lastPosition;
	float distanceCovered;

	void Start () {
		lastPosition = transform.position;
	}

	void Update () {
		distanceCovered += Vector3.Distance (transform.position, lastPosition);
		lastPosition = transform.position;
	}

	public float getDistanceCovered(){
		return distanceCovered;
	}
}
