using UnityEngine;

/// <summary>
/// The player car's controller; Pause holds its Rigidbody still until it is unpaused.
/// </summary>
public class CarController : MonoBehaviour {

	public void Pause(bool isPause){
		Rigidbody rig = GetComponent<Rigidbody> ();
		rig.isKinematic = isPause;
		rig.velocity = Vector3.zero;
	}
}
