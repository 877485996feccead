/*
 * Fades an AudioSource volume linearly from one value to another, finding the source on this
 * object or its children and disabling itself with an error when there is none.
 */
using UnityEngine;

/// <summary>
/// Tween the volume of the attached audio source.
/// </summary>

[AddComponentMenu("NGUI/Tween/Volume")]
public class TweenVolume : UITweener
{
    public float from = 0f;
    public float to = 1f;

    AudioSource mSource;

    public AudioSource audioSource
    {
        get
        {
            if (mSource == null)
            {
                mSource = audio;

                if (mSource == null)
                {
                    mSource = GetComponentInChildren<AudioSource>();

                    if (mSource == null)
                    {
                        Debug.LogError("TweenVolume needs an AudioSource to work with", this);
                        enabled = false;
                    }
                }
            }
            return mSource;
        }
    }

    public float volume { get { return audioSource.volume; } set { audioSource.volume = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // Linear blend: from 0 to 1 at factor 0.25 gives 0.25.
        volume = from * (1f - factor) + to * factor;
        // The source is switched off at or below 0.01 volume and back on above it, so a fade to
        // zero ends disabled.
        mSource.enabled = mSource.volume > 0.01f;
    }

    /// <summary>
    /// Start the tweening process.
    /// </summary>

    static public TweenVolume Begin(GameObject go, float duration, float targetVolume)
    {
        TweenVolume comp = UITweener.Begin<TweenVolume>(go, duration);
        // Starts from the current volume.
        comp.from = comp.volume;
        comp.to = targetVolume;
        return comp;
    }
}
