using milaTor.Widget;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class that handle conflicts between Top Bar and the given widget.
/// </summary>
public class WidgetConflictTopBar : Widget {

    #region INTERFACE

    /// <summary>
    /// Toggles the active state of the given objects.
    /// </summary>
    public static void ToggleOjectActive<T>(List<T> list, bool flag) where T : Component { if (list == null) { return; } for (int i = 0; i < list.Count; ++i) { ToggleOjectActive<T>(list[i], flag); } }
    /// <summary>
    /// Null entries and objects already in the wanted state are left untouched. A null list does
    /// nothing.
    /// </summary>
    public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component { if (obj != null && obj.gameObject.activeSelf != flag) { obj.gameObject.SetActive(flag); } }

    /// <summary>
    /// These GameObject overloads follow the same rules as the Component ones.
    /// </summary>
    public static void ToggleOjectActive(List<GameObject> list, bool flag) { if (list == null) { return; } for (int i = 0; i < list.Count; ++i) { ToggleOjectActive(list[i], flag); } }
    public static void ToggleOjectActive(GameObject obj, bool flag) { if (obj != null && obj.activeSelf != flag) { obj.SetActive(flag); } }

    #endregion INTERFACE
    #region VARIABLES

    /// <summary>
    /// The RectTransform to adjust TopAnchor when has Top Bar.
    /// </summary>
    public RectTransform panelRootAdjustTopAnchor;

    /// <summary>
    /// The value distance below 0 to adjust TopAnchor when has Top Bar.
    /// </summary>
    public float topBarTopAdjustValue = -80f;

    /// <summary>
    /// GameObject of Close button to this panel. Usually hide when Top Bar exist.
    /// </summary>
    public GameObject closeButton;

    /// <summary>
    /// List of GameObject interact with Top Bar.
    /// </summary>
    public List<GameObject> itemWithTopbar = new List<GameObject>();

    /// <summary>
    /// List of GameObject interact without Top Bar.
    /// </summary>
    public List<GameObject> itemsWithoutTopbar = new List<GameObject>();

    #endregion VARIABLES
    #region UNITY_CALLBACK

    /// <summary>
    /// This runs once, so it only sees a top bar whose Awake has already set TopBarW.instance. A
    /// bar created later does not lay this panel out again.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        bool topBarExist = TopBarW.instance != null;
        if (panelRootAdjustTopAnchor != null) {
            // An offsetMax.y of -80 pulls the panel's top edge 80 units down, below the bar.
            // Without a bar the top edge sits flush at 0.
            if (topBarExist) { panelRootAdjustTopAnchor.offsetMax = new Vector2(0, topBarTopAdjustValue); }
            else { panelRootAdjustTopAnchor.offsetMax = new Vector2(0, 0); }
        }
        // The close button and itemsWithoutTopbar show only without a top bar, and itemWithTopbar
        // only with one.
        ToggleOjectActive(closeButton, !topBarExist);
        ToggleOjectActive(itemWithTopbar, topBarExist);
        ToggleOjectActive(itemsWithoutTopbar, !topBarExist);
    }
    #endregion UNITY_CALLBACK
}
