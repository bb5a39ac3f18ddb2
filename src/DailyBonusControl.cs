using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Daily bonus: tells whether this is the first entry of the day, and whether the day's ads reward
/// was taken. Days are told apart by the local date saved in PlayerPrefs.
/// </summary>
public class DailyBonusControl : MonoBehaviour
{
    const string firstEnterDateKey = "DailyFirstEnterDate";
    const string adsRewardDateKey = "DailyAdsRewardDate";

    /// <summary>
    /// Raised each time the day's bonus is given.
    /// </summary>
    public static event UnityAction OnGetReward;

    static string Today()
    {
        return DateTime.Now.ToString("yyyyMMdd");
    }

    /// <summary>
    /// True only for the first call of a day; the call marks the day as entered.
    /// </summary>
    public static bool TodayIsFirstEnterGame()
    {
        if (PlayerPrefs.GetString(firstEnterDateKey, string.Empty) == Today())
        {
            return false;
        }
        PlayerPrefs.SetString(firstEnterDateKey, Today());
        return true;
    }

    public static bool HasGotAdsReward()
    {
        return PlayerPrefs.GetString(adsRewardDateKey, string.Empty) == Today();
    }
}
