using UnityEngine;
using UnityEngine.UI;

public class stamp : MonoBehaviour {

    int slowly;
    Image img;

    // Use this for initialization
    void Start () {
        // Starting Z offset; it rises in steps of 15 until it stops.
        slowly = -251;
    }
	
	// Update is called once per frame
	void Update () {
		
        // Moves once per frame, not per second, so the speed depends on frame rate. The steps are
        // -251, -236, ... 4, giving 18 moves before slowly reaches 19 and the motion stops.
        if(slowly < 16)
        {
            // X and Y are fixed; only the local Z changes.
            gameObject.GetComponent<RectTransform>().localPosition = new Vector3(200f, -20f, slowly);
            slowly += 15;
        }
        
	}
}
