using UnityEngine;
using DG.Tweening;

namespace milaTor.Behaviors
{
    /// <summary>
    /// Rocks its transform around z between -angle and angle, times back and forth, and settles
    /// it back at 0. A new shake restarts a running one.
    /// </summary>
    public class ShakeBehaviour : MonoBehaviour
    {
        public float angle = 15f;
        public float stepTime = 0.05f;
        public int times = 3;

        protected void Shake()
        {
            transform.DOKill();
            transform.localEulerAngles = new Vector3(0, 0, -angle);
            transform.DOLocalRotate(new Vector3(0, 0, angle), stepTime)
                .SetLoops(times * 2, LoopType.Yoyo)
                .OnComplete(delegate()
                {
                    transform.localEulerAngles = Vector3.zero;
                });
        }
    }
}
