/*
 * Cycles through car body renderers on each space-key release, hiding every body and then showing
 * the next one.
 */
using UnityEngine;

public class CarBodySwitcher : MonoBehaviour
{
    public Transform[] carBodies = new Transform[0];
    private int currentBody;

    public void Update()
    {
        if (Input.GetKeyUp("space")) changeCarBody();
    }

    public void changeCarBody()
    {
        for (int i = 0; i < carBodies.Length; i++)
            carBodies[i].GetComponent<Renderer>().enabled = false;

        currentBody++;
        // Wraps to the first body, e.g. with 3 bodies index 2 advances to 3, then resets to 0.
        if (currentBody == carBodies.Length)
            currentBody = 0;

        carBodies[currentBody].GetComponent<Renderer>().enabled = true;
    }
}
