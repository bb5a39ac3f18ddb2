using UnityEngine;

/// <summary>
/// Holds the car's fuel; a reward (or a watched ad) fills it by a percent of the tank.
/// </summary>
public class OilAdder : MonoBehaviour
{
    private static OilAdder sington;

    public float maxOil = 100f;

    public float oil = 0f;

    /// <summary>
    /// Created on first use and kept across scenes, like ModeInfo.
    /// </summary>
    public static OilAdder GetSington()
    {
        if (sington == null)
        {
            GameObject oilAdder = new GameObject();
            oilAdder.name = "OilAdderSington";
            DontDestroyOnLoad(oilAdder);
            sington = oilAdder.AddComponent<OilAdder>();
        }
        return sington;
    }

    /// <summary>
    /// Adds percent of the full tank, never past it: 100 fills the tank.
    /// </summary>
    public void WatchADsdPlayerLife(int percent)
    {
        oil = Mathf.Min(maxOil, oil + maxOil * percent / 100f);
    }
}
