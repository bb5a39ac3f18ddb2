using milaTor.Widget;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip panel (pushed as OutletsTipPanel) showing what was just got: its icons and text. Its
/// button closes it and runs the callback given to SetText.
/// </summary>
public class ItemsTipW : Widget
{
    public List<Image> icons = new List<Image>();

    public Text infoText;

    private System.Action closeCallback;

    /// <summary>
    /// Icon i shows sprite i; icons beyond the sprites are hidden.
    /// </summary>
    public void SetIcons(bool setNativeSize, Sprite[] sprites)
    {
        for (int i = 0; i < icons.Count; i++)
        {
            bool flag = i < sprites.Length;
            if (flag)
            {
                icons[i].sprite = sprites[i];
                if (setNativeSize)
                {
                    icons[i].SetNativeSize();
                }
            }
            WidgetConflictTopBar.ToggleOjectActive(icons[i], flag);
        }
    }

    public void SetText(string info, System.Action callback = null)
    {
        closeCallback = callback;
        infoText.text = info;
    }

    /// <summary>
    /// Button: pops this panel, then runs the callback.
    /// </summary>
    public void OnClick()
    {
        WidgetManager.Instance.Pop(Id, true);
        GetRewardAnim.InvokeAction(closeCallback);
    }
}
