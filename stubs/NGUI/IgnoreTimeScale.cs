// Replacement for NGUI: IgnoreTimeScale, a base for components that advance by real time, so
// they keep moving while Time.timeScale is 0 (a paused game).
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mRealTime = 0f;
	bool mTimeStarted = false;

	/// <summary>Enabling restarts the clock, so the time spent disabled is not counted.</summary>
	protected virtual void OnEnable()
	{
		mTimeStarted = true;
		mRealTime = Time.realtimeSinceStartup;
	}

	/// <summary>Real seconds passed since the previous call (0 on the first one).</summary>
	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		float delta = mTimeStarted ? Mathf.Max(0f, now - mRealTime) : 0f;
		mTimeStarted = true;
		mRealTime = now;
		return delta;
	}
}
