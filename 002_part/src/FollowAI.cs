using UnityEngine;

/// <summary>
/// Drives its car towards target at speed units per second; targetAI hands it the next waypoint.
/// </summary>
public class FollowAI : MonoBehaviour {

	public Transform target;
	public float speed = 10f;

	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
	}
}
