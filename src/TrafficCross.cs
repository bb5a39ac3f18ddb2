using UnityEngine;

/// <summary>
/// A road junction, the one a TrafficCrossPointInfo leads into.
/// </summary>
public class TrafficCross : MonoBehaviour
{
}
