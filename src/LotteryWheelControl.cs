/*
 * Runs a spinning prize wheel. ApplyLayout splits 360 degrees evenly among the tiles, rotates each
 * tile into its slice and cycles background color sets over them. ExcuteAction tweens the root to
 * the target slice plus extra full turns and calls Finish when the tween ends.
 * GetCurrentPointElementIndex turns the root's rotation back into a tile index.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryWheelControl : LotteryBaseControl
{
    public float selectorRotationOffset;
    public Transform rotationRoot;

    public float elementAngleValue = 30;

    public int additionRoundCount = 2;
    public RotateMode rotateMode = RotateMode.FastBeyond360;


    public List<WheelColorData> wheelColorDatas = new List<WheelColorData>();
    [System.Serializable]
    public class WheelColorData {
        public List<Color> bgColor = new List<Color>();
    }


    protected override void ExcuteAction()
    {
        base.ExcuteAction();
        // With 12 tiles (30° each), target 4, offset 0 and 2 turns, the wheel rotates to 120 + 720
        // = 840 degrees.
        float targetValue = (elementAngleValue * targetElementIndex + selectorRotationOffset);

        SetEase(rotationRoot.DOLocalRotate(Vector3.forward * (targetValue + additionRoundCount * 360), duration, rotateMode).OnComplete(Finish));
    }

    public override void ApplyLayout()
    {
        base.ApplyLayout();
        // Overwrites the inspector value, so the slice angle always follows the tile count.
        elementAngleValue = (360f / items.Count);
        for (int i = 0; i < items.Count; i++)
        {
            var element = items[i] as LotteryWheelElement;

            element.SetAngleView(elementAngleValue);
            element.transform.localEulerAngles = -Vector3.forward * elementAngleValue * i;

            if (wheelColorDatas.Count > 0)
            {
                // Color sets repeat when there are fewer sets than tiles.
                WheelColorData data = wheelColorDatas[i%wheelColorDatas.Count];
                element.SetColorView(data.bgColor);
            }
        }
    }

	public override int GetCurrentPointElementIndex()
	{
        // localEulerAngles.z (0..360) less the offset can round below 0 or to Count: it wraps into 0..Count-1.
        var preValue = rotationRoot.localEulerAngles.z - selectorRotationOffset;
        // With 30° slices, z = 100 and offset 5: 95 / 30 ≈ 3.17, which rounds to tile 3.
        int result = Mathf.RoundToInt(preValue / elementAngleValue);
        return (result % items.Count + items.Count) % items.Count;
	}
}
