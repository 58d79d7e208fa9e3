// Stand-in for the SWS waypoint-movement asset: only navMove.ChangeSpeed, which sets the speed
// of the NavMeshAgent on its object.
using UnityEngine;

namespace SWS
{
    public class navMove : MonoBehaviour
    {
        public void ChangeSpeed(float value)
        {
            GetComponent<NavMeshAgent>().speed = value;
        }
    }
}
