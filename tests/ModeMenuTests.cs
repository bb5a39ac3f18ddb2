/*
 * Test the mode selection menu, mode unlocks by stars, ads or payment, the level grid, the
 * skip-level button and the help screen. Each screen is built from components with hand-set
 * fields, and frames are run so their startup code executes. Checks then cover which objects are
 * shown by name, the description texts, the unlock flags in ModeInfo and the scene names
 * EngineHost reports loading. Purchases and ads go through SDKManager switches: TestPaysNextBill
 * lets a bill succeed, TestRewardAdReady marks a rewarded ad as ready, and BilledItems lists every
 * bill attempt, paid or not.
 */
using System.Collections.Generic;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ModeMenuTests : EngineTest
    {
        /// <summary>
        /// ModeInfo supplies the unlock flag keys and the current-mode queries that the assertions
        /// read.
        /// </summary>
        static ModeInfo Info { get { return ModeInfo.GetSington(); } }
        /// <summary>
        /// This is the level the game will load next, read from the user data that the menu, level
        /// icons and skip button change.
        /// </summary>
        static int NowLevel { get { return Main.Sington().GetUserData().nowlevel; } }

        static ModeSelect ModeMenu()
        {
            Main.Sington();
            ModeSelect menu = Make<ModeSelect>();
            menu.missionButton = new GameObject("Mission");
            menu.freeRunButton = new GameObject("FreeRun");
            menu.careerButton = new GameObject("Career");
            menu.describleText = Make<Text>();
            menu.freeUnlockKey = "freeKey";
            menu.xmodeUnlockKey = "xKey";
            // Both objects start active. Shown therefore reflects what the menu did to them on its
            // first frame; it hides ShowPlayButton while a mode is locked.
            new GameObject("UnlockPanel");
            new GameObject("ShowPlayButton");
            EngineHost.RunFrames(1);
            return menu;
        }

        static bool Shown(string name)
        {
            // GameObject.Find returns only active objects, so this reports whether the named
            // object is currently visible.
            return GameObject.Find(name) != null;
        }

        static List<string> RecordScenes()
        {
            List<string> scenes = new List<string>();
            // Every scene name EngineHost loads after this call is appended in order.
            EngineHost.SceneLoaded += scenes.Add;
            return scenes;
        }

        static void SetStars(params int[] stars)
        {
            // stars[i] goes to level i + 1; levels past the end of the array keep their stars.
            for (int i = 0; i < stars.Length; i++)
                Main.Sington().GetNowLevelData(i + 1).nowStars = stars[i];
        }

        [Theory]
        [InlineData(ModeSelect.ModeType.FreeRun, "Sightseeing Mode Unlocked")]
        [InlineData(ModeSelect.ModeType.XMode, "Career Mode Unlocked")]
        public void UnlockedModeShowsPlayWhichStoresItsFlagAndLoadsIngame(ModeSelect.ModeType mode, string text)
        {
            ModeSelect menu = ModeMenu();
            // With nothing unlocked, the menu starts on the career prompt with the unlock panel
            // up.
            Assert.Equal("Career Mode Now?", menu.describleText.text);
            Assert.True(Shown("UnlockPanel") && !Shown("ShowPlayButton"));

            // Both flags are stored directly, so selecting either mode finds it unlocked.
            PlayerPrefs.SetInt(Info.FreeModeIsUnLock, 1);
            PlayerPrefs.SetInt(Info.XModeIsUnLock, 1);
            menu.FreeRunSelected();
            Assert.True(menu.freeRunButton.activeSelf && !menu.missionButton.activeSelf);
            // XMode is reached by selecting mission after free run; the button states checked
            // above come from the free-run selection.
            if (mode == ModeSelect.ModeType.XMode)
                menu.MissionSelected();
            Assert.Equal(text, menu.describleText.text);
            Assert.True(Shown("ShowPlayButton") && !Shown("UnlockPanel"));

            List<string> scenes = RecordScenes();
            // Play goes through the Loading scene to ingame within three frames. It sets only the
            // chosen mode's flag and leaves the other off.
            menu.PlayButtonClicked();
            EngineHost.RunFrames(3);
            Assert.Equal(new[] { "Loading", "ingame" }, scenes);
            Assert.Equal(mode == ModeSelect.ModeType.FreeRun, Info.IsInFreeMode());
            Assert.Equal(mode == ModeSelect.ModeType.XMode, Info.IsInXMode());
            AssertNoErrors();
        }

        [Fact]
        public void CareerPlayOpensTheLevelPanelAndTheMenuClosesOffTheStack()
        {
            ModeSelect menu = ModeMenu();
            Widget widget = menu.gameObject.AddComponent<Widget>();
            widget.Id = WidgetName.ModesSelectPanel;
            new GameObject("ModelPanel");
            new GameObject("HideGarage");
            // ToggleShowpanel(false) hides ModelPanel. OnClose then pops the pushed menu widget,
            // and half a second later both the widget's object and HideGarage are hidden.
            menu.ToggleShowpanel(false);
            Assert.False(Shown("ModelPanel"));
            WidgetManager.Instance.Push(WidgetName.ModesSelectPanel);
            menu.OnClose();
            EngineHost.RunSeconds(0.5f);
            Assert.False(widget.gameObject.activeSelf || Shown("HideGarage"));

            // The menu is pushed again so the career play path can be seen clearing it off the
            // stack.
            WidgetManager.Instance.Push(WidgetName.ModesSelectPanel);
            TopBarW bar = Make<TopBarW>();
            // The bar's back button and the level panel start hidden, so the assertions show that
            // Play turned them on.
            bar.backButton = new GameObject("Back");
            bar.backButton.SetActive(false);
            LevelAndScenePanelControl levels = Make<LevelAndScenePanelControl>();
            levels.panel = new GameObject("Levels");
            levels.panel.SetActive(false);

            menu.CareerSelected();
            Assert.Equal("Mission Mode Unlocked", menu.describleText.text);
            // Career play opens the level panel and the bar's back button, empties the widget
            // stack and sets neither free nor X mode.
            menu.PlayButtonClicked();
            Assert.True(levels.panel.activeSelf && bar.backButton.activeSelf);
            Assert.Equal(0, WidgetManager.Instance.nowStackSize);
            Assert.False(Info.IsInFreeMode() || Info.IsInXMode());

            // The gold shop widget is created and a frame is run before OpenOilCanvas, which is
            // expected to put that panel on top.
            Make<Widget>("GoldShop").Id = WidgetName.GoldShopPanel;
            bar.photosButton = Make<ThreeStateButton>();
            EngineHost.RunFrames(1);
            menu.OpenOilCanvas();
            Assert.True(WidgetManager.Instance.CheckTopWidget(WidgetName.GoldShopPanel));
            AssertNoErrors();
        }

        [Fact]
        public void ModePurchasesUnlockOnlyWhenPaid()
        {
            ModeSelect menu = ModeMenu();
            // Without a paid bill, the X mode purchase leaves the mode locked.
            menu.UnlockMoneyByMoney();
            Assert.False(Info.UnlockXMode());
            SDKManager.TestPaysNextBill = true;
            menu.UnlockMoneyByMoney();
            // A paid bill unlocks X mode only, not free mode, and the description switches to the
            // unlocked text.
            Assert.True(Info.UnlockXMode() && !Info.UnlockFreeMode());
            Assert.Equal("Career Mode Unlocked", menu.describleText.text);

            menu.FreeRunSelected();
            Assert.Equal("Unlock Sightseeing Mode Now?", menu.describleText.text);
            FreeModePopPanel pop = Make<FreeModePopPanel>();
            // The pop panel reports a successful purchase through UnlockMode. Wiring it to the
            // menu's UnlockedAction is what brings up the play button afterwards.
            pop.UnlockMode.AddListener(menu.UnlockedAction);
            pop.OnRealMoneyBuy();
            Assert.False(Info.UnlockFreeMode());
            SDKManager.TestPaysNextBill = true;
            pop.OnRealMoneyBuy();
            Assert.True(Info.UnlockFreeMode() && Shown("ShowPlayButton"));
            // Every attempt is billed, paid or not: twice for the X mode key and twice for the pop
            // panel's free mode key.
            Assert.Equal(new[] { "xKey", "xKey", pop.freeModeKey, pop.freeModeKey }, SDKManager.BilledItems);
            AssertNoErrors();
        }

        [Fact]
        public void StarsUnlockFreeRunAtTheThresholdOnlyWhereStarUnlockIsOn()
        {
            // While useStarUnlock is off, stars unlock nothing, even at 10 per level across three
            // levels.
            Main.Sington();
            SetStars(10, 10, 10);
            Assert.False(Info.UnlockFreeMode());

            Info.useStarUnlock = true;
            // Here the total is 10 + 10 + 9 = 29 of 30. The counter reads "29/30", the lock object
            // stays up and the tip stays hidden.
            SetStars(10, 10, 9);
            FreeModeLockInfo lockInfo = Make<FreeModeLockInfo>();
            lockInfo.destStarNumber = new Text[0];
            lockInfo.nowStarNumber = new Text[0];
            lockInfo.nowAndDestStarNumber = new[] { Make<Text>() };
            lockInfo.freeModeObj = new[] { new GameObject("Lock") };
            lockInfo.tip = new GameObject("Tip");
            EngineHost.RunFrames(1);
            Assert.Equal("29/30", lockInfo.nowAndDestStarNumber[0].text);
            Assert.True(lockInfo.freeModeObj[0].activeSelf && !lockInfo.tip.activeSelf);

            SetStars(10, 10, 10);
            // Start is called again by hand to refresh after the stars reach 30; it hides the lock
            // and shows the tip.
            lockInfo.Start();
            Assert.True(!lockInfo.freeModeObj[0].activeSelf && lockInfo.tip.activeSelf);
            // Level 1 drops to zero and star unlocking is turned off, yet free mode still reports
            // unlocked, so reaching the threshold stored the unlock.
            SetStars(0);
            Info.useStarUnlock = false;
            Assert.True(Info.UnlockFreeMode());
            AssertNoErrors();
        }

        [Fact]
        public void XModeUnlocksByWatchedAdOrPaidPurchaseAndItsCoverStaysAway()
        {
            Main.Sington();
            UnlockXModePanel panel = Make<UnlockXModePanel>();
            panel.cover = Make<Cover>();
            panel.key = "xKey";
            EngineHost.RunFrames(1);

            // Neither an ad that isn't ready nor an unpaid bill unlocks X mode, and the cover
            // stays shown.
            panel.OnWatchAdUnlockMode();
            panel.OnrealMoneyBy();
            Assert.True(panel.cover.gameObject.activeSelf && !Info.UnlockXMode());

            SDKManager.TestRewardAdReady = true;
            panel.OnWatchAdUnlockMode();
            // With an ad ready, watching it unlocks X mode and hides the cover.
            Assert.True(!panel.cover.gameObject.activeSelf && Info.UnlockXMode());

            // A cover created after the unlock hides itself on its first frame.
            Cover next = Make<Cover>();
            EngineHost.RunFrames(1);
            Assert.False(next.gameObject.activeSelf);

            // Clearing the flag lets the paid purchase path be checked on its own.
            PlayerPrefs.SetInt(Info.XModeIsUnLock, 0);
            SDKManager.TestPaysNextBill = true;
            panel.OnrealMoneyBy();
            Assert.True(Info.UnlockXMode());
            AssertNoErrors();
        }

        static LevelSelect LevelScreen()
        {
            // Level 2 is unlocked with 2 stars and level 1 has none; every other level keeps its
            // stored lock state.
            Main.Sington().GetNowLevelData(2).isunlcok = true;
            SetStars(0, 2);
            GameObject grid = new GameObject("Grid");
            // This icon under Grid is the template that LevelListMaker copies. Its text, image
            // parts, three star images and a ten-entry sprite array are filled in so every copy
            // has them set.
            LevelIcon icon = Make<LevelIcon>("Icon", grid.transform);
            System.Func<Image> part = () => Make<Image>(null, icon.transform);
            icon.levelText = Make<Text>(null, icon.transform);
            icon.unlockText = Make<Text>(null, icon.transform);
            icon.lockimage = part();
            icon.star = part();
            icon.levelImg = part();
            icon.levelText1 = part();
            icon.levelText2 = part();
            icon.stars = new[] { part(), part(), part() };
            icon.levelIcon = new Sprite[10];
            LevelSelect select = Make<LevelSelect>();
            select.maker = Make<LevelListMaker>();
            select.maker.template = icon.gameObject;
            select.unlockAllButtonLevel = new GameObject("UnlockAll");
            select.unlockAllKeys = "allLevels";
            EngineHost.RunFrames(1);
            return select;
        }

        static LevelIcon Icon(int level)
        {
            // Generated icons are looked up by name using level minus one, so level 2 is "Icon1".
            return GameObject.Find("Icon" + (level - 1)).GetComponent<LevelIcon>();
        }

        [Fact]
        public void LevelSelectShowsEveryLevelUnlocksAllOnlyWhenPaidAndAnUnlockedIconLoadsIt()
        {
            LevelSelect select = LevelScreen();
            Transform grid = GameObject.Find("Grid").transform;
            // Grid holds the inactive template at index 0 plus 40 level icons, 41 children in all.
            Assert.True(grid.childCount == 41 && !grid.GetChild(0).gameObject.activeSelf);
            LevelIcon two = Icon(2), three = Icon(3);
            Assert.Equal(2, two.level);
            Assert.False(two.islock || two.lockimage.enabled);
            // Level 2's two stars light star images 0 and 1 and leave image 2 off.
            Assert.True(two.stars[1].enabled && !two.stars[2].enabled);
            Assert.True(three.islock && three.lockimage.enabled);

            List<string> scenes = RecordScenes();
            // Clicking a locked icon loads nothing and leaves the current level at 1.
            three.OnClick();
            EngineHost.RunFrames(3);
            Assert.Empty(scenes);
            Assert.Equal(1, NowLevel);

            // An unpaid unlock-all leaves level 40 locked and the button up. A paid one unlocks
            // the levels in both the data and the icons, and hides the button.
            select.UnlockAllLevelClicked();
            Assert.True(Icon(40).islock && select.unlockAllButtonLevel.activeSelf);
            SDKManager.TestPaysNextBill = true;
            select.UnlockAllLevelClicked();
            Assert.False(Icon(40).islock || select.unlockAllButtonLevel.activeSelf);
            Assert.True(Main.Sington().GetNowLevelData(40).isunlcok);

            two.OnClick();
            EngineHost.RunFrames(3);
            Assert.Equal(new[] { "Loading", "ingame" }, scenes);
            Assert.Equal(2, NowLevel);
            AssertNoErrors();
        }

        [Fact]
        public void SkipLevelShowsWithAReadyAdAndAWatchedAdMovesToTheNextLevel()
        {
            // The skip button runs inside the ingame scene with time frozen, which shows it still
            // updates at timeScale 0.
            EngineHost.LoadScene("ingame");
            Main.Sington();
            SkipLevelButton skip = Make<SkipLevelButton>();
            NextLevelIsUnlock hint = Make<NextLevelIsUnlock>();
            Time.timeScale = 0f;
            EngineHost.RunFrames(1);
            // With no rewarded ad ready, the button is scaled to zero and a click does nothing.
            // The hint shows because level 2 is still locked.
            Assert.Equal(Vector3.zero, skip.transform.localScale);
            Assert.True(hint.gameObject.activeSelf);
            skip.OnClick();
            Assert.Equal(1, NowLevel);

            SDKManager.TestRewardAdReady = true;
            EngineHost.RunFrames(1);
            // Once an ad is ready, the button is back at full scale on the next frame.
            Assert.Equal(Vector3.one, skip.transform.localScale);
            List<string> scenes = RecordScenes();
            skip.OnClick();
            EngineHost.RunFrames(3);
            Assert.Equal(new[] { "Loading", "ingame" }, scenes);
            // The watched ad unlocks and loads level 2 and restores timeScale to 1.
            Assert.True(NowLevel == 2 && Main.Sington().GetNowLevelData(2).isunlcok);
            Assert.Equal(1f, Time.timeScale);

            // With level 3 unlocked, a new hint for the current level 2 hides itself.
            Main.Sington().GetNowLevelData(3).isunlcok = true;
            hint = Make<NextLevelIsUnlock>();
            EngineHost.RunFrames(1);
            Assert.False(hint.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void HelpShowsItselfAndItsButtonChangesSceneAfterTheDelay()
        {
            CanvasGroup help = Make<CanvasGroup>("Help");
            // The Help group starts transparent, and HelpCtrl fades it in within half a second.
            help.alpha = 0f;
            HelpCtrl ctrl = Make<HelpCtrl>();
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(1f, help.alpha);

            ctrl.OnPlay();
            // The scene change waits: nothing has changed at 1.9 s, and SceneSelect is active by
            // 2.1 s.
            EngineHost.RunSeconds(1.9f);
            Assert.Equal("", EngineHost.ActiveScene);
            EngineHost.RunSeconds(0.2f);
            Assert.Equal("SceneSelect", EngineHost.ActiveScene);
            AssertNoErrors();
        }
    }
}
