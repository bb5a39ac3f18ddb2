/*
 * Shows one modal dialog at a time, built from a Resources prefab and parented under the window
 * returned by FinalPosition.GetFWindow. AddInfo and AddNoAd first destroy the dialog held in the
 * static field, then create and configure a new one. OnYes and OnNo send a named message to the
 * stored target with SendMessage and then destroy the dialog. Buttons are hidden by scaling them
 * to zero rather than deactivating them, and tip mode shows only the ok button.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently created dialog; the next AddInfo or AddNoAd destroys it before
    /// making another.
    /// </summary>
    static InfoWindowsCtrl sington;
    public Text info;
    public Transform body;
    public GameObject messTarget;
    public string messFunction;
    public string noFunction;
    public GameObject ok;
    public GameObject yes;
    public GameObject no;
    /// <summary>
    /// click
    /// </summary>
    public void OnYes()
    {
        messTarget.SendMessage(messFunction);
        Destroy(gameObject);
    }
    /// <summary>
    /// click
    /// </summary>
    public void OnNo()
    {
        // The no message is sent only when a name was given, so a dialog with no no-callback just
        // closes.
        if (noFunction != string.Empty) messTarget.SendMessage(noFunction);
        Destroy(gameObject);
    }
    /// <summary>
    /// CallToTheCommonPanel use execution function
    /// </summary>
    /// <param name="target">execution methods on the target </param>
    /// <param name="info">show info</param>
    /// <param name="yesFunction">target's function</param>
    /// <param name="isTip"> is use for tip </param>
    public static void AddInfo(GameObject target, string info, string yesFunction = "", bool isTip = false, string nofunction = "")
    {
        if (sington != null)
        {
            Destroy(sington.gameObject);
        }
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
        // Scale and anchored position are reset after parenting so the dialog sits centred at unit
        // size whatever the parent's scale.
        sington.transform.parent = FinalPosition.GetFWindow();
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
        sington.noFunction = nofunction;
        // Scale zero keeps the buttons active but invisible; tip mode shows ok alone, otherwise
        // yes and no are shown.
        if (isTip)
        {

            sington.ok.transform.localScale = new Vector3(1, 1, 1);
            sington.yes.transform.localScale = new Vector3(0, 0, 0);
            sington.no.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {

            sington.ok.transform.localScale = new Vector3(0, 0, 0);
            sington.yes.transform.localScale = new Vector3(1, 1, 1);
            sington.no.transform.localScale = new Vector3(1, 1, 1);

        }
    }
	//show the tip win window content
	public static void AddNoAd() {
		if (sington != null) {
			Destroy (sington.gameObject);
		}
		// Uses the DialogNoAd prefab and sets no text, target or callbacks, and always uses the
		// tip button layout.
		sington = ((GameObject)GameObject.Instantiate(Resources.Load("DialogNoAd"))).GetComponent<InfoWindowsCtrl>();
		sington.transform.parent = FinalPosition.GetFWindow();
		sington.transform.localScale = Vector3.one;
		sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
	
		sington.ok.transform.localScale = new Vector3 (1, 1, 1);
		sington.yes.transform.localScale = new Vector3 (0, 0, 0);
		sington.no.transform.localScale = new Vector3 (0, 0, 0);
	}
}
