/*
 * Destroys the GameObject carrying this component dalaySecond seconds after Start runs.
 */
using UnityEngine;

public class DelayDistroy : MonoBehaviour
{
    public float dalaySecond = 10f;
    void Start()
    {
        Destroy(gameObject, dalaySecond);
    }
}
