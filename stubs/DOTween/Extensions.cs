// Stand-in for DOTween's extension methods (DG.Tweening): the tween settings (OnComplete, SetEase, SetLoops,
// Append...), the controls (Play, Pause, Kill) and the shortcuts that tween a Transform or a UI Text.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        /// <summary>Stops the tween; with complete it first jumps to the end and fires OnComplete. A tween already
        /// killed (or completed) is left alone.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed) return;
            if (complete && !t.complete)
            {
                if (!t.started) { t.started = true; t.Startup(); }
                t.Render(t.duration);
                t.complete = true;
                if (t.onComplete != null) t.onComplete();
            }
            t.Kill();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>Moves the world position from where it is when the tween starts.</summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.position,
                t => target.position = t >= 1 ? endValue : Vector3.LerpUnclamped(start, endValue, t));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = target.position.y, t =>
            {
                Vector3 p = target.position;
                p.y = t >= 1 ? endValue : start + (endValue - start) * t;
                target.position = p;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new Tweener(target, duration, () => start = target.localScale,
                t => target.localScale = t >= 1 ? endValue : Vector3.LerpUnclamped(start, endValue, t));
        }

        /// <summary>Turns the world euler angles; Fast takes the shortest way to the end angles.</summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero, end = endValue;
            return new Tweener(target, duration, () =>
            {
                start = target.eulerAngles;
                if (mode == RotateMode.Fast)
                    end = new Vector3(Shortest(start.x, endValue.x), Shortest(start.y, endValue.y), Shortest(start.z, endValue.z));
            }, t => target.eulerAngles = t >= 1 ? endValue : Vector3.LerpUnclamped(start, end, t));
        }

        static float Shortest(float from, float to)
        {
            float d = ((to - from) % 360 + 540) % 360 - 180;
            return from + d;
        }

        /// <summary>Types the text in, one more character at a time.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            endValue = endValue ?? "";
            return new Tweener(target, duration, null,
                t => target.text = t >= 1 ? endValue : endValue.Substring(0, (int)Math.Round(endValue.Length * t)));
        }
    }
}
