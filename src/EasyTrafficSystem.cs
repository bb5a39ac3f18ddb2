using UnityEngine;

/// <summary>
/// Counts of the NPC cars on the road: npcNum per car id, npcCount in all. A spawned car adds one
/// to both, NpcCarPool takes one off both when a car goes back to the pool.
/// </summary>
public class EasyTrafficSystem : MonoBehaviour
{
    public int[] npcNum = new int[0];
    public int npcCount;
}
