/*
 * Connects a lottery control to game data and UI. Start reads all Lottery-schema records from the
 * data dictionary, converts them to view data and gives them to the lottery. The StartAction calls
 * forward to the lottery, optionally after a delay or with an index forced by a test button.
 * OnReward takes a rewarded element, marks the free spin used, advances
 * DailyLotteryReward.HasGotRewardIndex and branches on the unlock item's type key. Vehicles, cash
 * packs and ad removal are granted with a tip panel, while extra-chance and empty results fire
 * UnityEvents.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.UI;
using milaTor.Widget;
using DG.Tweening;
using GameDataEditor;
using UnityEngine.EventSystems;

public class LotteryReward : MonoBehaviour
{
    public Button lotteryButton;

    public GameObject watchaAdButton;

    public LotteryBaseControl lottery;

    public LotteryItemClaimDialog claimDialog;

    public Transform testButtonParent;

    public string analyticsKeyWord = "Lottery";

    public List<GameDataEditor.GDELotteryData> datas = new List<GameDataEditor.GDELotteryData>();

    public List<LotteryBaseElement.ViewData> viewDatas = new List<LotteryBaseElement.ViewData>();

    public List<Button> testButtons = new List<Button>();

    public UnityEvent additionInitAction = new UnityEvent();

    public UnityEvent emptyRewardAction = new UnityEvent();

    public UnityEvent autoLotteryChangceRewardAction = new UnityEvent();

    public UnityEvent rewardHasAction = new UnityEvent();

    public List<RewardAnimType> rewardTypes = new List<RewardAnimType>();
    public void InitGetRewardAnimItems()
    {
    }
    [ContextMenu("GetTestButtons")]
    public void GetTestButtons()
    {
        testButtons.Clear();
        testButtons.AddRange(testButtonParent.GetComponentsInChildren<Button>());
    }

    private void AddTestButtonEvnet()
    {
        for (int i = 0; i < testButtons.Count; i++)
        {
            Button btn = testButtons[i];
            // Listeners are cleared first so repeated calls do not stack handlers; each lambda
            // captures its own loop-local btn, and the label shows the button's index.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                OnTestButtonClick(btn);
            });

            Text text = btn.GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = i.ToString();
            }
        }
    }

    public void OnTestButtonClick(Button evt)
    {
        int index = testButtons.IndexOf(evt);
        // A found button forces its index modulo the item count, so button 7 with 5 items forces
        // 2; an unknown button passes -1, a weighted pick. With no items the modulo throws.
        if (index != -1)
        {
            lottery.StartAction(index % lottery.items.Count);
        }
        else
        {
            lottery.StartAction(index);
        }
    }

    public void StartAction()
    {
        StartAction(-1);
    }

    public void StartAction(int forceRewardIndex)
    {
        lottery.StartAction(forceRewardIndex);
    }

    public void StartActionWithDelay(float delayTime)
    {
        DOVirtual.DelayedCall(delayTime, () =>
        {
            StartAction();
        });
    }
    void Start()
    {
        // Every key of the Lottery schema is looked up and added in key order; the records are
        // then converted to view data and handed to the lottery before the init hooks run.
        List<string> keys = Main.Sington().GetKeysBySchema("Lottery");
        for (int i = 0; i < keys.Count; i++)
        {
            GDELotteryData data;
            GDEDataManager.DataDictionary.TryGetCustom(keys[i], out data);
            datas.Add(data);
        }
        LotteryBaseElement.ViewData.CheckDatas(ref viewDatas, datas);
        lottery.SetDatas(viewDatas);
        InitGetRewardAnimItems();
        additionInitAction.Invoke();
    }

    void Update()
    {
    }



    public void ToggleLotteryButton(bool flag)
    {
        // Shown only when asked and the first free spin is unused; every other call hides it.
        if (flag && !DailyLotteryReward.HasGetFirstFreeSpin)
        {
            lotteryButton.gameObject.SetActive(true);
        }
        else
        {
            lotteryButton.gameObject.SetActive(false);
        }
    }



    public void ToggleWatchAdButton(bool flag)
    {
        watchaAdButton.gameObject.SetActive(true);
    }

    public void ShowLotteryButtonWithDelay(float delayTime)
    {
        DOVirtual.DelayedCall(delayTime, () =>
        {
            ToggleLotteryButton(true);
        });
    }

    public void OnReward(LotteryBaseElement evt)
    {
        Debug.Log(evt.GetType().Name + ":" + evt.data.ToStringSelf());
        // The first reward consumes the free spin, after which ToggleLotteryButton keeps hiding
        // the lottery button.
        if (!DailyLotteryReward.HasGetFirstFreeSpin)
        {
            DailyLotteryReward.HasGetFirstFreeSpin = true;
        }
        // Counts every reward; FreshProbabilityList compares each entry's repeatbility with this
        // value, so the SetDatas calls below can make the next spin certain.
        DailyLotteryReward.HasGotRewardIndex++;
        // Vehicle, CashPack and RemoveAd rewards each show the tip panel and rebuild the lottery
        // data; the CashPack branch rebuilds before pushing the panel.
        if (evt.data.unLockItem.itemType.Key == "Vehicle")
        {
            CarReward(evt.data);
            ToggleLotteryButton(true);
            ToggleWatchAdButton(true);
            WidgetManager.Instance.Push(WidgetName.OutletsTipPanel);
            ItemsTipW unlockView = WidgetManager.Instance.GetWidget(WidgetName.OutletsTipPanel) as ItemsTipW;
            unlockView.SetIcons(true, new Sprite[]{evt.data.iconSprite});
            unlockView.SetText(evt.data.unLockItem.info);
            lottery.SetDatas(viewDatas);
        }
        else if (evt.data.unLockItem.itemType.Key == "CashPack")
        {
            ToggleLotteryButton(true);
            ToggleWatchAdButton(true);
            lottery.SetDatas(viewDatas);
            WidgetManager.Instance.Push(WidgetName.OutletsTipPanel);
            ItemsTipW unlockView = WidgetManager.Instance.GetWidget(WidgetName.OutletsTipPanel) as ItemsTipW;
            unlockView.SetIcons(false, new Sprite[]{evt.data.iconSprite});
            // Money is granted only through the panel's callback, with the item's info parsed as
            // the amount; non-numeric info makes Convert.ToInt32 throw there.
            unlockView.SetText(evt.data.unLockItem.info, delegate {
                Main.EarnMoney(System.Convert.ToInt32(evt.data.unLockItem.info), true);
            });
        }
        else if (evt.data.unLockItem.itemType.Key == "RemoveAd")
        {
            ToggleLotteryButton(true);
            RemoveAdReward();
            ToggleWatchAdButton(true);
            WidgetManager.Instance.Push(WidgetName.OutletsTipPanel);
            ItemsTipW unlockView = WidgetManager.Instance.GetWidget(WidgetName.OutletsTipPanel) as ItemsTipW;
            unlockView.SetIcons(true, new Sprite[]{evt.data.iconSprite});
            unlockView.SetText(evt.data.unLockItem.info);
            lottery.SetDatas(viewDatas);
        }
        else
        {
            // Other types, LotteryChance and LotteryEmpty included, leave the lottery data as it
            // is and always fire rewardHasAction.
            if (evt.data.unLockItem.itemType.Key == "LotteryChance")
            {
                autoLotteryChangceRewardAction.Invoke();
            }
            if (evt.data.unLockItem.itemType.Key == "LotteryEmpty")
            {
                emptyRewardAction.Invoke();
                ToggleLotteryButton(true);
                ToggleWatchAdButton(true);
            }
            if (rewardHasAction != null)
            {
                rewardHasAction.Invoke();
            }
        }
    }

    public void RefreshData()
    {
        // Same loading as Start, without the init hooks.
        List<string> keys = Main.Sington().GetKeysBySchema("Lottery");
        for (int i = 0; i < keys.Count; i++)
        {
            GDELotteryData data;
            GDEDataManager.DataDictionary.TryGetCustom(keys[i], out data);
            datas.Add(data);
        }
        LotteryBaseElement.ViewData.CheckDatas(ref viewDatas, datas);
        lottery.SetDatas(viewDatas);
    }

    public void CarReward(LotteryBaseElement.ViewData data)
    {
        List<GDECarData> cars;
        // An existing Garage's list is preferred, so the unlock flag lands on records that garage
        // already holds; otherwise fresh records are loaded from the Car schema.
        if (FindObjectOfType<Garage>() != null)
        {
            cars = FindObjectOfType<Garage>().cars;
        }
        else
        {
            cars = new List<GDECarData>();
            List<string> keys = Main.Sington().GetKeysBySchema("Car");
            for (int i = 0; i < keys.Count; i++)
            {
                GDECarData carData;
                GDEDataManager.DataDictionary.TryGetCustom(keys[i], out carData);
                cars.Add(carData);
            }
        }
        for (int i = 0; i < cars.Count; i++)
        {
            // Keys are compared as strings; only the first matching car is unlocked, passed to
            // Main.SellUnlockItems and announced with FreashPage.
            if (cars[i].unLockItem.Key.ToString() == data.unLockItem.Key.ToString())
            {
                cars[i].isunlcok = true;
                Main.SellUnlockItems(data.unLockItem);
                NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
                break;
            }
        }
    }

    public void RemoveAdReward() {
        RemoveAdReward(this);
    }

    /// <summary>
    /// Static so it can run without a LotteryReward; sender becomes the source of the
    /// SetButtonState notification. Turns off interstitial, banner and house ads, refreshes the SDK
    /// components, then applies the removead unlock item.
    /// </summary>
    public static void RemoveAdReward(Component sender) {
    	SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
       SDKManager.Instance().CloseAdMobeBannerAllTheTime();
       SDKManager.Instance().CloseHouseAdAllTheTime();
       SDKManager.Instance().FreashSDKComponents();
       NotificationCenter.DefaultCenter.PostNotification(sender, "SetButtonState");
       GDEUnLockItemData removeAdItem;
       GDEDataManager.DataDictionary.TryGetCustom("removead", out removeAdItem);
       Main.SellUnlockItems(removeAdItem);
    }
}
