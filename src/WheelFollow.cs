using UnityEngine;

/// <summary>
/// A trailer wheel that rolls with the trailer while canupdate is set: it turns by the distance
/// travelled along the trailer's forward over its radius.
/// </summary>
public class WheelFollow : MonoBehaviour
{
    public bool canupdate;
    public float radius = 0.5f;
    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        Vector3 moved = transform.position - lastPosition;
        lastPosition = transform.position;
        if (!canupdate)
        {
            return;
        }
        float distance = Vector3.Dot(moved, transform.parent.forward);
        transform.Rotate(distance / radius * Mathf.Rad2Deg, 0, 0);
    }
}
