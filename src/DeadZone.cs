/*
 * Draws an editor gizmo box for the zone and reports the car dead whenever an object named
 * ParkCube enters or leaves its trigger.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour
{
    /// <summary>
    /// Fully transparent by default, so the gizmo is invisible until a colour is set.
    /// </summary>
    public Color color =new Color(0,0,0,0);
    void OnDrawGizmos()
    {
        Gizmos.color = color;
        Gizmos.DrawCube(transform.position, transform.localScale);
    }


    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();

            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            CarParkGameRule.single.CarDead();
        }
    }


}
