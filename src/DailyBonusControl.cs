using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Daily bonus: tells whether this is the first entry of the day, and gives the day's bonus for a
/// rewarded ad once a day. Days are told apart by the local date saved in PlayerPrefs.
/// </summary>
public class DailyBonusControl : SDKComponent
{
    const string firstEnterDateKey = "DailyFirstEnterDate";
    const string adsRewardDateKey = "DailyAdsRewardDate";

    /// <summary>
    /// Raised each time the day's bonus is given.
    /// </summary>
    public static event UnityAction OnGetReward;

    public int rewardMoney;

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

    public void OnWatchAdClick()
    {
        if (!HasGotAdsReward())
        {
            SDKManager.Instance().WatchRewardAd(this);
        }
    }

    public override void OnRewardAdCompleted()
    {
        PlayerPrefs.SetString(adsRewardDateKey, Today());
        Main.EarnMoney(rewardMoney);
        if (OnGetReward != null)
        {
            OnGetReward();
        }
    }
}
