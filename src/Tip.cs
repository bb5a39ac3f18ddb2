/*
 * Shows a tip that holds TimeManager.scale at 0 until a click, accepted only after one second,
 * destroys it and restores the scale to 1.
 */
using UnityEngine;
using DG.Tweening;
public class Tip : MonoBehaviour {

    public bool readOver;
    bool doOnce = true;
	void Start () {
        DOVirtual.DelayedCall(1f, ReadOver);
        TimeManager.scale = 0;
	}

    void ReadOver()
    {
        readOver = true;
    }

    void Update()
    {
        if (readOver&&doOnce&& Input.GetMouseButtonDown(0))
        {
            doOnce = false;
            Destroy(gameObject);
            TimeManager.scale = 1;

        }
    }
}
