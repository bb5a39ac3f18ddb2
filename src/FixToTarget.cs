using UnityEngine;

/// <summary>
/// Copies the target's position and facing after all Update calls, so it matches that frame's final
/// pose.
/// </summary>
public class FixToTarget : MonoBehaviour {

    public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        transform.position = target.position;
        transform.forward = target.forward;
	}
}
