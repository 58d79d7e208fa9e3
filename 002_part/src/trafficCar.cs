/*
 * Stops this car while a collider tagged playerTruck lies within 20 units straight ahead, by
 * setting the navMove speed to 0. When the ray hits anything else, it restores the NavMeshAgent
 * speed read in Start.
 */
using UnityEngine;

public class trafficCar : MonoBehaviour {

    RaycastHit hit;
    public GameObject trafficCars, signals;
    signalManager sm;
    float carSpeed;
    bool isSignal = true;

    

	// Use this for initialization
	void Start () {

        carSpeed = transform.GetComponent<UnityEngine.NavMeshAgent>().speed;
    }
	
	// Update is called once per frame
	void Update () {

        Debug.DrawRay(transform.position, transform.forward * 5f, Color.red);
        // A miss leaves the speed unchanged, so a stopped car stays stopped until the ray hits
        // some other collider.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 20f))
        {
            if(hit.collider.tag == "playerTruck")
            {
                Debug.Log("truck");
                transform.GetComponent<SWS.navMove>().ChangeSpeed(0f);

            }

            else

            {
                transform.GetComponent<SWS.navMove>().ChangeSpeed(carSpeed);

            }

            
            
        }



    }

    void resume()
    {
        Debug.Log("in invoke");
        Invoke("resume2", 2.5f);
    }

    void resume2()
    {
        isSignal = true;
    }

}
