/*
 * On Start, shows its own GameObject only when the level after the user's current one exists and
 * is still locked, otherwise hides it.
 */
using UnityEngine;

public class NextLevelIsUnlock : MonoBehaviour {

	
    void Start()
    {
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null
            && Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok == false)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
