/*
 * A mission node that plays the Door show tween with an opening sound when isOpen is set, or the
 * hide tween otherwise, then completes at once and starts the following nodes.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class DoorNode : MissionNode {

    public bool isOpen = true;

    public override void MissionInit()
    {
        base.MissionInit();
       
    }
    public override void MissionStart()
    {

        base.MissionStart();
        if (isOpen)
        {
            UITween.ShowTween("Door");
            DarkTonic.MasterAudio.MasterAudio.PlaySound("Door_Open");
        }
        else
        {
            UITween.HideTween("Door");
        }
        MissionComplete();
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
         
        StartNextNodes();
        
    }
}
