using UnityEngine;
using UnityEngine.Events;
using GameDataEditor;

/// <summary>
/// Rules of a run in the "ingame" scene: the player's bus, its follow camera and the level's UI.
/// A career level is passed on "MissionComplete" (stars recorded, next level unlocked) and failed
/// by CarDead. Checkpoints and X-mode deliveries pay into the user record.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;

    public RCCCarControllerV2 userCar;
    public FollowCamera followCamera;
    public UICtrl uiCtrl;

    /// <summary>
    /// The views the camera button steps through; X mode puts "Camera3" in slot 0 while a trailer
    /// is coupled.
    /// </summary>
    public string[] cameraList = new string[] { "Camera1", "Camera2" };
    public int nowCameraIndex;
    /// <summary>
    /// False while a factory camera is shown.
    /// </summary>
    public bool canChange = true;
    public GameObject connectBosy;

    /// <summary>
    /// Money paid for each checkpoint collected.
    /// </summary>
    public int checkPointReward = 100;

    public UnityEvent changeAction = new UnityEvent();
    public UnityEvent noWatchAction = new UnityEvent();
    public UnityEvent unloadTraillerAction = new UnityEvent();

    void Awake()
    {
        single = this;
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
    }

    /// <summary>
    /// Puts the camera back on the view of cameraList at nowCameraIndex.
    /// </summary>
    public void CarChangeToNormal()
    {
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex], false);
    }

    /// <summary>
    /// Makes target the place the mission arrow and the MissionHandle point at.
    /// </summary>
    public void Addnavigation(GameObject target)
    {
        MissionHandle handle = FindObjectOfType<MissionHandle>();
        if (handle != null)
        {
            handle.nowTarget = target.transform;
        }
        MissionArrow arrow = FindObjectOfType<MissionArrow>();
        if (arrow != null)
        {
            arrow.missionTarget = target;
        }
    }

    /// <summary>
    /// The run ends as failed: the bus stops obeying and the fail screen shows.
    /// </summary>
    public void CarDead()
    {
        userCar.canControl = false;
        uiCtrl.ShowFail();
    }

    /// <summary>
    /// "MissionComplete": the current level is passed with its three stars (the stars LevelIcon
    /// shows), the next level row is unlocked and the success screen shows.
    /// </summary>
    void MissionComplete()
    {
        userCar.canControl = false;
        int stars = 3;
        int level = Main.Sington().GetUserData().nowlevel;
        Main.Sington().GetNowLevelData(level).nowStars = stars;
        GDELevelDataData nextLevelData = Main.Sington().GetNowLevelData(level + 1);
        if (nextLevelData != null)
        {
            nextLevelData.isunlcok = true;
        }
        uiCtrl.ShowSuccess(stars);
    }

    /// <summary>
    /// A free-run or X-mode reward point was collected.
    /// </summary>
    public void FreeModeGetRewardNode()
    {
        Main.EarnMoney(checkPointReward, false);
    }

    /// <summary>
    /// A career level's checkpoint was passed; GuideNodeReward calls it once per checkpoint.
    /// </summary>
    public void OnFreeModeCheckPointEnter()
    {
        Main.EarnMoney(checkPointReward, false);
    }

    /// <summary>
    /// An X-mode delivery pays the trailer's reward in gold.
    /// </summary>
    public void GetXModeReward()
    {
        Main.Sington().GetUserData().gold += XModeManager.instance.loaderReward;
    }
}
