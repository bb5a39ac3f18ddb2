/*
 * Holds the lottery flow shared by its layouts: weighted choice of a reward index, the in-action
 * flag, and the start, item-passed and reward events. SetDatas rebuilds the element views from
 * view data, marks each available or not, rebuilds the probability table and calls ApplyLayout.
 * StartAction forces or draws targetElementIndex and calls ExcuteAction, which fires startEvent
 * and sets the flag; an override such as LotteryAxisMoveControl's animates and calls Finish when
 * done. While the flag is set, Update fires knotItemEvent whenever the element under the pointer
 * changes, the pointer being supplied by GetCurrentPointElementIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
public class LotteryBaseControl : MonoBehaviour
{
    [System.Serializable]
    public class LotteryCallbackEvent : UnityEvent<LotteryBaseElement> {}

    [System.Serializable]
    public class LotteryEvents
    {
        public UnityEvent startEvent = new UnityEvent();
        public LotteryCallbackEvent knotItemEvent = new LotteryCallbackEvent();
        public LotteryCallbackEvent rewardItemEvent = new LotteryCallbackEvent();
    }

    [SerializeField]
    private bool _inAction = false;
    public bool inAction
    {
        get
        {
            return _inAction;
        }
    }

    public LotteryEvents callbackEvents = new LotteryEvents();

    public Transform itemsParent;

    public LotteryBaseElement itemPrefab;

    public List<LotteryBaseElement> items = new List<LotteryBaseElement>();

    /// <summary>
    /// One entry per view data: x is the interval start, y its end, z its weight, all divided by
    /// the total weight so the intervals tile 0 to 1.
    /// </summary>
    public List<Vector3> actionRateList = new List<Vector3>();

    public List<LotteryBaseElement.ViewData> viewDatas = new List<LotteryBaseElement.ViewData>();

    /// <summary>
    /// Stays -1 until a spin picks one; StartAction overwrites it each time.
    /// </summary>
    public int targetElementIndex = -1;

    public float duration = 2;

    public Ease tweenType = Ease.OutSine;

    public AnimationCurve tweenAnimationCurve = new AnimationCurve();

    public float delayInvokeRewardTime = 1;

    public void SetEase(Tweener tweener)
    {
        // Ease.Unset selects tweenAnimationCurve instead of a built-in ease.
        if (tweenType == Ease.Unset)
        {
            tweener.SetEase(tweenAnimationCurve);
        }
        else
        {
            tweener.SetEase(tweenType);
        }
    }
    private LotteryBaseElement preElement;
    private LotteryBaseElement currentElement;
    // Use this for initialization
    protected virtual void Start()
    {

    }

    // Update is called once per frame
    protected virtual void Update()
    {
        if (_inAction)
        {
            CheckKnotItemEvent();
        }
    }

    /// <summary>
    /// 检查经过每个元素事件
    /// </summary>
    private void CheckKnotItemEvent()
    {
        currentElement = GetCurrentPointElement();
        if (preElement != currentElement)
        {
            // The first element seen after preElement was null is only recorded, so no
            // knotItemEvent fires for the element already under the pointer when tracking starts.
            if (preElement != null)
            {
                Invoke(callbackEvents.knotItemEvent, currentElement);
            }
            preElement = currentElement;    
        }
    }

    public void StartAction()
    {
        StartAction(-1);
    }

    public void StartAction(int forceRewardIndex)
    {
        // A second start while spinning is refused and logged, leaving targetElementIndex
        // unchanged.
        if (_inAction)
        {
            Debug.LogError("Please Wait for finish Action before start new action", gameObject);
            return;
        }
        // -1 means pick by weight; the weighted pick can itself return -1.
        targetElementIndex = forceRewardIndex != -1 ? forceRewardIndex : GetRandomActionListIndex();
        ExcuteAction();
    }

    protected void Finish()
    {
        _inAction = false;
        // The flag clears at once, but the reward event fires after the delay with whatever
        // element is then under the pointer, not with targetElementIndex.
        DOVirtual.DelayedCall(delayInvokeRewardTime, ()=> 
        {
            Invoke(callbackEvents.rewardItemEvent, GetCurrentPointElement());
        });
    }

    public void Invoke(System.Action callback)
    {
        if (callback != null)
        {
            callback();
        }
    }

    public void Invoke(UnityEvent callback)
    {
        if (callback != null)
        {
            callback.Invoke();
        }
    }

    public void Invoke(LotteryCallbackEvent callback, LotteryBaseElement element)
    {
        if (callback != null)
        {
            callback.Invoke(element);
        }
    }

    public void SetDatas(List<LotteryBaseElement.ViewData> datas) {
        viewDatas.Clear();
        viewDatas.AddRange(datas);
        LotteryBaseElement.CreateViews<LotteryBaseElement>(ref items, itemsParent, itemPrefab, viewDatas);
        CheckAvailable();
        FreshProbabilityList();
        ApplyLayout();
    }

    public void FreshProbabilityList()
    {
        List<LotteryBaseElement.ViewData> viewDatas = this.viewDatas;
        actionRateList.Clear();
        float tempProbability = 0;
        int repeatbilityInedx = -1;
        for (int i = 0; i < viewDatas.Count; i++)
        {
            // If some entry's repeatbility equals HasGotRewardIndex, only the first such entry
            // keeps its weight and all others get zero-width intervals, so that entry is certain.
            // Weights 2, 3, 5 normally give [0,0.2), [0.2,0.5), [0.5,1); with the middle one
            // matching, they give [0,0), [0,1), [1,1).
            if (viewDatas[i].repeatbility == DailyLotteryReward.HasGotRewardIndex)
            {
                repeatbilityInedx = i;
                break;
            }
        }
        if (repeatbilityInedx >= 0)
        {
            for (int i = 0; i < viewDatas.Count; i++)
            {
                if (i == repeatbilityInedx)
                {
                    Vector3 pR = new Vector3(tempProbability, tempProbability +  + viewDatas[i].probability, viewDatas[i].probability);
                    tempProbability += viewDatas[i].probability;
                    actionRateList.Add(pR);
                }
                else
                {
                    Vector3 pR = new Vector3(tempProbability, tempProbability, 0);
                    actionRateList.Add(pR);
                }
            }
        }
        else
        {
            for (int i = 0; i < viewDatas.Count; i++)
            {
                Vector3 pR = new Vector3(tempProbability, tempProbability + viewDatas[i].probability, viewDatas[i].probability);
                tempProbability += viewDatas[i].probability;
                actionRateList.Add(pR);
            }
        }

        for (int i = 0; i < actionRateList.Count; i++)
        {
            // Every component is divided, so z becomes a share of the total; if every weight is 0
            // the results are NaN and no interval matches.
            actionRateList[i] /= tempProbability;
        }
    }

    public int GetRandomActionListIndex()
    {
        // Unity's float Random.Range can return 1.0, which falls in no half-open interval and
        // yields -1; zero-width intervals never match.
        float randomValue = Random.Range(0.00f, 1.00f);
        for (int i = 0; i < actionRateList.Count; i++)
        {
            if (actionRateList[i].x <= randomValue)
            {
                if (randomValue < actionRateList[i].y)
                {
                    return i;
                }
            }
        }
        return -1;
    }
    public void CheckAvailable()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].SetAvailable(CheckAvailable(items[i]));
        }
    }

    public bool CheckAvailable(LotteryBaseElement item)
    {
        return CheckAvailable(item.data);
    }

    protected virtual void ExcuteAction()
    {
        callbackEvents.startEvent.Invoke();
        _inAction = true;
    }

    [ContextMenu("ApplyLayout")]
    public virtual void ApplyLayout()
    {

    }

    public LotteryBaseElement GetCurrentPointElement()
    {
        int index = GetCurrentPointElementIndex();
        // Null for -1 or for an index the current items list no longer covers.
        if (index == -1 || index >= items.Count)
        {
            return null;
        }
        return items[index];
    }

    /// <summary>
    /// The base has no pointer, so GetCurrentPointElement returns null unless a subclass overrides
    /// this.
    /// </summary>
    public virtual int GetCurrentPointElementIndex()
    {
        return -1;
    }

    public virtual bool CheckAvailable(LotteryBaseElement.ViewData data)
    {
        // When the unlock check fails, the whole check repeats each time CheckUseBackupUnlockItem
        // returns true, stopping at the first pass or the first false.
        bool b = Main.CheckUnlockItemsAvailable(data.unLockItem);
        if (!b)
        {
            if (data.CheckUseBackupUnlockItem())
            {
                return CheckAvailable(data);
            }
        }
        return b;
    }
}
