// Stand-in for the Unity engine's player loop: the frame clock (Time), coroutines (Coroutine, WaitForSeconds) and
// EngineLoop, a stand-in-only class through which the host ticks frames, as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Stand-in only: the frame clock. One Tick is one frame.</summary>
    public static class EngineLoop
    {
        static double clock;

        /// <summary>Raised at the end of each frame with its delta time; the DOTween and Spine stand-ins advance on it.</summary>
        public static event Action<float> Frame;

        /// <summary>Runs one frame: sets Time, calls Start (first frame only) and Update on enabled behaviours of active
        /// objects, resumes due coroutines, then raises Frame. Work added while it runs waits for the next frame.</summary>
        public static void Tick(float deltaTime)
        {
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            Time.unscaledDeltaTime = deltaTime;
            Time.time = (float)clock;
            Time.frameCount++;

            MonoBehaviour[] behaviours = Messages.live.ToArray();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.destroyed || !mb.onEnabled || mb.started) continue;
                mb.started = true;
                Messages.Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.destroyed && mb.onEnabled && mb.started) Messages.Send(mb, "Update");

            foreach (Coroutine co in Coroutine.running.ToArray())
                if (co.Due(clock)) co.Step();

            Action<float> frame = Frame;
            if (frame != null) frame(deltaTime);
        }

        internal static double Now { get { return clock; } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }

    /// <summary>Waits the given seconds of frame-clock time; 0 waits for the next frame.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine. It yields null (next frame), WaitForSeconds, another Coroutine or a nested
    /// IEnumerator (started at once; this one waits until it ends).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();

        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal bool done;
        int lastFrame;
        double resumeAt;
        Coroutine waitingFor;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        internal bool Due(double now)
        {
            if (done || lastFrame == Time.frameCount) return false;
            if (waitingFor != null) return waitingFor.done;
            return now >= resumeAt;
        }

        internal void Step()
        {
            lastFrame = Time.frameCount;
            waitingFor = null;
            resumeAt = 0;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || done)
            {
                Stop();
                return;
            }
            object y = routine.Current;
            if (y is WaitForSeconds) resumeAt = EngineLoop.Now + ((WaitForSeconds)y).seconds;
            else if (y is Coroutine) waitingFor = (Coroutine)y;
            else if (y is IEnumerator)
            {
                waitingFor = owner.StartCoroutine((IEnumerator)y);
                if (waitingFor == null) Stop();
            }
        }

        internal void Stop()
        {
            done = true;
            running.Remove(this);
        }
    }
}
