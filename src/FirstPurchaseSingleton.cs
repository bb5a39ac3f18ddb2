using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// First purchase offers: an unlock item may name a first purchase twin (firstPurchaseUnlock),
/// which Main.SellUnlockItems uses up when the item is sold. The first purchase button and its
/// guide are worth showing while any such twin is still available.
/// </summary>
public class FirstPurchaseSingleton
{
    public static FirstPurchaseSingleton instance = new FirstPurchaseSingleton();

    public bool CheckButtonState()
    {
        List<GDEUnLockItemData> items = GDEDataExtensions.GetDataList<GDEUnLockItemData>();
        for (int i = 0; i < items.Count; i++)
        {
            if (!string.IsNullOrEmpty(items[i].firstPurchaseUnlock))
            {
                GDEUnLockItemData firstItem;
                GDEDataManager.DataDictionary.TryGetCustom(items[i].firstPurchaseUnlock, out firstItem);
                if (Main.CheckUnlockItemsAvailable(firstItem))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
