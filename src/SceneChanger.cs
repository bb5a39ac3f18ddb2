using UnityEngine;

/// <summary>
/// index is the scenery (season) in use, 0 to 3: Map tiles keep their child of that name and
/// ItemSkin picks that entry of its skin.
/// </summary>
public class SceneChanger : MonoBehaviour
{
    public static int index;
}
