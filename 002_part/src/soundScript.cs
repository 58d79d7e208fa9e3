using UnityEngine;

public class soundScript : MonoBehaviour {

    /// <summary>
    /// Assigned in the Inspector; nothing here uses it.
    /// </summary>
    public AudioSource ac;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
