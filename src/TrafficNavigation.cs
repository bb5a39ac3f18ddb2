using UnityEngine;

/// <summary>
/// The traffic roads of one loaded scene piece, held by its SceneItem.
/// </summary>
public class TrafficNavigation : MonoBehaviour
{
}
