/*
 * Drives the fill amount of a masked Image from a value between 0 and 1.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Mask))]
public class FillImage : MonoBehaviour {

	public Mask mask;
	public Image maskImage;
	[Range(0,1)]
	public float targetProcess;

	public float offsetMul = 0.8f;

    void Reset()
    {
        mask = GetComponent<Mask>();
        maskImage = GetComponent<Image>();
    }

    public void ChangeValue (float _value) {
        // The value is scaled by offsetMul: with 0.8, a value of 0.5 fills 0.4.
        maskImage.fillAmount = _value * offsetMul;
    }
}
