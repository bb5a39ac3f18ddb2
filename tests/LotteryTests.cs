/*
 * Tests the daily lottery. OpenSpin opens the spin panel through TopBarW and finds the
 * LotteryReward it shows, and MakeTip adds the items-tip widget that prizes report into.
 * ForceTestButton forces a landing index through a test button and records which element the
 * mover's reward event gives back. Reward joins a LotteryReward to an axis or frame mover built in
 * code. Each test then advances engine time until the spin ends. Results are checked through the
 * user data from Main, the static DailyLotteryReward counters and whether an unlock item is still
 * available.
 */
using System.Collections.Generic;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LotteryTests : EngineTest
    {
        ItemsTipW tip;

        void MakeTip()
        {
            tip = Make<ItemsTipW>("OutletsTip");
            tip.Id = WidgetName.OutletsTipPanel;
            tip.infoText = Make<Text>("Info", tip.transform);
            tip.icons.Add(Make<Image>("Icon", tip.transform));
        }

        /// <summary>
        /// The top bar stays inactive, because only its spin handler is needed. After a frame the
        /// panel it opens is found in the scene.
        /// </summary>
        LotteryReward OpenSpin()
        {
            Main.Sington();
            MakeTip();
            GameObject bar = new GameObject("TopBar");
            bar.SetActive(false);
            bar.AddComponent<TopBarW>().OnDailySpinClick();
            EngineHost.RunFrames(1);
            return Object.FindObjectOfType<LotteryReward>();
        }

        /// <summary>
        /// Adds enough test buttons for the index to exist (position + 1 of them) before clicking
        /// the one at that position. The result is null if no reward event fires within the given
        /// time.
        /// </summary>
        static LotteryBaseElement ForceTestButton(LotteryReward r, int position, float seconds)
        {
            for (int i = 0; i <= position; i++)
                r.testButtons.Add(Make<Button>("Test" + i));
            LotteryBaseElement got = null;
            r.lottery.callbackEvents.rewardItemEvent.AddListener(e => got = e);
            r.OnTestButtonClick(r.testButtons[position]);
            EngineHost.RunSeconds(seconds);
            return got;
        }

        static T Element<T>(Transform parent) where T : LotteryBaseElement
        {
            T e = Make<T>("Element", parent);
            // The element's icon needs an ImageSpriteSizeSetter on its image.
            e.iconImage = Make<Image>("Icon", e.transform).gameObject.AddComponent<ImageSpriteSizeSetter>();
            return e;
        }

        // A scene's LotteryReward joined to a mover built in code, its prize event wired as the prefab does.
        static LotteryReward Reward(LotteryBaseControl control)
        {
            LotteryReward r = Make<LotteryReward>();
            r.lottery = control;
            r.lotteryButton = Make<Button>("LotteryButton", r.transform);
            r.watchaAdButton = Make<Button>("WatchAd", r.transform).gameObject;
            // Routes the mover's prize event into OnReward, so landing credits the prize or shows
            // its tip.
            control.callbackEvents.rewardItemEvent.AddListener(r.OnReward);
            EngineHost.RunFrames(1);
            return r;
        }

        static GDEUnLockItemData Item(string key)
        {
            GDEUnLockItemData item;
            GDEDataManager.DataDictionary.TryGetCustom(key, out item);
            return item;
        }

        [Fact]
        public void TopBarSpinOpensThePanelWhoseFreeSpinIsUsedOnce()
        {
            LotteryReward r = OpenSpin();
            Assert.Equal(18, r.lottery.items.Count);
            Assert.True(r.lotteryButton.gameObject.activeSelf);

            r.lotteryButton.onClick.Invoke();
            // Spinning hides the spin button. After the spin the free spin is marked as used and
            // the button stays hidden.
            Assert.True(r.lottery.inAction);
            Assert.False(r.lotteryButton.gameObject.activeSelf);
            EngineHost.RunSeconds(3.5f);

            Assert.True(DailyLotteryReward.HasGetFirstFreeSpin);
            Assert.True(DailyLotteryReward.HasGotRewardIndex >= 1);
            Assert.False(r.lotteryButton.gameObject.activeSelf);
            Button watchAd = r.watchaAdButton.GetComponent<Button>();
            watchAd.onClick.Invoke();
            EngineHost.RunFrames(1);
            // Without an ad, Watch shows a "No video" dialog and the wheel does not move.
            Assert.StartsWith("No video", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
            Assert.False(r.lottery.inAction);
            SDKManager.TestRewardAdReady = true;
            EngineHost.RunFrames(1);
            // The second click comes while the first spin is running. Only one ad is watched, so
            // clicks during a spin are ignored.
            watchAd.onClick.Invoke();
            watchAd.onClick.Invoke();
            Assert.True(r.lottery.inAction);
            Assert.Equal(1, SDKManager.RewardAdsWatched);
            EngineHost.RunSeconds(3.5f);
            r.transform.Find("CloseButton").GetComponent<Button>().onClick.Invoke();
            Assert.False(r.gameObject.activeSelf);
            // Reopening the panel keeps the spin button hidden, because the free spin has been
            // used.
            Assert.False(OpenSpin().lotteryButton.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void ForcedWheelSpinLandsOnTheWrappedIndexAndPaysCashWhenTheTipCloses()
        {
            LotteryReward r = OpenSpin();
            int money = Main.Sington().GetUserData().money;

            // Forcing index 19 on the 18-slice wheel lands on items[1], since 19 − 18 = 1.
            LotteryBaseElement got = ForceTestButton(r, 19, 3.5f);

            Assert.Same(r.lottery.items[1], got);
            Assert.Equal("200", tip.infoText.text);
            Assert.Same(tip, WidgetManager.Instance.GetTopWidget());
            // The 200 cash is shown in the tip but is credited only when the tip is clicked.
            Assert.Equal(money, Main.Sington().GetUserData().money);
            tip.OnClick();
            Assert.Equal(money + 200, Main.Sington().GetUserData().money);
            Assert.Equal(1, DailyLotteryReward.HasGotRewardIndex);
            AssertNoErrors();
        }

        [Fact]
        public void SpinAgainPrizeStartsTheNextSpin()
        {
            LotteryReward r = OpenSpin();
            // Slice 11 carries the LotteryChance prize. The spin ends, and about 1.1 s later a new
            // spin starts by itself.
            Assert.Equal("LotteryChance", ForceTestButton(r, 11, 3.5f).data.unLockItem.itemType.Key);
            Assert.False(r.lottery.inAction);
            EngineHost.RunSeconds(1.1f);
            Assert.True(r.lottery.inAction);
            AssertNoErrors();
        }

        [Fact]
        public void WheelIndexPastTheLastSliceWrapsToTheFirst()
        {
            LotteryReward r = OpenSpin();
            ((LotteryWheelControl)r.lottery).selectorRotationOffset = -10;
            Assert.Same(r.lottery.items[0], ForceTestButton(r, 0, 3.5f));
            ((LotteryWheelControl)r.lottery).selectorRotationOffset = 90;
            Assert.Same(r.lottery.items[15], ForceTestButton(r, 15, 3.5f));
            // The test expects landing on slice 15 to use up the carUnlock6 item.
            Assert.False(Main.CheckUnlockItemsAvailable(Item("carUnlock6")));
            AssertNoErrors();
        }

        [Fact]
        public void AxisSpinLandsOnTheForcedCarUnlocksItAndFallsBackToTheBackupItem()
        {
            LotteryAxisMoveControl c = Make<LotteryAxisMoveControl>("Axis");
            c.axisMoveRoot = c.itemsParent = Make<RectTransform>("Root", c.transform);
            c.centerPivot = Make<RectTransform>("Center", c.transform);
            c.minLimit = Make<RectTransform>("Min", c.transform);
            c.maxLimit = Make<RectTransform>("Max", c.transform);
            c.itemPrefab = Element<LotteryAxisMoveElement>(c.axisMoveRoot);
            // Main exists and a frame has run, so the mover has started before Reward wires it up.
            Main.Sington();
            EngineHost.RunFrames(1);
            LotteryReward r = Reward(c);
            MakeTip();

            r.StartAction(13);
            EngineHost.RunSeconds(3.5f);

            Assert.Equal(13, c.GetCurrentPointElementIndex());
            GDECarData car;
            GDEDataManager.DataDictionary.TryGetCustom("car4", out car);
            // The forced car prize unlocks car4 and uses up carUnlock4. Slice 13 then switches to
            // its backup coin item, which stays available with a non-zero weight width.
            Assert.True(car.isunlcok);
            Assert.False(Main.CheckUnlockItemsAvailable(Item("carUnlock4")));
            Assert.Equal("LotteryRewardCoin7", c.items[13].data.unLockItem.Key);
            Assert.True(c.items[13].isAvailable);
            Assert.True(c.actionRateList[13].z > 0);
            AssertNoErrors();
        }

        [Fact]
        public void FrameSpinHopsToTheForcedRemoveAdAndShowsItsPanel()
        {
            LotteryFrameMoveControl c = Make<LotteryFrameMoveControl>("Frame");
            c.itemsParent = Make<RectTransform>("Items", c.transform);
            c.frameCanvasGroup = Make<CanvasGroup>("Highlight", c.transform);
            for (int i = 0; i < 18; i++)
            {
                RectTransform p = Make<RectTransform>("P" + i, c.transform);
                // The 18 positions form a 6×3 grid, 100 units apart; index 7, for example, sits at
                // (100, 100).
                p.localPosition = new Vector3(100 * (i % 6), 100 * (i / 6), 0);
                c.itemPositions.Add(p);
            }
            c.itemPrefab = Element<LotteryFrameMoveElement>(c.itemsParent);
            Main.Sington();
            LotteryReward r = Reward(c);
            MakeTip();
            // Indexes wrap by the slot count: −13 + 18 = 5.
            Assert.Equal(5, c.ClampElementIndex(-13));

            r.StartAction(12);
            // A frame mover hops one slot at a time, so 40 s of engine time are allowed for it to
            // reach the forced slot.
            EngineHost.RunSeconds(40);

            Assert.Equal(12, c.GetCurrentPointElementIndex());
            Assert.Equal("Remove Ads", tip.infoText.text);
            // The remove-ads prize must leave no interstitial open and must use up the removead
            // item.
            Assert.False(SDKManager.Instance().isAdmobInterstitialOpen);
            Assert.False(Main.CheckUnlockItemsAvailable(Item("removead")));

            // The second spin runs counter-clockwise and must still stop on the forced slot 7,
            // paying 2000 when the tip is clicked.
            c.clockwise = false;
            tip.OnClick();
            int money = Main.Sington().GetUserData().money;
            r.StartAction(7);
            EngineHost.RunSeconds(40);

            Assert.Equal(7, c.GetCurrentPointElementIndex());
            Assert.Equal("2000", tip.infoText.text);
            tip.OnClick();
            Assert.Equal(money + 2000, Main.Sington().GetUserData().money);
            AssertNoErrors();
        }

        [Fact]
        public void ClaimButtonHidesTheDialogAndRunsTheClaim()
        {
            LotteryReward r = OpenSpin();
            LotteryItemClaimDialog d = r.claimDialog;
            Assert.False(d.gameObject.activeSelf);
            int claims = 0;
            LotteryItemClaimDialog.ShowClaimDialog(d, Resources.Load<Sprite>("LotteryIcon/coin"), "100", () => claims++);
            Assert.True(d.gameObject.activeSelf);
            Assert.Equal("100", d.infoText.text);

            d.transform.Find("ClaimButton").GetComponent<Button>().onClick.Invoke();
            Assert.False(d.gameObject.activeSelf);
            // A null dialog still runs the claim, so both calls count, for 2 claims.
            LotteryItemClaimDialog.ShowClaimDialog(null, null, "", () => claims++);
            Assert.Equal(2, claims);
            AssertNoErrors();
        }

        [Fact]
        public void WeightsBecomeRangesUnlessARowRepeatsAtTheDrawCount()
        {
            LotteryReward r = OpenSpin();
            List<Vector3> ranges = r.lottery.actionRateList;
            // Each range is (start, end, width) over the total weight of 116. Row 0's weight 20
            // gives 0 to 20/116, and row 1's weight 18 starts where row 0 ends. The last range
            // must end at 1.
            Assert.Equal(new Vector3(0, 20, 20) / 116f, ranges[0]);
            Assert.Equal(new Vector3(20, 38, 18) / 116f, ranges[1]);
            Assert.Equal(1f, ranges[17].y, 5);

            // A repeatability on row 5 equal to the reward counter (both 4) makes every draw
            // return 5, and row 4's width drops to 0.
            DailyLotteryReward.HasGotRewardIndex = 4;
            r.viewDatas[5].repeatbility = 4;
            r.lottery.SetDatas(r.viewDatas);
            for (int i = 0; i < 20; i++)
                Assert.Equal(5, r.lottery.GetRandomActionListIndex());
            Assert.Equal(0f, r.lottery.actionRateList[4].z);
            AssertNoErrors();
        }
    }
}
