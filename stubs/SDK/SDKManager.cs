// Stand-in for the ads and billing SDK (SDKManager, global namespace). Nothing is ever paid and no reward
// ad is ever ready unless a test's own call says so: set TestPaysNextBill before a purchase, or
// TestRewardAdReady before an ad. Ad switches that close "all the time" are kept in PlayerPrefs.
using System.Collections.Generic;
using UnityEngine;

public class SDKManager
{
    /// <summary>Test switch: the next BillItem pays (BuySucceeded of the caller runs), then it turns off.</summary>
    public static bool TestPaysNextBill;

    /// <summary>Test switch: a reward ad is ready; watching it uses it up.</summary>
    public static bool TestRewardAdReady;

    /// <summary>Every item key passed to BillItem, paid or not, oldest first.</summary>
    public static readonly List<string> BilledItems = new List<string>();

    /// <summary>How many reward ads were watched to the end.</summary>
    public static int RewardAdsWatched;

    const string InterstitialKey = "SDK_AdMobInterstitialOpen";
    const string BannerKey = "SDK_AdMobBannerOpen";
    const string HouseAdKey = "SDK_HouseAdOpen";

    static SDKManager instance;

    public static SDKManager Instance()
    {
        if (instance == null)
        {
            instance = new SDKManager();
        }
        return instance;
    }

    /// <summary>Turns the test switches off and forgets the bills and ads recorded.</summary>
    public static void ResetTestState()
    {
        TestPaysNextBill = false;
        TestRewardAdReady = false;
        BilledItems.Clear();
        RewardAdsWatched = 0;
    }

    public bool isAdmobInterstitialOpen
    {
        get { return PlayerPrefs.GetInt(InterstitialKey, 1) == 1; }
    }

    public void BillItem(SDKComponent component, string itemKey)
    {
        BilledItems.Add(itemKey);
        if (TestPaysNextBill)
        {
            TestPaysNextBill = false;
            component.BuySucceeded();
        }
    }

    public bool IsRewardAdReady()
    {
        return TestRewardAdReady;
    }

    public void WatchRewardAd(SDKComponent component)
    {
        if (!TestRewardAdReady)
        {
            return;
        }
        TestRewardAdReady = false;
        RewardAdsWatched++;
        component.OnRewardAdCompleted();
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt(InterstitialKey, 0);
    }

    public void CloseAdMobeBannerAllTheTime()
    {
        PlayerPrefs.SetInt(BannerKey, 0);
    }

    public void CloseHouseAdAllTheTime()
    {
        PlayerPrefs.SetInt(HouseAdKey, 0);
    }

    /// <summary>Lets the ad views follow the switches above; there are no ad views here, so nothing changes.</summary>
    public void FreashSDKComponents()
    {
    }
}
