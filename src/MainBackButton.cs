/*
 * Guards a back button against double clicks, then runs one back action from a fixed priority
 * list: restore cached panels, else pop the top panel, else hide the level panel, else load a
 * scene. OnBackAction is static, so other code can run the same list without a button, and every
 * call ends by posting "SetAllUnchoosed", which TopBarW observes.
 */
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

public class MainBackButton : MonoBehaviour
{
    public Button backButton;
    public bool isSetGameObject = false;
    public string backSceneName = "Cover";

    public float clickMinInterval = 1.0f;
    public float lastClickTime = -1.0f;

	void Start () {
		backButton.onClick.AddListener (OnBackClick);
	}

    private void Reset()
    {
        backButton = GetComponent<Button>();
    }

    private void OnDestroy()
    {
        backButton.onClick.RemoveListener(OnBackClick);
    }

    public void OnBackClick()
    {
        // realtimeSinceStartup ignores timeScale. With the 1.0 interval, clicks at 2.0 and 2.6
        // differ by 0.6, so the second click is dropped, while the starting value -1 lets a first
        // click at 0.5 through.
        if(Time.realtimeSinceStartup - lastClickTime < clickMinInterval)
        {
            Debug.LogError("Ignore Double Click");
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;

        // This is tested before OnBackAction runs. The button hides itself only when a panel is
        // stacked or the level panel shows, which are cases where the action closes UI instead of
        // changing scene.
        if (isSetGameObject) {
            if (WidgetManager.Instance.nowStackSize >= 1 || LevelAndScenePanelControl.instance.isShow) {
                gameObject.SetActive(false);
            }
        }
        OnBackAction(this, backSceneName);
    }
    /// <summary>
    /// Raises the back action event.
    /// </summary>
    /// <returns>Is the aciton do something true.</returns>
    /// <param name="aSender">A sender.</param>
    public static bool OnBackAction(Component aSender, string backSceneName = "Cover")
    {
        bool isActionSomething = false;
        // Only the first matching branch runs. Called with no argument, this only tests for cached
        // panels on an empty stack, and the push happens on the next line.
        if(WidgetPopAndCacheButton.CheckPushCacheWidgets())
        {
            WidgetPopAndCacheButton.PushCacheWidgets();
            isActionSomething = true;
        }
        else if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.Pop (true); 
            isActionSomething = true;
        }
        else if (LevelAndScenePanelControl.instance.isShow) { 
            LevelAndScenePanelControl.instance.Hide (); 
        }
        else if (!string.IsNullOrEmpty(backSceneName)) { 
            Garage.garage.CheckCarSurface ();
            Loading.LoadScene (backSceneName, "Loading");
            isActionSomething = true;
        }
        NotificationCenter.DefaultCenter.PostNotification (aSender, "SetAllUnchoosed");
        return isActionSomething;
    }
}
