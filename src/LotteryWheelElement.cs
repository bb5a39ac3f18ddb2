/*
 * Draws one wheel slice by setting fill amount and color on its background images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryWheelElement : LotteryBaseElement {

    public Transform bgItemParent;
	public List<Image> bgFills = new List<Image>();

	public void SetAngleView(float angle) {
       var fillValue= angle / 360.0f;
        for (int i = 0; i < bgFills.Count; i++)
        {
            bgFills[i].fillAmount = fillValue;
        }

        if (bgItemParent != null) {
            // Turns the background back by half the slice so the slice is centred on the tile.
            bgItemParent.localEulerAngles = Vector3.back * angle * .5f;
        }
    }

    public void SetColorView(List<Color> colors)
    {
        for (int i = 0; i < bgFills.Count; i++)
        {
            // colors needs at least as many entries as bgFills.
            bgFills[i].color = colors[i];
        }
    }
}
