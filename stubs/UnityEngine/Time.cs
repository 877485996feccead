// Stand-in for the Unity engine (UnityEngine): Time, advanced by Engine.RunFrame by Engine.FrameTime
// a frame (scaled by timeScale). realtimeSinceStartup is the unscaled frame clock. Nothing is drawn.
namespace UnityEngine
{
    public static class Time
    {
        static float s_time, s_unscaledTime, s_deltaTime, s_unscaledDelta;
        static int s_frameCount;
        internal static float s_fixedTime, s_levelStart;
        internal static bool s_inFixed;
        static float s_timeScale = 1f;
        static float s_fixedDelta = 0.02f;

        public static float time { get { return s_inFixed ? s_fixedTime : s_time; } }
        public static float deltaTime { get { return s_inFixed ? s_fixedDelta : s_deltaTime; } }
        /// <summary>
        /// This stub gives the plain scaled frame delta, where Unity smooths deltaTime over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return s_deltaTime; } }
        public static float unscaledTime { get { return s_unscaledTime; } }
        public static float unscaledDeltaTime { get { return s_unscaledDelta; } }
        public static float realtimeSinceStartup { get { return s_unscaledTime; } }
        public static float fixedTime { get { return s_fixedTime; } }
        public static float timeSinceLevelLoad { get { return s_time - s_levelStart; } }
        public static int frameCount { get { return s_frameCount; } }
        public static int renderedFrameCount { get { return s_frameCount; } }
        public static float maximumDeltaTime { get { return s_maxDelta; } set { s_maxDelta = value; } }
        static float s_maxDelta = 1f / 3f;
        public static int captureFramerate { get; set; }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }
        public static float fixedDeltaTime
        {
            get { return s_fixedDelta; }
            set { s_fixedDelta = value > 0.0001f ? value : 0.0001f; }
        }

        internal static void Advance(float frame)
        {
            s_frameCount++;
            s_unscaledDelta = frame;
            s_unscaledTime += frame;
            // This stub puts no cap on the delta, where Unity caps deltaTime at maximumDeltaTime;
            // here maximumDeltaTime is only stored.
            s_deltaTime = frame * s_timeScale;
            s_time += s_deltaTime;
        }

        internal static void ResetState()
        {
            s_time = s_unscaledTime = s_deltaTime = s_unscaledDelta = s_fixedTime = s_levelStart = 0f;
            s_frameCount = 0;
            s_timeScale = 1f;
            s_fixedDelta = 0.02f;
        }
    }
}
