/*
 * Swaps a placeholder for a random skin object in the Garage scene. The Skin prefab named by type
 * is loaded, and the member at SceneChanger.index either spawns one of its objects with the
 * placeholder's position, rotation, parent and scale or, by chance, nothing. The placeholder is
 * destroyed either way.
 */
using UnityEngine;

public class ItemSkin : MonoBehaviour
{
    public static ItemSkin loadSkinItem;
    public ItemSkinMember[] skinList;
    public string type="Tree";
    void Start()
    {
        
        if (Application.loadedLevelName == "Garage")
        {
            ChangeSkin(SceneChanger.index);
        }
    }
    public void ChangeSkin(int index)
    {
       loadSkinItem = Resources.Load<GameObject>("Skin/" + type).GetComponent<ItemSkin>();

       // density is the chance of keeping the item: 1 always spawns, 0.3 spawns about three times
       // in ten.
       if (Random.Range(0f, 1f) > loadSkinItem.skinList[index].density)
        {
            Destroy(gameObject);
            return;
        }

        GameObject obj = (GameObject)Instantiate(loadSkinItem.skinList[index].GetNewItem(), transform.position, transform.rotation);
        obj.transform.parent = transform.parent;
        obj.transform.localScale = transform.localScale;
        Destroy(this.gameObject);
    }
}
[System.Serializable]
public class ItemSkinMember
{
    public string skinName;
    public GameObject[] skinList;
    public float density = 1f;
    public GameObject GetNewItem()
    {
        return skinList[Random.Range(0, skinList.Length)];
    }
}
