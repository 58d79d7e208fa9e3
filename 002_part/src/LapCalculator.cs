/*
 * Counts laps each time this object enters a trigger tagged Finish and pauses the game on the
 * first lap to show a dialog. A five-second Invoke delay stops one crossing from counting twice.
 * Finish1 and Finish2 markers switch the finish line between trigger and solid, so crossing it the
 * wrong way produces a collision that shows the wrong-direction text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapCalculator : MonoBehaviour {

	public static int lapCounter=0;
	public GameObject lapCounterDialogue;
	public Text lapString;
	public Text wrongDirectionText;
	public GameObject finishLine;
	bool isLap = false;


	// Use this for initialization
	void Start () {
		lapCounter = 0;
		lapString.text = lapCounter.ToString ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.CompareTag ("Finish")) {
			if (!isLap) {
				lapCounter += 1;
				if (lapCounter == 1) {
					lapCounterDialogue.SetActive (true);
					Time.timeScale = 0;
				}

				lapString.text = lapCounter.ToString ();
				isLap = true;
			}

			// Invoke runs on scaled time, so while the first-lap dialog holds timeScale at 0 the
			// reset waits until play resumes.
			Invoke ("resetCollider", 5);
		}

		if (col.gameObject.CompareTag ("Finish1")) {
			finishLine.GetComponent<BoxCollider> ().isTrigger = false;
		}

		if (col.gameObject.CompareTag ("Finish2")) {
			finishLine.gameObject.GetComponent<BoxCollider> ().isTrigger = true;
		}
	}

	void OnCollisionEnter(Collision col){
		if (col.gameObject.CompareTag ("Finish")) {
			wrongDirectionText.enabled = true;
		}
	}

	void OnCollisionExit(Collision col){
		if (col.gameObject.CompareTag ("Finish")) {
			wrongDirectionText.enabled = false;
		}
	}

	void resetCollider(){
		isLap = false;
	}

	public void backButtonLap(){
		Time.timeScale = 1;
		lapCounterDialogue.SetActive (false);
		// Ends the level through the GameController on the Main Camera using failure code 3.
		GameObject.Find ("Main Camera").GetComponent<GameController> ().GameOverMessage (3);
	}

	public void watchRewawardedVideoButton(){
		Time.timeScale = 1;
		lapCounterDialogue.SetActive (false);
	}
}
