/*
 * Keeps inactive cars in lists keyed by car id. SetCarFalse deactivates a car, lowers the counters
 * on trafficSystem and stores the car; SetCarTrue takes the first stored car of an id and
 * reactivates it, or returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class NpcCarPool : MonoBehaviour
{
    public static NpcCarPool single;
    public EasyTrafficSystem trafficSystem;
    public Dictionary<int, List<GameObject>> npcPool = new Dictionary<int, List<GameObject>>();

    void Awake()
    {
        // NpcCar2 reaches the pool through this static instance.
        single = this;
    }

    void Start()
    {
        if (trafficSystem == null)
        {
            trafficSystem = gameObject.GetComponent<EasyTrafficSystem>();
        }
    }

    public GameObject SetCarTrue(int carid)
    {
        if (npcPool.ContainsKey(carid) && npcPool[carid].Count > 0)
        {
            GameObject npcCar = npcPool[carid][0];
            npcPool[carid].Remove(npcCar);
            npcCar.SetActive(true);
            return npcCar;
        }
        return null;
    }

    public void SetCarFalse(GameObject npccar)
    {
        int carid = npccar.GetComponent<NpcCar2>().id;
        npccar.SetActive(false);
        trafficSystem.npcNum[carid]--;
        trafficSystem.npcCount--;
        if (npcPool.ContainsKey(carid))
        {
            npcPool[carid].Add(npccar);
        }
        else
            AddToPool(carid, npccar);
    }

    public void AddToPool(int id, GameObject npcCar)
    {
        // Dictionary.Add throws if the id is already a key; SetCarFalse calls this only for new
        // ids.
        npcPool.Add(id, new List<GameObject>());
        npcPool[id].Add(npcCar);
    }
}
