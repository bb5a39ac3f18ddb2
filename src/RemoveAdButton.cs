/*
 * Opens the shop panel on pointer release while the SDK's interstitial flag is on, and greys its
 * image at start while the flag is off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using milaTor.Widget;
using UnityEngine.SceneManagement;
public class RemoveAdButton : MonoBehaviour, IPointerUpHandler
{

    // Use this for initialization
    void Start()
    {
        if (false == SDKManager.Instance().isAdmobInterstitialOpen)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        }
    }


    public void OnPointerUp(PointerEventData eventData)
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen)
        {
            // In scenes whose name contains "ingame" the shop also plays the "Shopmove" tween;
            // elsewhere it posts SetAllUnchoosed instead.
            if (Application.loadedLevelName.Contains("ingame"))
            {
                milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true, true);
                UITween.ShowTween("Shopmove");
            }
            else
            {
                milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true, true);
                NotificationCenter.DefaultCenter.PostNotification(this, "SetAllUnchoosed");
            }


        }
        // Logged on every release, whether or not the shop opened.
        GoogleAnalyticsV4.instance.LogEvent(">>Scene:" + Application.loadedLevelName + ">>RemoveAds",Application.loadedLevelName, " Count:", 00);
    }
}
