/*
 * A mission node that opens parckAre and waits for the car to park. When the area's center is
 * first hit, the car loses control, becomes kinematic and glides over 1.5 seconds to endPosition's
 * x, z and rotation. Once the area reports success, control and physics return, the area closes
 * and the next nodes start.
 */
using UnityEngine;
using DG.Tweening;
using  DarkTonic.MasterAudio;
public class ParkCarNode : MissionNode {

    public ParkArea parckAre;
    public GameObject endPosition;

    bool doonce = false;
    public override void MissionInit()
    {


        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }
    public override void MissionStart()
    {

        base.MissionStart();
        CarParkGameRule.single.Addnavigation(gameObject);
        parckAre.gameObject.SetActive(true);
    }


    void Update()
    {
        if (isActive)
        {
           
            // Checked before the doonce return, so success still completes the node after the
            // automatic glide has begun.
            if (parckAre.succeed)
            {
                MissionComplete();
            }
            if (doonce)
                return;

            if (parckAre.center.hitCount > 0)
            {
                doonce = true;
                AutoStopCar();
            }
        }
    }
    public void AutoStopCar()
    {
        GameObject car = CarParkGameRule.single.userCar.gameObject;
        CarParkGameRule.single.userCar.canControl = false;
        // Velocity is zeroed and the body made kinematic, so physics does not move the car against
        // the tweens.
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        car.GetComponent<Rigidbody>().isKinematic = true;
        car.transform.DOMove(new Vector3(endPosition.transform.position.x, 
                                         car.transform.position.y,
                                         endPosition.transform.position.z), 
                             1.5f);
        car.transform.DORotate(endPosition.transform.eulerAngles,1.5f);
    }


    public override void MissionComplete()
    {
        parckAre.gameObject.SetActive(false);
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;

        base.MissionComplete();
        
        StartNextNodes();

    }
}
