using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs a level's mission chain: its direct children's MissionNodes, in order. All are readied,
/// the first starts, and each node's StartNextNodes starts the one after it. nowTarget is where
/// the current step leads (set through CarParkGameRule.Addnavigation), the MissionArrow's target.
/// </summary>
public class MissionHandle : MonoBehaviour
{
    List<MissionNode> nodes = new List<MissionNode>();
    public Transform nowTarget;

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            MissionNode node = transform.GetChild(i).GetComponent<MissionNode>();
            if (node != null)
            {
                nodes.Add(node);
            }
        }
        for (int i = 0; i < nodes.Count; i++)
        {
            nodes[i].missionHandle = this;
            nodes[i].MissionInit();
        }
        nodes[0].MissionStart();
    }

    /// <summary>
    /// Starts the node after the given one; after the last node nothing follows.
    /// </summary>
    public void StartNextNodes(MissionNode node)
    {
        int index = nodes.IndexOf(node);
        if (index + 1 < nodes.Count)
        {
            nodes[index + 1].MissionStart();
        }
    }
}
