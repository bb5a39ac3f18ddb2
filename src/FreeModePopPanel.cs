/*
 * Sells the unlocking of free mode for real money through SDKManager and, when isuseAnalytics is
 * set, reports the click and the purchase to analytics. OnRealMoneyBuy starts billing for
 * freeModeKey with this component as receiver. The BuySucceeded override invokes UnlockMode for
 * whatever the Inspector wires to it and logs the success.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FreeModePopPanel : SDKComponent
{

    public bool isuseAnalytics;
    public string analyticsKey;

    public UnityEvent UnlockMode = new UnityEvent();
    public Text destStar;
    public Text nowStar;
    public Text destStar2;
    public Text nowStar2;
    public Image ProsessSliderImage;
    public Text destStar3;

    public Text freeModeFriceText;
    public GameObject LockFreemodeImage;
    public GameObject nomalFreemodeImage;
    public Text priceText;
    public string freeModePrice = "$3.99";
    public string freeModeKey = "FreeModeKey_6";
    void Awake()
    {
        // Makes sure the first-launch PlayerPrefs defaults exist before this panel or later code
        // reads the mode keys; GameStartSet writes them only once.
        ModeInfo.GetSington().GameStartSet();
    }

    void Start()
    {
        FreshStarNumber();
    }
    public void HideFreePanel()
    {

    }

    public void FreshStarNumber()
    {
    }


    public void OnRealMoneyBuy()
    {
        // Passes this component so the purchase result can reach its overrides; the analytics
        // event is logged at click time, before any result.
        SDKManager.Instance().BillItem(this ,freeModeKey);
        AnalyticsEvent.CheckLogEvent(isuseAnalytics,()=> {
            AnalyticsEvent.LogUnlockItemClickEvent(analyticsKey, "ByDollar");
        });
    }


    public override void BuySucceeded()
    {
        HideFreePanel();
        UnlockMode.Invoke();
        AnalyticsEvent.CheckLogEvent(isuseAnalytics, () => {
            AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKey, "ByDollar");
        });
    }
}
