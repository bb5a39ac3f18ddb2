using System.Collections.Generic;
using UnityEngine;

public class FreeModeRandomPoint : MonoBehaviour
{
    public List<GameObject> points;
    public List<GameObject> usingPoins;
    public int num;
    [Header("一次出现的任务点")]
    public int totalPoints = 10;
    [Header("每过n个任务点后生成n个任务点")]
    public int changePointsNumber = 3;
    public Transform startPoint;
    void Start()
    {
        startRandomPoint();
    }

    public void startRandomPoint()
    {
        for (int i = 0; i < totalPoints; i++)
        {
            // Each pick removes the point from the pool, so no point is active twice. The pool
            // must hold at least totalPoints entries, or indexing points[m] on an empty list
            // throws.
            int m = Random.Range(0, points.Count);

            usingPoins.Add(points[m]);
            points.RemoveAt(m);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }
    }

    public void reverseRandomPoint()
    {
        for (int i = 0; i < changePointsNumber; i++)
        {
            int m = Random.Range(0, points.Count);

            usingPoins.Add(points[m]);
            points.RemoveAt(m);
            usingPoins[usingPoins.Count - 1].SetActive(true);
        }

    }

    public void removePoint(GameObject obj)
    {
        Debug.Log("remove");
        num++;
        // The batch refill happens on every changePointsNumber-th removal, and it runs before the
        // current point goes back to the pool, so that point cannot be re-picked in the same batch.
        if (num >= changePointsNumber)
        {
            reverseRandomPoint();
            num = 0;
        }
        points.Add(obj);
        usingPoins.Remove(obj);
        obj.SetActive(false);
    }
}
