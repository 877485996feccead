/*
 * Turns the transform's local rotation between two Euler angle sets as the tween factor runs,
 * caching the transform on first use.
 */
using UnityEngine;

/// <summary>
/// Tween the object's local rotation.
/// </summary>

[AddComponentMenu("NGUI/Tween/Rotation")]
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public Quaternion rotation
    {
        get { return cachedTransform.localRotation; }
        set { cachedTransform.localRotation = value; }
    }

    /// <summary>
    /// Slerp takes the shorter arc, so from 0 to 270 degrees on Y it passes through 315 at factor
    /// 0.5 rather than 135.
    /// </summary>
    protected override void OnUpdate(float factor, bool isFinished) { cachedTransform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor); }

    /// <summary>
    /// Start the tweening operation.
    /// </summary>

    static public TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation comp = UITweener.Begin<TweenRotation>(go, duration);
        // Starts from the current local rotation.
        comp.from = comp.rotation.eulerAngles;
        comp.to = rot.eulerAngles;
        return comp;
    }
}
