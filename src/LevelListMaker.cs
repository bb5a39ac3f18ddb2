using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds a list of clones of one template under the template's parent. The template itself is
/// hidden, so only the clones show.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject template;

    public List<GameObject> MakeList(int count)
    {
        template.SetActive(false);
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(template);
            obj.transform.SetParent(template.transform.parent, false);
            obj.name = template.name + i;
            obj.SetActive(true);
            list.Add(obj);
        }
        return list;
    }
}
