/*
 * Shows a prize popup with an icon and text, then hands the claim callback to GetRewardAnim when
 * the player claims.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class LotteryItemClaimDialog : MonoBehaviour {

	public List<Image> icons = new List<Image>();
	public Text infoText;
	public System.Action claimCallback;
	bool hasInited;
	public bool setNativeSize = true;
	public UnityEvent showClaimAdditionAction=new UnityEvent();
	public UnityEvent onClaimAdditionAction=new UnityEvent();
	public void Init() {
		if (hasInited)
		{
			return;
		}
		hasInited = true;
		// Hides the dialog only on first init. ShowClaimDialog sets hasInited, so a dialog shown
		// before Start runs is not hidden by Start.
		gameObject.SetActive(false);

	}

	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Update () {
		
	}

	public void OnClaim() {
		gameObject.SetActive(false);
		onClaimAdditionAction.Invoke();
		GetRewardAnim.InvokeAction(claimCallback);
	}
     
	public void ShowClaimDialog( Sprite iconSprite, string info, System.Action callback) {
		hasInited = true;
		claimCallback = callback;
		// A null sprite leaves the icons showing whatever they had before.
		if (iconSprite!=null) {
			for (int i=0;i<icons.Count;i++) {
				icons[i].sprite = iconSprite;
				if (setNativeSize) {
					icons[i].SetNativeSize();
				}
			}
		}
		if (infoText!=null) {
			infoText.text = info;
		}
		gameObject.SetActive(true);
		showClaimAdditionAction.Invoke();
	}

	public static void ShowClaimDialog(LotteryItemClaimDialog claimDialog, Sprite iconSprite, string info, System.Action callback)
	{
		// Without a dialog the callback is passed straight to GetRewardAnim, with no popup shown.
		if (claimDialog!=null) {
			claimDialog.ShowClaimDialog(iconSprite, info, callback);
		} else {
			GetRewardAnim.InvokeAction(callback);
		}
	}
}
