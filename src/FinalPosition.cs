using UnityEngine;

/// <summary>
/// Marks the window root that dialogs are put under.
/// </summary>
public class FinalPosition : MonoBehaviour
{
    private static FinalPosition fWindow;

    /// <summary>
    /// The scene's window root, created if the scene has none.
    /// </summary>
    public static Transform GetFWindow()
    {
        if (fWindow == null)
        {
            fWindow = FindObjectOfType<FinalPosition>();
            if (fWindow == null)
            {
                fWindow = new GameObject("FinalPosition").AddComponent<FinalPosition>();
            }
        }
        return fWindow.transform;
    }
}
