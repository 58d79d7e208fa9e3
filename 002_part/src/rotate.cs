using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 35 degrees per second about the local Y axis, independent of frame rate.
        transform.Rotate(0f, Time.deltaTime * 35f, 0f);


	}
}
