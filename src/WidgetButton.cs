/*
 * Toggles one panel. If widgetData.id is on top of the WidgetManager stack, a click pops it with a
 * fade; otherwise it pushes it with the stored push settings.
 */
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

public class WidgetButton : MonoBehaviour
{
    public Button button;
    public WidgetPushData widgetData = new WidgetPushData (WidgetName.DailyPanel);

    public void Reset()
    {
        // Unity calls Reset in the editor when the component is added, which picks up the Button
        // on the same object.
        button = gameObject.GetComponent<Button>();
    }

    void Start () {
		button.onClick.AddListener (OnButtonClick);
	}

	// Update is called once per frame
	void Update () {
		
	}

    public void OnButtonClick()
    {
        if (CheckTopWidget(widgetData.id))
        {
            OnPopClick();
        }
        else
        {
            OnPushClick();
        }
    }

    public static bool CheckTopWidget(WidgetName id)
    {
        return WidgetManager.Instance.CheckTopWidget(id);
    }

    public void OnPushClick()
    {
        widgetData.Push();
    }

    public void OnPopClick()
    {
        if (WidgetManager.Instance.nowStackSize >= 1) { WidgetManager.Instance.Pop(true); }
    }
}
