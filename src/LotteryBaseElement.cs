/*
 * Turns lottery data entries into prize tiles on screen. The nested ViewData holds one entry's
 * display values and the prize item it grants. It can swap that item for a backup once the prize
 * can no longer be claimed. The element shows a ViewData through SetData and FreshItem, and it
 * sets select and availability markers. The static helpers build, reuse or hide a list of elements
 * to match a list of ViewData. They can rotate which data each element shows and mark one selected
 * element.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using UnlockTypePanel = WidgetConflictTopBar;
public class LotteryBaseElement : MonoBehaviour {
    /// <summary>
    /// Serializable so the fields can be set on a prefab; CheckDatas keeps entries that exist only
    /// there.
    /// </summary>
    [System.Serializable]
    public class ViewData {
        public string key;
        public string info;
        public Sprite iconSprite;
        public float probability;
        public int repeatbility;
        public string backupUnlockItemKey;
        public GDEUnLockItemData unLockItem;

        /// <summary>
        /// 隨機抽到的東西已經領取就改用backup的道具，不然會沒東西領
        /// </summary>
        public bool CheckUseBackupUnlockItem()
        {
            // Only swaps when the current item isn't already the backup, so a second call returns
            // false and leaves the item alone.
            if (unLockItem.Key != backupUnlockItemKey) {
                GDEDataManager.DataDictionary.TryGetCustom(backupUnlockItemKey, out unLockItem);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the entry up again as a GDELotteryData by key, whatever T is; info is not set here
        /// and keeps its value.
        /// </summary>
        public void SetViewData<T>(T gdeData) where T : IGDEData {
            GDELotteryData item;
            GDEDataManager.DataDictionary.TryGetCustom (gdeData.Key, out item);
            key = item.Key;
            iconSprite = Resources.Load<Sprite>(item.unLockItem.firstPurchaseIcon);
            unLockItem = item.unLockItem;
            probability = item.probability;
            repeatbility = item.repeatability;
            backupUnlockItemKey = item.backupUnlockItemKey;
        }

        /// <summary>
        /// Linear search by key that returns the first match, or null when no entry has that key.
        /// </summary>
        static ViewData GetTargetData(List<ViewData> datas, string key) {
            ViewData data = null;
            for (int i = 0; i < datas.Count; i++) {
                if (datas[i].key == key) {
                    data = datas[i];
                    break;
                }
            }
            return data;
        }


        /// <summary>
        /// 轉盤可能有GDE沒有的item(空白a，加速，重抽)，他們存在在輪盤預製物上，需要排除這些本來就不存在的值，避免被清掉
        /// </summary>
		public static void CheckDatas<T>(ref List<ViewData> datas, List<T> gdeDatas) where T : IGDEData {
			for (int i = 0; i < gdeDatas.Count; i++)
			{
				CheckAndGetTargetData(ref datas, gdeDatas[i]);
			}
		}

		/// <summary>
		/// Adds a new ViewData built from gdeData only when none with its key exists, so calling it
		/// twice for one key adds one entry.
		/// </summary>
		public static ViewData CheckAndGetTargetData<T>(ref List<ViewData> datas, T gdeData) where T : IGDEData
		{

			ViewData data = GetTargetData(datas, gdeData.Key);
			if (data == null)
			{
				data = new ViewData();
				data.SetViewData(gdeData);
				datas.Add(data);
			}
			return data;
		}

        /// <summary>
        /// Joins key, item info, info, sprite name (empty when no sprite) and probability with
        /// commas.
        /// </summary>
        public string ToStringSelf() {
            return key + "," + unLockItem.info + "," + info + "," + (iconSprite != null ? iconSprite.name : string.Empty) + "," + probability;
        }
    }

    public enum ViewdataType {
        empty,
        car,
        cash,
        change,
        removead
    }

    public Text nameText;
    public Text infoText;
    public ImageSpriteSizeSetter iconImage;
    public ViewData data = new ViewData();

    public List<GameObject> selectFlagItems = new List<GameObject>();

    public bool isAvailable=true;
    public List<GameObject> availableFlags = new List<GameObject>();
    public List<GameObject> noAvailableFlags = new List<GameObject>();

    public void ToggleSelectFlag(bool flag) {
        UnlockTypePanel.ToggleOjectActive(selectFlagItems, flag);
	}

    public void SetAvailable(bool flag) {
        isAvailable = flag;

        UnlockTypePanel.ToggleOjectActive(availableFlags, isAvailable);
        UnlockTypePanel.ToggleOjectActive(noAvailableFlags, !isAvailable);

        // A tile marked unavailable gets probability 0; setting it available again does not
        // restore the old value.
        if (!isAvailable) {
            //設定不可領取明顯改數值……就算不改值，會顯示領取按鈕====
            data.probability = 0;
        }
    }

    public void SetData(ViewData _data) {
        // Short-circuit: the backup swap runs only when Main reports the item unavailable. The
        // ViewData object passed in is stored as is, so the swap also changes the caller's copy in
        // the list.
        if (!Main.CheckUnlockItemsAvailable(_data.unLockItem) && _data.CheckUseBackupUnlockItem())
        {
            data = _data;

            GDEUnLockItemData item;
            GDEDataManager.DataDictionary.TryGetCustom(data.backupUnlockItemKey, out item);
            data.unLockItem = item;
        }
        else {
            data = _data;
        }
        FreshItem();
	}

    [ContextMenu("freshitem")]
    public void FreshItem() {
        // An empty key leaves the GameObject's name unchanged.
        if (!string.IsNullOrEmpty(data.key))
        {
            gameObject.name = data.key;
        }

        // The icon is reloaded by path from the current unlock item, so a backup item swapped in
        // by SetData shows its own icon. When nothing loads, the icon image is hidden.
        data.iconSprite = Resources.Load<Sprite>(data.unLockItem.firstPurchaseIcon);
        iconImage.SetSprite(data.iconSprite);
        bool flag = data.iconSprite != null;
        if (iconImage.gameObject.activeSelf != flag)
        {
            iconImage.gameObject.SetActive(flag);
        }

        if (nameText != null)
        {
            nameText.text = data.unLockItem.info;
        }
        if (infoText != null)
        {
            infoText.text = data.info;
        }
    }

    /// <summary>
    /// Reuses existing elements in order and clones the prefab into any missing or null slot. Each
    /// used slot is given datas[i]. Slots beyond datas.Count are switched off rather than
    /// destroyed: with 3 datas and 5 elements, slots 3 and 4 are turned off.
    /// </summary>
    public static void CreateViews<T>(ref List<T> list, Transform itemParent, T prefab, List<LotteryBaseElement.ViewData> datas) where T : LotteryBaseElement {
        for (int i = 0; i < datas.Count; i++)
        {
            T ori = null;
            if (list.Count <= i || list[i] == null)
            {
                UnlockTypePanel.ToggleOjectActive(prefab, true);
                ori = GameObject.Instantiate(prefab);
                ori.transform.SetParent(itemParent);
                ori.transform.localScale = prefab.transform.localScale;
                ori.transform.localPosition = prefab.transform.localPosition;
                if (list.Count <= i)
                {
                    list.Add(ori);
                }
                else
                {
                    list[i] = ori;
                }
            }
            else {
                ori = list[i];
            }

            UnlockTypePanel.ToggleOjectActive(list[i], true);
            ori.SetData(datas[i]);
        }

        for (int i = datas.Count; i < list.Count; i++) {
            UnlockTypePanel.ToggleOjectActive(list[i], false);
        }

        // The prefab is switched off only when it sits under itemParent itself, so it doesn't show
        // as an extra tile.
        if (prefab.transform.parent == itemParent)
        {
            UnlockTypePanel.ToggleOjectActive(prefab, false);
        }
    }

    public static void FreshViews<T>(List<T> list, List<LotteryBaseElement.ViewData> datas, int dataOffset=0) where T : LotteryBaseElement {
        // Brings the offset into 0..Count-1. With 6 datas, -8 becomes -2 and then 4, and 14
        // becomes 2. With empty datas the offset is left alone and nothing is set.
        while (dataOffset < 0 && datas.Count > 0) {
            dataOffset += datas.Count;
        }
        if (dataOffset >= datas.Count && datas.Count > 0) {
            dataOffset %= datas.Count;
        }

        for (int i = 0; i < datas.Count; i++)
        {
            // list needs at least datas.Count elements. With offset 2, element 0 shows datas[2]
            // and the last element wraps to datas[1].
            list[i].SetData(datas[(i+ dataOffset) % datas.Count]);
        }
    }

    public static void ToggleSelect<T>(List<T> list, List<LotteryBaseElement.ViewData> datas, bool flag, int specialSelectIndex) where T : LotteryBaseElement {
        for (int i = 0; i < datas.Count; i++)
        {
            T t = list[i];
            bool _flag = flag;
            // With a non-negative special index only one element stays selected. For 8 datas and
            // index 10 that is element 2. A negative index applies flag to all elements, and flag
            // false clears every one.
            if (_flag && specialSelectIndex >= 0 && i != specialSelectIndex % datas.Count) {
                _flag = false;
            }
            t.ToggleSelectFlag(_flag);
        }

    }
}
