// Stand-in for the Spine runtime's AnimationState (namespace Spine): tracks of queued TrackEntry entries. There is
// no animation data here, so every animation lasts Animation.DefaultDuration (1 s). As in Spine, an entry added with
// delay <= 0 starts when the one before it ends (a looping one at the end of its current loop), an entry fires
// Complete each time it reaches its end (every loop when looping), and events are fired after the update.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public const float DefaultDuration = 1f;

        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; private set; }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal float trackLast;

        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }

        public event AnimationState.TrackEntryDelegate Complete;

        internal void OnComplete()
        {
            AnimationState.TrackEntryDelegate complete = Complete;
            if (complete != null) complete(this);
        }

        public override string ToString() { return Animation.Name; }
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Plays the animation now, dropping whatever was queued on the track.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = NewEntry(trackIndex, animationName, loop, 0);
            while (tracks.Count <= trackIndex) tracks.Add(null);
            tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>Queues the animation after the track's last entry; delay <= 0 means when that entry ends.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.next != null) last = last.next;
            TrackEntry entry = NewEntry(trackIndex, animationName, loop, delay);
            last.next = entry;
            if (delay <= 0)
            {
                float duration = last.Animation.Duration;
                if (last.Loop) delay += duration * (1 + (int)(last.TrackTime / duration));
                else delay += Math.Max(duration, last.TrackTime);
            }
            entry.Delay = delay;
            return entry;
        }

        static TrackEntry NewEntry(int trackIndex, string animationName, bool loop, float delay)
        {
            return new TrackEntry
            {
                Animation = new Animation(animationName, Animation.DefaultDuration),
                TrackIndex = trackIndex,
                Loop = loop,
                Delay = delay,
            };
        }

        /// <summary>Advances every track, moves on to queued entries that are due, then fires the Complete events.</summary>
        public void Update(float delta)
        {
            var completed = new List<TrackEntry>();
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                float time = delta;
                while (entry != null)
                {
                    entry.trackLast = entry.TrackTime;
                    entry.TrackTime += time;
                    float d = entry.Animation.Duration;
                    bool done = entry.Loop
                        ? (int)(entry.TrackTime / d) > (int)(entry.trackLast / d)
                        : entry.trackLast < d && entry.TrackTime >= d;
                    if (done) completed.Add(entry);
                    TrackEntry next = entry.next;
                    if (next == null || entry.TrackTime < next.Delay) break;
                    time = entry.TrackTime - next.Delay;
                    tracks[i] = entry = next;
                }
            }
            foreach (TrackEntry entry in completed) entry.OnComplete();
        }
    }
}
