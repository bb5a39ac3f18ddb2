using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// The level's own UI: driving controls, restart and camera buttons, the X-mode trailer choice,
/// unload button and result screen, and the success and fail screens of a career level. Its
/// buttons run the actions CarParkGameRule holds.
/// </summary>
public class UICtrl : SDKComponent
{
    public GameObject hideUi;
    public GameObject restartButton;
    public GameObject changeCameraButton;
    public GameObject navigation;
    public GameObject unloaderButton;
    public GameObject changeTrailerPanel;

    public GameObject xModeResultPanel;
    public Text factoryNameText;
    public Text distanceText;
    public Text rewardText;

    public GameObject successPanel;
    public Image[] stars;
    public GameObject failPanel;

    UnityAction resultAction;
    bool trailerChoice;

    /// <summary>
    /// Shows or hides the driving UI, hidden while a choice or result is on screen.
    /// </summary>
    public void ToggleHideUi(bool flag)
    {
        hideUi.SetActive(flag);
    }

    public void ToggleRestartButton(bool flag, bool showChangeCamera = false, bool showNavigation = false)
    {
        restartButton.SetActive(flag);
        changeCameraButton.SetActive(showChangeCamera);
        navigation.SetActive(showNavigation);
    }

    public void ToggleUnLoader(bool flag)
    {
        unloaderButton.SetActive(flag);
    }

    /// <summary>
    /// Offers to change the coupled trailer (after a reward ad) or keep it, once XModeManager has
    /// the trailer's target.
    /// </summary>
    public void ShowChangetrailer()
    {
        trailerChoice = true;
    }

    void Update()
    {
        if (trailerChoice && XModeManager.instance.targetFactoryPoint != null)
        {
            trailerChoice = false;
            changeTrailerPanel.SetActive(true);
        }
    }

    public void OnChangeTrailerClick()
    {
        SDKManager.Instance().WatchRewardAd(this);
    }

    /// <summary>
    /// The ad was watched: the trailer is dropped so another can be chosen.
    /// </summary>
    public override void OnRewardAdCompleted()
    {
        changeTrailerPanel.SetActive(false);
        CarParkGameRule.single.changeAction.Invoke();
    }

    public void OnNoWatchClick()
    {
        changeTrailerPanel.SetActive(false);
        CarParkGameRule.single.noWatchAction.Invoke();
    }

    public void OnUnloadClick()
    {
        CarParkGameRule.single.unloadTraillerAction.Invoke();
    }

    /// <summary>
    /// The delivery's result; closing it runs action.
    /// </summary>
    public void ShowXModeResult(string factoryName, int distance, int reward, UnityAction action)
    {
        factoryNameText.text = factoryName;
        distanceText.text = distance.ToString();
        rewardText.text = reward.ToString();
        resultAction = action;
        xModeResultPanel.SetActive(true);
    }

    public void OnXModeResultClose()
    {
        xModeResultPanel.SetActive(false);
        UnityAction action = resultAction;
        resultAction = null;
        action();
    }

    /// <summary>
    /// Shows the first starCount stars.
    /// </summary>
    public void ShowSuccess(int starCount)
    {
        hideUi.SetActive(false);
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].enabled = i < starCount;
        }
        successPanel.SetActive(true);
    }

    public void ShowFail()
    {
        hideUi.SetActive(false);
        failPanel.SetActive(true);
    }
}
