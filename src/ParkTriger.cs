/*
 * Counts colliders named "ParkCube" inside this trigger and keeps the last one that entered as
 * target; any such exit clears target even if others remain.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour
{
    public int hitCount;
    public Transform target;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            target = null;
        }
    }
}
