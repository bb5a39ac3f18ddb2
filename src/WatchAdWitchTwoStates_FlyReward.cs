/*
 * Shows one of two objects depending on whether a rewarded ad is ready, and plays one through
 * SDKManager on click. Update polls IsRewardAdReady every frame into adStateFlag and calls
 * SetAdState only when the result differs from preAdStateFalg, the last state applied. A click
 * with an ad ready starts WatchRewardAd with this component; otherwise onNoAvailable fires. The
 * OnRewardAdCompleted override refreshes the state and then invokes OnReward.
 */
using UnityEngine;
using UnityEngine.Events;

public class WatchAdWitchTwoStates_FlyReward : SDKComponent
{
    public bool adStateFlag = false;

    public GameObject availableObject;
    public GameObject noAvailableObject;
    /// <summary>
    /// Starts out unequal to adStateFlag, but Awake applies the initial false state and copies it
    /// here before the first poll.
    /// </summary>
    public bool preAdStateFalg = true;

    [System.Serializable]
    public class WatchAdButton : UnityEvent
    {}
    public WatchAdButton onNoAvailable = new WatchAdButton();
    public WatchAdButton OnReward = new WatchAdWitchTwoStates_FlyReward.WatchAdButton();

    private void Awake()
    {
        SetAdState();
    }

    void Update()
    {
        CheckVidwoAdPreloadState();
    }

    [ContextMenu("CheckVidwoAdPreloadState")]
    public void CheckVidwoAdPreloadState()
    {
        adStateFlag = SDKManager.Instance().IsRewardAdReady();
        // Comparing with the last applied state avoids calling SetActive on every frame.
        if(preAdStateFalg != adStateFlag)
        {
            SetAdState();
        }
    }

    // 设置广告显示
    [ContextMenu("SetAdState")]
    public void SetAdState()
    {
        if(availableObject != null)
        {
            availableObject.gameObject.SetActive(adStateFlag);
        }
        if (noAvailableObject != null)
        {
            noAvailableObject.gameObject.SetActive(!adStateFlag);
        }
        // Recording the applied state stops the next poll from repeating the same toggle.
        preAdStateFalg = adStateFlag;
    }



    public void OnClickWatchVideo()
    {
        // Uses the flag from the last poll, at most one frame old, instead of querying the SDK
        // again.
        if (adStateFlag)
        {
            SDKManager.Instance().WatchRewardAd(this);
        }
        else
        {
            onNoAvailable?.Invoke();
        }
    }



    public override void OnRewardAdCompleted()
    {
        // Polls readiness again at once, so the shown object reflects the state after the ad
        // before the OnReward listeners run.
        CheckVidwoAdPreloadState();
        OnReward?.Invoke();
    }
}
