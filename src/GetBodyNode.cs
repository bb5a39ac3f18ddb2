/*
 * A mission node for picking up a body by parking in parkAre. When the area's center is first hit,
 * the car loses control, becomes kinematic and is tweened to endPosition1 and then endPosition2.
 * Once parkAre reports success, control and physics return, the camera list and active camera
 * switch to Camera3, and the next nodes start.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
public class GetBodyNode : MissionNode {

    public ParkArea parkAre;

    public GameObject endPosition1;
    public GameObject endPosition2;
    /// <summary>
    /// Makes AutoStopCar run only once, even though hitCount stays above zero for many frames.
    /// </summary>
    bool doonce = false;
    public override void MissionInit()
    {
        base.MissionInit();
        parkAre.gameObject.SetActive(false);
    }
    public override void MissionStart()
    {

        base.MissionStart();
        CarParkGameRule.single.Addnavigation(gameObject);
        parkAre.gameObject.SetActive(true);
    }


    void Update()
    {
        if (isActive)
        {
           
   
            // Checked before the doonce return, so success is still detected after the automatic
            // move has begun.
            if (parkAre.succeed)
            {
                MissionComplete();
                parkAre.gameObject.SetActive(false);
            }
            
            if (doonce)
                return;

            if (parkAre.center.hitCount > 0)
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
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Kinematic, so physics does not push the car while the tweens move its transform;
        // MissionComplete turns this back off.
        car.GetComponent<Rigidbody>().isKinematic = true;

        // Only x and z come from the targets, so the car keeps its height; the 0.5 second move to
        // endPosition2 starts when the 1.2 second move finishes.
        car.transform.DOMove(new Vector3(endPosition1.transform.position.x,
                                         car.transform.position.y,
                                         endPosition1.transform.position.z), 1.2f).OnComplete(()=>{
                                             car.transform.DOMove(new Vector3(endPosition2.transform.position.x,
                                                                              car.transform.position.y,
                                                                              endPosition2.transform.position.z), 0.5f);
                                         });
        car.transform.DORotate(endPosition1.transform.eulerAngles, 1.2f);
    }


    public override void MissionComplete()
    {
        CarParkGameRule.single.userCar.canControl = true;
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // Puts Camera3 in the first camera slot and selects that slot, so the rule's camera index
        // matches the camera chosen by name below.
        CarParkGameRule.single.cameraList[0] = "Camera3";
        CarParkGameRule.single.nowCameraIndex = 0;
        CarParkGameRule.single.CarChangeToNormal();
        FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera3", true);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("BodyConnect");
        base.MissionComplete();
        
        StartNextNodes();

    }
}
