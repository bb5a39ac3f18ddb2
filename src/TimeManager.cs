using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's time scale. Objects may freeze time (scale 0); it runs again at 1 when the last of
/// them unfreezes it.
/// </summary>
public static class TimeManager
{
    private static List<GameObject> freezers = new List<GameObject>();

    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }

    public static void FreezeTime(GameObject freezer)
    {
        if (!freezers.Contains(freezer))
        {
            freezers.Add(freezer);
        }
        Time.timeScale = 0f;
    }

    public static void UnFreezeTime(GameObject freezer)
    {
        freezers.Remove(freezer);
        if (freezers.Count == 0)
        {
            Time.timeScale = 1f;
        }
    }
}
