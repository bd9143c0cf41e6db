// Stand-in for DOTween (DG.Tweening): Tween, Tweener, Sequence and DOTween. Tweens advance on the engine
// stand-in's frame clock (EngineLoop.Frame), reach their end value exactly, then fire OnComplete; a Sequence plays
// its parts in order. As in DOTween: a tween plays as soon as it is made, it is killed when it completes (autoKill),
// a killed tween stops without OnComplete, and a tween whose target object was destroyed is killed silently
// (safe mode). Tweens nested in a Sequence play once each.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease { Linear, OutQuad }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360 }
    public enum ScrambleMode { None }

    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool playing = true;
        internal bool killed;
        internal bool complete;
        internal bool started;
        internal bool nested;
        internal UnityEngine.Object target;
        bool hasTarget;
        float position;
        int completedLoops;

        internal Tween(UnityEngine.Object target)
        {
            this.target = target;
            hasTarget = !ReferenceEquals(target, null);
            TweenManager.Add(this);
        }

        /// <summary>Runs once, when the tween first plays (a DOMove takes its start value here).</summary>
        internal virtual void Startup() { }

        /// <summary>Sets the state for a time within one loop, 0..duration.</summary>
        internal abstract void Render(float time);

        internal virtual void Rewind() { }

        internal bool TargetGone { get { return hasTarget && !target; } }

        /// <summary>Advances a tween that is not nested in a Sequence.</summary>
        internal void Advance(float dt)
        {
            if (killed || complete || !playing) return;
            if (TargetGone) { Kill(); return; }
            if (!started) { started = true; Startup(); }
            position += dt;
            while (!killed)
            {
                if (position < duration)
                {
                    Render(loopType == LoopType.Yoyo && completedLoops % 2 == 1 ? duration - position : position);
                    return;
                }
                Render(loopType == LoopType.Yoyo && completedLoops % 2 == 1 ? 0 : duration);
                if (killed) return;
                completedLoops++;
                if (loops >= 0 && completedLoops >= Math.Max(loops, 1))
                {
                    complete = true;
                    if (onComplete != null) onComplete();
                    Kill();
                    return;
                }
                position = duration > 0 ? position - duration : 0;
                if (loopType == LoopType.Restart) Rewind();
                if (duration <= 0) return;
            }
        }

        internal void Kill()
        {
            killed = true;
            TweenManager.Remove(this);
        }

        internal static float Eased(Ease ease, float t)
        {
            return ease == Ease.Linear ? t : -t * (t - 2);
        }
    }

    /// <summary>Drives one value from its start to its end value.</summary>
    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float> apply;   // eased 0..1; 1 must set the end value exactly

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply) : base(target)
        {
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup()
        {
            if (startup != null) startup();
        }

        internal override void Render(float time)
        {
            if (TargetGone) return;
            apply(duration <= 0 || time >= duration ? 1 : Eased(ease, time / duration));
        }
    }

    /// <summary>Plays tweens, intervals and their OnComplete callbacks one after another.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Part
        {
            public float at;
            public Tween tween;
            public bool done;
        }

        readonly List<Part> parts = new List<Part>();

        internal Sequence() : base(null)
        {
            ease = Ease.Linear;
        }

        internal void Add(Tween t)
        {
            TweenManager.Remove(t);
            t.nested = true;
            parts.Add(new Part { at = duration, tween = t });
            duration += t.duration;
        }

        internal void AddInterval(float interval) { duration += interval; }

        internal override void Render(float time)
        {
            for (int i = 0; i < parts.Count; i++)
            {
                Part p = parts[i];
                if (time < p.at || p.done) continue;
                Tween t = p.tween;
                if (!t.started) { t.started = true; t.Startup(); }
                float local = time - p.at;
                t.Render(Math.Min(local, t.duration));
                if (local >= t.duration)
                {
                    p.done = true;
                    if (t.onComplete != null) t.onComplete();
                }
            }
        }

        internal override void Rewind()
        {
            for (int i = parts.Count - 1; i >= 0; i--)
            {
                parts[i].done = false;
                if (parts[i].tween.started) parts[i].tween.Render(0);
            }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new Tweener(null, duration, null, t => setter(t >= 1 ? endValue : startValue + (endValue - startValue) * t));
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0;
            return new Tweener(null, duration, () => start = getter(), t => setter(t >= 1 ? endValue : start + (endValue - start) * t));
        }
    }

    /// <summary>Keeps the playing tweens and advances them on EngineLoop.Frame.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> active = new List<Tween>();

        static TweenManager()
        {
            EngineLoop.Frame += Update;
        }

        internal static void Add(Tween t) { active.Add(t); }
        internal static void Remove(Tween t) { active.Remove(t); }

        static void Update(float dt)
        {
            foreach (Tween t in active.ToArray())
            {
                try { t.Advance(dt); }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e);
                    t.Kill();
                }
            }
        }
    }
}
