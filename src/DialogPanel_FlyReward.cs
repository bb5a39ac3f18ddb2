using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tip dialog of the fly reward: ShowInfo shows the text, and closing it runs the callback.
/// </summary>
public class DialogPanel_FlyReward : MonoBehaviour
{
    public Text infoText;

    private System.Action closeCallback;

    public void ShowInfo(string info, System.Action callback)
    {
        closeCallback = callback;
        infoText.text = info;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Close button: hides the dialog, then runs the callback given to ShowInfo.
    /// </summary>
    public void OnClose()
    {
        gameObject.SetActive(false);
        GetRewardAnim.InvokeAction(closeCallback);
    }
}
