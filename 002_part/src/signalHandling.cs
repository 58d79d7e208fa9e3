using UnityEngine;

/// <summary>
/// Has no behaviour; it only acts as a component that can be attached.
/// </summary>
public class signalHandling : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
