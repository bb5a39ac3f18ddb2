/*
 * Rebuilds a row of ItemBuyButton entries from a list of item records by cloning a hidden template
 * under a content rect.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
public class ItemListCtrl:MonoBehaviour
{
	public RectTransform plane;
	public GameObject copyobj;

	public List<GameObject> list = new List<GameObject>();
	void Start()
	{
		copyobj.SetActive(false);
	}
	public void CreatList(List<GDEItemData> datas)
	{
		for(int i=0;i<list.Count;i++)
		{
			Destroy(list[i]);
		}
		list = new List<GameObject>();
		plane.sizeDelta = new Vector2(datas.Count*100,100);
		for(int i=0;i<datas.Count;i++)
		{
			GameObject obj = Instantiate(copyobj);
			obj.transform.SetParent(plane);
			obj.transform.localScale = Vector3.one;
			obj.SetActive(true);
			// Items sit 59.5 units apart starting from x = 50, so the third item (i = 2) lands at
			// x = 169.
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(50+i*59.5f,0);
			obj.GetComponent<ItemBuyButton>().LoadData(datas[i]);
			list.Add(obj);
		}
	}
}
