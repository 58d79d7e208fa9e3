/*
 * Drives four traffic signals through a fixed, repeating cycle from a single coroutine started
 * once in Start. Each signal's first child holds three lamp objects, and every phase turns them on
 * or off with SetActive and then waits either timedelayForGreen or timedelayForYellow. The signals
 * get their green turn in the order signal1, signal2, signal3, signal4, and a yellow-timed phase
 * follows each green one before the next signal's turn. The public flags mirror the current phase,
 * so other components can read which signal has its green turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class signalManager : MonoBehaviour {

    /// <summary>
    /// Each of these must have a first child with at least three children, or GetChild fails as
    /// soon as the coroutine starts. Lamp index 2 is lit in green phases, index 1 in yellow-timed
    /// phases, and index 0 otherwise.
    /// </summary>
    public GameObject signal1, signal2, signal3, signal4;

    /// <summary>
    /// During a green phase exactly one of these four is true, matching the signal whose lamp 2 is
    /// lit. Every yellow-timed phase sets all four back to false.
    /// </summary>
    [HideInInspector]
    public bool first_signal, second_signal, third_signal, fourth_signal;

    [HideInInspector]
    public bool green, red, yellow;

    public float timedelayForRed = 5f;
    /// <summary>
    /// These are seconds per green phase and per yellow phase. With the defaults, one full round
    /// lasts 4 × (5 + 0.7) = 22.8 seconds. WaitForSeconds runs on scaled time, so a Time.timeScale
    /// of 0 holds the cycle in its current phase.
    /// </summary>
    public float timedelayForGreen = 5f;
    public float timedelayForYellow = 0.7f;

    // Use this for initialization
    void Start () {
		
        // Sig1 is started only here. Each later round is started by Sig1 itself at its end, so
        // only one copy runs at a time.
        StartCoroutine(Sig1());
	}

    /// <summary>
    /// Runs one round of eight phases. For each signal in turn there is a green phase, where only
    /// that signal shows lamp 2. Then comes a yellow-timed phase, where that signal and the next
    /// one both show lamp 1 while the rest show lamp 0.
    /// </summary>
    IEnumerator Sig1()
    {
        // Phase 1 is signal1's green turn. Every lamp of every signal is set explicitly, so the
        // lamp states saved in the scene do not matter on the first run.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);


        // The flags are set after the lamps and before the wait, so they stay correct for the
        // whole green interval.
        first_signal = true;
        green = true;
        second_signal = false;
        third_signal = false;
        fourth_signal = false;
        
        yield return new WaitForSeconds(timedelayForGreen);

        // Phase 2: signal1 and signal2 both switch to lamp 1, while signals 3 and 4 keep lamp 0.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        // All four flags are cleared, so no signal reports a green turn during the yellow-timed
        // gap.
        first_signal = false;
        second_signal = false;
        third_signal = false;
        fourth_signal = false;

        yield return new WaitForSeconds(timedelayForYellow);




        // Phase 3: signal2's green turn, and signal1 goes back to lamp 0.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        first_signal = false;
        second_signal = true;
        green = true;
        third_signal = false;
        fourth_signal = false;

        yield return new WaitForSeconds(timedelayForGreen);
        // Phase 4: signal2 and signal3 show lamp 1, while signals 1 and 4 show lamp 0.
        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);


        first_signal = false;
        second_signal = false;
        third_signal = false;
        fourth_signal = false;
        yield return new WaitForSeconds(timedelayForYellow);

        // Phase 5 is signal3's green turn. From here on, the blocks set signals 3 and 4 before 1
        // and 2. The order inside a block has no visible effect, because all the changes happen in
        // the same frame before the next yield.
        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        first_signal = false;
        second_signal = false;
        third_signal = true;
        green = true;
        fourth_signal = false;

        yield return new WaitForSeconds(timedelayForGreen);
        // Phase 6: signals 3 and 4 show lamp 1.
        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);


        first_signal = false;
        second_signal = false;
        third_signal = false;
        fourth_signal = false;
        yield return new WaitForSeconds(timedelayForYellow);


        // Phase 7: signal4's green turn.
        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(true);

        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);


        first_signal = false;
        second_signal = false;
        third_signal = false;
        fourth_signal = true;
        green = true;

        yield return new WaitForSeconds(timedelayForGreen);
        // Phase 8: signal4 and signal1 show lamp 1, so signal1 goes from lamp 1 straight to lamp 2
        // when the next round's phase 1 runs.
        signal3.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal3.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal3.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal4.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal4.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal4.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal1.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        signal1.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        signal1.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        signal2.transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        signal2.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
        signal2.transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(false);

        first_signal = false;
        second_signal = false;
        third_signal = false;
        fourth_signal = false;
        yield return new WaitForSeconds(timedelayForYellow);

        

        // Starts the next round. The new Sig1 runs up to its first wait within this same frame, so
        // phase 1 follows phase 8 with no gap, and this copy then ends.
        StartCoroutine(Sig1());
    }
	
	// Update is called once per frame
	void Update () {
		

	}
}
