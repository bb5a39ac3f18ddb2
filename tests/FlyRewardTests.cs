/*
 * Exercises the flying gift: BuildGift wires a FlyRewards picker to FlyRewardsDemo, its tip dialog
 * and three reward popups, then runs a frame so they start. Each test triggers gifts through
 * InvokeRandomAction and then advances engine time. A popup's text must appear at once, while the
 * credit to the user data and the sound must wait until its animation ends. Other tests check how
 * the picker turns weights into ranges, and check the two-state watch-ad button that follows
 * SDKManager's ad-ready flag.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FlyRewardTests : EngineTest
    {
        FlyRewards fly;
        FlyRewardsDemo demo;
        DialogPanel_FlyReward dialog;

        /// <summary>
        /// Builds a popup with a child Text and hands that Text back through the out parameter, so
        /// one call fills both the anim field and the text field of the demo.
        /// </summary>
        GetRewardAnim Popup(string name, out Text text)
        {
            GetRewardAnim anim = Make<GetRewardAnim>(name);
            text = Make<Text>("Text", anim.transform);
            return anim;
        }

        // The scene's gift: FlyRewards, FlyRewardsDemo with its tip dialog and a popup for money, gold and fuel.
        void BuildGift(bool freeRun)
        {
            // The mode singleton is created before the free-run flag is written, and the flag
            // decides which gift the later tests see: the gas tip in free runs or the configured
            // action list otherwise.
            ModeInfo.GetSington();
            PlayerPrefs.SetInt("IsFreeMode", freeRun ? 1 : 0);
            fly = Make<FlyRewards>();
            demo = Make<FlyRewardsDemo>();
            demo.FlyRewardsAciton = fly;
            dialog = Make<DialogPanel_FlyReward>("Tip");
            dialog.infoText = Make<Text>("Info", dialog.transform);
            dialog.gameObject.SetActive(false);
            demo.dialogPanel_FlyReward = dialog;
            demo.moneyRewarAnim = Popup("Money", out demo.moneyRewardText);
            demo.goldRewarAnim = Popup("Gold", out demo.goldRewardText);
            demo.oilRewardAnim = Popup("Oil", out demo.oilText);
            demo.moneySoundEffect = "Coin";
            demo.goldSoundEffect = "Gold";
            demo.oilSoundEffect = "Gas";
            // One frame lets the new components run their start-up, so the demo has registered its
            // actions before any test calls InvokeRandomAction.
            EngineHost.RunFrames(1);
        }

        [Fact]
        public void FreeRunGiftShowsTheGasTipAndFillsTheTankAfterItsPopup()
        {
            BuildGift(true);
            Assert.False(demo.oilRewardAnim.gameObject.activeSelf);

            fly.InvokeRandomAction();
            Assert.True(dialog.gameObject.activeSelf);
            Assert.Equal("You got 100% Gas.", dialog.infoText.text);
            // Two seconds with the tip still open must not fill the tank, so the fuel is tied to
            // closing the dialog, not to a timer.
            EngineHost.RunSeconds(2);
            Assert.Equal(0f, OilAdder.GetSington().oil);

            dialog.OnClose();
            Assert.False(dialog.gameObject.activeSelf);
            Assert.Equal("+ 100%", demo.oilText.text);
            Assert.True(demo.oilRewardAnim.gameObject.activeSelf);
            // Half the animation is not enough for the fuel to land; the further full animTime
            // (1.5 × animTime in all) takes it past the end, where the tank reaches maxOil and the
            // popup hides itself.
            EngineHost.RunSeconds(demo.oilRewardAnim.animTime / 2);
            Assert.Equal(0f, OilAdder.GetSington().oil);
            EngineHost.RunSeconds(demo.oilRewardAnim.animTime);
            Assert.Equal(OilAdder.GetSington().maxOil, OilAdder.GetSington().oil);
            Assert.False(demo.oilRewardAnim.gameObject.activeSelf);
            Assert.Equal("Gas", MasterAudio.LastSound);
            AssertNoErrors();
        }

        [Fact]
        public void FirstGiftComesOnceAcrossLaunchesAndPopupsCreditAfterTheirAnimation()
        {
            BuildGift(false);
            // Outside free runs the demo adds nothing to the list, so the test supplies its own
            // first reward and one weighted action.
            Assert.Empty(fly.actionList);
            GDEUserDataData user = Main.Sington().GetUserData();
            int money = user.money, gold = user.gold;
            fly.firstRewardAction = new FlyRewards.ActionConfigure(() => demo.AddMoney(300), 1);
            fly.AddActionList(() => demo.AddGoldMoney(5), 1);

            fly.InvokeRandomAction();
            Assert.Equal("+300", demo.moneyRewardText.text);
            // After half the animation the money is unchanged; only after the popup finishes is
            // 300 added.
            EngineHost.RunSeconds(demo.moneyRewarAnim.animTime / 2);
            Assert.Equal(money, user.money);
            EngineHost.RunSeconds(demo.moneyRewarAnim.animTime);
            Assert.Equal(money + 300, user.money);
            Assert.Equal("Coin", MasterAudio.LastSound);

            // The first reward has been used, so this draw comes from the list, whose only entry
            // is the 5-gold action.
            fly.InvokeRandomAction();
            EngineHost.RunSeconds(demo.goldRewarAnim.animTime + 0.1f);
            Assert.Equal("+5", demo.goldRewardText.text);
            Assert.Equal(gold + 5, user.gold);

            // The new FlyRewards is set up with the same first reward, yet its draw pays gold:
            // money stays at +300 and gold reaches +10, so the first gift's "already given" state
            // outlives the component that gave it.
            FlyRewards nextLaunch = Make<FlyRewards>();
            nextLaunch.firstRewardAction = new FlyRewards.ActionConfigure(() => demo.AddMoney(300), 1);
            nextLaunch.AddActionList(() => demo.AddGoldMoney(5), 1);
            nextLaunch.InvokeRandomAction();
            EngineHost.RunSeconds(demo.goldRewarAnim.animTime + 0.1f);
            Assert.Equal(money + 300, user.money);
            Assert.Equal(gold + 10, user.gold);
            AssertNoErrors();
        }

        [Fact]
        public void WeightsTileZeroToOneAndAZeroTotalPicksNothing()
        {
            fly = Make<FlyRewards>();
            fly.SetActionList(new FlyRewards.ActionConfigure(null, 1), new FlyRewards.ActionConfigure(null, 3));
            // Each entry is (start, end, width) over the total weight. Weights 1 and 3 give a
            // total of 4, so entry 0 spans 0 to 0.25 with width 0.25, and entry 1 spans 0.25 to 1
            // with width 0.75.
            Assert.Equal(new Vector3(0, 0.25f, 0.25f), fly.actionRateList[0]);
            Assert.Equal(new Vector3(0.25f, 1, 0.75f), fly.actionRateList[1]);
            // A fixed seed makes the 1000 draws repeatable; with a 0.75 share, about 750 should
            // hit index 1, hence the 700 to 800 band.
            Random.InitState(7);
            int heavy = 0;
            for (int i = 0; i < 1000; i++)
            {
                heavy += fly.GetRandomActionIndex() == 1 ? 1 : 0;
            }
            Assert.InRange(heavy, 700, 800);

            bool ran = false;
            // A single entry of weight 0 leaves a total of zero. The index is then -1, and
            // invoking runs no action, even though the list holds one.
            fly.SetActionList(new FlyRewards.ActionConfigure(() => ran = true, 0));
            Assert.Single(fly.actionList);
            Assert.Equal(-1, fly.GetRandomActionIndex());
            fly.InvokeRandomAction();
            Assert.False(ran);
            AssertNoErrors();
        }

        [Fact]
        public void WatchAdButtonFollowsAdReadinessAndRewardsOnlyAWatchedAd()
        {
            // The object stays inactive while the state objects are assigned, so the button's
            // enable logic already sees both when it first runs.
            GameObject go = new GameObject("WatchAd");
            go.SetActive(false);
            WatchAdWitchTwoStates_FlyReward button = go.AddComponent<WatchAdWitchTwoStates_FlyReward>();
            GameObject available = button.availableObject = new GameObject("Available");
            GameObject noAvailable = button.noAvailableObject = new GameObject("NoAvailable");
            int noAd = 0, rewards = 0;
            button.onNoAvailable.AddListener(() => noAd++);
            button.OnReward.AddListener(() => rewards++);
            go.SetActive(true);
            Assert.False(available.activeSelf);
            Assert.True(noAvailable.activeSelf);

            // With no ad ready, a click raises only onNoAvailable and gives no reward.
            button.OnClickWatchVideo();
            Assert.Equal(1, noAd);
            Assert.Equal(0, rewards);

            SDKManager.TestRewardAdReady = true;
            // Readiness is picked up on the next frame, not at the moment the flag changes.
            EngineHost.RunFrames(1);
            Assert.True(available.activeSelf);
            Assert.False(noAvailable.activeSelf);

            // A watched ad pays once, and the button drops back to the no-ad state straight away,
            // without waiting for another frame.
            button.OnClickWatchVideo();
            Assert.Equal(1, SDKManager.RewardAdsWatched);
            Assert.Equal(1, rewards);
            Assert.Equal(1, noAd);
            Assert.False(available.activeSelf);
            Assert.True(noAvailable.activeSelf);
            AssertNoErrors();
        }
    }
}
