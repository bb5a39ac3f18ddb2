/*
 * Clones prefab num times under its parent at start, then destroys the template, so num zero
 * leaves nothing; ClosePanel removes the whole panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillInfo : MonoBehaviour
{
    public GameObject prefab;
    public int num;
    public GameObject[] otherGames;

    void Start()
    {
        for (int i = 0; i < num; i++)
        {
            var go = Instantiate(prefab);
            go.transform.parent = prefab.transform.parent;
        }


        Destroy(prefab);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ClosePanel()
    {
        Destroy(gameObject);
    }
}
