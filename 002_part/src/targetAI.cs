using UnityEngine;

public class targetAI : MonoBehaviour {

    /// <summary>
    /// Waypoints in order; there must be at least one, or the first assignment throws.
    /// </summary>
    public Transform[] targets;
    int totalTargets, targetCount;
    bool isLoop;

	// Use this for initialization
	void Start () {
        totalTargets = targets.Length;
        targetCount = 0;
        Debug.Log("total targets = " + totalTargets);
        // Needs a FollowAI component on the same object; the car starts with targets[0].
        transform.GetComponent<FollowAI>().target = targets[targetCount];
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void OnTriggerEnter(Collider col)
    {
        // Waypoint triggers must be named by their index, such as "0" or "1"; other collider names
        // are ignored.
        for (int i = 0; i <targets.Length; i++)
        {
            if (col.gameObject.name == (i.ToString()))
            {
                // After the last waypoint, i is set to -1 and then raised to 0, so the loop resumes
                // at targets[0].
                if (i == targets.Length-1)
                {
                    i = -1;
                }

                i = i + 1;
                
                transform.GetComponent<FollowAI>().target = targets[i];
                break;
                
            }
            
        }
        
    }
}
