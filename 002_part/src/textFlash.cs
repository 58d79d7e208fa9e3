/*
 * Blinks the Text on this object forever: hidden for one second, then shown for one second, a
 * two-second period. The blinking pauses while Time.timeScale is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class textFlash : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Start () {

        txt = transform.GetComponent<Text>();
        StartCoroutine(textFlashing());

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator textFlashing()
    {
        txt.enabled = false;
        yield return new WaitForSeconds(1f);
        txt.enabled = true;
        yield return new WaitForSeconds(1f);
        StartCoroutine(textFlashing());

    }
}
