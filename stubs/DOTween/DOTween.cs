// Stand-in for the DOTween library (DG.Tweening), with the members that src/ calls: DOTween.To and
// DOTween.Sequence (Append, Insert, AppendInterval, AppendCallback), the DOMove, DOLocalMove, DOScale,
// DORotate and DOFade shortcuts, SetEase and OnComplete. Rule carried here: tweens really
// interpolate over the engine stand-in's frame time (Time.deltaTime, so Time.timeScale applies),
// starting on the frame after they are made, and call OnComplete at the end; a sequence runs its
// parts at their places on its own timeline. A tween whose target was destroyed stops.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, OutQuad, InQuad }

    public abstract class Tween
    {
        internal float duration, elapsed = -1;
        internal TweenCallback onComplete;
        /// <summary>
        /// Tweens here default to Linear, unlike DOTween, whose default ease is OutQuad; Unset also
        /// gives linear in Eased.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal bool done;
        internal Func<bool> alive = () => true;

        protected Tween() { DOTween.Add(this); }

        /// <summary>Moves the tween to local time t; returns true once it has ended.</summary>
        internal virtual bool Goto(float t)
        {
            if (done) return true;
            if (!alive()) { done = true; return true; }
            if (elapsed < 0) Begin();
            elapsed = t;
            float p = duration <= 0 ? 1 : Math.Min(1, t / duration);
            Apply(Eased(p));
            if (p >= 1) { done = true; onComplete?.Invoke(); }
            return done;
        }

        float Eased(float p)
        {
            switch (ease)
            {
                case Ease.InSine: return 1 - (float)Math.Cos(p * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(p * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * p) - 1) / 2;
                case Ease.InQuad: return p * p;
                case Ease.OutQuad: return 1 - (1 - p) * (1 - p);
                default: return p;
            }
        }

        internal virtual void Begin() { }
        internal virtual void Apply(float p) { }
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal override void Begin() => begin?.Invoke();
        internal override void Apply(float p) => apply(p);
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<(float at, Tween tween, TweenCallback call)> parts = new List<(float, Tween, TweenCallback)>();
        internal float end;

        internal void Put(float at, Tween t, TweenCallback call)
        {
            if (t != null) DOTween.Remove(t);
            parts.Add((at, t, call));
            end = Math.Max(end, at + (t?.duration ?? 0));
            duration = end;
        }

        internal override void Apply(float p)
        {
            float t = p * duration;
            foreach (var (at, tween, call) in parts.ToList())
                if (t >= at)
                {
                    if (tween != null) tween.Goto(t - at);
                    else if (call != null) { parts.Remove((at, tween, call)); call(); }
                }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked) { hooked = true; Engine.Tick += Update; }
            running.Add(t);
        }
        internal static void Remove(Tween t) => running.Remove(t);

        static void Update()
        {
            foreach (var t in running.ToList())
            {
                float now = t.elapsed < 0 ? 0 : t.elapsed + Time.deltaTime;
                if (t.Goto(now)) running.Remove(t);
            }
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return new Tweener { duration = duration, begin = () => from = getter(), apply = p => setter(from + (endValue - from) * p) };
        }
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int from = 0;
            return new Tweener { duration = duration, begin = () => from = getter(), apply = p => setter((int)Math.Round(from + (endValue - from) * p)) };
        }

        public static Sequence Sequence() => new Sequence();
    }

    public static class ShortcutExtensions
    {
        static Tweener Vector(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            Vector3 from = default;
            return new Tweener { duration = duration, alive = () => target, begin = () => from = get(), apply = p => set(Vector3.LerpUnclamped(from, end, p)) };
        }
        /// <summary>
        /// The snapping argument is ignored in this stub, unlike DOTween, which rounds the values
        /// to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) => Vector(t, () => t.position, v => t.position = v, end, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration) => Vector(t, () => t.localPosition, v => t.localPosition = v, end, duration);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) => Vector(t, () => t.localScale, v => t.localScale = v, end, duration);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);
        /// <summary>
        /// This stub interpolates Euler angles component by component, so 350 to 10 degrees turns
        /// the long way through 340 degrees, unlike DOTween's default RotateMode.Fast, which turns
        /// the short way through 20.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration) => Vector(t, () => t.eulerAngles, v => t.eulerAngles = v, end, duration);
        public static Tweener DOFade(this Image image, float end, float duration)
        {
            float from = 0;
            return new Tweener { duration = duration, alive = () => image, begin = () => from = image.color.a, apply = p => { var c = image.color; c.a = from + (end - from) * p; image.color = c; } };
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static Sequence Append(this Sequence s, Tween t) { s.Put(s.end, t, null); return s; }
        public static Sequence Insert(this Sequence s, float at, Tween t) { s.Put(at, t, null); return s; }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.end += interval; s.duration = s.end; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback call) { s.Put(s.end, null, call); return s; }
    }
}
