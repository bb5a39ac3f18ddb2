using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button with three looks: normal, chosen, and lit (a notice light shown over either). Each
/// look is an object switched on or off; empty slots are skipped.
/// </summary>
public class ThreeStateButton : MonoBehaviour
{
    public Button _button;
    public bool choosed;
    public GameObject normalState;
    public GameObject choosedState;
    public GameObject lightState;

    public void SetChoosed(bool flag)
    {
        choosed = flag;
        WidgetConflictTopBar.ToggleOjectActive(normalState, !flag);
        WidgetConflictTopBar.ToggleOjectActive(choosedState, flag);
    }

    /// <summary>
    /// Null buttons are skipped.
    /// </summary>
    public static void SetChoosed(bool flag, params ThreeStateButton[] buttons)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            if (buttons[i] != null)
            {
                buttons[i].SetChoosed(flag);
            }
        }
    }

    public static void SetLight(ThreeStateButton button, bool flag)
    {
        if (button != null)
        {
            WidgetConflictTopBar.ToggleOjectActive(button.lightState, flag);
        }
    }
}
