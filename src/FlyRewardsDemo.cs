/*
 * Wires concrete rewards (money, gold, gas) into a FlyRewards component and applies them to user
 * data after their UI animations. On Start it hides every reward animation object. In free or X
 * mode it then registers a single action that adds 100% gas; in other modes it passes an empty
 * list, so later random picks find no action. Each Add method calls FlyRewards.PlayRewardAnim,
 * then changes the stored value and plays a MasterAudio sound inside the callback, so the change
 * follows the animation. Gas takes an extra step: the DialogPanel_FlyReward callback starts its
 * animation.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using System;

public class FlyRewardsDemo : MonoBehaviour
{
    public DialogPanel_FlyReward dialogPanel_FlyReward;

    public FlyRewards FlyRewardsAciton;

    public UnityEngine.UI.Text moneyRewardText;
    public GetRewardAnim moneyRewarAnim;
    public string moneySoundEffect;

    public UnityEngine.UI.Text goldRewardText;
    public GetRewardAnim goldRewarAnim;
    public string goldSoundEffect;

    public UnityEngine.UI.Text hpRewardText;
    public GetRewardAnim hpRewarAnim;
    public string hpSoundEffect;

    public UnityEngine.UI.Text oilText;
    public GetRewardAnim oilRewardAnim;
    public string oilSoundEffect;

    public UnityEngine.UI.Text foodText;
    public GetRewardAnim foodRewardAnim;
    public string foodSoundEffect;


    public void Start()
    {
        InitGiftRewardActions();
    }

    public void InitGetRewardAnimItems()
    {
        // Hides each reward animation object so it appears only when played; ToggleOjectActive
        // skips null references.
        ToggleOjectActive(moneyRewarAnim, false);
        ToggleOjectActive(goldRewarAnim, false);
        ToggleOjectActive(hpRewarAnim, false);
        ToggleOjectActive(foodRewardAnim, false);
        ToggleOjectActive(oilRewardAnim, false);
    }

    /// <summary>
    /// Guards InitGiftRewardActions, so repeated calls neither rebuild the action list nor hide the
    /// animations again.
    /// </summary>
    bool InitRewardFlag = false;
    public void InitGiftRewardActions()
    {
        if (InitRewardFlag)
            return;
        InitRewardFlag = true;
        InitGetRewardAnimItems();
        List<FlyRewards.ActionConfigure> acList = new List<FlyRewards.ActionConfigure>();
        // Only free mode and X mode get the automatic gas reward; as the sole entry, it is chosen
        // on every draw regardless of its weight of 100.
        if (ModeInfo.GetSington().IsInFreeMode() || ModeInfo.GetSington().IsInXMode())
        {
            //自动奖励加油
            acList.Add(new FlyRewards.ActionConfigure(() =>
            {
                AddOilPercent(100);
            }, 100));
        }


        // In any other mode acList is empty, which leaves FlyRewards with no ranges, so
        // InvokeRandomAction logs "Null Action".
        FlyRewardsAciton.SetActionList(acList.ToArray());
    }


    public void temp()
    { }


    //==========金钱处理==========
    public void AddMoney(int count)
    {
        Debug.Log("AddMoneu " + count + " --> TIme " + Time.time);

        // The money is added only in the callback, after the animation delay, or at once when the
        // text or animation is not assigned.
        FlyRewards.PlayRewardAnim(count, moneyRewardText, moneyRewarAnim, () => {
            Main.Sington().GetUserData().money += count;
            PlaySound(moneySoundEffect);
     });   
    }

    public void AddGoldMoney(int count)
    {
        Debug.Log("AddGoldMoney " + count + " --> TIme " + Time.time);

            // Same flow as AddMoney, but credits gold and uses the gold text, animation and sound.
            FlyRewards.PlayRewardAnim(count, goldRewardText, goldRewarAnim, () => {
                Main.Sington().GetUserData().gold += count;
                PlaySound(goldSoundEffect);
        });
    }
    //==========金钱处理==========



    //==========加油处理==========
    public void AddOilPercent(int percent)
    {
        Debug.Log("AddOil " + percent + " --> TIme " + Time.time);

        // Two steps are chained: the tip dialog receives the callback, and only when it runs does
        // the "+ percent%" animation start, after which OilAdder gets the percent. For example,
        // AddOilPercent(100) shows "You got 100% Gas." and then "+ 100%".
        ShowRewardTip(string.Format("You got {0}% Gas.", percent), () =>
        {
            FlyRewards.PlayRewardAnim("+ " + percent + "%", oilText, oilRewardAnim, () => {
                OilAdder.GetSington().WatchADsdPlayerLife(percent);
                PlaySound(oilSoundEffect);
            });
        });
    }

    public void ShowRewardTip(string info, Action callback)
    {
        dialogPanel_FlyReward.ShowInfo(info, callback);
    }
    //==========加油处理==========


    static public void PlaySound(string soundEffect)
    {
        // Null or empty sound names are skipped, so Inspector fields left unset play nothing.
        if (!string.IsNullOrEmpty(soundEffect))
        {
            MasterAudio.PlaySound(soundEffect);
        }
    }
    public void AddHpPercent(float hpPercent)
    {

    }

    /// <summary>
    /// Changes the active state only when it differs and ignores null components, so it can be
    /// called on unassigned fields.
    /// </summary>
    public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component
    {
        if (obj != null)
        {
            if (obj.gameObject.activeSelf != flag)
            {
                obj.gameObject.SetActive(flag);
            }
        }
    }
}
