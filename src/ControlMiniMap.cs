/*
 * Shows or hides the owning FactoryPoint's minimap marker as ParkCube crosses this trigger.
 * Leaving hides it. Entering shows it, unless this point is the load point and the car already has
 * a loader.
 */
using UnityEngine;

public class ControlMiniMap : MonoBehaviour
{
    public FactoryPoint parentFactoryPoint;

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            parentFactoryPoint.MiniPoint.enabled = false;
            Debug.Log("clear point");
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            if (parentFactoryPoint == XModeManager.instance.loadFactoryPoint &&
                XModeManager.instance.carState == CarState.HasLoader)
            {
                parentFactoryPoint.MiniPoint.enabled = false;
            }
            else
            {
                parentFactoryPoint.MiniPoint.enabled = true;
            }
        }
    }
}
