using UnityEngine;
using UnityEngine.UI;

public class sampleSc : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void restart()
    {
        // Reloads the active scene by index, discarding all scene state.
        Application.LoadLevel(Application.loadedLevel);
    }
}
