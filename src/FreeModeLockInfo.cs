/*
 * Shows either the unlocked state of free mode or the star progress toward unlocking it. On Start
 * it asks ModeInfo whether free mode is unlocked. If so, it hides the freeModeObj objects and
 * shows the tip only while ShowCanPlayFreeMode holds. Otherwise it hides the tip and writes the
 * current and required star counts into the three text arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeLockInfo : MonoBehaviour
{
    public Text[] destStarNumber;
    public Text[] nowStarNumber;
    public Text[] nowAndDestStarNumber;
    public GameObject[] freeModeObj;
    public GameObject tip;

    public void Start()
    {
        // UnlockFreeMode may also store the unlock in PlayerPrefs when star unlocking is on and
        // enough stars are held.
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            if (freeModeObj.Length > 0)
            {
                for (int i = 0; i < freeModeObj.Length; i++)
                {
                    freeModeObj[i].SetActive(false);
                }
            }

            if (ModeInfo.GetSington().ShowCanPlayFreeMode())
            {
                if (tip != null)
                {
                    tip.SetActive(true);
                }
            }
            else
            {
                if (tip != null)
                {
                    tip.SetActive(false);
                }
            }
        }
        else
        {
            if (tip != null)
            {
                tip.SetActive(false);
            }
            // Only the locked branch fills the star texts; when unlocked they keep whatever text
            // they already had.
            SetStarNumberShow();
        }
    }

    public void SetStarNumberShow()
    {
        int destStarNum = Main.Sington().GetUserData().FreeModeUnockStarNumber;
        // NowStarNumber recomputes the sum over levels 1 to 40 on each call.
        int nowStarNum = ModeInfo.GetSington().NowStarNumber();

        for (int i = 0; i < destStarNumber.Length; i++)
        {
            destStarNumber[i].text = destStarNum.ToString();
        }

        for (int i = 0; i < nowStarNumber.Length; i++)
        {
            nowStarNumber[i].text = nowStarNum.ToString();
        }
        for (int i = 0; i < nowAndDestStarNumber.Length; i++)
        {
            // Combined form: 12 stars held of 30 required displays "12/30".
            nowAndDestStarNumber[i].text = nowStarNum.ToString() + "/" + destStarNum.ToString();
        }
    }
}
