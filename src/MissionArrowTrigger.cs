/*
 * Holds a show flag, false by default, and has an empty trigger-enter handler.
 */
using UnityEngine;

public class MissionArrowTrigger : MonoBehaviour {
    public bool show =false;
    

    void OnTriggerEnter(Collider other)
    {
        
    }
}
