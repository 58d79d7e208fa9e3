/*
 * Counts a shared static timer down from 1000 seconds and shows it as minutes and seconds. When
 * the timer reaches zero, it freezes the game by setting Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class timeSystem : MonoBehaviour {

    public Text timer;

    public static float time;

    public static string timeFormat;

	// Use this for initialization
	void Start () {
        time = 1000;
        timer.text = "00:00:00" + time;
	}
	
	// Update is called once per frame
	void Update () {

        time -= Time.deltaTime;

        float minutes = time / 60;

        int timeMinutes = (int)minutes;

        // For example, 1000 seconds gives 16 minutes and 40 seconds, shown as 00:16:40.
        float seconds = time % 60;

        int timeSeconds = (int)seconds;

        timeFormat = string.Format("{0:00}:{1:00}", timeMinutes, timeSeconds);

        timer.text = "00:" + timeFormat;

        if(time <= 0)
        {
            Time.timeScale = 0;
        }
		
	}
}
