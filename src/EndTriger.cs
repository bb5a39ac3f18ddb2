/*
 * Posts a MissionComplete notification when an object tagged Player enters its trigger.
 */
using UnityEngine;

public class EndTriger : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag=="Player")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }
}
