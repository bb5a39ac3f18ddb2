// Stand-in for DOTween's Tween, Tweener and Sequence (DG.Tweening): a tween plays its position forward by
// the time given each frame, with loops (Restart, Yoyo), ease and callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal TweenCallback onUpdate;
        internal TweenCallback onComplete;
        internal float duration;
        internal float position;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease easeType = DOTween.defaultEaseType;
        internal AnimationCurve easeCurve;
        internal bool isIndependentUpdate;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool isComplete;
        internal bool started;
        internal bool isSequenced;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : duration * loops; }
        }

        internal bool TargetDestroyed()
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            return !ReferenceEquals(o, null) && o == null;
        }

        internal void Advance(float dt)
        {
            Goto(position + dt);
        }

        /// <summary>Moves to a position in seconds (loops included), applies it and fires the callbacks.</summary>
        internal void Goto(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            position = Math.Min(Math.Max(to, 0), FullDuration);
            ApplyPosition();
            if (onUpdate != null) onUpdate();
            bool wasComplete = isComplete;
            isComplete = position >= FullDuration;
            if (active && isComplete && !wasComplete)
            {
                isPlaying = false;
                if (onComplete != null) onComplete();
                if (!isSequenced)
                {
                    Kill();
                }
            }
        }

        /// <summary>Loop index and the play head inside that loop (run backwards on odd Yoyo loops).</summary>
        internal float Head(out int loop)
        {
            bool atEnd = position >= FullDuration;
            loop = duration <= 0 || atEnd ? Math.Max(loops - 1, 0) : (int)(position / duration);
            float local = atEnd || duration <= 0 ? duration : position - loop * duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                local = duration - local;
            }
            return local;
        }

        internal float EaseAt(float t)
        {
            return easeCurve != null ? easeCurve.Evaluate(t) : DOTween.Evaluate(easeType, t);
        }

        internal virtual void Startup()
        {
        }

        internal abstract void ApplyPosition();

        /// <summary>Stops the tween for good; complete first runs it to its end (infinite loops excepted).</summary>
        internal void Kill(bool complete = false)
        {
            if (complete && active && loops >= 0 && !isComplete)
            {
                Goto(FullDuration);
            }
            active = false;
            isPlaying = false;
            DOTween.Remove(this);
        }
    }

    public class Tweener : Tween
    {
        Action startup;
        Action<float> apply;

        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> fixEnd = null)
        {
            Tweener tw = new Tweener();
            tw.target = target;
            tw.duration = duration;
            T from = default(T);
            T to = default(T);
            // The start value is read when the tween first plays, not when it is made.
            tw.startup = () =>
            {
                from = getter();
                to = fixEnd != null ? fixEnd(from, endValue) : endValue;
            };
            tw.apply = (t) => setter(lerp(from, to, t));
            DOTween.Add(tw);
            return tw;
        }

        internal override void Startup()
        {
            if (startup != null) startup();
        }

        internal override void ApplyPosition()
        {
            if (apply == null || TargetDestroyed())
            {
                return;
            }
            int loop;
            float head = Head(out loop);
            apply(duration > 0 ? EaseAt(head / duration) : 1);
        }
    }

    /// <summary>Tweens played one after another; a tween appended starts when the ones before it end.</summary>
    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();
        readonly List<float> starts = new List<float>();
        float lastHead;
        int lastLoop;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        public Sequence Append(Tween t)
        {
            t.isSequenced = true;
            t.isPlaying = false;
            t.loops = Math.Max(t.loops, 1);
            DOTween.Remove(t);
            tweens.Add(t);
            starts.Add(duration);
            duration += t.FullDuration;
            return this;
        }

        internal override void ApplyPosition()
        {
            int loop;
            float head = Head(out loop);
            if (loop != lastLoop)
            {
                // Finish the old loop, then rewind (Restart) or turn round (Yoyo) for the new one.
                MoveTo(loopType == LoopType.Yoyo && lastLoop % 2 == 1 ? 0 : duration);
                MoveTo(loopType == LoopType.Yoyo && loop % 2 == 1 ? duration : 0);
                lastLoop = loop;
            }
            MoveTo(head);
        }

        /// <summary>
        /// Plays the head from where it was to the given time, updating only the tweens passed on the way:
        /// in order going forward, in reverse order going back, so the right tween has the last word.
        /// </summary>
        void MoveTo(float to)
        {
            float from = lastHead;
            lastHead = to;
            bool back = to < from;
            for (int n = 0; n < tweens.Count; n++)
            {
                int i = back ? tweens.Count - 1 - n : n;
                float start = starts[i];
                float end = start + tweens[i].FullDuration;
                if (back ? (tweens[i].started && start <= from && end >= to) : (start <= to && end >= from))
                {
                    tweens[i].Goto(Math.Min(Math.Max(to, start), end) - start);
                }
            }
        }
    }
}
