using UnityEngine;

/// <summary>
/// Garage guide to the first purchase gift (prefab Garege_Tip1). Its click opens the first
/// purchase panel and removes the guide.
/// </summary>
public class Garege_Tip1 : MonoBehaviour
{
    public void OnClick()
    {
        FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
        Destroy(gameObject);
    }
}
