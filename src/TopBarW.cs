/*
 * A top bar that opens panels through WidgetManager and keeps its three-state buttons' chosen
 * marks in step with the stack. Dialog buttons toggle their panel, and the shop buttons replace
 * the top panel. The photo, spin, info and news buttons close the top panel and then instantiate a
 * prefab. Named notifications and the daily reward event refresh button visibility and the daily
 * light.
 */
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Class that handle top bar UI widget.
/// </summary>
public class TopBarW : Widget
{

    #region VARIABLES

    public static TopBarW instance;

    // Buttons
    public ThreeStateButton dailyButton;
    public ThreeStateButton dailySpinButton;
    public ThreeStateButton photosButton;
    public ThreeStateButton outletsButton;
    public ThreeStateButton firstPuechaseButton;
    public ThreeStateButton infoButton;
    public ThreeStateButton newsButton;
    public ThreeStateButton settingButton;
    public Button cashButton;
    public Button golaButton;
    public GameObject backButton;

    #endregion VARIABLES
    #region UNITY_CALLBACK

    protected override void Awake ()
    {
        // The AddListener helpers skip null buttons, so fields left unassigned do no harm.
        AddListener (dailyButton, OnDailyClick);
        AddListener (dailySpinButton, OnDailySpinClick);
        AddListener (outletsButton, OnOutlestClick);
        AddListener (firstPuechaseButton, OnFirstPuechaseClick);
        AddListener (photosButton, OnPhotoClick);
        AddListener (settingButton, OnSettingClick);
        AddListener (infoButton, OnInfoClicked);
        AddListener (newsButton, OpenNewsPanel);
        AddListener (cashButton, OnCashClick);
        AddListener (golaButton, OnGoldClick);
        // Set last in Awake. WidgetConflictTopBar panels test it in their own Awake, so a panel
        // whose Awake runs earlier lays out as if no top bar existed.
        instance = this;
    }
    private void Start ()
    {
        SetAllUnchoosed (); 
        // Each name matches a public method of this class. MainBackButton.OnBackAction posts
        // "SetAllUnchoosed" after every back action.
        NotificationCenter.DefaultCenter.AddObserver (this, "SetAllUnchoosed");
        NotificationCenter.DefaultCenter.AddObserver (this, "FreshRedPointSymbol");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshDailySpinButton");

        NotificationCenter.DefaultCenter.AddObserver(this, "SetPhotoState");
        NotificationCenter.DefaultCenter.AddObserver(this, "OnBuyOil");
        

        DailyBonusControl.OnGetReward += FreshRedPointSymbol;

        FreshDailyLightState ();
        FreshDailySpinButton();
        SetPhotoState();
    }

    public void SetPhotoState()
    {
        // The photos button shows only while UnlockFreeMode() returns true.
        if (ModeInfo.GetSington().UnlockFreeMode()){ photosButton.gameObject.SetActive(true); }
        else{ photosButton.gameObject.SetActive(false); }
    }

    private void Update ()
    {
    }

    public void ToggleBackButtonClicked(bool flag)
    {
        backButton.SetActive(flag);
    }

    public void FreshDailySpinButton()
    {
    }

    public void FreshDailyLightState()
    {
        ThreeStateButton.SetLight (dailyButton, !DailyBonusControl.HasGotAdsReward ());
    }

    public void FreshRedPointSymbol()
    {        
        // After a daily reward, waits three seconds through DOTween before reading the reward
        // state again and relighting the daily button.
        DOVirtual.DelayedCall(3.0f, () => { FreshDailyLightState(); });
    }

    #endregion UNITY_CALLBACK

    public void OnBack()
    {
        SetAllUnchoosed ();
        // Pop(true) fades out the top panel and shows again the one beneath it.
        if (WidgetManager.Instance.nowStackSize >= 1) { WidgetManager.Instance.Pop(true); }
    }

    private void OnDestroy ()
    {
        RemoveListener (dailyButton, OnDailyClick);
        RemoveListener (dailySpinButton, OnDailySpinClick);
        RemoveListener (outletsButton, OnOutlestClick);
        RemoveListener (firstPuechaseButton, OnFirstPuechaseClick);
        RemoveListener (settingButton, OnSettingClick);
        RemoveListener (cashButton, OnCashClick);
        // Unsubscribes from the static reward event so it no longer calls into this destroyed
        // widget.
        DailyBonusControl.OnGetReward -= FreshRedPointSymbol;
        DestroyWidget ();
    }

    private void OnShopClick ()
    {
        SetAllUnchoosed ();
        // Swaps the top panel for the shop. With stack [A, B], Pop hides B and shows A again, then
        // Push with lastActive true leaves A visible but not clickable, giving [A, ShopPanle]. On
        // an empty stack, Pop does nothing.
        WidgetManager.Instance.Pop (true);
        WidgetManager.Instance.Push (WidgetName.ShopPanle, true, true);
    }

    private void OnGoldShopClick ()
    {
        SetAllUnchoosed ();
        WidgetManager.Instance.Pop (true);
        WidgetManager.Instance.Push (WidgetName.GoldShopPanel, true, true);
    }

    public void OnCashClick()
    {
	    // Shows the back button before opening the shop, as the daily, first-purchase and outlet
	    // handlers also do.
	    ToggleBackButtonClicked(true);
        OnShopClick ();
    }

    public void OnGoldClick()
    {
	    ToggleBackButtonClicked(true);
        OnGoldShopClick ();
    }

    public void OnBuyOil()
    {
        // The "OnBuyOil" notification lands here and opens the gold shop.
        OnGoldClick();
    }

    public void OnDailyClick()
    {
	    ToggleBackButtonClicked(true);
        WidgetDialogButtonClick (dailyButton, WidgetName.DailyPanel);
    }

    public void OnDailySpinClick()
    {
        if (WidgetManager.Instance.nowStackSize > 0) { WidgetManager.Instance.Pop(true); }
        SetAllUnchoosed();
        // The Spin prefab is loaded from Resources and is not pushed onto the WidgetManager stack
        // here, and no button is left chosen.
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("UIPrefab/Spin"));
    }

    public void OnSettingClick()
    {
        // Passing "SettingButton" also shows or hides that UI tween as the panel opens or closes.
        WidgetDialogButtonClick (settingButton, WidgetName.SettingPanel, "SettingButton");
    }

    public void OnFirstPuechaseClick()
    {
	    ToggleBackButtonClicked(true);
        WidgetDialogButtonClick (firstPuechaseButton, WidgetName.FirstPurchasePanel);
    }

    public void OnOutlestClick()
    {
	    ToggleBackButtonClicked(true);
        WidgetDialogButtonClick (outletsButton, WidgetName.OutletsPanel);
    }

    public void OnPhotoClick()
    {
        if (WidgetManager.Instance.nowStackSize > 0) { WidgetManager.Instance.Pop(true); }
        SetAllUnchoosed();
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("UIPrefab/Photo"));
    }

    public void OnInfoClicked()
	{
        if (WidgetManager.Instance.nowStackSize > 0) { WidgetManager.Instance.Pop(true); }
        SetAllUnchoosed();
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("InfoContact"));
    }
    public void OpenNewsPanel()
    {
        if (WidgetManager.Instance.nowStackSize > 0) { WidgetManager.Instance.Pop(true); }
        SetAllUnchoosed();
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("UIPrefab/NewsPanel"));
    }

    public void WidgetDialogButtonClick (ThreeStateButton dialogButton, WidgetName id, string tweenName = "")
    {
        if (dialogButton == null) { return; }
        // An unchosen button replaces the top panel with panel id. A chosen one closes whatever
        // panel is on top.
        if (!dialogButton.choosed)
        {
            if (WidgetManager.Instance.nowStackSize > 0) { WidgetManager.Instance.Pop(true); }
            WidgetManager.Instance.Push (id, true, true);
            // Cleared after the push and before marking, so only this button ends up chosen.
            SetAllUnchoosed ();
            dialogButton.SetChoosed (true);
            if (!string.IsNullOrEmpty (tweenName))
            {
                UITween.ShowTween (tweenName);
            }
        }
        else 
        { 
           OnBack ();
           if (!string.IsNullOrEmpty (tweenName))
           {
               UITween.HideTween (tweenName);
           }
        }
        // Called by name 0.6 seconds later, longer than WidgetManager's 0.3-second fade, so the
        // check sees settled active states. Renaming the method means changing this string too.
        Invoke ("ChechTweenOverButtonState", 0.6f);
    }

    public void SetAllUnchoosed()
    {
        ThreeStateButton.SetChoosed (false, dailyButton, dailySpinButton, settingButton, firstPuechaseButton, outletsButton, photosButton);
    }

    /// <summary>
    /// Sometimes Button's state must be chosed with Widget's state, but due to it's state is anim state, we will check it after tween over
    /// </summary>
    public void ChechTweenOverButtonState ()
    {
        // A top panel left inactive while still stacked is removed with SetPopOver. That also
        // bumps its tween version, so pending fades stop touching it, and the panel beneath is
        // shown again.
        if (WidgetManager.Instance.nowStackSize >= 1 && 
            WidgetManager.Instance.GetTopWidget().gameObject.activeSelf == false)
        {
            WidgetManager.Instance.SetPopOver(WidgetManager.Instance.GetTopWidget().Id);
            SetAllUnchoosed ();
        }
    }
    #region INTERFACE

    /// <summary>
    /// Forwards to the wrapped _button and skips a null wrapper.
    /// </summary>
    public static void AddListener(ThreeStateButton item, UnityEngine.Events.UnityAction action) { if(item != null) { AddListener(item._button, action); } }
    public static void AddListener(Button item, UnityEngine.Events.UnityAction action)           { if(item != null) { item.onClick.AddListener(action); } }

    public static void RemoveListener(ThreeStateButton item, UnityEngine.Events.UnityAction action) { if (item != null) { RemoveListener(item._button, action); } }
    public static void RemoveListener(Button item, UnityEngine.Events.UnityAction action) { if (item != null) { item.onClick.RemoveListener(action); } }

    #endregion INTERFACE
}
