using UnityEngine;

/// <summary>
/// A trailer body of X mode. It remembers where it stood at start, so a delivered or dropped body
/// can go back there.
/// </summary>
public class Trailer : MonoBehaviour
{
    Vector3 startPosition;
    Quaternion startRotation;

    void Awake()
    {
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    /// <summary>
    /// Back to the start pose, at rest and kinematic again as it waits to be coupled.
    /// </summary>
    public void SetBodyStartPosition()
    {
        transform.position = startPosition;
        transform.rotation = startRotation;
        Rigidbody body = GetComponent<Rigidbody>();
        body.velocity = Vector3.zero;
        body.isKinematic = true;
    }
}
