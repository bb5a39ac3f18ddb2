using UnityEngine;

/// <summary>
/// Keeps the background music object alive across scene loads. The first one stays; any later
/// copy, as when the garage scene is loaded again, removes itself so the music never doubles.
/// </summary>
public class BGMStayCtrl : MonoBehaviour
{
    static BGMStayCtrl stay;

    void Awake()
    {
        if (stay != null)
        {
            Destroy(gameObject);
            return;
        }
        stay = this;
        DontDestroyOnLoad(gameObject);
    }
}
