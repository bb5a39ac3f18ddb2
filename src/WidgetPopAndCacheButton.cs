using milaTor.Widget;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Class to handle widget pop and cache down button.
/// </summary>
public class WidgetPopAndCacheButton : MonoBehaviour
{
    #region VARIABLES

    // Cache widget list to pop and push latter
    private static List<WidgetPushData> cacheWidgets = new List<WidgetPushData>();
    public static int cacheWidgetCount { get { return cacheWidgets.Count; } }

    /// <summary>
    /// Required.
    /// </summary>
    public Button button;

    #endregion VARIABLES
    #region UNITY_CALLBACK

    /// <summary>
    /// Looks fetch the component when add the script to the GameObject.
    /// </summary>
    public void Reset()
    {
        button = gameObject.GetComponent<Button>();
    }

    /// <summary>
    /// Add button's OnClick callback at start.
    /// </summary>
    void Start()
    {
        button.onClick.AddListener(OnButtonClick);
    }

    /// <summary>
    /// Callback when button click.
    /// </summary>
    public void OnButtonClick()
    {
        // One button both stores and restores. With an empty cache it stores the whole stack,
        // otherwise it pushes the cache back.
        if (cacheWidgetCount == 0) { CacheWidgets(); }
        else { CheckPushCacheWidgets(true); }
    }

    #endregion UNITY_CALLBACK
    #region INTERFACE

    /// <summary>
    /// Checks and try pushing cache widgets. Push first if pushCache flag set true.
    /// </summary>
    /// <returns><c>true</c>, if push cache widgets was checked, <c>false</c> otherwise.</returns>
    /// <param name="pushCache">push cache widgets if true.</param>
    public static bool CheckPushCacheWidgets(bool pushCache = false)
    {
		// canPush is computed before any push. With pushCache true the push happens whatever
		// canPush is.
		bool canPush = cacheWidgets.Count > 0 && WidgetManager.Instance.nowStackSize == 0;
        if (pushCache) { PushCacheWidgets(); }
        return canPush;
    }

    /// <summary>
    /// Pushs the cache widgets.
    /// </summary>
    public static void PushCacheWidgets()
    {
        WidgetManager.Instance.PushWidgets(cacheWidgets);
        // Cleared after pushing so the same panels are never restored twice.
        cacheWidgets.Clear();
    }

    /// <summary>
    /// Caches the widgets.
    /// </summary>
    public static void CacheWidgets()
    {
        if(cacheWidgets.Count > 0 ) { Debug.LogError("Already Cache widgets before, Please push it before cache widgets again");}
        // This walks the stack from the top down, and Insert(0) keeps the list bottom-first. For
        // example, stack A,B,C with C on top caches as [A,B,C]. Pop(false) skips the hide tween.
        while (WidgetManager.Instance.nowStackSize >= 1)
        {
			Widget topWidget = WidgetManager.Instance.GetTopWidget();
            // lastInteractive copies GetWidget(1)'s interactable flag, or false if that is null.
            // firstChild is true when the top widget is its parent's first child.
            Widget tmpWidget = WidgetManager.Instance.GetWidget(1);
            WidgetPushData tmpData = new WidgetPushData(topWidget.Id, false, true,
				                         tmpWidget != null ? tmpWidget.CanvasGroup.interactable : false, topWidget.transform.GetSiblingIndex() == 0, true);
            cacheWidgets.Insert(0, tmpData);
            WidgetManager.Instance.Pop(false);
        }
    }

    #endregion INTERFACE
}
