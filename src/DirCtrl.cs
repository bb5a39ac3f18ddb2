/*
 * Flips a D-pad axis between multiplier 1 (OnUp, dButton selected) and -1 (OnDown, rButton
 * selected); Start calls OnUp, so the axis begins positive.
 */
using UnityEngine;
using CnControls;


public class DirCtrl : MonoBehaviour {

    public DpadAxis button;

    public TwoStateButton dButton;
    public TwoStateButton rButton;
	// Use this for initialization
	void Start ()
    {
        OnUp();
	}
	
    public void OnUp()
    {
        button.AxisMultiplier = 1;
        rButton.ChangeToNormal();
        dButton.ChangeToSelect();
    }

    public void OnDown()
    {
        dButton.ChangeToNormal();
        rButton.ChangeToSelect();
        button.AxisMultiplier = - 1;
    }

}
