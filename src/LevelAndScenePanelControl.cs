using UnityEngine;

/// <summary>
/// Shows and hides the level and scene choice panel of the garage.
/// </summary>
public class LevelAndScenePanelControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake.
    /// </summary>
    public static LevelAndScenePanelControl instance;

    public GameObject panel;
    public bool isShow;

    void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        isShow = true;
        WidgetConflictTopBar.ToggleOjectActive(panel, true);
    }

    public void Hide()
    {
        isShow = false;
        WidgetConflictTopBar.ToggleOjectActive(panel, false);
    }
}
