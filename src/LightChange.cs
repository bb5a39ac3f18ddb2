/*
 * Cycles the attached light red, green, then blue, half a second per step, and plays that sequence
 * back and forth forever.
 */
using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour
{
    Light slight;
    void Start()
    {
        slight = GetComponent<Light>();  
       DOTween.Sequence().Append(slight.DOColor(Color.red,0.5f)).Append(slight.DOColor(Color.green, 0.5f)).Append(slight.DOColor(Color.blue, 0.5f)).SetLoops(-1,LoopType.Yoyo);
      

    }
    void Update()
    {

    }
}
