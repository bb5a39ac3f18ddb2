/*
 * Trigger at a factory entrance. When the object named ParkCube enters or leaves, it tells
 * XModeManager the car entered or left the owning FactoryPoint, and starts or stops that point's
 * facing texts.
 */
using UnityEngine;

public class BusEnter : MonoBehaviour
{
    public FactoryPoint belongPoint;

    void Start()
    {
    }

    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            XModeManager.instance.EnterFactory(belongPoint);
           belongPoint.ToggleText(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            XModeManager.instance.ExitFactory();
             belongPoint.ToggleText(false);
        }
    }

    [ContextMenu("getBelonge")]
    public void GetFactoryPoint()
    {
        belongPoint = transform.parent.gameObject.GetComponent<FactoryPoint>();
    }
}
