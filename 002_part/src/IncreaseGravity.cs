using UnityEngine;
public class IncreaseGravity : MonoBehaviour {


	public Rigidbody rig;
	public float gravity;
	// Use this for initialization
	void Start () {
		
		rig = gameObject.GetComponent<Rigidbody>();
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		// Multiplying by mass makes the extra pull the same acceleration for any body mass.
		rig.AddForce(Vector3.down*gravity*rig.mass);
	}
}
