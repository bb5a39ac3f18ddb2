/*
 * Runs the lottery as a strip of elements sliding along one axis, chosen by moveDirection, spaced
 * elementOffset apart. ApplyLayout puts each element at its index times elementOffset and minLimit
 * and maxLimit symmetrically around zero. A spin snaps axisMoveRoot to the element nearest
 * centerPivot, then tweens it on to the target index plus additionRoundCount full laps.
 * ClampItemPositions moves any element that runs past a limit by whole strip lengths to the other
 * end, so the strip appears endless; it runs on each tween update and, with keepClampItemPosition,
 * every frame. The reward is whichever element then lies nearest centerPivot.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LotteryAxisMoveControl : LotteryBaseControl {

    public Transform axisMoveRoot;

    public Transform centerPivot;

    public Transform minLimit;

    public Transform maxLimit;

    public Transform tempPivot;

    public Scrollbar.Direction moveDirection = Scrollbar.Direction.RightToLeft;

    private bool IsHorizontal
    {
        get
        {
            return moveDirection == Scrollbar.Direction.LeftToRight || moveDirection == Scrollbar.Direction.RightToLeft;
        }
    }

    /// <summary>
    /// Full laps, of items.Count steps each, added to the target index when computing the tween's
    /// end point.
    /// </summary>
    public int additionRoundCount = 2;

    public float elementOffset = 200;

    public bool keepClampItemPosition = true;
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
        if (tempPivot == null)
        {
            // Created on demand and kept under centerPivot's parent, where ClampItemPositions uses
            // it to measure one element step in world units.
            tempPivot = new GameObject(typeof(LotteryAxisMoveControl) + "_TempPivot").transform;
        }
        tempPivot.SetParent(centerPivot.parent, false);

        SetPosition(tempPivot, 0, false);
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        if (keepClampItemPosition)
        {
            ClampItemPositions();
        }
    }

    protected override void ExcuteAction()
    {
        // The root goes to minus the layout offset of the element nearest centerPivot and the
        // elements are then re-laid from their indices, which discards earlier wrapping and starts
        // the tween from a known layout.
        SetPosition(axisMoveRoot, GetCurrentPointElementIndex());
        ApplyLayout();
        base.ExcuteAction();
        Vector3 targetPosition = axisMoveRoot.localPosition;
        // End point in steps: 5 items, target 3 and 2 extra rounds give 13 steps, or -2600 for
        // elementOffset 200 and RightToLeft; wrapping shifts elements by whole 5-step strips, so
        // element 3 lines up as it would at 3 steps.
        SetPosition(ref targetPosition, targetElementIndex + additionRoundCount * items.Count);
        SetEase(
            axisMoveRoot.DOLocalMove(targetPosition, duration)
            .OnUpdate(() =>
            {
                ClampItemPositions();
            })
            .OnComplete(() =>
            {
                Finish();
            })
        );
    }

    public override void ApplyLayout()
    {
        base.ApplyLayout();
        // The bound uses integer division: 5 or 6 items both give a half-length of 2 steps, so
        // limits at -400 and 400 for elementOffset 200.
        float boundPosition = Mathf.Abs(GetPosition(-(items.Count - 1) / 2));
        SetPosition(minLimit, -boundPosition);
        SetPosition(maxLimit, boundPosition);
        for (int i = 0; i < items.Count; i++)
        {
            LotteryAxisMoveElement element = items[i] as LotteryAxisMoveElement;
            SetPosition(element.transform, i, true);
        }
        ClampItemPositions();
    }

    private Vector3 SetPosition(Transform evt, int offsetCount, bool isElement = false)
    {
        Vector3 evtOffsetVector = evt.localPosition;
        return evt.localPosition = SetPosition(ref evtOffsetVector, offsetCount, isElement);
    }

    private Vector3 SetPosition(Transform evt, float value)
    {
        Vector3 evtOffsetVector = evt.localPosition;
        return evt.localPosition = SetPosition(ref evtOffsetVector, value);
    }

    private Vector3 AdjustPosition(Transform evt, float value)
    {
        Vector3 evtOffsetVector = evt.localPosition;
        return evt.localPosition = AdjustPosition(ref evtOffsetVector, value);
    }

    private Vector3 SetPosition(ref Vector3 offsetVector, int offsetCount, bool isElement = false)
    {
        float v = GetPosition(offsetCount, isElement);
        offsetVector = SetPosition(ref offsetVector, v);
        return offsetVector;
    }

    public Vector3 SetPosition(ref Vector3 position, float value)
    {
        if (IsHorizontal)
        {
            position.x = value;
        }
        else
        {
            position.y = value;
        }
        return position;
    }

    public Vector3 AdjustPosition(ref Vector3 position, float value)
    {
        if (IsHorizontal)
        {
            position.x += value;
        }
        else
        {
            position.y += value;
        }
        return position;
    }

    private float GetPosition(int offsetCount, bool isElement = false)
    {
        float v = offsetCount * elementOffset;

        // Elements are placed at +n steps and the root at -n steps, so a root at -n cancels
        // element n's offset; LeftToRight and BottomToTop flip both signs.
        int posDirection = isElement ? 1 : -1;
        if (moveDirection == Scrollbar.Direction.LeftToRight || moveDirection == Scrollbar.Direction.BottomToTop)
        {
            posDirection *= -1;
        }
        v *= posDirection;

        return v;
    }

    public float GetPosition(Vector3 position)
    {
        if (IsHorizontal)
        {
            return position.x;
        }
        else
        {
            return position.y;
        }
    }

    [ContextMenu("ClampItemPositions")]
    public void ClampItemPositions()
    {
        // tempPivot sits one step from zero, so its world distance to centerPivot gives one step
        // in world units. minOffset is the strip length in local units, used to move elements, and
        // maxOffset the same length in world units, used to test them.
        SetPosition(tempPivot, 1);
        float elementOffsetDistance = Mathf.Abs(GetPosition(tempPivot.position - centerPivot.position));
        float minPosition = GetPosition(minLimit.position);
        float maxPosition = GetPosition(maxLimit.position);
        float minOffset = Mathf.Abs(elementOffset * items.Count);
        float maxOffset = elementOffsetDistance * items.Count;
        float nowPosition = 0;
        for (int i = 0; i < items.Count; i++)
        {
            Transform element = items[i].transform;
            nowPosition = GetPosition(element.position);
            // Past maxLimit, whole extra strips are removed first, then one more strip only if the
            // element would still be at or above minLimit. With scale 1, 5 items and step 200, an
            // element at 600 goes to -400, while one at 420 stays.
            if ((nowPosition - maxPosition) > 0)
            {
                if ((nowPosition - maxPosition) > maxOffset)
                {
                    AdjustPosition(element, -minOffset * (int)((nowPosition - maxPosition) / maxOffset));
                    nowPosition = GetPosition(element.position);
                }
                if ((nowPosition - maxOffset) >= minPosition)
                {
                    AdjustPosition(element, -minOffset);
                    nowPosition = GetPosition(element.position);
                }
            }
            else if ((nowPosition - minPosition) < 0)
            {
                // Mirror case below minLimit; the ratio here is negative, so the same formula
                // moves the element up.
                if ((nowPosition - minPosition) < -maxOffset)
                {
                    AdjustPosition(element, -minOffset * (int)((nowPosition - minPosition) / maxOffset));
                    nowPosition = GetPosition(element.position);
                }
                if (nowPosition + maxOffset <= maxPosition)
                {
                    AdjustPosition(element, minOffset);
                    nowPosition = GetPosition(element.position);
                }
            }
        }

    }

    public override int GetCurrentPointElementIndex()
    {
        return GetNearstItems(centerPivot);
    }

    /// <summary>
    /// Returns -1 with no items; on equal distances the lower index wins.
    /// </summary>
    public int GetNearstItems(Transform target)
    {
        int result = -1;
        float nowMinDistance = float.MaxValue;
        float tempDistance = 0;
        Vector3 targetPosition = target.position;
        for (int i = 0; i < items.Count; i++)
        {
            tempDistance = Vector3.Distance(targetPosition, items[i].transform.position);
            if (nowMinDistance > tempDistance)
            {
                nowMinDistance = tempDistance;
                result = i;
            }
        }
        return result;
    }
}
