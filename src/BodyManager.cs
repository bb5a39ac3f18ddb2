/*
 * Drives one parkable body at a factory. Once the player's car touches the park area's center
 * trigger, the car is frozen and tweened into the hookup spot. When the park area reports success,
 * physics, control and the follow camera come back, and this body is registered with XModeManager
 * as the chosen load with its reward and target point. FactoryPoint fills in the reward, text and
 * parentFactPoint. ResetState clears the per-attempt flags so the body can be parked again.
 */
using System;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

public class BodyManager : MonoBehaviour
{
    public FactoryPoint parentFactPoint;
    public ParkArea parkAre;
    public GameObject endPosition1;
    public GameObject endPosition2;
    public TextMesh text;
    public GameObject spriteRender;
    public Trailer trailer;
    public int reward;
    /// <summary>
    /// Latch so AutoStopCar runs only once per attempt; only ResetState clears it.
    /// </summary>
    public bool doonce;
    public FactoryPoint targetPoint;

    void Start()
    {
        if (text != null)
        {
            text.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // GetBodyComplete runs on every frame in which the park area object is active and its
        // succeed flag is set.
        if (parkAre.gameObject.activeSelf)
        {
            if (parkAre.succeed)
            {
                GetBodyComplete();
            }
           
        }

        if (doonce)
            return;
        if (parkAre.center.hitCount > 0)
        {
            doonce = true;
            AutoStopCar(); 
        }
    }

    public void AutoStopCar()
    {
        var car = CarParkGameRule.single.userCar.gameObject;
        CarParkGameRule.single.userCar.canControl = false; 
        car.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // Kinematic keeps physics from fighting the tweens below; GetBodyComplete turns it back
        // off.
        car.GetComponent<Rigidbody>().isKinematic = true;
        // Keeps the car's own height and moves it only in X and Z: 1.2 s to endPosition1, then 0.5
        // s on to endPosition2. During the first 1.2 s it also rotates to endPosition1's angles.
        car.transform.DOMove(new Vector3(endPosition1.transform.position.x, car.transform.position.y, endPosition1.transform.position.z), 1.2f)
            .OnComplete(delegate
            {
                car.transform.DOMove(new Vector3(endPosition2.transform.position.x, car.transform.position.y, endPosition2.transform.position.z), 0.5f);
            });
        car.transform.DORotate(endPosition1.transform.eulerAngles, 1.2f);
    }

    public void GetBodyComplete()
    {
        CarParkGameRule.single.userCar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        MasterAudio.PlaySound("BodyConnect");
        CarParkGameRule.single.userCar.canControl = true;
        XModeManager.instance.ToggleParkArea(false);
        XModeManager.instance.ChangeLoaderPoint();
        XModeManager.instance.loadFactoryPoint.chooseBody = this;
        XModeManager.instance.carState = CarState.HasLoader;
        // Puts "Camera3" first in the camera list and selects index 0 before the follow camera
        // switches to it by name.
        CarParkGameRule.single.cameraList[0] = "Camera3";
        CarParkGameRule.single.nowCameraIndex = 0;
        CarParkGameRule.single.CarChangeToNormal();
        GameObject.FindObjectOfType<CarParkGameRule>().followCamera
            .ChangeCameraByName("Camera3", true);
        
        //连续工作 结束工作
        if (XModeManager.instance.loadFactoryPoint.hasChange)
        {
            XModeManager.instance.loaderReward = reward;
            XModeManager.instance.targetFactoryPoint = targetPoint;
            XModeManager.instance.ToggleAllMiniMap(false);
            targetPoint.MiniPoint.enabled = true;
            XModeManager.instance.ShowLoaderDetail();
            //前一个点 仅在连续工作 有用
            parentFactPoint.chooseBody = this;
        }
        else
        {
            XModeManager.instance.ShowLoaderDetail();
            // Without hasChange the detail panel shows first, and reward, target and minimap
            // marker follow 1 s later. The final true makes the delay ignore time scale, so it
            // still fires while the game is paused.
            DOVirtual.DelayedCall(1f, delegate
            {
                XModeManager.instance.loaderReward = reward;
                XModeManager.instance.targetFactoryPoint = targetPoint;
                XModeManager.instance.ToggleAllMiniMap(false);
                targetPoint.MiniPoint.enabled = true;
            }, true);
            parentFactPoint.chooseBody = this;
        }
    }

    public void ResetState()
    {
        // Clears the latch and the park area's counters, so a fresh touch of the center trigger
        // starts the stop sequence again.
        doonce = false;
        parkAre.succeed = false;
        parkAre.center.hitCount = 0;
        parkAre.center.target = null;
        parkAre.time = 0;
    }
}
