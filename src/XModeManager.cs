/*
 * Runs a trailer-delivery mode in which one FactoryPoint is the loader point where trailers wait,
 * and factoryList holds all the others. ShowLoaderDetail sets up the loader point: it picks random
 * targets and wires the choose and skip buttons. Entering another factory with a trailer offers an
 * unload button half a second later. UnloadTrailler then calls GetXModeReward, frees the trailer
 * and makes the entered factory the new loader point. In pre mode no targets are drawn and any
 * other factory accepts the trailer. All UI, car and camera changes go through
 * CarParkGameRule.single.
 */
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using milaTor.Widget;
using UnityEngine.Events;

public class XModeManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other components can use it from their Start; a second instance would
    /// overwrite it.
    /// </summary>
    public static XModeManager instance;
    /// <summary>
    /// Every FactoryPoint except the current loader point. Start and each loader swap keep
    /// loadFactoryPoint out of this list, which is why the loops below handle it separately.
    /// </summary>
    public List<FactoryPoint> factoryList;
    /// <summary>
    /// Random delivery targets drawn by RandomFactoryPoint and reordered in place by
    /// SortTargetsFactoryPoint.
    /// </summary>
    private List<FactoryPoint> targetsList = new List<FactoryPoint>();
    /// <summary>
    /// Rounded distances from the loader point, index-aligned with targetsList after sorting.
    /// </summary>
    private int[] distances;
    public FactoryPoint loadFactoryPoint;
    /// <summary>
    /// Last factory passed to EnterFactory; the camera methods and the unload swap read it.
    /// </summary>
    public FactoryPoint enterPoint;
    /// <summary>
    /// Delivery destination. In normal mode only this factory offers the unload button, and null
    /// means no target is set.
    /// </summary>
    public FactoryPoint targetFactoryPoint;
    public CarState carState;
    public int loaderReward;
    /// <summary>
    /// Divisor that turns world distance into the figure shown in the delivery result.
    /// </summary>
    public int distance = 100;
    public bool isChangeCamera;
    private Transform pointCameraTransfom;
    public GameObject mainCamera;
    /// <summary>
    /// Set by SetPointsActive; ShowLoaderDetail and ExitFactory check it so the activation runs
    /// only once.
    /// </summary>
    public bool setPintsctive;
    public FreeModeRandomPoint freeModeManage;
    /// <summary>
    /// In pre mode there are no random targets and no point camera on arrival, and any factory
    /// other than the loader point accepts the trailer.
    /// </summary>
    public bool isPreXMode;
    /// <summary>
    /// Target pose that Update moves the entered point's camera toward.
    /// </summary>
    Vector3 wanterPosition;
    Quaternion waterRotation;
    /// <summary>
    /// One-shot action that Update runs once the point camera reaches its target.
    /// </summary>
    UnityAction resetCamera;
    /// <summary>
    /// Pending delayed call that shows the unload button, kept so ExitFactory can kill it.
    /// </summary>
    Tween unloaderCall;
	void Awake () 
    {
        instance = this;
    }
    void Start()
    {
        // Index 9 is the fixed starting loader point, so factoryList needs at least ten entries.
        // It is then removed so the list holds only the other points.
        loadFactoryPoint = factoryList[9];
        loadFactoryPoint.gameObject.SetActive(true);
        enterPoint = loadFactoryPoint;
        factoryList.Remove(loadFactoryPoint);
        InitialPosition();
        mainCamera = Camera.main.gameObject;
        CarParkGameRule.single.canChange = false;
        loadFactoryPoint.camera.SetActive(false);
        carState = CarState.NoLoader;
        // The car starts without a trailer, so the unload button is hidden.
        CarParkGameRule.single.uiCtrl.ToggleUnLoader(false);
    }
    /// <summary>
    /// Copies the loader point's spawn position and rotation onto the user's car.
    /// </summary>
    public void InitialPosition()
    {
        CarParkGameRule.single.userCar.transform.position = loadFactoryPoint.initialPoint.transform.position;
        CarParkGameRule.single.userCar.transform.eulerAngles = loadFactoryPoint.initialPoint.transform.eulerAngles;
    }
    /// <summary>
    /// Like InitialPosition, but uses the spawn of the last entered factory.
    /// </summary>
    public void InitialEnterPosition()
    {
        CarParkGameRule.single.userCar.transform.position = enterPoint.initialPoint.transform.position;
        CarParkGameRule.single.userCar.transform.eulerAngles = enterPoint.initialPoint.transform.eulerAngles;
    }
    /// <summary>
    /// let the chosen body unlock 
    /// </summary>
    public void UnlockBody()
    {
        // nowConnetBody is the body currently attached. Clearing connectedBody on its
        // CharacterJoint removes the joint's link to the other rigidbody.
        GameObject body = CarParkGameRule.single.userCar.gameObject.GetComponent<PartyBus>().nowConnetBody;
        body.GetComponent<CharacterJoint>().connectedBody = null;
    }
    /// <summary>
    /// called when arry the loader factory;
    /// if has loader ,show chooseTrailer UI
    /// </summary>
    public void ShowLoaderDetail()
    {
        // hasChange marks the loader point as set up. The first arrival builds the choose flow,
        // and later arrivals take the else branch, which only restores the main view and
        // navigation.
        if (loadFactoryPoint.hasChange == false)
        {
            CarParkGameRule.single.uiCtrl.ToggleHideUi(false);
            CarParkGameRule.single.uiCtrl.ToggleRestartButton(false);
            ToggleParticlecube(false);
            loadFactoryPoint.RandomReward();
            // Pre mode skips the point camera and the target draw, so targetFactoryPoint is left
            // as it was.
            if (!isPreXMode)
            {
                MainToPointCamera();
                RandomFactoryPoint();
                loadFactoryPoint.SetBodyManagerFactoryPoint();
            }
            if (setPintsctive == false)
            {
                SetPointsActive();
            }
            // A factory with no other trailers is marked as done and returns before the choose UI,
            // with the UI and main camera back. Control was never taken from the car.
            if (loadFactoryPoint.loader.Count < 1)
            {
                loadFactoryPoint.hasChange = true;
                loadFactoryPoint.chooseBody.text.gameObject.SetActive(false);
                PointCameraToMaincamer();
                CarParkGameRule.single.uiCtrl.ToggleRestartButton(false, true, true);
                CarParkGameRule.single.uiCtrl.ToggleHideUi(true);
                return;
            }
            // With trailers to choose from, car control is removed until one of the two listeners
            // below restores it.
            CarParkGameRule.single.userCar.canControl = false;
            CarParkGameRule.single.uiCtrl.ShowChangetrailer();
            // Listeners are cleared first so that actions wired at an earlier loader point do not
            // fire as well.
            CarParkGameRule.single.changeAction.RemoveAllListeners();
            // Re-choose: frees the attached body, returns the car to the loader spawn with no
            // target, and restores the park areas, the main view and the default Camera1 slot.
            CarParkGameRule.single.changeAction.AddListener(() =>
            {
                UnlockBody();
                carState = CarState.NoLoader;
                loadFactoryPoint.SetReChooseState();
                CarParkGameRule.single.userCar.canControl = true;
                CarParkGameRule.single.userCar.transform.position = loadFactoryPoint.initialPoint.transform.position;
                CarParkGameRule.single.userCar.transform.eulerAngles = loadFactoryPoint.initialPoint.transform.eulerAngles;
                targetFactoryPoint = null;
                ToggleAllMiniMap(false);
                ToggleParkArea(true);
                PointCameraToMaincamer();
                CarParkGameRule.single.cameraList [0] = "Camera1";
                CarParkGameRule.single.nowCameraIndex = 0;
                CarParkGameRule.single.CarChangeToNormal();
                FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera1",true);
                CarParkGameRule.single.uiCtrl.ToggleHideUi(true);
                CarParkGameRule.single.uiCtrl.ToggleRestartButton(true,true,false);

            });
            CarParkGameRule.single.noWatchAction.RemoveAllListeners();
            // Skip: restores control and navigates to targetFactoryPoint. The target is read when
            // the button fires, not now, so it must be set by then.
            CarParkGameRule.single.noWatchAction.AddListener(() =>
            {
                CarParkGameRule.single.userCar.canControl = true;
                ToggleTextMesh(false);
                PointCameraToMaincamer();
                CarParkGameRule.single.Addnavigation(targetFactoryPoint.initialPoint);
                CarParkGameRule.single.uiCtrl.ToggleRestartButton(false, true, true);
                CarParkGameRule.single.uiCtrl.ToggleHideUi(true);
            });


            // Set here as well as in the early return above, so both paths mark the point as
            // handled.
            loadFactoryPoint.hasChange = true;

        }
        else
        {
            // On later arrivals, labels are hidden, the main camera returns, this point's minimap
            // marker is turned off, and navigation resumes if a target exists.
            ToggleTextMesh(false);
            PointCameraToMaincamer();
            loadFactoryPoint.MiniPoint.enabled = false;
            CarParkGameRule.single.uiCtrl.ToggleRestartButton(false, true, false);
            CarParkGameRule.single.uiCtrl.ToggleHideUi(true);
            if (targetFactoryPoint != null)
                CarParkGameRule.single.Addnavigation(targetFactoryPoint.initialPoint);
        }
    }

    /// <summary>
    /// Context-menu helper that switches the follow camera to Camera3.
    /// </summary>
    [ContextMenu("test")]
    public void Test()
    {
        CarParkGameRule.single.followCamera.ChangeCameraByName("Camera3",true);
    }
    /// <summary>
    /// when unload the trailer, change the loaderpoint to Entetpoint
    /// </summary>
    public void ChangeLoaderPoint()
    {
        // Swaps roles between the old loader point and the entered factory. Example: with
        // factoryList A,B,C, loader L and enterPoint B, Add gives A,B,C,L and Remove gives A,C,L,
        // with B as the loader.
        factoryList.Add(loadFactoryPoint);
        loadFactoryPoint = enterPoint;
        factoryList.Remove(loadFactoryPoint);
    }

    /// <summary>
    /// Sets the BodyManager park area of every trailer, at every factory and at the loader point,
    /// to flag.
    /// </summary>
    public void ToggleParkArea(bool flag)
    {
        for (int j = 0; j<factoryList.Count;j++)
        {
            for (int i = 0; i < factoryList[j].loader.Count; i++)
            {
                factoryList [j].loader [i].GetComponent<BodyManager> ().parkAre.gameObject.SetActive (flag);
            }
        }

        // The loader point is not in factoryList, so its trailers need this second loop; the other
        // Toggle methods follow the same pattern.
        for (int i = 0; i < loadFactoryPoint.loader.Count; i++)
        {
            loadFactoryPoint.loader[i].GetComponent<BodyManager>().parkAre.gameObject.SetActive(flag);
        }
    }
    public void ToggleAllMiniMap(bool flag)
    {
        for (int j = 0; j < factoryList.Count; j++)
        {
             factoryList[j].MiniPoint.enabled = flag;
        }
        // The loader point's marker is set separately for the same reason.
        loadFactoryPoint.MiniPoint.enabled = flag;
    }
    /// <summary>
    /// set all the textMesh in the loader "Is Active"
    /// </summary>
    /// <param name="flag"></param>
    public void ToggleTextMesh(bool flag)
    {
        for (int j = 0; j < factoryList.Count; j++)
        {
            for (int i = 0; i < factoryList[j].loader.Count; i++)
            {
                factoryList[j].loader[i].text.gameObject.SetActive(flag);
                // chooseBody's label is toggled inside the loader loop, so a factory with no
                // loaders keeps its chooseBody label unchanged.
                if (factoryList[j].chooseBody != null)
                {
                    factoryList[j].chooseBody.text.gameObject.SetActive(flag);
                }
            }
            
        }
        for (int i = 0; i < loadFactoryPoint.loader.Count; i++)
        {
            loadFactoryPoint.loader[i].text.gameObject.SetActive(flag);
            if (loadFactoryPoint.chooseBody != null)
            {
                loadFactoryPoint.chooseBody.text.gameObject.SetActive(flag);
            }
        }
    }
    /// <summary>
    /// set all the particle cube  "Is Active"
    /// </summary>
    /// <param name="flag"></param>
    public void ToggleParticlecube(bool flag)
    {
        // Shows or hides the spriteRender object of every trailer, including those at the loader
        // point.
        for (int j = 0; j < factoryList.Count; j++)
        {
            for (int i = 0; i < factoryList[j].loader.Count; i++)
            {
                factoryList[j].loader[i].spriteRender.SetActive(flag);
            }
        }
        for (int i = 0; i < loadFactoryPoint.loader.Count; i++)
        {
            loadFactoryPoint.loader[i].spriteRender.SetActive(flag);
        }
    }

    /// <summary>
    /// unlock the loader , and calculate the reward
    /// </summary>
    public void UnloadTrailler()
    {
        // The reward is requested before either branch, so pre mode grants it too, even though it
        // shows no result screen.
        CarParkGameRule.single.GetXModeReward();
        if (isPreXMode)
        { 
		    // Pre mode resets at once: it frees the body, calls SetAllStart on the old loader
		    // point and swaps loader points the same way ChangeLoaderPoint does.
		    UnlockBody();
            carState = CarState.NoLoader;
            loadFactoryPoint.SetAllStart();
            UITween.SetTweenShow("RewardImage");
            ToggleParkArea(true);
            ToggleParticlecube(true);
            factoryList.Add(loadFactoryPoint);
            loadFactoryPoint = enterPoint;
            targetFactoryPoint = null;
            factoryList.Remove(loadFactoryPoint);
            CarParkGameRule.single.uiCtrl.ToggleUnLoader(false);
            CarParkGameRule.single.uiCtrl.ToggleRestartButton(true);
            // After the swap, enterPoint is also loadFactoryPoint, so the car starts at the new
            // loader point.
            CarParkGameRule.single.userCar.transform.position = enterPoint.initialPoint.transform.position;
            CarParkGameRule.single.userCar.transform.eulerAngles = enterPoint.initialPoint.transform.eulerAngles;
        }
        else
        {
            // The distance shown is the world distance between the target and loader spawns
            // divided by distance, then rounded by Convert.ToInt32, which rounds halves to even:
            // 250 shows 2 and 350 shows 4. These arguments use the old points, because the swap
            // runs only in the callback.
            CarParkGameRule.single.uiCtrl.ShowXModeResult(targetFactoryPoint.factoryName, System.Convert.ToInt32(Vector3.Distance(targetFactoryPoint.initialPoint.transform.position, loadFactoryPoint.initialPoint.transform.position) / distance), loaderReward, () =>
            {//回调函数：正常游戏显示UI

                UnlockBody();
                carState = CarState.NoLoader;
                loadFactoryPoint.SetAllStart();
                UITween.SetTweenShow("RewardImage");
                ToggleParkArea(true);
                ToggleParticlecube(true);
                factoryList.Add(loadFactoryPoint);
                loadFactoryPoint = enterPoint;
                targetFactoryPoint = null;
                factoryList.Remove(loadFactoryPoint);
                CarParkGameRule.single.uiCtrl.ToggleUnLoader(false);
                CarParkGameRule.single.uiCtrl.ToggleRestartButton(true);
                CarParkGameRule.single.userCar.transform.position = enterPoint.initialPoint.transform.position;
                CarParkGameRule.single.userCar.transform.eulerAngles = enterPoint.initialPoint.transform.eulerAngles;

                // Normal mode also restores the default camera slot and the car's normal state.
                CarParkGameRule.single.cameraList[0] = "Camera1";
                CarParkGameRule.single.nowCameraIndex = 0;
                CarParkGameRule.single.CarChangeToNormal();
                
                FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera1", true);
            });
        }
    }

    public void EnterFactory(FactoryPoint factoryPoint)
    {
        // Recorded first because the camera methods and the unload callbacks read enterPoint.
        enterPoint = factoryPoint;
        if (carState == CarState.NoLoader)
        {
            CarParkGameRule.single.uiCtrl.ToggleRestartButton(true, true, false);

        }

        // Pre mode offers unloading at any factory except the loader point; normal mode offers it
        // only at targetFactoryPoint.
        if (isPreXMode)
        {
            if (carState == CarState.HasLoader && enterPoint != loadFactoryPoint)
            {
                // The unload button appears half a second later, unless the car leaves first. The true
                // argument makes the delay ignore the time scale.
                unloaderCall = DOVirtual.DelayedCall(0.5f, () =>
                {
                    CarParkGameRule.single.uiCtrl.ToggleUnLoader(true);
                    CarParkGameRule.single.unloadTraillerAction.RemoveAllListeners();
                    CarParkGameRule.single.unloadTraillerAction.AddListener(() =>
                    {
                        // Switches to the point camera here, since ShowLoaderDetail skips that in
                        // pre mode.
                        MainToPointCamera();
                        UnloadTrailler();
                    });
                }, true);
            }
        }
        else
        {
            if (carState == CarState.HasLoader && enterPoint == targetFactoryPoint)
            {
                // Stored in unloaderCall like the pre-mode call, so leaving within half a second
                // cancels it.
                unloaderCall = DOVirtual.DelayedCall(0.5f, () =>
                {
                    CarParkGameRule.single.uiCtrl.ToggleUnLoader(true);
                    CarParkGameRule.single.unloadTraillerAction.RemoveAllListeners();
                    CarParkGameRule.single.unloadTraillerAction.AddListener(() =>
                    {
                        UnloadTrailler();
                    });
                }, true);
            }
        }
	}
    /// <summary>
    /// On leaving any factory, the points are activated once, the main camera returns and the
    /// unload button is hidden, and any pending delayed show is killed.
    /// </summary>
    public void ExitFactory()
    {
        Debug.Log("exit the factory");
        if (setPintsctive == false)
        {
            SetPointsActive();
        }
        PointCameraToMaincamer();
        CarParkGameRule.single.uiCtrl.ToggleRestartButton(false,true,true);
        CarParkGameRule.single.uiCtrl.ToggleUnLoader(false);
        if (unloaderCall != null)
            unloaderCall.Kill();

    }
    /// <summary>
    /// set the position & rotation to target
    /// </summary>
    public void MainToPointCamera()
    {
        // Stops camera switching while the point camera is in use and aims the move target at that
        // camera's initial pose.
        CarParkGameRule.single.canChange = false;
        wanterPosition = enterPoint.cameraIniTransPosition;
        waterRotation = enterPoint.cameraIniTransRotation;
        mainCamera.gameObject.SetActive(false);
        enterPoint.camera.gameObject.SetActive(true);

    }
    public void PointCameraToMaincamer()
    {
        // Re-enables switching and activates the main camera. It also schedules ResetCamera, so
        // once Update reaches the main camera's pose, the point camera returns to its initial
        // pose.
        resetCamera = null;
        CarParkGameRule.single.canChange = true;
        wanterPosition = mainCamera.transform.position;
        waterRotation = mainCamera.transform.rotation;
        mainCamera.gameObject.SetActive(true);
        enterPoint.camera.gameObject.SetActive(false);
        resetCamera = new UnityAction(ResetCamera);

    }
    /// <summary>
    /// Puts the entered point's camera back at its stored initial position and rotation.
    /// </summary>
    void ResetCamera()
    {
        enterPoint.camera.transform.position = enterPoint.cameraIniTransPosition;
        enterPoint.camera.transform.rotation = enterPoint.cameraIniTransRotation;
    }
    void Update()
    {
        if (isChangeCamera)
        {
            // Both Lerp calls clamp t to 1, so with 3f the camera reaches its target in a single
            // frame, and the check below then ends the move on that same frame.
            enterPoint.camera.transform.position = Vector3.Lerp(enterPoint.camera.transform.position, wanterPosition, 3f);
            enterPoint.camera.transform.rotation = Quaternion.Lerp(enterPoint.camera.transform.rotation, waterRotation, 3f);
        }
        else
        {

            return;
        }
        // Anything under 0.2 units counts as arrived: the move stops, and the pending reset runs
        // once and is cleared.
        if (Vector3.Distance(enterPoint.camera.transform.position, wanterPosition) < 0.2f)
        {
            isChangeCamera = false;
            if (resetCamera != null)
            {
                resetCamera();
                resetCamera = null;
            }
        }
   }

    /// <summary>
    /// Activates every non-loader factory and the free-mode manager, then records that this has
    /// been done.
    /// </summary>
    public void SetPointsActive()
    {
        for(int i = 0;i < factoryList.Count; i++)
        {
            factoryList[i].gameObject.SetActive(true);

        }
        freeModeManage.gameObject.SetActive(true);
        setPintsctive = true;
    }
    /// <summary>
    /// random the target for arry the loaderPoint
    /// </summary>
	public void RandomFactoryPoint()
    {
        // Draws loader.Count + 1 distinct points, because j runs from 0 through count: 3 trailers
        // give 4 targets. Repeated picks are rejected, so factoryList needs at least that many
        // entries or the loop cannot finish.
        targetsList.Clear();
        int count = loadFactoryPoint.loader.Count;
        int j = 0;
        while (j <=count)
        {
            // The int overload of Random.Range excludes the upper bound, so every index of
            // factoryList can be drawn.
            FactoryPoint point = factoryList[Random.Range(0, factoryList.Count)];
            var flag = false;

            for (int i = 0; i < targetsList.Count; i++)
            {
                if (point == targetsList[i])
                {
                    flag = true;
                    break;
                }
            }
            if (flag == false)
            {
                targetsList.Add(point);
                j++;
            }
        }

    }
    /// <summary>
    /// sort the targetsList to Trailler 
    /// </summary>
    /// <returns></returns>
    public List<FactoryPoint> SortTargetsFactoryPoint()
    {
        // Bubble sort by distance from the loader point's spawn, nearest first. It swaps only on
        // strictly greater, so equal distances keep their order.
        for (int i = 0; i < targetsList.Count; i++)
        {
            for (int j = 0; j < targetsList.Count - 1; j++)
            {
                if (Vector3.Distance(loadFactoryPoint.initialPoint.transform.position,
                    targetsList[j].initialPoint.transform.position) >
                    Vector3.Distance(loadFactoryPoint.initialPoint.transform.position,
                        targetsList[j+1].initialPoint.transform.position))
                    {
                        FactoryPoint point = targetsList[j+1];
                        targetsList[j+1] = targetsList[j];
                        targetsList[j] = point;
                    }
            }
        }
        // Each distance is rounded with Convert.ToInt32 and stored in the same order as the sorted
        // list. The returned list is targetsList itself, so a later RandomFactoryPoint also clears
        // it for the caller.
        distances = new int[targetsList.Count];
        for (int i = 0; i < distances.Length; i++)
        {
            distances[i] = System.Convert.ToInt32(Vector3.Distance(loadFactoryPoint.initialPoint.transform.position, targetsList[i].initialPoint.transform.position));
        }
        return targetsList;
    }
}
