// Stand-in for Spine's Unity runtime (namespace Spine.Unity): SkeletonGraphic, the UI component that plays a
// skeleton, and SkeletonDataAsset, the skeleton asset (blank here: there is no art). A SkeletonGraphic gets its
// AnimationState from Initialize (or Awake, when it has an asset) and advances it on the engine stand-in's frame
// clock (EngineLoop.Frame) while it is active and enabled, as a SkeletonGraphic advances in its Update.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject { }

    public class SkeletonGraphic : MaskableGraphic
    {
        static readonly List<SkeletonGraphic> playing = new List<SkeletonGraphic>();

        static SkeletonGraphic()
        {
            EngineLoop.Frame += Advance;
        }

        public SkeletonDataAsset skeletonDataAsset;
        public string startingAnimation;
        public bool startingLoop;

        /// <summary>Null until Initialize has run with a skeletonDataAsset.</summary>
        public Spine.AnimationState AnimationState { get; private set; }

        public bool IsValid { get { return AnimationState != null; } }

        void Awake()
        {
            if (skeletonDataAsset) Initialize(false);
        }

        /// <summary>Makes a fresh AnimationState and starts startingAnimation on track 0.</summary>
        public void Initialize(bool overwrite)
        {
            if (IsValid && !overwrite) return;
            if (!skeletonDataAsset) return;
            AnimationState = new Spine.AnimationState();
            if (!string.IsNullOrEmpty(startingAnimation)) AnimationState.SetAnimation(0, startingAnimation, startingLoop);
            if (!playing.Contains(this)) playing.Add(this);
        }

        static void Advance(float deltaTime)
        {
            playing.RemoveAll(s => !s);
            foreach (SkeletonGraphic s in playing.ToArray())
            {
                if (!s || !s.isActiveAndEnabled) continue;
                try { s.AnimationState.Update(deltaTime); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
