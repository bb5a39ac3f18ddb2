/*
 * One of a pair of door triggers that tells which way the car crosses a factory entrance. Each
 * counts ParkCube overlaps in hitCount. When ParkCube enters one trigger while the other still
 * holds it, entering the enter trigger calls EnterFactory and entering the other one calls
 * ExitFactory.
 */
using UnityEngine;

public class TriggerCouple : MonoBehaviour
{
    public int hitCount;
    public bool isEnterTrigger;
    public TriggerCouple otherTrigger;
    public FactoryPoint belongPoint;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            if (isEnterTrigger && otherTrigger.hitCount > 0)
            {
                XModeManager.instance.EnterFactory(belongPoint);
            }

            if (!isEnterTrigger && otherTrigger.hitCount > 0)
            {
                XModeManager.instance.ExitFactory();
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
        }
    }

    [ContextMenu("SetThisEnter")]
    public void SetEnterDorr()
    {
        // Needs exactly two TriggerCouple components under the parent. This one is marked as the
        // enter side, each is linked to the other through (i + 1) % 2, and belongPoint comes from
        // the grandparent.
        TriggerCouple[] triggers = transform.parent.transform.GetComponentsInChildren<TriggerCouple>();

        if (triggers.Length != 2)
        {
            Debug.Log("trigger error");
            return;
        }

        for (int i = 0; i < triggers.Length; i++)
        {
            if (triggers[i] == this)
            {
                triggers[i].isEnterTrigger = true;
                triggers[i].belongPoint = gameObject.transform.parent.parent.gameObject.GetComponent<FactoryPoint>();
                triggers[i].otherTrigger = triggers[(i + 1) % 2];
            }
            else
            {
                triggers[i].isEnterTrigger = false;
                triggers[i].belongPoint = gameObject.transform.parent.parent.gameObject.GetComponent<FactoryPoint>();
                triggers[i].otherTrigger = triggers[(i + 1) % 2];
            }
        }
    }
}
