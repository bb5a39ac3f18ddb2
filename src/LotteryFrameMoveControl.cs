/*
 * Animates a highlight frame that hops from tile to tile until it stops on the target tile.
 * ExcuteAction reads the tile nearest the frame as the start. It sets the end as the target index
 * plus extra full laps in the move direction. CheckChangeElement then moves one step at a time: it
 * hides the frame, shows it at the next tile and waits a delay taken from the animation curve.
 * When the end is reached it hides the frame and calls Finish. preValue and targetValue are shared
 * across these chained callbacks, and tile indexes wrap through ClampElementIndex.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryFrameMoveControl : LotteryBaseControl {
	public CanvasGroup frameCanvasGroup;
    public List<Transform> itemPositionParents=new List<Transform>();
    public List<Transform> itemPositions = new List<Transform>();

	public bool clockwise = true;
	public float frameShowTweenDuration = 0.5f;
	public float frameHideTweenDuration = 0.1f;
    public float tempDuration;

    public bool skipUnavailableItems = true;
    public int additionRoundCount=2;
	[ContextMenu("GetItemPositions")]
	public void GetItemPositions()
	{
		itemPositions.Clear();
		// Children are added parent by parent in child order, and that order later decides which
		// tile sits on which position.
		for (int j=0;j< itemPositionParents.Count;j++) {
			GetChildPosition(ref itemPositions, itemPositionParents[j]);
		}
	}

	public void GetChildPosition(ref List<Transform> positions, Transform parent, bool includeDisactive = true) {
		for (int i = 0; i < parent.childCount; i++)
		{
			if (includeDisactive || parent.GetChild(i).gameObject.activeSelf)
			{
				positions.Add(parent.GetChild(i));
			}
		}
	}

	public int moveDirection {
        get { return clockwise? 1 : -1; }
    }


	public void ShowFrame(int elementIndex,System.Action callback = null) {
		frameCanvasGroup.transform.position = items[elementIndex].transform.position;
		frameCanvasGroup.transform.rotation = items[elementIndex].transform.rotation;
		FadeFrame(1, frameShowTweenDuration, callback);
	}

	public void HideFrame(System.Action callback = null) {
		FadeFrame(0, frameHideTweenDuration, callback);
	}

    /// <summary>
    /// DOKill cancels any running fade first so a new show or hide replaces it. A duration of zero
    /// or less sets alpha and runs the callback at once.
    /// </summary>
    public void FadeFrame(float endValue, float duration, System.Action callback = null)
    {
        frameCanvasGroup.DOKill();
        if (duration > 0)
        {
            frameCanvasGroup.DOFade(endValue, duration).OnComplete(() => { Invoke(callback); });
        }
        else {
            frameCanvasGroup.alpha = endValue;
            Invoke(callback);
        }

    }
    private int preValue, targetValue;


    protected override void Start()
    {
        base.Start();
        // The position markers are only layout anchors, so they are hidden once the game starts,
        // and the frame starts fully transparent.
        HidePositions();
        FadeFrame(0, 0);
    }
    void HidePositions() {
        for (int i = 0; i < itemPositionParents.Count; i++)
        {
            itemPositionParents[i].gameObject.SetActive(false);
        }
    }


    protected override void ExcuteAction()
	{
        base.ExcuteAction();
        preValue = GetCurrentPointElementIndex();
        // For 12 tiles, target 5 and 2 laps, the end is 5 + 24 = 29 clockwise or 5 - 24 = -19
        // counterclockwise. preValue starts at the nearest tile and steps toward this value.
        targetValue = (targetElementIndex + additionRoundCount * items.Count * moveDirection);
		int visualIndex = ClampElementIndex(preValue);
        ShowFrame(visualIndex, () =>
        {
            // Lerp clamps the progress ratio to 0..1, so the delay stays between 0 and duration.
            DOVirtual.DelayedCall(Mathf.Lerp(0, duration, (1f * preValue) / targetValue), () => { CheckChangeElement(); });
        });
        CheckChangeElement();
    }

	public void CheckChangeElement() {
        // Continues while the remaining distance, signed by direction, is positive.
        if ((targetValue - preValue) * moveDirection > 0)
        {
            preValue += moveDirection;
            int elementIndex = ClampElementIndex(preValue);
			
			// Lands one tile further when the next tile is unavailable. Only one extra step is
			// taken per move.
			if (skipUnavailableItems && !items[elementIndex].isAvailable) {
				preValue += moveDirection;
				elementIndex = ClampElementIndex(preValue);
			}
			// The wait before the next hop follows the curve over progress. With duration 0.3, at
			// step 15 of 30 the wait is 0.3 × curve(0.5).
			tempDuration = duration * tweenAnimationCurve.Evaluate((1f * preValue) / targetValue);
            HideFrame(() =>
            {
                ShowFrame(elementIndex, () =>
                {
                    DOVirtual.DelayedCall(tempDuration, () => { CheckChangeElement(); });
                });
            });
        }
        else {
            HideFrame(() => { Finish(); });
        }
    }

    public override void ApplyLayout()
    {
        base.ApplyLayout();

        // Tile i is placed on itemPositions[i], so there must be at least as many positions as
        // tiles.
        for (int i = 0; i < items.Count; i++)
        {
            var element = items[i] as LotteryFrameMoveElement;
            element.transform.position = itemPositions[i].position;
            element.transform.rotation = itemPositions[i].rotation;
        }
    }

	public override int GetCurrentPointElementIndex()
	{
        return GetNearstItems(frameCanvasGroup.transform);
	}

    /// <summary>
    /// Nearest tile by world distance; ties keep the lower index, and no tiles gives -1.
    /// </summary>
    public int GetNearstItems(Transform target) {
        int elementIndex = -1;
		float preValue = float.MaxValue;
		float _temp = 0;
		Vector3 pos = target.position;
		for (int i = 0; i < items.Count; i++)
		{
			_temp = Vector3.Distance(pos, items[i].transform.position);
			if (preValue > _temp)
			{
				preValue = _temp;
				elementIndex = i;
			}
		}
        return elementIndex;
    }

    public int ClampElementIndex(int index) {
        if (index < 0)
        {
            // For 12 tiles, -5 gets 12 added and becomes 7, and -24 becomes 0; then 29 % 12 gives
            // 5.
            index -= Mathf.FloorToInt((float)index / items.Count) * items.Count;
        }
        index %= items.Count;
        return index;
    }
}
