/*
 * On start, posts a MissionComplete notification without completing the node; its own
 * MissionComplete, when called, starts the next nodes.
 */
using UnityEngine;

public class SuccessNode : MissionNode {

    public override void MissionInit()
    {
        base.MissionInit();

    }
    public override void MissionStart()
    {

        base.MissionStart();
        NotificationCenter.DefaultCenter.PostNotification(this,"MissionComplete");
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
        
        StartNextNodes();

    }
}
