/*
 * Picks and runs one reward action by weighted chance, with an optional one-time first reward
 * remembered across sessions in PlayerPrefs. SetActionList turns the weights from actionList into
 * normalised cumulative ranges in actionRateList. GetRandomActionIndex draws a number in 0..1 and
 * returns the entry whose range holds it, and InvokeRandomAction runs that entry's UnityEvent. The
 * two lists must stay in step index for index, so changes should go through SetActionList or
 * AddActionList. The static PlayRewardAnim helpers show a value, play a GetRewardAnim and run a
 * callback once the animation time has passed.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class FlyRewards : MonoBehaviour
{
    /// <summary>
    /// 首次启动
    /// </summary>
    public bool onlyFirstGiftReward = true;
    /// <summary>
    /// PlayerPrefs key set to 1 once the first reward has been given; while it reads 0 (the
    /// default), the first reward is still due when onlyFirstGiftReward is on.
    /// </summary>
    private string GiftFlyRewardFirstTimePrefsKey = "GiftFlyRewardFirstReward";
    /// <summary> 
    /// /首次启动动作
    ///// </summary>
    public ActionConfigure firstRewardAction = new ActionConfigure();


    /// <summary>
    /// 奖励动作列表
    /// </summary>
    public List<ActionConfigure> actionList = new List<ActionConfigure>();
    /// <summary>
    /// 奖励动作概率列表
    /// </summary>
    public List<Vector3> actionRateList = new List<Vector3>();

    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // Rebuilds the rate ranges from entries set in the Inspector; ToArray hands over a copy,
        // so SetActionList can clear actionList without losing them.
        if(actionList.Count != 0)
        {
            SetActionList(actionList.ToArray());
        }
    }


    /// <summary>
    /// 添加 活动随机动作
    /// </summary>
    /// <param name="action"></param>
    /// <param name="weight"></param>
    public void AddActionList(UnityAction action, float weight)
    {
        actionList.Add(new ActionConfigure(action, weight));
        // Recomputes every range, because adding a weight changes each entry's share of the total.
        SetActionList(actionList.ToArray());
    }


    /// <summary>
    /// 设置动作配制列表
    /// </summary>
    /// <param name="actions"></param>
    public void SetActionList(params ActionConfigure[] actions)
    {
        // Both lists are cleared and refilled together so that index i in actionRateList always
        // describes actionList[i].
        actionRateList.Clear();
        actionList.Clear();

        float tempRateCount = 0;
        for (int i = 0; i < actions.Length; i++)
        {
            // Each range stores (start, end, weight) on the running total; weights 1 and 3 give
            // (0,1,1) and (1,4,3), with a total of 4.
            Vector3 rate = new Vector3(tempRateCount, tempRateCount + actions[i].weight,actions[i].weight);
            tempRateCount = tempRateCount + actions[i].weight;

            actionRateList.Add(rate);
            actionList.Add(actions[i]);
        }

        for (int i = 0; i < actionRateList.Count; i++)
        {
            // Dividing by the total maps the ranges onto 0..1, so the example becomes
            // (0,0.25,0.25) and (0.25,1,0.75). If every weight is zero, the float division yields
            // NaN and no range can match later.
            actionRateList[i] /= tempRateCount;
        }
    }

    /// <summary>
    ///  获取随机动作 索引
    /// </summary>
    /// <returns></returns>
    public int GetRandomActionIndex()
    {
        float rateValue = UnityEngine.Random.Range(0,1.0f);
        for (int i = 0; i < actionRateList.Count; i++)
        {
            // Ranges include their start and exclude their end, so a draw on a boundary belongs to
            // one entry only; in the example a draw of 0.6 falls in (0.25,1) and returns 1.
            if (actionRateList[i].x <= rateValue && rateValue < actionRateList[i].y)
            {
                return i;
            }
        }
        // Returned when no range matches, for example when the list is empty.
        return -1;
    }


    /// <summary>
    ///  启动 随机动作
    /// </summary>
    public void InvokeRandomAction()
    {
        // A positive weight on firstRewardAction marks it as pending for this component. Zeroing
        // it first means the check happens at most once per instance, whether or not the reward is
        // then given.
        if (firstRewardAction.weight > 0)
        {
            firstRewardAction.weight = 0;
            // With onlyFirstGiftReward off, the first reward is given on the first call regardless
            // of the stored flag; with it on, only if the key was never set. When skipped, the
            // call falls through to a random action.
            if (!onlyFirstGiftReward || PlayerPrefs.GetInt(GiftFlyRewardFirstTimePrefsKey, 0) == 0)
            {
                PlayerPrefs.SetInt(GiftFlyRewardFirstTimePrefsKey, 1);
                firstRewardAction.action.Invoke();
                Debug.Log(GiftFlyRewardFirstTimePrefsKey, gameObject);
                return;
            }
        }

        int randonIndex = GetRandomActionIndex();
        Debug.Log("Random Action Index " + randonIndex + " --> TIme  " + Time.time);
        if (randonIndex != -1)
        {
            // An entry built with a null action has no listeners, so choosing it does nothing.
            actionList[randonIndex].action?.Invoke();
        }
        else
        {
            // Reached when no range matched, such as when SetActionList received no actions.
            Debug.LogError("Null Action", gameObject);
        }
    }

    #region 奖励动画

    /// <summary>
    /// Formats the count as "+count" (5 becomes "+5"), then delegates to the string overload.
    /// </summary>
    public static void PlayRewardAnim(int count, UnityEngine.UI.Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        string info = "+" + count;
        PlayRewardAnim(info,rewardValueText,anim, rewardValueAction);
    }

    // 播放 奖励动画 修改text值
    public static void PlayRewardAnim(string info, UnityEngine.UI.Text rewardValueText, GetRewardAnim anim, System.Action rewardValueAction)
    {
        // Without both a text and an animation the callback runs at once, so the reward is still
        // applied when the UI pieces are unassigned.
        if (rewardValueText != null && anim != null)
        {
            rewardValueText.text = info;
            anim.PlayAnim();
            // DOTween runs the callback after anim.animTime seconds, so the reward value changes
            // only after the animation has had its time.
            DG.Tweening.DOVirtual.DelayedCall(anim.animTime, ()=> {
                rewardValueAction.Invoke();
            });
        }
        else
        {
            rewardValueAction.Invoke();
        }
    }
    #endregion



    /// <summary>
    /// 动作配置 类
    /// </summary>
    [System.Serializable]
    public class ActionConfigure
    {
        /// <summary>
        /// Relative chance, meaningful only against the sum of all weights passed in the same
        /// SetActionList call.
        /// </summary>
        public float weight;
        
        /// <summary>
        /// 点击动作
        /// </summary>
        public UnityEvent action = new UnityEvent();
        public ActionConfigure()
        {

        }

        public ActionConfigure(UnityAction action, float weight)
        {
            this.weight = weight;
            // The UnityEvent was just created by the field initialiser, so after clearing it holds
            // only the listener added below, if any.
            this.action.RemoveAllListeners();
            if (action != null)
            {
                this.action.AddListener(action);
            }
        }
    }
}
