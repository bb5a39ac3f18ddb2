/*
 * Pulses its own material instance toward half white in 0.8 s swings, and draws a red radius-5
 * gizmo while the static show flag is set.
 */
using UnityEngine;
using DG.Tweening;
public class Pai : MonoBehaviour
{
    public Material mat;
    static bool show = true;
    void Start()
    {
        mat = GetComponent<Renderer>().material;
        mat.DOColor(Color.white*0.5f, 0.8f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
    }
    void Update()
    {
    }
    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position,5);
        }
    }
}
