using FluffyUnderware.Curvy;
using UnityEngine;

/// <summary>
/// Counts of the NPC cars on the road: npcNum per car id, npcCount in all. The scene's cars are counted
/// at start; a pooled car is put back on the road at a free create point inside CarMainTrigger, heading
/// for the nearest control point, and counted again. NpcCarPool takes one off both when a car goes back
/// to the pool.
/// </summary>
public class EasyTrafficSystem : MonoBehaviour
{
    public int[] npcNum = new int[0];
    public int npcCount;

    void Start()
    {
        foreach (NpcCar2 car in FindObjectsOfType<NpcCar2>())
        {
            Count(car);
        }
    }

    void Update()
    {
        foreach (TrafficInfoPoint point in FindObjectsOfType<TrafficInfoPoint>())
        {
            if (point.canCreat && point.occupyCars.Count == 0 && GameObject.Find("CarMainTrigger").GetComponent<Collider>().bounds.Contains(point.transform.position))
            {
                foreach (int id in NpcCarPool.single.npcPool.Keys)
                {
                    GameObject car = NpcCarPool.single.SetCarTrue(id);
                    if (car != null)
                    {
                        PutOnRoad(car.GetComponent<NpcCar2>(), point.transform.position);
                        return;
                    }
                }
            }
        }
    }

    void PutOnRoad(NpcCar2 car, Vector3 position)
    {
        car.target = null;
        foreach (CurvySplineSegment point in FindObjectsOfType<CurvySplineSegment>())
        {
            if (car.target == null || Vector3.Distance(point.transform.position, position) < Vector3.Distance(car.target.transform.position, position))
            {
                car.target = point;
            }
        }
        car.transform.position = position;
        car.transform.LookAt(car.target.transform.position);
        Count(car);
    }

    void Count(NpcCar2 car)
    {
        npcNum[car.id]++;
        npcCount++;
    }
}
