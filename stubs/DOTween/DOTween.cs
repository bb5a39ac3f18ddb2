// Stand-in for DOTween (Demigiant, namespaces DG.Tweening and DG.Tweening.Core): the static entry points,
// enums and delegates. Tweens advance from a hidden DontDestroyOnLoad GameObject whose DOTweenComponent
// Update runs every live tween, on scaled time unless SetUpdate(true) asked for unscaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>The hidden behaviour whose Update advances every live tween.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Step();
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Restart and Yoyo exist in this stub, while DOTween also has an Incremental loop type.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    /// <summary>
    /// This stub stops at InOutQuint, while DOTween's Ease also has the Expo, Circ, Elastic, Back,
    /// Bounce and Flash families.
    /// </summary>
    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent host;

        internal static void Add(Tween t)
        {
            if (host == null)
            {
                // First tween, or the old host went with EngineHost.Reset: start over with a new host.
                tweens.Clear();
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                host = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        internal static void Step()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || !t.isPlaying || t.isSequenced)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t.Kill();
                    continue;
                }
                t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.isSequenced);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.Make(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>Kills the tweens whose target is the given object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                // Only a tween's target is compared here, while DOTween's Kill also matches tweens
                // by their id.
                if (t.active && !t.isSequenced && ReferenceEquals(t.target, targetOrId))
                {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            const float PI = MathF.PI;
            if (ease == Ease.Unset)
            {
                ease = defaultEaseType;
            }
            if (ease >= Ease.InQuad && ease <= Ease.InOutQuint)
            {
                int index = ease - Ease.InQuad;
                int p = 2 + index / 3;
                switch (index % 3)
                {
                    case 0: return MathF.Pow(t, p);
                    case 1: return 1 - MathF.Pow(1 - t, p);
                    default: return t < 0.5f ? 0.5f * MathF.Pow(2 * t, p) : 1 - 0.5f * MathF.Pow(2 - 2 * t, p);
                }
            }
            switch (ease)
            {
                case Ease.InSine: return 1 - MathF.Cos(t * PI / 2);
                case Ease.OutSine: return MathF.Sin(t * PI / 2);
                case Ease.InOutSine: return -0.5f * (MathF.Cos(PI * t) - 1);
                default: return t;
            }
        }
    }

    public static class DOVirtual
    {
        /// <summary>Calls back after delay seconds; unscaled time unless ignoreTimeScale is false.</summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Tweener t = new Tweener();
            t.duration = delay;
            t.isIndependentUpdate = ignoreTimeScale;
            t.onComplete = callback;
            DOTween.Add(t);
            return t;
        }
    }
}
