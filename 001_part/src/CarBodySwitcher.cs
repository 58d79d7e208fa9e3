using UnityEngine;

[System.Serializable]
public class CarBodySwitcher : MonoBehaviour
{
    public Transform[] carBodies;
    private int currentBody;

    public CarBodySwitcher() => carBodies = new Transform[0];

    public virtual void Update()
    {
        if (Input.GetKeyUp("space")) this.changeCarBody();
    }

    public virtual void changeCarBody()
    {
        // Hide every body first so only the chosen one remains visible.
        for (int i = 0; i < carBodies.Length; i++)
            carBodies[i].GetComponent<Renderer>().enabled = false;

        currentBody++;
        // Wraps to the first body after the last; with three bodies, index 2 goes back to 0.
        if (currentBody == carBodies.Length)
            currentBody = 0;

        carBodies[currentBody].GetComponent<Renderer>().enabled = true;
    }

    public virtual void Main()
    {
    }
}
