/*
 * Switches one light between two looks: the on-state objects get the flag and the off-state
 * objects its inverse, both through ToggleOjectActive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnlockTypePanel = WidgetConflictTopBar;

public class FlashLight : MonoBehaviour
{
    public List<GameObject> onStateFlags = new List<GameObject>();

    public List<GameObject> offStateFlags = new List<GameObject>();

    public void SetLightState(bool flag)
    {
        UnlockTypePanel.ToggleOjectActive(onStateFlags, flag);
        UnlockTypePanel.ToggleOjectActive(offStateFlags, !flag);
    }
}
