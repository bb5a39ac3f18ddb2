using UnityEngine;

/// <summary>
/// A button that looks either normal or selected: one object per look, switched on or off.
/// </summary>
public class TwoStateButton : MonoBehaviour
{
    public GameObject normalState;
    public GameObject selectState;

    public void ChangeToNormal()
    {
        SetSelected(false);
    }

    public void ChangeToSelect()
    {
        SetSelected(true);
    }

    private void SetSelected(bool flag)
    {
        WidgetConflictTopBar.ToggleOjectActive(normalState, !flag);
        WidgetConflictTopBar.ToggleOjectActive(selectState, flag);
    }
}
