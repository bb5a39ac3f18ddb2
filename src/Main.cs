/*
 * Holds the game's persistent singleton, created on first use, and wraps access to the GDE data
 * store and the player's money. Sington makes a "Main" object that survives scene loads. Adding
 * the component runs Awake at once, which loads "gde_data" before any caller reads data. The money
 * helpers all route through AdjustMoney, and the unlock-item helpers track limited stock.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;

public class Main : MonoBehaviour
{
    public int nowLevel = 1;
    public int nowCoins = 0;
    //是否是第一次游戏
    public bool isfirstgame = true;

    static Main mainSington;
    [SerializeField]
    GDEUserDataData _userData;
    void Awake()
    {
        GDEDataManager.Init("gde_data");
    }

    public Dictionary<string,object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
        return keys;
    }
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GDELevelDataData dataData;
        GetGameDate().TryGetCustom("level" + levelIndex, out dataData);
        return dataData;
    }

    public GDEUserDataData GetUserData()
    {

        // Caches the user record after the first successful lookup; a missing or keyless cache
        // triggers a fresh lookup.
        if (_userData == null || string.IsNullOrEmpty(_userData.Key))
            GetGameDate().TryGetCustom<GDEUserDataData>("UserData", out _userData);
        return _userData;
    }

    public static bool CheckEnoughtMoney(int count)
    {
        if (Sington().GetUserData().money >= count)
            return true;
        else
            return false;
    }


    public static void EarnMoney(int count, bool playSoundEffect = true)
    {
        AdjustMoney(count, playSoundEffect);
    }


    public static bool PayMoeny(int count, bool playSoundEffect = true)
    {
        return AdjustMoney(-count, playSoundEffect);
    }



    public static bool AdjustMoney(int countOffset, bool playSoundEffect)
    {
        // Gains always apply, while a spend applies only when the balance covers it. With 100
        // cash, PayMoeny(150) calls AdjustMoney(-150), the check for 150 fails, and false is
        // returned with money unchanged.
        if (countOffset >= 0 || CheckEnoughtMoney(-countOffset))
        {
            Sington().GetUserData().money += countOffset;

            if (playSoundEffect)
            {
                MasterAudio.PlaySound("Buy");
            }
            return true;
        }
        else
        {
            return false;
        }
    }

    void Update()
    {
    }
    public static Main Sington()
    {
        if (mainSington == null)
        {
            GameObject obj = new GameObject();
            obj.name = "Main";
            DontDestroyOnLoad(obj);
            mainSington = obj.AddComponent<Main>();

            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }

    //售卖
    public static void SellUnlockItems(GDEUnLockItemData item)
    {
        if (item == null)
        {
            Debug.LogError("GDEUnLockItemData Item is null");
            return;
        }
        // A count of -1 is left untouched. A positive count drops by one, and the sale then
        // cascades along firstPurchaseUnlock to the linked item, which is sold the same way.
        if (item.goodCount == -1)
        {
            return;
        }
        if (item.goodCount > 0)
        {
            item.goodCount--;
            if (!string.IsNullOrEmpty(item.firstPurchaseUnlock))
            {
                GDEUnLockItemData nextItem;
                GDEDataManager.DataDictionary.TryGetCustom(item.firstPurchaseUnlock, out nextItem);
                SellUnlockItems(nextItem);
            }
        }
        else
        {
            Debug.LogError(item.Key + " --> Good have been sell out. Shouldn't be selled again");
        }
    }

    public static bool CheckUnlockItemsAvailable(GDEUnLockItemData item)
    {
        // Only a count of exactly zero reports unavailable, so -1 counts as available.
        if (item.goodCount == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

}
