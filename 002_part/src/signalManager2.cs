/*
 * Cycles two signals through a repeating four-phase pattern from one coroutine started in Start.
 * Each signal has two lamp heads, child 0 and child 1, and each head holds three lamp objects
 * switched with SetActive. Both heads of a signal always show the same lamp. The signals take
 * turns at green with a yellow-timed phase between turns, and the coroutine starts a new copy of
 * itself at the end of every round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class signalManager2 : MonoBehaviour {

    /// <summary>
    /// Each of these needs children 0 and 1, each with at least three children. Index 2 is lit in
    /// green phases, index 1 in yellow-timed phases, and index 0 otherwise.
    /// </summary>
    public GameObject signal1, signal2;

    public float timedelayForRed = 5f;
    /// <summary>
    /// With the defaults, a full round lasts 2 × (5 + 0.7) = 11.4 seconds. WaitForSeconds uses
    /// scaled time, so a Time.timeScale of 0 holds the current phase.
    /// </summary>
    public float timedelayForGreen = 5f;
    public float timedelayForYellow = 0.7f;

    // Use this for initialization
    void Start () {
		
        // Sig2 is started only here; each later round is started by Sig2 itself.
        StartCoroutine(Sig2());
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// No state flags are set here, so the lamps are the only output of this cycle.
    /// </summary>
    IEnumerator Sig2()
    {
        // Phase 1: both of signal1's heads show lamp 2, and both of signal2's heads show lamp 0.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal1.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(true);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);
        
        signal2.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);

        yield return new WaitForSeconds(timedelayForGreen);

        // Phase 2: all four heads show lamp 1 together, so neither signal has a green turn during
        // this gap.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);


        yield return new WaitForSeconds(timedelayForYellow);



        // Phase 3: signal2's green turn, and signal1 goes back to lamp 0.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal2.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(true);

        yield return new WaitForSeconds(timedelayForGreen);
        // Phase 4: all heads show lamp 1 again, and then the round restarts with signal1 on lamp
        // 2.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(1).transform.GetChild(2).gameObject.SetActive(false);


        yield return new WaitForSeconds(timedelayForYellow);

        // The new round sets its first phase in this same frame, and then this copy ends.
        StartCoroutine(Sig2());
    }
}
