/*
 * Switches scene UI to match the current game mode read from ModeInfo. In Awake it deactivates the
 * array named after the active mode: free, X, or normal when neither flag is set. In Start it
 * tells UITween to show "OilMap" outside free mode and to target it in free mode.
 */
using UnityEngine;

public class FreeModeUI : MonoBehaviour
{
    public GameObject[] freeModeUI;
    public GameObject[] nomalModeUI;
    public GameObject[] xModeUI;
    void Awake()
    {
        SetModeUI();
    }

    void Start()
    {
        SetStation();
    }

    public void SetModeUI()
    {
        // The free and X checks are independent, so if both PlayerPrefs flags were 1, both arrays
        // would be hidden; the normal array is hidden only when both are off.
        if(ModeInfo.GetSington().IsInFreeMode())
        {
            for (int i = 0; i < freeModeUI.Length; i++)
            {
                freeModeUI[i].SetActive(false);
            }
        }
        if(ModeInfo.GetSington().IsInXMode())
        {
            for (int i = 0; i < xModeUI.Length; i++)
            {
                 xModeUI[i].SetActive(false);
            }
        }
        if(!ModeInfo.GetSington().IsInFreeMode() && !ModeInfo.GetSington().IsInXMode())
        {
            for (int i = 0; i < nomalModeUI.Length; i++)
            {
                 nomalModeUI[i].SetActive(false);
            }
        }
    }

    public void SetStation()
    {
        if(!ModeInfo.GetSington().IsInFreeMode())
        {
            UITween.SetTweenShow("OilMap");
        }
        else
        {
            UITween.SetTweenTarget("OilMap");
        }
    }
}
