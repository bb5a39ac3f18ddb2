/*
 * Completes the moment it starts and then starts the following nodes.
 */
using UnityEngine;
//使用任务，只是通知Mission，并不会改变场景内的布局
public class NoUseNode : MissionNode {

    public override void MissionInit()
    {
        base.MissionInit();

    }
    public override void MissionStart()
    {

        base.MissionStart();
        MissionComplete();
    }

    public override void MissionComplete()
    {
        base.MissionComplete();

        StartNextNodes();

    }
}
