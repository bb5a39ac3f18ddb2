/*
 * A road map tile. Awake caches its child renderers and statically batches the tile 0.1 seconds
 * later, and Start keeps only the numbered child matching SceneChanger.index. ChooseRotateRandom
 * picks an exit for an entry direction from shared road data and rotates the tile to match.
 */
using UnityEngine;

public class Map : MonoBehaviour
{

    public bool easy;
    public bool medium;
    public bool hard;

    Renderer[] list;
    public MapData[] mapDatas;
    public bool is90;
    public Vector2 outMapVec;
    void Awake()
    {
        list = transform.GetComponentsInChildren<Renderer>();
        // Delayed, so Start has already deactivated the unmatched numbered children before the
        // geometry is combined.
        Invoke("BatchObj",0.1f);
       
    }

    void Start()
    {
        // Tiles without a child named 0 skip variant selection; those with one must also have
        // children 1, 2 and 3.
        if(transform.FindChild("0")==null)
        {
            return;
        }

        if (SceneChanger.index != 0)
            transform.FindChild("0").gameObject.SetActive(false);

        if (SceneChanger.index != 1)
            transform.FindChild("1").gameObject.SetActive(false);

        if (SceneChanger.index != 2)
            transform.FindChild("2").gameObject.SetActive(false);

        if (SceneChanger.index != 3)
            transform.FindChild("3").gameObject.SetActive(false);
    }

    void BatchObj()
    {
       StaticBatchingUtility.Combine(gameObject);
    }
    void SetDisVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = false;
        }

    }

    void SetVisibal()
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }

    }

    public void ChooseRotateRandom(Vector2 mapVec)
    {
        if (!is90)
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
        }
        else
        {
            mapDatas = Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
        }

            for (int i = 0; i < mapDatas.Length; i++)
            {
                if (mapDatas[i].inMap == mapVec)
                {
                    // outRotate and outMap share this index, so they need equal lengths. Example:
                    // outMap [(1,0),(0,1)] with outRotate [90,0] gives either a 90° yaw and exit
                    // (1,0) or 0° and exit (0,1).
                    int index = Random.Range(0, mapDatas[i].outMap.Length);

                    transform.eulerAngles = new Vector3(0, mapDatas[i].outRotate[index], 0);
                    outMapVec = mapDatas[i].outMap[index];
                    
                    // When no entry matches mapVec, the rotation and outMapVec keep their previous
                    // values.
                    break;
                }
            }
        
        
     
    }

}

[System.Serializable]
public class MapData
{
    public Vector2 inMap;
    public float[] outRotate;
    public Vector2[] outMap;
}
