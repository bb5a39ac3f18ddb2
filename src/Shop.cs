/*
 * Builds the shop's cash-pack buttons from the Shop schema's keys. FillInfo reloads shopDataList,
 * hides the template prefab and clones it once per entry, in data order, under the same parent
 * with the same local transform. Existing buttons are kept when their count matches the data and
 * rebuilt otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop : MonoBehaviour {
    public BuyCashButton cashPackPrefab;

    public List<BuyCashButton> cashPackList = new List<BuyCashButton>();
    public List<GameDataEditor.GDEShopData> shopDataList = new List<GameDataEditor.GDEShopData>();

	// Use this for initialization
	void Start () {

        FillInfo();
	}

    [ContextMenu("FillInfo")]
    public void FillInfo()
    {
        List<string> keys = Main.Sington().GetKeysBySchema("Shop");
        shopDataList.Clear();

        for (int i = 0; i < keys.Count; i++)
        {
            GameDataEditor.GDEShopData shopData;
            // Each key adds one entry whatever TryGetCustom returns, so the list length always
            // equals keys.Count.
            GameDataEditor.GDEDataManager.DataDictionary.TryGetCustom(keys[i], out shopData);
            shopDataList.Add(shopData);
        }

        cashPackPrefab.gameObject.SetActive(false);

        // Example: 3 buttons and 5 entries destroy all 3 and build 5; 5 buttons and 5 entries stay
        // as they are and are not refilled.
        if (cashPackList.Count != 0 && cashPackList.Count != shopDataList.Count)
        {
            for (int i = 0; i < cashPackList.Count; i++)
            {
                if (cashPackList[i] != null)
                    Destroy(cashPackList[i].gameObject);
            }
            cashPackList.Clear();
        }

        if (cashPackList.Count == 0)
        {
            for (int i = 0; i < shopDataList.Count; i++)
            {
                BuyCashButton cb = Instantiate(cashPackPrefab);
                cb.transform.parent = cashPackPrefab.transform.parent;
                cb.transform.localPosition = cashPackPrefab.transform.localPosition;
                cb.transform.localRotation = cashPackPrefab.transform.localRotation;
                cb.transform.localScale = cashPackPrefab.transform.localScale;
                cb.gameObject.SetActive(true);
                cb.transform.SetSiblingIndex(i);
                cb.FillInfo(shopDataList[i]);
                cashPackList.Add(cb);

            }

        }

    }
	
}
