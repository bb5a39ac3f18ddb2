// Stand-in for DOTween's extension methods (DG.Tweening): the settings calls on tweens
// (TweenSettingsExtensions), the control calls (TweenExtensions) and the shortcut tweens on engine objects
// (ShortcutExtensions and the UI module).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only these settings exist in this stub, while DOTween also offers SetDelay, SetId,
    /// SetRelative, SetAutoKill and others.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            t.easeCurve = null;
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            t.easeCurve = animCurve;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>True: the tween runs on unscaled time, so it plays while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    /// <summary>
    /// Kill is the only control call in this stub, while DOTween also has Play, Pause, Restart,
    /// Complete, Goto and others.
    /// </summary>
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            t.Kill(complete);
        }
    }

    /// <summary>
    /// Only these shortcuts exist in this stub, while DOTween also has DOScale, DOLocalMoveX and
    /// similar axis moves, DOPunch and DOShake tweens, and more.
    /// </summary>
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            return a + (b - a) * t;
        }

        static Color Lerp(Color a, Color b, float t)
        {
            return a + (b - a) * t;
        }

        static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }

        static Tweener VectorTo(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, Func<Vector3, Vector3, Vector3> fixEnd = null)
        {
            return Tweener.Make(target, () => get(), (v) => set(v), end, duration, Lerp, fixEnd);
        }

        static Tweener Vector2To(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration)
        {
            return Tweener.Make(target, () => get(), (v) => set(v), end, duration, Lerp);
        }

        static Tweener ColorTo(object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            return Tweener.Make(target, () => get(), (v) => set(v), end, duration, Lerp);
        }

        static Tweener Alpha(object target, Func<Color> get, Action<Color> set, float end, float duration)
        {
            return Tweener.Make(target, () => get().a, (a) => { Color c = get(); c.a = a; set(c); }, end, duration, Lerp);
        }

        /// <summary>
        /// Euler rotation: Fast takes the short way to the end angles; FastBeyond360 turns all the way to
        /// the end value as given (840 makes two full turns and then 120); the Add modes add to the start.
        /// </summary>
        static float Shortest(float change)
        {
            change %= 360f;
            return change > 180f ? change - 360f : (change <= -180f ? change + 360f : change);
        }

        static Tweener Rotation(Transform target, bool local, Vector3 end, float duration, RotateMode mode)
        {
            Func<Vector3, Vector3, Vector3> fixEnd = (from, to) =>
            {
                if (mode == RotateMode.Fast)
                {
                    return new Vector3(from.x + Shortest(to.x - from.x), from.y + Shortest(to.y - from.y), from.z + Shortest(to.z - from.z));
                }
                if (mode == RotateMode.FastBeyond360)
                {
                    return to;
                }
                return from + to;
            };
            if (local)
            {
                return VectorTo(target, () => target.localEulerAngles, (v) => target.localEulerAngles = v, end, duration, fixEnd);
            }
            return VectorTo(target, () => target.eulerAngles, (v) => target.eulerAngles = v, end, duration, fixEnd);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTo(target, () => target.position, (v) => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return VectorTo(target, () => target.localPosition, (v) => target.localPosition = v, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotation(target, false, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotation(target, true, endValue, duration, mode);
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return ColorTo(target, () => target.color, (c) => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Light target, Color endValue, float duration)
        {
            return ColorTo(target, () => target.color, (c) => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Alpha(target, () => target.color, (c) => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.Make(target, () => target.alpha, (a) => target.alpha = a, endValue, duration, Lerp);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return Vector2To(target, () => target.anchoredPosition, (v) => target.anchoredPosition = v, endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Vector2To(target, () => target.sizeDelta, (v) => target.sizeDelta = v, endValue, duration);
        }

        /// <summary>Kills the tweens whose target is this object; complete runs them to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
