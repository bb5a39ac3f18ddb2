/*
 * Button handler that forwards a click to InfoWindowsCtrl.AddNoAd.
 */
using UnityEngine;

public class NoADAvailable : MonoBehaviour {

    public GameObject NOAD_DIALOG;
    void Start () {

    
	}
    public void OnClick()
    {
        InfoWindowsCtrl.AddNoAd();
    }
	
}
