using UnityEngine;

/// <summary>
/// The lottery's saved state: today's free spin, the number of prizes drawn so far (which the
/// repeatability rule compares against), and whether the spin panel opened this session.
/// </summary>
public static class DailyLotteryReward
{
    static string FreeSpinDatePrefsKey = "DailyLotteryFreeSpinDate";
    static string RewardIndexPrefsKey = "DailyLotteryRewardIndex";

    /// <summary>
    /// Not saved: the garage opens the spin panel once per launch.
    /// </summary>
    public static bool HasOpenSpinPanel = false;

    /// <summary>
    /// True once the free spin is used today; the next day it is free again.
    /// </summary>
    public static bool HasGetFirstFreeSpin
    {
        get
        {
            return PlayerPrefs.GetString(FreeSpinDatePrefsKey, "") == System.DateTime.Now.ToString("yyyyMMdd");
        }
        set
        {
            PlayerPrefs.SetString(FreeSpinDatePrefsKey, value ? System.DateTime.Now.ToString("yyyyMMdd") : "");
        }
    }

    /// <summary>
    /// Prizes drawn so far, kept across launches.
    /// </summary>
    public static int HasGotRewardIndex
    {
        get
        {
            return PlayerPrefs.GetInt(RewardIndexPrefsKey, 0);
        }
        set
        {
            PlayerPrefs.SetInt(RewardIndexPrefsKey, value);
        }
    }
}
