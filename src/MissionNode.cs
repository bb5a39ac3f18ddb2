using UnityEngine;

/// <summary>
/// One step of a level's mission chain, a child of its MissionHandle. MissionInit readies it,
/// MissionStart makes it the running step, MissionComplete ends it; StartNextNodes hands on to the
/// steps that follow.
/// </summary>
public class MissionNode : MonoBehaviour
{
    public bool isActive;
    public string nodeName;
    public MissionHandle missionHandle;

    /// <summary>
    /// Keeps the object's own name as nodeName, since the name is rewritten to show the state.
    /// </summary>
    public virtual void MissionInit()
    {
        isActive = false;
        nodeName = name;
    }

    public virtual void MissionStart()
    {
        isActive = true;
        name = nodeName + "--Running...";
        if (missionHandle == null)
        {
            missionHandle = transform.parent.GetComponent<MissionHandle>();
        }
    }

    /// <summary>
    /// Only ends this step; a node that goes on calls StartNextNodes itself.
    /// </summary>
    public virtual void MissionComplete()
    {
        isActive = false;
        name = nodeName + "--Complete";
    }

    public void StartNextNodes()
    {
        missionHandle.StartNextNodes(this);
    }
}
