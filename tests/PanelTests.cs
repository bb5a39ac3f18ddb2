/*
 * Test the widget stack and the UI panels around it: pushing and popping panels, top bar buttons,
 * the pop-and-cache button, the back action, dialogs and the sound settings. Panels are Widget
 * components that WidgetManager reaches by their WidgetName id. Steps push ids, invoke button
 * listeners and run time so tweens finish, then check stack size, the top widget and which objects
 * are active. PanelMessageProbe receives messages by method name and records them in order.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Records the name of each message it receives in calls, in arrival order. The notification
    /// handlers also keep the sender.
    /// </summary>
    public class PanelMessageProbe : MonoBehaviour
    {
        public readonly List<string> calls = new List<string>();
        public Component lastSender;

        void Yes() { calls.Add("Yes"); }
        void No() { calls.Add("No"); }
        /// <summary>
        /// The NotificationCenter handlers take the Notification and record its name and sender;
        /// the parameterless handlers record fixed names.
        /// </summary>
        void OpenAudioSource(NotificationCenter.Notification n) { calls.Add(n.name); lastSender = n.sender; }
        void CloseAudioSource(NotificationCenter.Notification n) { calls.Add(n.name); lastSender = n.sender; }
        void CheckAudioSoundVolume() { calls.Add("CheckAudioSoundVolume"); }
        void OnPanelBack() { calls.Add("OnPanelBack"); }
    }

    public class PanelTests : EngineTest
    {
        static WidgetManager Manager { get { return WidgetManager.Instance; } }

        /// <summary>
        /// Creates a panel object named after its id and assigns the id that the manager uses to
        /// find it.
        /// </summary>
        Widget Panel(WidgetName id)
        {
            Widget w = Make<Widget>(id.ToString());
            w.Id = id;
            return w;
        }

        ThreeStateButton StateButton(string name)
        {
            ThreeStateButton b = Make<ThreeStateButton>(name);
            // _button is filled with a Button on the same object so its click listeners can be
            // invoked.
            b._button = b.gameObject.AddComponent<Button>();
            return b;
        }

        [Fact]
        public void PushHidesThePanelUnderAndTheBackButtonPopsTheTopOnce()
        {
            Widget daily = Panel(WidgetName.DailyPanel), setting = Panel(WidgetName.SettingPanel);
            int hides = 0;
            // Counting OnHide calls on the settings panel shows that two back clicks pop it only
            // once.
            setting.OnHide.AddListener(() => hides++);
            MainBackButton back = Make<MainBackButton>("Back");
            back.backButton = back.gameObject.AddComponent<Button>();
            WidgetButton open = Make<WidgetButton>("Open");
            open.button = open.gameObject.AddComponent<Button>();
            open.widgetData = new WidgetPushData(WidgetName.SettingPanel);
            EngineHost.RunFrames(1);

            Manager.Push(WidgetName.DailyPanel);
            open.button.onClick.Invoke();
            EngineHost.RunSeconds(0.5f);
            // Pushing settings over the daily panel hides the daily panel.
            Assert.False(daily.gameObject.activeSelf);
            Assert.True(Manager.CheckTopWidget(WidgetName.SettingPanel));

            // Both back clicks happen in the same frame, yet only one pop occurs. Daily is left
            // alone on the stack, shown again at full alpha, and settings is hidden.
            back.backButton.onClick.Invoke();
            back.backButton.onClick.Invoke();
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(1, hides);
            Assert.Equal(1, Manager.nowStackSize);
            Assert.Same(daily, Manager.GetTopWidget());
            Assert.True(daily.gameObject.activeSelf);
            Assert.Equal(1f, daily.CanvasGroup.alpha);
            Assert.False(setting.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void TopBarButtonsSwapTheTopPanelAndASecondClickGoesBack()
        {
            Panel(WidgetName.SettingPanel);
            Panel(WidgetName.ShopPanle);
            // The second settings click leaves this object inactive once a second has run.
            GameObject settingTween = new GameObject("SettingButton");
            GameObject bar = new GameObject("TopBar");
            // The bar stays inactive while its buttons are wired, so its startup runs with all
            // fields set.
            bar.SetActive(false);
            TopBarW top = bar.AddComponent<TopBarW>();
            top.settingButton = StateButton("Setting");
            top.photosButton = StateButton("Photo");
            top.cashButton = Make<Button>("Cash");
            top.backButton = new GameObject("BarBack");
            top.backButton.SetActive(false);
            bar.SetActive(true);
            EngineHost.RunFrames(1);

            // The first click pushes settings and marks the button chosen; the second pops it and
            // clears the choice.
            top.settingButton._button.onClick.Invoke();
            Assert.True(Manager.CheckTopWidget(WidgetName.SettingPanel));
            Assert.True(top.settingButton.choosed);
            top.settingButton._button.onClick.Invoke();
            EngineHost.RunSeconds(1f);
            Assert.Equal(0, Manager.nowStackSize);
            Assert.False(top.settingButton.choosed);
            Assert.False(settingTween.activeSelf);

            // The cash button opens the shop and shows the bar's back button.
            top.cashButton.onClick.Invoke();
            Assert.True(Manager.CheckTopWidget(WidgetName.ShopPanle));
            Assert.True(top.backButton.activeSelf);

            // The photos button clears the stack and creates an object named "Photo(Clone)".
            top.photosButton._button.onClick.Invoke();
            Assert.Equal(0, Manager.nowStackSize);
            Assert.NotNull(GameObject.Find("Photo(Clone)"));
            AssertNoErrors();
        }

        [Fact]
        public void CachedPanelsComeBackInOrderOnlyOnceTheStackIsEmpty()
        {
            Widget a = Panel(WidgetName.DailyPanel), b = Panel(WidgetName.SettingPanel), c = Panel(WidgetName.OutletsPanel);
            Panel(WidgetName.ShopPanle);
            WidgetPopAndCacheButton cache = Make<WidgetPopAndCacheButton>("Cache");
            cache.button = cache.gameObject.AddComponent<Button>();
            EngineHost.RunFrames(1);
            Manager.Push(WidgetName.DailyPanel);
            // Two panels are pushed with the extra flags set over the daily panel. The cache
            // button then takes all three off the stack into its static cache.
            Manager.Push(WidgetName.SettingPanel, true, true);
            Manager.Push(WidgetName.OutletsPanel, true, true);

            cache.button.onClick.Invoke();
            Assert.Equal(0, Manager.nowStackSize);
            Assert.Equal(3, WidgetPopAndCacheButton.cacheWidgetCount);

            // Back with a panel on the stack only pops that panel and keeps the cache. The next
            // back, on the empty stack, restores all three.
            Manager.Push(WidgetName.ShopPanle);
            Assert.True(MainBackButton.OnBackAction(cache));
            Assert.Equal(0, Manager.nowStackSize);
            Assert.True(MainBackButton.OnBackAction(cache));
            EngineHost.RunSeconds(0.5f);
            Assert.Equal(0, WidgetPopAndCacheButton.cacheWidgetCount);
            // The restored order puts the last pushed panel, Outlets, at index 0 and Daily at
            // index 2.
            Assert.Same(c, Manager.GetWidget(0));
            Assert.Same(b, Manager.GetWidget(1));
            Assert.Same(a, Manager.GetWidget(2));
            Assert.True(a.gameObject.activeSelf && b.gameObject.activeSelf && c.gameObject.activeSelf);
            AssertNoErrors();
        }

        [Fact]
        public void BackOnAnEmptyStackHidesTheLevelPanelThenLoadsTheBackSceneThroughLoading()
        {
            Main.Sington();
            new GameObject("Garage").AddComponent<Garage>().enabled = false;
            LevelAndScenePanelControl levels = Make<LevelAndScenePanelControl>("Levels");
            levels.panel = new GameObject("LevelPanel");
            levels.Show();

            // With the level panel shown, back only hides it and returns false. The second back
            // returns true, switches to Loading at once and reaches Cover after three frames.
            Assert.False(MainBackButton.OnBackAction(levels, "Cover"));
            Assert.False(levels.isShow);
            Assert.False(levels.panel.activeSelf);

            Assert.True(MainBackButton.OnBackAction(levels, "Cover"));
            Assert.Equal("Loading", EngineHost.ActiveScene);
            EngineHost.RunFrames(3);
            Assert.Equal("Cover", EngineHost.ActiveScene);
            AssertNoErrors();
        }

        [Fact]
        public void DialogYesAndNoCallTheTargetAndANewDialogReplacesTheOld()
        {
            PanelMessageProbe target = Make<PanelMessageProbe>("Target");
            InfoWindowsCtrl.AddInfo(target.gameObject, "Not enough cash!", "Yes", false, "No");
            InfoWindowsCtrl first = Object.FindObjectOfType<InfoWindowsCtrl>();
            // A second AddInfo before any frame runs replaces the first dialog, which is gone once
            // the frame runs.
            InfoWindowsCtrl.AddInfo(target.gameObject, "Buy?", "Yes", false, "No");
            EngineHost.RunFrames(1);
            InfoWindowsCtrl dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
            Assert.True(first == null);
            // The dialog sits under the FinalPosition window, with the yes button at scale one and
            // the ok button hidden at scale zero.
            Assert.Same(FinalPosition.GetFWindow(), dialog.transform.parent);
            Assert.Equal("Buy?", dialog.info.text);
            Assert.Equal(Vector3.one, dialog.yes.transform.localScale);
            Assert.Equal(Vector3.zero, dialog.ok.transform.localScale);

            // Yes sends "Yes" to the target and closes the dialog. No sends "No" without waiting
            // for a frame.
            dialog.yes.GetComponent<Button>().onClick.Invoke();
            EngineHost.RunFrames(1);
            Assert.True(dialog == null);

            InfoWindowsCtrl.AddInfo(target.gameObject, "Buy?", "Yes", false, "No");
            Object.FindObjectOfType<InfoWindowsCtrl>().no.GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { "Yes", "No" }, target.calls);

            // NoADAvailable opens an ok-only dialog. Its ok button closes the dialog without
            // sending anything to the target, so calls stays at two.
            Make<NoADAvailable>().OnClick();
            EngineHost.RunFrames(1);
            dialog = Object.FindObjectOfType<InfoWindowsCtrl>();
            Assert.StartsWith("No video", dialog.info.text);
            Assert.Equal(Vector3.one, dialog.ok.transform.localScale);
            dialog.ok.GetComponent<Button>().onClick.Invoke();
            EngineHost.RunFrames(1);
            Assert.True(dialog == null);
            Assert.Equal(2, target.calls.Count);
            AssertNoErrors();
        }

        [Fact]
        public void SoundSettingFollowsTheStoredVolumesAndSwitchingSoundOffStoresZeroAndTellsListeners()
        {
            // A stored mixer volume of zero makes the sound toggle start off even though it was
            // set on; the music toggle stays on.
            PersistentAudioSettings.MixerVolume = 0;
            PanelMessageProbe listener = Make<PanelMessageProbe>("Listener");
            foreach (string name in new[] { "OpenAudioSource", "CloseAudioSource", "CheckAudioSoundVolume", "OnPanelBack" })
                NotificationCenter.DefaultCenter.AddObserver(listener, name);
            SoundSetting setting = Make<SoundSetting>("Sound");
            setting.sound = Make<Toggle>("SoundToggle");
            setting.music = Make<Toggle>("MusicToggle");
            setting.sound.isOn = setting.music.isOn = true;
            EngineHost.RunFrames(1);
            Assert.False(setting.sound.isOn);
            Assert.True(setting.music.isOn);

            // Turning sound on stores 1. Turning sound off and music off then stores 0 for each.
            setting.OnSound(true);
            Assert.Equal(1f, PersistentAudioSettings.MixerVolume);
            setting.OnSound(false);
            setting.OnMusic(false);
            setting.OnBack();
            Assert.Equal(0f, PersistentAudioSettings.MixerVolume);
            Assert.Equal(0f, PersistentAudioSettings.MusicVolume);
            // Sound on posts OpenAudioSource and sound off posts CloseAudioSource, each followed
            // by CheckAudioSoundVolume. The music change adds no entry among the observed names,
            // OnBack posts OnPanelBack, and the sender is the settings component.
            Assert.Equal(new[] { "OpenAudioSource", "CheckAudioSoundVolume", "CloseAudioSource", "CheckAudioSoundVolume", "OnPanelBack" }, listener.calls);
            Assert.Same(setting, listener.lastSender);
            AssertNoErrors();
        }
    }
}
