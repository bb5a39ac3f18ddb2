/*
 * A mission node that, 0.1 seconds after starting, moves the user car to this node's position
 * raised by 0.5 units and to its rotation, then completes and starts the next nodes.
 */
using UnityEngine;
//玩家位置重置节点
public class SetCarPositionNode : MissionNode
{
    public GameObject view;

    public override void MissionInit()
    {
        view.SetActive(false);
        base.MissionInit();

    }
    public override void MissionStart()
    {

        base.MissionStart();
        Invoke("SetCarPosition", 0.1f);
    }

    void SetCarPosition()
    {
        Transform car = FindObjectOfType<CarParkGameRule>().userCar.transform;
        car.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        car.eulerAngles = transform.eulerAngles;

        MissionComplete();
    }

    public override void MissionComplete()
    {

        base.MissionComplete();

        StartNextNodes();

    }
}
