/*
 * Builds the level-select grid from the LevelData records and sells an unlock-all purchase. Start
 * asks LevelListMaker for one icon per record key and pushes each record's number, stars and lock
 * state into its LevelIcon. UnlockAllLevelClicked starts a billing request with this component as
 * the callback target. BuySucceeded then marks every record unlocked, repaints the icons the same
 * way and hides the unlock-all button.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine.SceneManagement;
public class LevelSelect : SDKComponent {
    public LevelListMaker maker;

    public SelectType1 pageSelect;

    List<GameObject> levelList;
    public GameObject unlockAllButtonLevel;
    public string unlockAllKeys;
    // Use this for initialization
    void Start()
    {
        List<string> keys = Main.Sington().GetKeysBySchema("LevelData");
        // levelList is indexed in step with keys, so the maker must return exactly keys.Count
        // icons.
        levelList = maker.MakeList(keys.Count);
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData data;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out data);

            // Drops the first five characters of the record key, so a key such as "level12" yields
            // level 12.
            levelList[i].GetComponent<LevelIcon>().level = (int.Parse(data.Key.Remove(0, 5)));
            levelList[i].GetComponent<LevelIcon>().starCount = data.nowStars;
            if (!data.isunlcok)
            {
                levelList[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                levelList[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }
        SetLevelButtonState();
    }
    public void Back()
    {
        Loading.LoadScene("Garage", "Loading");

    }

    public void UnlockAllLevelClicked()
    {
        SDKManager.Instance().BillItem(this, unlockAllKeys);

    }

    public override void BuySucceeded()
    {
        // Writes the unlock into the data records themselves before the icons are repainted from
        // them.
        List<GDELevelDataData> allPageDatas = GDEDataExtensions.GetDataList<GDELevelDataData>();
        for (int i = 0; i < allPageDatas.Count; i++)
        {
            allPageDatas[i].isunlcok = true;
        }

        List<string> keys = Main.Sington().GetKeysBySchema("LevelData");
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData data;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out data);

            levelList[i].GetComponent<LevelIcon>().level = (int.Parse(data.Key.Remove(0, 5)));
            levelList[i].GetComponent<LevelIcon>().starCount = data.nowStars;
            if (!data.isunlcok)
            {
                levelList[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                levelList[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }

        SetLevelButtonState();
        AnalyticsEvent.LogUnlockItemSuccessEvent("All level", "ByDollar");

    }

    /// <summary>
    /// Shows the unlock-all button only while at least one level record is still locked.
    /// </summary>
    public void SetLevelButtonState()
    {
        bool hasLockLevel = false;
        List<GDELevelDataData> allPageDatas = GDEDataExtensions.GetDataList<GDELevelDataData>();
        for (int i = 0; i < allPageDatas.Count; i++)
        {
            if (!allPageDatas[i].isunlcok)
            {
                hasLockLevel = true;
                break;
            }
        }

        unlockAllButtonLevel.SetActive(hasLockLevel);

    }



}
