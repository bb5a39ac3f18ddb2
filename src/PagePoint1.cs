/*
 * Draws page-indicator dots for a PageSelect and highlights its current page. Start schedules
 * Creat 0.1 s later, which builds one Image per selector.maxPage. Update then swaps sprites every
 * frame so only the dot at selector.nowPage shows choosePoint.
 */
using UnityEngine;
using UnityEngine.UI;
public class PagePoint1 : MonoBehaviour
{
    public Sprite choosePoint;
    public Sprite noChoosePoint;
    public float xDistance = 10;
    public float yDistance;
    public Vector2 positionOffset;
    public PageSelect selector;
    public bool freashPositionInRuntime;
    void Start()
    {
        points.Clear();
        Invoke("Creat",0.1f);
    }
    public void Creat()
    {
        for (int i = 0; i < points.Count; i++)
        {
            if (points[i] != null)
            {
                Destroy(points[i].gameObject);
            }
        }
        points.Clear();
        for (int i = 0; i < selector.maxPage; i++)
        {
            GameObject img = new GameObject();
            img.AddComponent<Image>().rectTransform.sizeDelta = Vector2.zero;
            img.name = "point" + i;
            img.transform.SetParent(transform);
            img.transform.localScale = Vector3.one;
            points.Add(img.GetComponent<Image>());
        }
        FreashPosition();
    }
    public System.Collections.Generic.List<Image> points = new System.Collections.Generic.List<Image>();
    void FreashPosition()
    {
        for (int i = 0; i < points.Count; i++)
        {
            // Dot i sits at i times xDistance and i times yDistance, plus positionOffset; with
            // xDistance 10 and no offset, the fourth dot (i = 3) is at x = 30.
            points[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(i*xDistance,i* yDistance) + positionOffset;
        }
    }
    void FreashPoint()
    {
        // Skips the frames before Creat has run; after that, selector.nowPage must stay below
        // points.Count.
        if (points.Count == 0)
        {
            return;
        }
        for (int i = 0; i < points.Count; i++)
        {
            points[i].sprite = noChoosePoint;
            points[i].SetNativeSize();
        }
        points[selector.nowPage].sprite = choosePoint;
        points[selector.nowPage].SetNativeSize();
    }
    void Update()
    {
        if (freashPositionInRuntime)
            FreashPosition();
        FreashPoint();
    }
}
