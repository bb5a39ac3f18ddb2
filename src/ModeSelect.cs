/*
 * Runs the mode selection panel. On start, SetStartType picks a mode and FreshModeButtonState
 * shows only that mode's button, then calls ShowModeInfo to set the description and show the
 * unlock panel or the play button. While a mode is locked, ShowModeInfo stores in unlockAction a
 * handler that writes the unlock flag and refreshes the panel. A successful purchase reaches that
 * handler through BuySucceeded and UnlockedAction. PlayButtonClicked routes to one of three launch
 * methods, which write mode flags to PlayerPrefs before opening the level panel or loading the
 * ingame scene.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using milaTor.Widget;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModeSelect : SDKComponent
{
    public enum ModeType
    {
        XMode,
        FreeRun,
        Career
    }

    /// <summary>
    /// PlayerPrefs key where the selection handlers store the chosen mode as its enum value: XMode
    /// 0, FreeRun 1, Career 2.
    /// </summary>
    const string lastChooseModeTye = "LastChooseModeType";

    public string freeUnlockKey;
    public string xmodeUnlockKey;
    public UnityAction unlockAction;
    public GameObject missionButton;
    public GameObject freeRunButton;
    public GameObject careerButton;
    public Text describleText;
    private bool useFirstSelectUnlocked;
    public ModeType selectedType;
    public bool isHide = true;
    /// <summary>
    /// Filled by SetStartType from Start; FreshModeButtonState hides every entry here before
    /// showing the chosen one.
    /// </summary>
    List<GameObject> allModeButtons = new List<GameObject>();
    public string missionKey = "modeUnlock1";
    public string freeKey = "modeUnlock2";

    // Start is called before the first frame update
    void Start()
    {
        SetStartType();
    }

    /// <summary>
    /// Career path loads no scene here. It clears both mode flags, re-enables the top bar's back
    /// button and shows the level and scene panel.
    /// </summary>
    public void OnPlayer()
    {
        WidgetManager.Instance.Pop(true);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsXMode, 0);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        GameObject.FindObjectOfType<TopBarW>().ToggleBackButtonClicked(true);
        LevelAndScenePanelControl.instance.Show();
        
    }

    public void OnFreeMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsXMode, 0);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        // Free run always starts from level 1 with IsFreeMode 1 and IsXMode 0, then loads ingame
        // through the Loading scene.
        Main.Sington().GetUserData().nowlevel = 1;
        Loading.LoadScene("ingame", "Loading");
        
    }

    public void OnMissionMode()
    {
        WidgetManager.Instance.Pop(true);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsXMode, 1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
        Main.Sington().GetUserData().nowlevel = 1;
        // Mission mode also starts at level 1 and zeroes the isaddxmode and isaddxmode2 keys
        // before loading.
        PlayerPrefs.SetInt("isaddxmode", 0);
        PlayerPrefs.SetInt("isaddxmode2", 0);
        Loading.LoadScene("ingame", "Loading");
       
    }




    void SetStartType()
    {
        allModeButtons.Add(missionButton);
        allModeButtons.Add(freeRunButton);
        allModeButtons.Add(careerButton);

        // The choice reads the FristTime key (default 0) and the free-mode unlock state; the
        // result decides which button FreshModeButtonState leaves visible.
        if (PlayerPrefs.GetInt("FristTime", 0) == 0 && useFirstSelectUnlocked)
        {
            selectedType = ModeType.XMode;
        }
        else if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            selectedType = ModeType.XMode;
        }
        else if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            selectedType = ModeType.FreeRun;
        }
        else
        {
            selectedType = ModeType.XMode;
        }

        if (selectedType == ModeType.XMode)
        {
            FreshModeButtonState(missionButton);
        }
        else if (selectedType == ModeType.Career)
        {
            FreshModeButtonState(careerButton);
        }
        else
        {
            FreshModeButtonState(freeRunButton);
        }
    }

    /// <summary>
    /// Deactivates all three buttons, activates the selected one, and refreshes the description
    /// through ShowModeInfo.
    /// </summary>
    void FreshModeButtonState(GameObject selectButton)
    {
        for (int i = 0; i < allModeButtons.Count; i++)
        {
            allModeButtons[i].SetActive(false);
        }

        selectButton.SetActive(true);

        ShowModeInfo();
    }

    public void MissionSelected()
    {
        selectedType = ModeType.XMode;
        // Each selection handler stores the choice, refreshes the buttons and logs the click.
        PlayerPrefs.SetInt(lastChooseModeTye, (int)ModeType.XMode);
        FreshModeButtonState(missionButton);
        AnalyticsEvent.LogItemClickEvent("Mission mode button");
    }

    public void FreeRunSelected()
    {
      
        selectedType = ModeType.FreeRun;
        PlayerPrefs.SetInt(lastChooseModeTye, (int)ModeType.FreeRun);
        FreshModeButtonState(freeRunButton);
        AnalyticsEvent.LogItemClickEvent("FreeRun mode button");
    }

    public void CareerSelected()
    {
        selectedType = ModeType.Career;
        PlayerPrefs.SetInt(lastChooseModeTye, (int)ModeType.Career);
        FreshModeButtonState(careerButton);
        AnalyticsEvent.LogItemClickEvent("Career mode button");
    }

    //每次调用 都一定要重置状态
    public void ShowModeInfo()
    {
        // Both tweens are hidden first, so only the one chosen below ends up shown.
        UITween.SetTweenHide("UnlockPanel");
        UITween.SetTweenHide("ShowPlayButton");

        if (selectedType == ModeType.Career)
        {
            //已经购买过
            describleText.text = "Mission Mode Unlocked";
            UITween.ShowTween("ShowPlayButton");
        }
        else if (selectedType == ModeType.FreeRun)
        {
            if (!ModeInfo.GetSington().UnlockFreeMode())
            {
                describleText.text = "Unlock Sightseeing Mode Now?";
                UITween.ShowTween("UnlockPanel");
                // Cleared before adding, so only the current mode's handler is held. The handler
                // writes the unlock flag, posts SetPhotoState and calls ShowModeInfo again, which
                // then takes the unlocked branch.
                unlockAction = null;
                unlockAction += () =>
                {
                    PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
                    NotificationCenter.DefaultCenter.PostNotification(this, "SetPhotoState");
                    ShowModeInfo();
                };
            }
            else
            {
                describleText.text = "Sightseeing Mode Unlocked";
                UITween.ShowTween("ShowPlayButton");
            }
        }
        else
        {
            if (!ModeInfo.GetSington().UnlockXMode())
            {
                // X Mode locked: the stored handler sets XModeIsUnLock to 1 and refreshes the
                // panel.
                describleText.text = "Career Mode Now?";
                UITween.ShowTween("UnlockPanel");
                unlockAction = null;
                unlockAction += () =>
                {
                    PlayerPrefs.SetInt(ModeInfo.GetSington().XModeIsUnLock, 1);
                    ShowModeInfo();
                };
            }
            else
            {
                describleText.text = "Career Mode Unlocked";
                UITween.ShowTween("ShowPlayButton");
            }
        }
    }

    public void ToggleShowpanel(bool flag = true)
    {
        if (flag)
        {
            AnalyticsEvent.LogItemShowEvent("Unlock Mode panel");
            UITween.ShowTween("ModelPanel");
        }
        else
        {
            AnalyticsEvent.LogEvent("Hide Unlock Mode panel");
            UITween.HideTween("ModelPanel");
        }
    }

    public void PlayButtonClicked()
    {
        // Career maps to OnPlayer, XMode to OnMissionMode, and any other value, FreeRun, to
        // OnFreeMode.
        if (selectedType == ModeType.Career)
        {
            OnPlayer();//older players
        }
        else if (selectedType == ModeType.XMode)
        {
            OnMissionMode();
        }
        else
        {
            OnFreeMode();
        }
    }

    // 解锁情况下转到金币不够 界面
    public void OpenOilCanvas()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "OnBuyOil");
    }

    #region momey unlock

    public void UnlockMoneyByMoney()
    {
        // Bills xmodeUnlockKey when XMode is selected and freeUnlockKey for any other mode.
        SDKManager.Instance().BillItem(this,
            selectedType == ModeType.XMode ? xmodeUnlockKey : freeUnlockKey);
        AnalyticsEvent.LogUnlockGameModeClick(
            (selectedType == ModeType.XMode ? "Level" : "Free Run"), "ByDollar");
    }

    public override void BuySucceeded()
    {
        // Runs whatever handler the last locked ShowModeInfo stored; UnlockedAction does nothing
        // if none was ever stored.
        UnlockedAction();
        AnalyticsEvent.LogUnlockItemSuccessEvent(
            (selectedType == ModeType.Career) ? "Level Mode" : "Free Run Mode", "ByDollar");
    }

    public void UnlockedAction()
    {
        if (unlockAction != null)
        {
            unlockAction();
        }
    }

    #endregion

    public void OnClose()
    {
        // Hides HideGarage and pops the current widget.
        UITween.SetTweenHide("HideGarage");
        WidgetManager.Instance.Pop(true);
    }
}
