/*
 * A mission node that, delayTime seconds after starting, shows tip under the parent of its root
 * and sets TimeManager.scale to 0. A click accepted one second later completes the node, returning
 * tip under this node, restoring the scale and starting the next nodes.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class TipNode : MissionNode {

    public bool readOver;
    public GameObject tip;
    public float delayTime=1;
    bool doOnce = true;
    public override void MissionInit()
    {
        base.MissionInit();
        tip.SetActive(false);
    }

    /// <summary>
    /// Does not call base.MissionStart; it sets isActive, the running name and missionHandle
    /// itself.
    /// </summary>
    public override void MissionStart()
    {
        isActive = true;

         
        name = nodeName + "--Running...";

        if (missionHandle == null)
        {
            missionHandle = transform.parent.GetComponent<MissionHandle>();

        }

            Invoke("ShowTip", delayTime);
    }

    void ShowTip()
    {
        // Moves tip out of this node's hierarchy while it is shown; MissionComplete puts it back
        // under the node.
        tip.transform.parent = transform.root.parent;
        
       
            tip.SetActive(true);
            TimeManager.scale = 0;
            DOVirtual.DelayedCall(1f, ReadOver);
        



    }

    void ReadOver()
    {
        readOver = true;
    }

    void Update()
    {
        if (readOver && doOnce&& Input.GetMouseButtonDown(0))
        {
           
            
  
            doOnce = false;
            MissionComplete();
            
        }
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
        tip.SetActive(false);
        tip.transform.parent = transform;
        TimeManager.scale = 1;
        StartNextNodes();
    }
}
