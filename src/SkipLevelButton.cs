/*
 * Rewarded-ad button for skipping a level. Each frame it is scaled to full size while SDKManager
 * has a rewarded ad ready, and to zero otherwise. A click asks SDKManager to show the ad with this
 * component as receiver, and OnRewardAdCompleted then moves to the next level and reloads the
 * scene.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SkipLevelButton : SDKComponent {
    //是否使用统计功能
    public bool isUseAnalytics;

    public string key;
    void Start()
    {

    }

    void Update()
    {
        if (SDKManager.Instance().IsRewardAdReady())
        {
            this.transform.localScale = Vector3.one;
        }
        else
        {
            this.transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// 点击按钮，播放广告
    /// </summary>
    public void OnClick()
    {
        SDKManager.Instance().WatchRewardAd(this);

        AnalyticsEvent.CheckLogEvent(isUseAnalytics, () =>
        {
            AnalyticsEvent.LogItemClickEvent(key);
        });


    }

    /// <summary>
    /// 当播放完成后，调用以下函数
    /// </summary>
    public override void OnRewardAdCompleted()
    {

        // The unlock comes before nowlevel++, so both lines refer to the same next level, and that
        // level's data must exist.
        Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
        Main.Sington().GetUserData().nowlevel++;
        MasterAudio.StopEverything();
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
        

        AnalyticsEvent.CheckLogEvent(isUseAnalytics, () =>
        {
            AnalyticsEvent.LogItemSuccessEvent(key);
        });
    }


}
