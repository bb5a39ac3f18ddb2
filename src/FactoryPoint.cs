/*
 * Represents one factory stop: bodies still offered (loader), bodies already used (hasUseLoader),
 * a minimap marker, a camera and facing texts. BodyManager sets chooseBody when a body is hooked
 * up. RandomReward or GetRewardArray then price the bodies, and SetBodyManagerFactoryPoint maps
 * rewards to target points. SetStart, SetAllStart and SetReChooseState return the point to its
 * starting state. Used bodies are hidden and moved to hasUseLoader; once loader is empty, all of
 * them are moved back and shown, so the set cycles.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using milaTor.Widget;
using UnityEngine;

public class FactoryPoint : MonoBehaviour
{
    /// <summary>
    /// Bodies still offered here; RandomReward removes chooseBody from it and SetReChooseState adds
    /// it back.
    /// </summary>
    public List<BodyManager> loader;
    public List<BodyManager> hasUseLoader;

    [SerializeField] private MiniMapPoint miniPoint;

    /// <summary>
    /// Fetched lazily from initialPoint, so Awake's use of it needs initialPoint assigned whenever
    /// miniPoint is not.
    /// </summary>
    public MiniMapPoint MiniPoint
    {
        get
        {
            if (miniPoint == null)
            {
                miniPoint = initialPoint.GetComponent<MiniMapPoint>();
            }

            return miniPoint;
        }
    }

    [HideInInspector] public Transform cameraIniTrans;

    [HideInInspector] public Vector3 cameraIniTransPosition;
    [HideInInspector] public Quaternion cameraIniTransRotation;

    public GameObject initialPoint;
    public GameObject camera;
    public SpriteRenderer spriteArrow;
    public BodyManager chooseBody;
    public bool hasChange;
    public int reward;
    public TextFaceCamera[] textFCInPoint;

    public string factoryName = "factory";

    /// <summary>
    /// Reward ranges as (low, high) for float Random.Range, which includes both ends; the int cast
    /// truncates the draw. maxVector's equal ends always give 1500.
    /// </summary>
    private Vector2 minVector = new Vector2(800, 900);
    private Vector2 middleVector = new Vector2(900, 1500);
    private Vector2 maxVector = new Vector2(1500, 1500);

    void Awake()
    {
        camera.SetActive(false);
        MiniPoint.enabled = false;
    }

    void Start()
    {
        // The stored reference is the camera's own Transform; resets go back to the position and
        // rotation saved here.
        cameraIniTrans = camera.GetComponent<Transform>();
        cameraIniTransPosition = cameraIniTrans.position;
        cameraIniTransRotation = cameraIniTrans.rotation;
        spriteArrow.enabled = false;

        //使 body 可以访问自己的父 factory
        for (int i = 0; i < loader.Count; i++)
        {
            // Gives every body its parent point; BodyManager.GetBodyComplete writes chooseBody
            // through parentFactPoint.
            loader[i].GetComponent<BodyManager>().parentFactPoint = this;
        }
    }

    //重置工厂点
    public void SetStart(bool clearReward, bool restBody = true , bool containThisPoint = false)
    {
        // Only with containThisPoint is the chosen body hidden and moved to hasUseLoader; unlike
        // SetAllStart, it is not removed from loader here.
        if(containThisPoint)
        {
            //重置连续车
            if (chooseBody != null)
            {
                chooseBody.trailer.SetBodyStartPosition();
                chooseBody.gameObject.SetActive(false);
                hasUseLoader.Add(chooseBody);
                // Refills once every body is used. Because loader is empty, loader[i] is the entry
                // just added, and each is shown again with its trailer.
                if (loader.Count == 0)
                {
                    for (int i = 0; i < hasUseLoader.Count; i++)
                    {
                        loader.Add(hasUseLoader[i]);
                        loader[i].trailer.gameObject.SetActive(true);
                        loader[i].gameObject.SetActive(true);
                    }

                    hasUseLoader.Clear();
                }
            }


            hasChange = false;
        }


        if (chooseBody != null)
        {
            chooseBody = null;
        }

        if (clearReward)
        {
            SetClearReward();
        }

        if (restBody)
        {
            for (int i = 0; i < loader.Count; i++)
            {
                loader[i].ResetState();
            }
        }

        // Camera returns to the pose saved in Start.
        camera.transform.position = cameraIniTransPosition;
        camera.transform.rotation = cameraIniTransRotation;
    }

    public void SetAllStart()
    {
        if (chooseBody != null)
        {
            {
              chooseBody.trailer.SetBodyStartPosition();
              // Unlike SetStart, this path also hides the trailer and removes the body from
              // loader.
              chooseBody.trailer.gameObject.SetActive(false);
              chooseBody.gameObject.SetActive(false);
              hasUseLoader.Add(chooseBody);
              loader.Remove(chooseBody);
              chooseBody = null;
              if (loader.Count == 0)
              {
                  for (int i = 0; i < hasUseLoader.Count; i++)
                  {
                      loader.Add(hasUseLoader[i]);
                      loader[i].trailer.gameObject.SetActive(true);
                      loader[i].gameObject.SetActive(true);
                  }
                  hasUseLoader.Clear();
              }
              hasChange = false;
            }


        

        }

        SetClearReward();

        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].ResetState();
        }

        camera.transform.position = cameraIniTransPosition;
        camera.transform.rotation = cameraIniTransRotation;
    }

    public void SetReChooseState()
    {
        // Puts chooseBody back in the offered list, undoing RandomReward's removal, so the player
        // can pick again.
        loader.Add(chooseBody);
        chooseBody = null;

        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].ResetState();
        }

        camera.transform.position = cameraIniTransPosition;
        camera.transform.rotation = cameraIniTransRotation;
    }

    public void RandomReward()
    {
        // chooseBody gets a middle reward. Among the rest, one random body gets the max, a
        // different one the min, and all others a middle draw. With three others: one shows 1500,
        // one 800–900, one 900–1500.
        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].spriteRender.SetActive(false);
        }

        UITween.ShowTween("RewardImage", true);
        loader.Remove(chooseBody);
        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].text.gameObject.SetActive(true);
        }

        chooseBody.text.gameObject.SetActive(true);
        chooseBody.text.text = ((int) UnityEngine.Random.Range(middleVector.x, middleVector.y)).ToString();
        chooseBody.reward = Convert.ToInt32(chooseBody.text.text);
        // With no other bodies only chooseBody is priced; with one, that body gets the max and no
        // min is drawn.
        if (loader.Count < 1)
        {
            return;
        }

        //Max reward body
        var maxRewardIndex = UnityEngine.Random.Range(0, loader.Count);
        loader[maxRewardIndex].text.text = ((int) UnityEngine.Random.Range(maxVector.x, maxVector.y)).ToString();
        loader[maxRewardIndex].reward = Convert.ToInt32(loader[maxRewardIndex].text.text);
        if (loader.Count < 2)
        {
            return;
        }

        //Min reward body
        var minRewardIndex = UnityEngine.Random.Range(0, loader.Count);

        // Redraws until the min index differs from the max one; loader holds at least two here, so
        // a distinct index exists.
        while (minRewardIndex == maxRewardIndex)
        {
            minRewardIndex = UnityEngine.Random.Range(0, loader.Count);
        }

        loader[minRewardIndex].text.text = ((int) UnityEngine.Random.Range(minVector.x, minVector.y)).ToString();
        loader[minRewardIndex].reward = Convert.ToInt32(loader[minRewardIndex].text.text);
        //Mid body
        for (int i = 0; i < loader.Count; i++)
        {
            // Compares bodies rather than indexes, so only the max and min bodies are skipped.
            if (loader[i] != loader[maxRewardIndex] && loader[i] != loader[minRewardIndex])
            {
                loader[i].text.text = ((int) UnityEngine.Random.Range(middleVector.x, middleVector.y)).ToString();
                loader[i].reward = Convert.ToInt32(loader[i].text.text);
            }
        }
    }

    public void SetClearReward()
    {
        // Touches bodies in loader only, so a chooseBody already removed keeps its text and
        // reward.
        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].text.gameObject.SetActive(false);
            loader[i].spriteRender.SetActive(true);
            loader[i].reward = 0;
        }
    }

    // hide reward;
    public void SetTextHide(bool isContainChooseBody)
    {
        for (int i = 0; i < loader.Count; i++)
        {
            loader[i].text.gameObject.SetActive(false);
        }

        if (isContainChooseBody)
        {
            // chooseBody must be set when isContainChooseBody is true.
            chooseBody.text.gameObject.SetActive(false);
        }
    }


    [ContextMenu("GetBody")]
    public void GetBody()
    {
        loader.Clear();
        // The overload without includeInactive collects only active BodyManagers under this
        // object.
        transform.GetComponentsInChildren<BodyManager>(loader);
    }

    [ContextMenu("GetMini")]
    public void GetMini()
    {
        miniPoint = initialPoint.GetComponent<MiniMapPoint>();
    }

    [ContextMenu("GetAllInfo")]
    public void GetAllInfo()
    {
        GetBody();
        GetMini();
        // GetMini reads initialPoint, so it must already be set; this line then reassigns it from
        // the fetched minimap point's object.
        initialPoint = miniPoint.gameObject;
        camera = gameObject.GetComponentInChildren<Camera>().gameObject;
        spriteArrow = initialPoint.GetComponentInChildren<SpriteRenderer>();
    }


    [ContextMenu("getalltextface")]
    public void GetAllTextFace()
    {
        textFCInPoint = gameObject.GetComponentsInChildren<TextFaceCamera>();
    }

    public void ToggleText(bool flag)
    {
        for (int i = 0; i < textFCInPoint.Length; i++)
        {
            textFCInPoint[i].canUpdate = flag;
        }
    }

    //奖励最好 0---n-1
    // 获取
    public void GetRewardArray(ref int[] rewardArray)
    {
        // The caller's array is replaced with one slot more than loader. For 0 bodies: [mid]. For
        // 1: [mid, 1500]. Otherwise a min draw comes first, 1500 last, and the middle draws are
        // sorted ascending, e.g. loader 3 gives [850, 1100, 1320, 1500].
        rewardArray = new int[loader.Count + 1];

        if (loader.Count < 1)
        {
            //Mid body
            rewardArray[0] = (int) UnityEngine.Random.Range(middleVector.x, middleVector.y);
        }
        else if (loader.Count < 2)
        {
            //Mid body
            rewardArray[0] = (int) UnityEngine.Random.Range(middleVector.x, middleVector.y);
            rewardArray[1] = (int) UnityEngine.Random.Range(maxVector.x, maxVector.y);
        }
        //使奖励升序排列
        else
        {
            rewardArray[0] = (int) UnityEngine.Random.Range(minVector.x, minVector.y);
            rewardArray[rewardArray.Length - 1] = (int) UnityEngine.Random.Range(maxVector.x, maxVector.y);


            for (int i = 1; i < rewardArray.Length - 1; i++)
            {
                rewardArray[i] = (int) UnityEngine.Random.Range(middleVector.x, middleVector.y);
            }

            // Bubble sort over indexes 1 to Length-2. The compare with j+1 reaches the last slot,
            // but that holds 1500, the top of the middle range, so no swap happens there.
            for (int i = 1; i < rewardArray.Length - 1; i++)
            {
                for (int j = 1; j < rewardArray.Length - 1; j++)
                {
                    if (rewardArray[j] > rewardArray[j + 1])
                    {
                        var temp = rewardArray[j + 1];
                        rewardArray[j + 1] = rewardArray[j];
                        rewardArray[j] = temp;
                    }
                }
            }
        }
    }

    //在已经确定所有奖励的情况下从重新获取factory目标点
    public void SetBodyManagerFactoryPoint()
    {
        loader.Add(chooseBody);
        // Briefly includes chooseBody and sorts ascending by reward. The i-th body gets the i-th
        // point from SortTargetsFactoryPoint, so that list needs at least as many points as
        // bodies. chooseBody is removed again afterwards.
        loader.Sort((x, y) => x.reward.CompareTo(y.reward));
        List<FactoryPoint> factoryPoints = XModeManager.instance.SortTargetsFactoryPoint();
        for (int i = 0; i < loader.Count; i++)
        {
            Debug.Log("loader target point " + loader[i].targetPoint + "reward ---->" + loader[i].reward);
            loader[i].targetPoint = factoryPoints[i];
        }

        loader.Remove(chooseBody);
    }
}
