// Stand-in for the Unity engine (UnityEngine): audio. Nothing is played: an AudioSource holds its
// settings and counts as playing from Play until Stop or until its clip's length has passed.
namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21 }

    public sealed class AudioClip : Object
    {
        float[] m_data = new float[0];
        internal AudioClip() { }

        public float length { get { return frequency > 0 && channels > 0 ? (float)samples / frequency : 0f; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public bool isReadyToPlay { get { return true; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            for (int i = 0; i < data.Length && offsetSamples * channels + i < m_data.Length; i++) data[i] = m_data[offsetSamples * channels + i];
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            for (int i = 0; i < data.Length && offsetSamples * channels + i < m_data.Length; i++) m_data[offsetSamples * channels + i] = data[i];
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_playing, m_paused;
        float m_start;

        public AudioSource()
        {
            volume = 1f; pitch = 1f; playOnAwake = true; priority = 128; minDistance = 1f; maxDistance = 500f;
            panLevel = 1f; dopplerLevel = 1f;
        }

        public AudioClip clip { get; set; }
        public float volume { get; set; }
        public float pitch { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool bypassEffects { get; set; }
        public int priority { get; set; }
        public float minDistance { get; set; }
        public float maxDistance { get; set; }
        public float panLevel { get; set; }
        public float pan { get; set; }
        public float spread { get; set; }
        public float dopplerLevel { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }

        float Length { get { return clip != null ? clip.length / Mathf.Max(0.01f, Mathf.Abs(pitch)) : 0f; } }

        public bool isPlaying { get { return m_playing && !m_paused && (loop && clip != null || Time.time - m_start < Length); } }
        public float time
        {
            get { return m_playing && clip != null && clip.length > 0f ? Mathf.Repeat(Time.time - m_start, clip.length) : 0f; }
            set { m_start = Time.time - value; }
        }
        /// <summary>
        /// Setting timeSamples does nothing here, whereas in Unity it moves the playback position.
        /// </summary>
        public int timeSamples { get { return clip != null ? (int)(time * clip.frequency) : 0; } set { } }

        public void Play() { m_playing = true; m_paused = false; m_start = Time.time; }
        /// <summary>
        /// The delay is ignored and playback starts at once, whereas Unity holds the start back by
        /// that many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); m_start += delay; }
        /// <summary>
        /// The scheduled time is ignored and playback starts at once, unlike Unity.
        /// </summary>
        public void PlayScheduled(double time) { Play(); }
        public void Stop() { m_playing = false; m_paused = false; }
        public void Pause() { if (m_playing) m_paused = true; }
        /// <summary>
        /// Empty here, so no sound plays and isPlaying is not changed, whereas Unity plays the clip
        /// once on top of the current sound.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        static float s_volume = 1f;
        public static float volume { get { return s_volume; } set { s_volume = value; } }
        public static bool pause { get; set; }
    }
}
