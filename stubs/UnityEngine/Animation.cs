// Stand-in for the Unity engine (UnityEngine): legacy Animation, its states and clips, and
// AnimationCurve (real curve evaluation). Nothing is animated or drawn: a state counts as playing
// from Play until Stop or, when it does not loop, until its clip's length has passed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend = 0, Additive = 1 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference exists) { return exists != null; }
    }

    public struct Keyframe
    {
        public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; tangentMode = 0;
        }
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public int tangentMode { get; set; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> m_keys = new List<Keyframe>();

        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public Keyframe[] keys
        {
            get { return m_keys.ToArray(); }
            set { m_keys = new List<Keyframe>(value ?? new Keyframe[0]); m_keys.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public int length { get { return m_keys.Count; } }
        public Keyframe this[int index] { get { return m_keys[index]; } }

        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < m_keys.Count && m_keys[i].time < key.time) i++;
            if (i < m_keys.Count && m_keys[i].time == key.time) return -1;
            m_keys.Insert(i, key);
            return i;
        }
        public int MoveKey(int index, Keyframe key)
        {
            m_keys.RemoveAt(index);
            return AddKey(key);
        }
        public void RemoveKey(int index) { m_keys.RemoveAt(index); }
        /// <summary>
        /// Empty here, so the key's tangents stay as they are; Unity recomputes the in and out
        /// tangents of the key at index to smooth the curve through it.
        /// </summary>
        public void SmoothTangents(int index, float weight) { }

        /// <summary>The curve's value at time: cubic Hermite between keys, wrapping outside them.</summary>
        public float Evaluate(float time)
        {
            int n = m_keys.Count;
            if (n == 0) return 0f;
            if (n == 1) return m_keys[0].value;
            float t0 = m_keys[0].time, t1 = m_keys[n - 1].time, span = t1 - t0;
            if (span > 0f)
            {
                WrapMode wrap = time < t0 ? preWrapMode : time > t1 ? postWrapMode : WrapMode.Clamp;
                if (wrap == WrapMode.Loop) time = t0 + Mathf.Repeat(time - t0, span);
                else if (wrap == WrapMode.PingPong) time = t0 + Mathf.PingPong(time - t0, span);
            }
            if (time <= t0) return m_keys[0].value;
            if (time >= t1) return m_keys[n - 1].value;
            int i = 1;
            while (m_keys[i].time < time) i++;
            Keyframe a = m_keys[i - 1], b = m_keys[i];
            float dt = b.time - a.time;
            if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
            float t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
            return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float s = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, s), new Keyframe(timeEnd, valueEnd, s, 0f));
        }
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
        }
    }

    public sealed class AnimationEvent
    {
        public AnimationEvent() { stringParameter = ""; functionName = ""; }
        public string stringParameter { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public string functionName { get; set; }
        public float time { get; set; }
        public SendMessageOptions messageOptions { get; set; }
        public AnimationState animationState { get; internal set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public AnimationClip() { frameRate = 60f; }

        public float length { get; set; }
        public float frameRate { get; set; }
        public WrapMode wrapMode { get; set; }
        public Bounds localBounds { get; set; }
        public AnimationEvent[] events
        {
            get { return m_events.ToArray(); }
            set { m_events.Clear(); if (value != null) m_events.AddRange(value); }
        }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
        /// <summary>
        /// Only stretches length to the time of the curve's last key; the curve itself is neither
        /// kept nor applied, whereas Unity stores it to animate the named property.
        /// </summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (curve != null && curve.length > 0) length = Mathf.Max(length, curve[curve.length - 1].time);
        }
        /// <summary>
        /// Only resets length to zero, since no curves are stored here.
        /// </summary>
        public void ClearCurves() { length = 0f; }
        public void EnsureQuaternionContinuity() { }
        /// <summary>
        /// Empty: no property is set, unlike Unity, which poses the GameObject as the clip stands
        /// at that time.
        /// </summary>
        public void SampleAnimation(GameObject go, float time) { }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal Animation m_owner;
        internal bool m_enabled;
        internal float m_start;
        float m_pausedTime;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            m_owner = owner; this.clip = clip; this.name = name; speed = 1f; weight = 0f;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public int layer { get; set; }
        public float weight { get; set; }
        public float speed { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public bool enabled
        {
            get { return m_enabled; }
            set { if (value && !m_enabled) m_start = Time.time - m_pausedTime; m_enabled = value; }
        }
        public float time
        {
            get { return m_enabled ? (Time.time - m_start) * speed : m_pausedTime; }
            set { m_start = Time.time - (speed != 0f ? value / speed : 0f); m_pausedTime = value; }
        }
        public float normalizedTime
        {
            get { return length > 0f ? time / length : 1f; }
            set { time = value * length; }
        }
        public float normalizedSpeed
        {
            get { return length > 0f ? speed / length : 0f; }
            set { speed = value * length; }
        }

        internal WrapMode Wrap
        {
            get
            {
                if (wrapMode != WrapMode.Default) return wrapMode;
                if (clip != null && clip.wrapMode != WrapMode.Default) return clip.wrapMode;
                return m_owner != null ? m_owner.wrapMode : WrapMode.Default;
            }
        }
        internal bool Playing
        {
            get
            {
                if (!m_enabled) return false;
                WrapMode w = Wrap;
                if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
                float t = time;
                return speed >= 0f ? t < length : t > 0f;
            }
        }
        internal void Start() { m_pausedTime = 0f; m_start = Time.time; m_enabled = true; weight = 1f; }

        /// <summary>
        /// Mixing transforms are ignored here; in Unity they limit the state to that transform's
        /// hierarchy.
        /// </summary>
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        AnimationClip m_clip;

        public Animation() { playAutomatically = true; }

        public AnimationClip clip
        {
            get { return m_clip; }
            set { m_clip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); }
        }
        public bool playAutomatically { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public bool animateOnlyIfVisible { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }

        public AnimationState this[string name]
        {
            get { return m_states.Find(s => s.name == name); }
        }

        public bool isPlaying { get { return m_states.Exists(s => s.Playing); } }
        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.Playing;
        }

        public bool Play() { return Play(PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { return m_clip != null && Play(m_clip.name, mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in m_states)
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.m_enabled = false; o.weight = 0f; }
            s.Start();
            return true;
        }
        /// <summary>
        /// Plays the animation at once and ignores fadeLength; Unity fades it in and the others out
        /// over that time.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public void Blend(string animation) { Blend(animation, 1f, 0.3f); }
        public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
        /// <summary>
        /// The weight jumps to targetWeight at once here; Unity moves it there over fadeLength
        /// seconds.
        /// </summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            AnimationState s = this[animation];
            if (s == null) return;
            if (!s.m_enabled) s.Start();
            s.weight = targetWeight;
        }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        /// <summary>
        /// Plays at once rather than waiting for the other animations to finish, and returns the
        /// named state itself; Unity queues the animation to start after them.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
        {
            Play(animation, mode);
            return this[animation];
        }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }

        public void Stop() { foreach (AnimationState s in m_states) { s.m_enabled = false; s.time = 0f; } }
        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) { s.m_enabled = false; s.time = 0f; }
        }
        public void Rewind() { foreach (AnimationState s in m_states) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        /// <summary>
        /// Empty: nothing is sampled, whereas Unity applies the current state of every animation to
        /// the object.
        /// </summary>
        public void Sample() { }
        public void SyncLayer(int layer) { }

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) return;
            AnimationState old = this[newName];
            if (old != null) m_states.Remove(old);
            m_states.Add(new AnimationState(this, clip, newName));
        }
        /// <summary>
        /// The frame range is ignored and the whole clip is added; Unity makes a clip of only those
        /// frames.
        /// </summary>
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }
        public void RemoveClip(AnimationClip clip) { m_states.RemoveAll(s => s.clip == clip); }
        public void RemoveClip(string clipName) { m_states.RemoveAll(s => s.name == clipName); }
        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }
        public int GetClipCount() { return m_states.Count; }

        public IEnumerator GetEnumerator() { return m_states.ToArray().GetEnumerator(); }
    }
}
