// Stand-in for Curvy splines (FluffyUnderware.Curvy): a spline's control points are the CurvySplineSegment
// components on the children of the spline's transform, in child order. No curve is computed.
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        /// <summary>A closed spline runs from its last control point back to its first.</summary>
        public bool Closed;

        public List<CurvySplineSegment> ControlPoints
        {
            get
            {
                List<CurvySplineSegment> points = new List<CurvySplineSegment>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    CurvySplineSegment point = transform.GetChild(i).GetComponent<CurvySplineSegment>();
                    if (point != null)
                    {
                        points.Add(point);
                    }
                }
                return points;
            }
        }

        public CurvySplineSegment FirstVisibleControlPoint
        {
            get
            {
                List<CurvySplineSegment> points = ControlPoints;
                return points.Count > 0 ? points[0] : null;
            }
        }

        public CurvySplineSegment LastVisibleControlPoint
        {
            get
            {
                List<CurvySplineSegment> points = ControlPoints;
                return points.Count > 0 ? points[points.Count - 1] : null;
            }
        }
    }

    public class CurvySplineSegment : MonoBehaviour
    {
        public CurvySpline Spline
        {
            get { return transform.parent != null ? transform.parent.GetComponent<CurvySpline>() : null; }
        }

        public bool IsFirstControlPoint
        {
            get { return Spline != null && Spline.ControlPoints.IndexOf(this) == 0; }
        }

        public bool IsLastControlPoint
        {
            get { return Spline != null && Spline.ControlPoints.IndexOf(this) == Spline.ControlPoints.Count - 1; }
        }

        /// <summary>The next control point along the spline; null after the last one of an open spline.</summary>
        public CurvySplineSegment NextControlPoint
        {
            get
            {
                if (Spline == null)
                {
                    return null;
                }
                List<CurvySplineSegment> points = Spline.ControlPoints;
                int index = points.IndexOf(this);
                if (index + 1 < points.Count)
                {
                    return points[index + 1];
                }
                return Spline.Closed ? points[0] : null;
            }
        }
    }
}
