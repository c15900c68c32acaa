// Stand-in for the DOTween tween library (DG.Tweening): tweens, sequences and a hidden runner that advances them once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { OutQuad, Linear, InExpo, OutExpo, OutBounce }

    public enum RotateMode { Fast, WorldAxisAdd, LocalAxisAdd }

    [Flags]
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }

    public class Tween
    {
        internal object target, id;
        internal float delay, duration, time;
        internal Ease ease;
        internal TweenCallback onUpdate, onComplete;
        internal bool started, killed;
        internal Action begin;
        internal Action<float> apply;

        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
            if (complete) Finish();
        }

        // Advances by dt; returns true once finished (and then kills itself after OnComplete).
        internal bool Step(float dt)
        {
            if (!started)
            {
                time += dt;
                if (time < delay) return false;
                dt = time - delay;
                time = 0;
                started = true;
                begin?.Invoke();
            }
            time += dt;
            bool done = Run();
            onUpdate?.Invoke();
            if (!done || killed) return done;
            killed = true;
            onComplete?.Invoke();
            return true;
        }

        internal virtual bool Run()
        {
            float f = time >= duration ? 1 : time / duration;
            apply?.Invoke(Eval(ease, f));
            return f >= 1;
        }

        internal virtual void Finish()
        {
            if (!started) { started = true; begin?.Invoke(); }
            time = duration;
            Run();
            onComplete?.Invoke();
        }

        static float Eval(Ease e, float f)
        {
            if (f >= 1) return 1;
            switch (e)
            {
                case Ease.Linear: return f;
                case Ease.InExpo: return f <= 0 ? 0 : (float)Math.Pow(2, 10 * (f - 1));
                case Ease.OutExpo: return 1 - (float)Math.Pow(2, -10 * f);
                case Ease.OutBounce:
                    const float k = 7.5625f, w = 2.75f;
                    if (f < 1 / w) return k * f * f;
                    if (f < 2 / w) { f -= 1.5f / w; return k * f * f + .75f; }
                    if (f < 2.5f / w) { f -= 2.25f / w; return k * f * f + .9375f; }
                    f -= 2.625f / w;
                    return k * f * f + .984375f;
                default: return f * (2 - f);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>();
        int at;
        float last;

        public Sequence Append(Tween t)
        {
            DOTween.all.Remove(t);
            items.Add(t);
            return this;
        }

        internal override bool Run()
        {
            float dt = time - last;
            last = time;
            for (; at < items.Count; at++, dt = 0)
                if (!items[at].killed && !items[at].Step(dt)) return false;
            return true;
        }

        internal override void Finish()
        {
            for (; at < items.Count; at++) items[at].Kill(true);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        static Runner runner;

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            float a = 0;
            return Make(null, duration, () => a = getter(), f => setter(a + (endValue - a) * f));
        }

        public static Tweener To(Action<float> setter, float startValue, float endValue, float duration)
        {
            return Make(null, duration, null, f => setter(startValue + (endValue - startValue) * f));
        }

        /// <summary>
        /// This returns nothing and takes no complete flag, while DOTween.Kill(targetOrId,
        /// complete) returns the number of tweens it killed.
        /// </summary>
        public static void Kill(object targetOrId)
        {
            foreach (Tween t in all.ToArray())
                if (Equals(t.id, targetOrId) || Equals(t.target, targetOrId)) t.Kill();
        }

        public static void KillAll(bool complete = false)
        {
            foreach (Tween t in all.ToArray()) t.Kill(complete);
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static Tweener Make(object target, float duration, Action begin, Action<float> apply)
        {
            return Add(new Tweener { target = target, duration = duration, begin = begin, apply = apply });
        }

        // Registers a tween; a zero-length value tween takes its end value at once.
        internal static T Add<T>(T t) where T : Tween
        {
            if (runner == null)
            {
                all.Clear();
                runner = new GameObject("[DOTween]").AddComponent<Runner>();
                UnityEngine.Object.DontDestroyOnLoad(runner.gameObject);
            }
            all.Add(t);
            if (t.duration <= 0 && t.apply != null)
            {
                t.started = true;
                t.begin?.Invoke();
                t.apply(1);
                t.apply = null;
            }
            return t;
        }

        internal static void Tick(float dt)
        {
            foreach (Tween t in all.ToArray())
            {
                if (t.killed) continue;
                if (t.target is UnityEngine.Object o && o == null) { t.killed = true; continue; }
                try { t.Step(dt); }
                catch (Exception e) { t.killed = true; Engine.Report(e); }
            }
            all.RemoveAll(t => t.killed);
        }
    }

    internal sealed class Runner : MonoBehaviour
    {
        void Update()
        {
            DOTween.Tick(Time.deltaTime);
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// ignoreTimeScale is ignored here: the delay counts down in Time.deltaTime through the
        /// runner, so it follows the time scale. DOTween's DelayedCall with ignoreTimeScale true
        /// runs on unscaled time.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new Tween { delay = delay, onComplete = callback });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T Play<T>(this T t) where T : Tween { return t; }
    }
}
