/*
 * Sits on a spline's first or last control point and holds the points a car may continue to from
 * there. NpcCar2 calls GetNextTarget when it reaches a spline's last point.
 * GetTrafficCrossPointInfo keeps this component only on spline ends.
 */
using System.Collections.Generic;
using UnityEngine;
using FluffyUnderware.Curvy;

public class TrafficCrossPointInfo : MonoBehaviour {

    public List<CurvySplineSegment> nextPoints = new List<CurvySplineSegment>();
    public TrafficCross targetTrafficCross;
    private CurvySplineSegment _controlPoint;
    public CurvySplineSegment controlPoint
    {
        get
        {
            if (_controlPoint == null)
            {
                _controlPoint = gameObject.GetComponent<CurvySplineSegment>();
            }
            return _controlPoint;
        }
    }

    public bool IsRoadOutPoint
    {
        get
        {
            return controlPoint.IsLastControlPoint;
        }
    }

    public bool IsRoadInPoint
    {
        get
        {
            return controlPoint.IsFirstControlPoint;
        }

    }

    /// <summary>
    /// Gives the opposite end of the same spline: the last visible point from the first point, and
    /// the first visible point otherwise.
    /// </summary>
    public CurvySplineSegment inverseControlPoint
    {
        get
        {
            if (controlPoint.IsFirstControlPoint)
            {
                return controlPoint.Spline.LastVisibleControlPoint;
            }
            else
            {
                return controlPoint.Spline.FirstVisibleControlPoint;
            }
        }
    }

    public void Reset()
    {
        // Reset is the editor message Unity sends when the component is added or reset; reading
        // controlPoint here fills the cache.
        _controlPoint = controlPoint;
    }

    public CurvySplineSegment GetNextTarget()
    {
        // Int Random.Range excludes its maximum, so each entry is equally likely; an empty list
        // yields index 0 and throws.
        return nextPoints[UnityEngine.Random.Range(0, nextPoints.Count)];
    }

    public void AddNextSegments(TrafficCrossPointInfo next)
    {
        nextPoints.Add(next.controlPoint);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 1, 0, 0.5f);
        for (int i = 0; i < nextPoints.Count; i++)
        {
            if (nextPoints[i] != null)
            {
                Gizmos.DrawLine(transform.position, nextPoints[i].transform.position);
            }
        }
    }

    public static TrafficCrossPointInfo GetTrafficCrossPointInfo(CurvySplineSegment segment, bool clearflag)
    {
        bool addflag = segment.IsFirstControlPoint || segment.IsLastControlPoint;
        TrafficCrossPointInfo pointInfo = segment.GetComponent<TrafficCrossPointInfo>();
        // On a middle point the component is destroyed at once. Unity's null check then treats the
        // destroyed reference as null, so it is neither cleared nor re-added, and the returned
        // value compares equal to null.
        if (!addflag && pointInfo != null)
        {
            DestroyImmediate(pointInfo);
        }
        if (pointInfo != null)
        {
            if (clearflag)
            {
                pointInfo.ClearPoints();
            }
        }
        else if (addflag)
        {
            pointInfo = segment.gameObject.AddComponent<TrafficCrossPointInfo>();
        }
        return pointInfo;
    }

    public void ClearPoints()
    {
        nextPoints.Clear();
    }
}
