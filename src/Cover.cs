using UnityEngine;

/// <summary>
/// Cover laid over the locked X mode. It goes away once X mode is unlocked, and stays away on the
/// next visit because the unlock is kept in PlayerPrefs under ModeInfo's key.
/// </summary>
public class Cover : MonoBehaviour
{
    void Start()
    {
        if (ModeInfo.GetSington().UnlockXMode())
        {
            gameObject.SetActive(false);
        }
    }

    public void UnlockXMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().XModeIsUnLock, 1);
        gameObject.SetActive(false);
    }
}
