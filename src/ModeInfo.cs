/*
 * Keeps game-mode state in PlayerPrefs behind a lazily created singleton that survives scene
 * loads. GetSington creates the host object on first use, and AddComponent runs Awake at once,
 * which writes the first-launch defaults through GameStartSet. The Is and Unlock queries read
 * integer flags stored under the public string fields, with 1 meaning true. The star-based checks
 * compare the summed level stars against the count required in user data. StoreCarPosition and the
 * oldCar getters save and restore a car position and rotation as six separate float keys.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// use state to make scene to do something
/// </summary>
public class ModeInfo : MonoBehaviour
{
    private static ModeInfo sington;

    public bool useStarUnlock;

    public string IsFreeMode = "IsFreeMode";
    public string IsXMode = "IsXMode";
    public string FreeModeIsUnLock = "FreeModeIsUnLock";
    public string XModeIsUnLock = "XModeIsUnLock";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
    public string HelicopterFreeModeIsUnlock = "HelicopterFreeModeIsUnlock";
    public string HelicopterLevelModeIsUnlock = "HelicopterLevelModeIsUnlock";
    public string carPosition_X = "carPosition_X";
    public string carPosition_Y = "carPosition_Y";
    public string carPosition_Z = "carPosition_Z";
    public string carAngle_X = "carAngle_X";
    public string carAngle_Y = "carAngle_Y";
    public string carAngle_Z = "carAngle_Z";
    
    /// <summary>
    /// Creates the singleton on demand; later calls return the same component for as long as it
    /// exists.
    /// </summary>
    public static ModeInfo GetSington()
    {
        if (sington == null)
        {
            GameObject modeInfo = new GameObject();
            modeInfo.name = "ModeInfoSington";
            // Keeps the singleton alive across scene loads, so one instance serves every scene.
            DontDestroyOnLoad(modeInfo);
            sington = modeInfo.AddComponent<ModeInfo>();
        }
        return sington;
    }


    #region cartransform

    /// <summary>
    /// save the car transform before upgragde level
    /// </summary>
    /// <param name="position"></param>
    /// <param name="angle"></param>
    public void StoreCarPosition(Vector3 position, Vector3 angle)
    {
        // Each component is stored under its own key, so all six must be written together for the
        // getters to return a consistent transform.
        PlayerPrefs.SetFloat(carPosition_X, position.x);
        PlayerPrefs.SetFloat(carPosition_Y, position.y);
        PlayerPrefs.SetFloat(carPosition_Z, position.z);
        PlayerPrefs.SetFloat(carAngle_X, angle.x);
        PlayerPrefs.SetFloat(carAngle_Y, angle.y);
        PlayerPrefs.SetFloat(carAngle_Z, angle.z);
    }

    /// <summary>
    /// get the old position car
    /// </summary>
    /// <returns></returns>
    public Vector3 oldCarPosition()
    {
        // Keys never written read as 0, so before any StoreCarPosition this returns the origin.
        return new Vector3(PlayerPrefs.GetFloat(carPosition_X), PlayerPrefs.GetFloat(carPosition_Y), PlayerPrefs.GetFloat(carPosition_Z));
    }

    /// <summary>
    /// get the angle car
    /// </summary>
    /// <returns></returns>
    public Vector3 oldCarAngle()
    {
        return new Vector3(PlayerPrefs.GetFloat(carAngle_X), PlayerPrefs.GetFloat(carAngle_Y), PlayerPrefs.GetFloat(carAngle_Z));
    }

    private void Awake()
    {
        // Also runs when GetSington adds the component, so the defaults are in place before its
        // first use.
        GameStartSet();
    }
    #endregion


    public void GameStartSet()
    {
        // Runs only while "FristTime_Set" reads 0, so the mode and unlock flags are reset once per
        // device; the helicopter keys are not set here and read as 0 anyway.
        if (PlayerPrefs.GetInt("FristTime_Set", 0) == 0)
        {
            PlayerPrefs.SetInt(IsFreeMode, 0);
            PlayerPrefs.SetInt(IsXMode, 0);
            PlayerPrefs.SetInt(FreeModeIsUnLock, 0);
            PlayerPrefs.SetInt(XModeIsUnLock, 0);
            PlayerPrefs.SetInt(HaveEnteredFreeMode, 0);
            PlayerPrefs.SetInt("FristTime_Set", 1);
        }
    }

    public bool IsInFreeMode()
    {
        // GetInt without a default returns 0 for a missing key, so every mode reads as off until
        // it is set to 1.
        if (PlayerPrefs.GetInt(IsFreeMode) == 1)//free model
        {
            return true;
        }
        else
            return false;
    }
    public bool IsInXMode()
    {
        if (PlayerPrefs.GetInt(IsXMode) == 1)
        {
            return true;
        }
        else
            return false;
    }
    public bool UnlockFreeMode()
    {
        // With useStarUnlock on and enough stars, the unlock is written to PlayerPrefs and
        // persists even if the star total later drops; otherwise only the stored flag counts.
        if (NowStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber&&useStarUnlock==true)
        {
            PlayerPrefs.SetInt(FreeModeIsUnLock, 1);
            return true;
        }
        else
        {
            if (PlayerPrefs.GetInt(FreeModeIsUnLock) == 1)
            {
                return true;
            }
            else
                return false;
        }
    }
    public bool UnlockXMode()
    {
        if (PlayerPrefs.GetInt(XModeIsUnLock) == 1)
        {
            return true;
        }
        else
            return false;
    }

    public bool UnlockHelicopterFreeMode()
    {
        if (PlayerPrefs.GetInt(HelicopterFreeModeIsUnlock) == 1)
        {
            return true;
        }
        else
            return false;
    }
    public bool UnlockHelicopterLevelMode()
    {
        if (PlayerPrefs.GetInt(HelicopterLevelModeIsUnlock) == 1)
        {
            return true;
        }
        else
            return false;
    }
    public bool ShowCanPlayFreeMode()
    {
        // True only while free mode has never been entered and the star target is met, e.g. 30
        // stars held with 30 required; this check ignores useStarUnlock.
        if (PlayerPrefs.GetInt(HaveEnteredFreeMode, 0) == 0 && NowStarNumber() >= Main.Sington().GetUserData().FreeModeUnockStarNumber)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// in real time of the player to get star number
    /// </summary>
    public int NowStarNumber()
    {
        int number = 0;
        // Sums nowStars over levels 1 to 40, since GetNowLevelData is called with i + 1; higher
        // levels are not counted.
        for (int i = 0; i < 40; i++)
        {
            number = number + Main.Sington().GetNowLevelData(i + 1).nowStars;
        }
        return number;
    }
}
