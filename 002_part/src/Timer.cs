using UnityEngine;

/// <summary>
/// Counts the level's seconds on scaled time from Start until pause. The whole seconds played are
/// kept under "time"; when the duration runs out the level ends as time up.
/// </summary>
public class Timer : MonoBehaviour {

	int timeDuration;
	float timePlayed;
	bool isRunning = false;

	public void SetTimeDuration(int seconds){
		timeDuration = seconds;
	}

	public void Start(){
		isRunning = true;
	}

	void Update(){
		if (!isRunning) {
			return;
		}
		timePlayed += Time.deltaTime;
		PlayerPrefs.SetInt ("time", (int)timePlayed);
		if (timePlayed >= timeDuration) {
			GameObject.Find ("Main Camera").GetComponent<GameController> ().GameOverMessage (1);
		}
	}

	public void pause(){
		isRunning = false;
	}
}
