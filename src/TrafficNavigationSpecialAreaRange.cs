using UnityEngine;

/// <summary>
/// An area of the traffic network with its own rules; TrafficCrossGroup is one.
/// </summary>
public class TrafficNavigationSpecialAreaRange : MonoBehaviour
{
}
