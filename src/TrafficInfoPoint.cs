/*
 * Marks a point in a chain of traffic points and tracks the NpcCar-layer objects inside its
 * trigger. Start moves it to the CarCreatTrigger layer and gives points with isIn false and
 * canCreat true a trigger sphere. Trigger entry and exit then add and remove cars in occupyCars.
 * Entry by CarMainTrigger prunes destroyed cars and renames the point, and entry by the player
 * turns the point toward the player's heading.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrafficInfoPoint : MonoBehaviour
{
    /// <summary>
    /// Because this is static, one switch shows or hides gizmos for every point at once.
    /// </summary>
    public static bool drawGizmos = false;
    public TrafficInfoPoint nextTrafficPoint;
    public TrafficInfoPoint[] connnetPoints;
    public int index;
    public bool isIn = true;  //是否是出车点
    public bool canCreat = true; //是否生成车的点
    public List<GameObject> occupyCars = new List<GameObject>();

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("CarCreatTrigger");
        if (!isIn && canCreat)
        {
            gameObject.AddComponent<SphereCollider>().isTrigger = true;
        }
    }

    [ContextMenu("AddNewOne")]
    void AddNextTrafficPoint()
    {
        // Creates a sibling copy from the Resources prefab at this pose, marks it isIn false and
        // links it as next; the rename drops Unity's (Clone) suffix.
        GameObject temp = (GameObject)Instantiate(Resources.Load("TrafficInfoPoint"), transform.position, transform.rotation);
        temp.transform.parent = transform.parent;
        temp.GetComponent<TrafficInfoPoint>().isIn = false;
        isIn = true;
        nextTrafficPoint = temp.GetComponent<TrafficInfoPoint>();
        temp.name = "TrafficInfoPoint";
    }



    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("NpcCar"))
        {
            if (occupyCars.Contains(other.gameObject))
            {
                occupyCars.Remove(other.gameObject);
            }
        }
    }

    void ClearEmpty()
    {
        // Stepping i back after RemoveAt rechecks the slot the next item shifted into, so [A,
        // null, null, B] ends as [A, B].
        for (int i = 0; i < occupyCars.Count; i++)
        {
            if (occupyCars[i] == null)
            {
                occupyCars.RemoveAt(i);
                i--;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("NpcCar"))
        {
            if (!occupyCars.Contains(other.gameObject))
            {
                occupyCars.Add(other.gameObject);
            }
        }
        if (other.gameObject.name == "CarMainTrigger")
        {
            ClearEmpty();
            gameObject.name = gameObject.name + "_" + gameObject.GetInstanceID();
        }
        if (other.transform.root.gameObject.tag == "Player")
        {
            // A local z at or below 0 means the player's forward is 90 degrees or more off this
            // point's forward; turning 180 about y then points it roughly the player's way.
            if (transform.InverseTransformDirection(other.transform.forward).z <= 0)
            {
                transform.Rotate(0, 180, 0);
            }
        }
    }

    void OnDrawGizmos()
    {
        if (drawGizmos)
        {


            if (isIn)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawSphere(transform.position, 0.5f);
            }
            if (!isIn)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawSphere(transform.position, 0.5f);
            }
            if (nextTrafficPoint != null)
            {
                Gizmos.color = Color.blue;
                Gizmos.DrawLine(transform.position, nextTrafficPoint.transform.position);
            }
            if (connnetPoints.Length > 0)
            {
                for (int i = 0; i < connnetPoints.Length; i++)
                {
                    Gizmos.color = Color.yellow;
                    Gizmos.DrawLine(transform.position, connnetPoints[i].transform.position);
                }
            }
        }
    }
}
