using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog offering to unlock an item with cash or by a rewarded ad. Only one exists at a time. Its
/// buttons call the target's functions back by name: buyFunction at once, watchFunction only when
/// the ad has played in full.
/// </summary>
public class WatchAdToUnlockItem : SDKComponent
{
    static WatchAdToUnlockItem sington;
    public Text info;
    public Text needMoney;
    public GameObject messTarget;
    public string buyFunction;
    public string watchFunction;

    public static void AddInfo(GameObject target, string info, string money, string buyFunction, string watchFunction)
    {
        CloseInfo();
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("WatchAdToUnlockItem"))).GetComponent<WatchAdToUnlockItem>();
        sington.transform.parent = FinalPosition.GetFWindow();
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.needMoney.text = money;
        sington.messTarget = target;
        sington.buyFunction = buyFunction;
        sington.watchFunction = watchFunction;
    }

    public static void CloseInfo()
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
    }

    /// <summary>
    /// click
    /// </summary>
    public void OnBuy()
    {
        messTarget.SendMessage(buyFunction);
        Destroy(gameObject);
    }

    /// <summary>
    /// click
    /// </summary>
    public void OnWatch()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    public override void OnRewardAdCompleted()
    {
        messTarget.SendMessage(watchFunction);
        Destroy(gameObject);
    }

    /// <summary>
    /// click
    /// </summary>
    public void OnClose()
    {
        Destroy(gameObject);
    }
}
