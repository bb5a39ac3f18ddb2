/*
 * A route checkpoint node: starting it registers it for navigation, shows view and enables any
 * GuideNodeReward on the object. When the car's ParkCube enters the trigger while the node is
 * active, view is hidden and the next nodes start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class GuidePointNode : MissionNode
{

    public GameObject view;


    public override void MissionInit()
    {

        base.MissionInit();
        view.SetActive(false);
        if (gameObject.GetComponent<GuideNodeReward>() != null)
        {
            gameObject.GetComponent<GuideNodeReward>().enabled = false;
            
        }

    }
    public override void MissionStart()
    {

        base.MissionStart();
        CarParkGameRule.single.Addnavigation(gameObject);
        view.SetActive(true);
        if (gameObject.GetComponent<GuideNodeReward>() != null)
        {
            gameObject.GetComponent<GuideNodeReward>().enabled = true;
        }
    }


    public override void MissionComplete()
    {
        
        view.SetActive(false);
        base.MissionComplete();
        StartNextNodes();


    }

    void OnTriggerEnter(Collider other)
    {
        // The isActive check ignores the car crossing the trigger before the node has started.
        if (isActive && other.gameObject.name == "ParkCube")
        {
            MissionComplete();



        }
    }

}
