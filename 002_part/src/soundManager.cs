using UnityEngine;

public class soundManager : MonoBehaviour {

    public AudioClip hornSound;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Needs an AudioSource on this object; PlayOneShot lets repeated presses overlap rather than
    /// cut each other off.
    /// </summary>
    public void hornButton()
    {

        GetComponent<AudioSource>().volume = 1f;
        GetComponent<AudioSource>().PlayOneShot(hornSound);
    }
}
