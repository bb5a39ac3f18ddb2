/*
 * Unlocks X Mode by a rewarded ad or by buying the item named key. Each request passes this
 * component to SDKManager. The matching overridden callback, OnRewardAdCompleted or BuySucceeded,
 * calls cover.UnlockXMode and logs the success.
 */
using UnityEngine;

public class UnlockXModePanel : SDKComponent
{
    public Cover cover;
    public string key;
    //观看广告解锁XMode

    public void OnWatchAdUnlockMode()
    {
        SDKManager.Instance().WatchRewardAd(this);
        AnalyticsEvent.LogUnlockGameModeClick("X Mode", "ByWatch Ad");
    }
    
    public override void OnRewardAdCompleted()
    {
        cover.UnlockXMode();
        AnalyticsEvent.LogUnlockGameModeSuccess("X Mode", "ByWatch Ad");
    }

    public void OnrealMoneyBy()
    {
        SDKManager.Instance().BillItem(this, key);
        AnalyticsEvent.LogUnlockGameModeClick("X Mode", "ByDollar");
    }

    public override void BuySucceeded()
    {
        cover.UnlockXMode();
        AnalyticsEvent.LogUnlockGameModeSuccess("X Mode", "ByDollar");
    }
}
