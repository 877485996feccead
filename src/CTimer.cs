/*
 * Measures elapsed game time against an interval given to Start; fps holds that interval in
 * seconds, not a rate. ConsumeOnce reports expiry without resetting. ConsumePeriodly restarts from
 * now and records the elapsed time. GetRemainedTime goes negative once the interval has passed.
 */
using UnityEngine;

public class CTimer
{
	private float m_fStartTime;

	private float m_fFPS;

	private float m_fConsumedTime;

	public float startTime
	{
		get
		{
			return m_fStartTime;
		}
		set
		{
			m_fStartTime = value;
		}
	}

	public float fps
	{
		get
		{
			return m_fFPS;
		}
		set
		{
			m_fFPS = value;
		}
	}

	public float consumedTime
	{
		get
		{
			return m_fConsumedTime;
		}
		set
		{
			m_fConsumedTime = value;
		}
	}

	public void Start(float fSecPerFrame)
	{
		startTime = Time.time;
		fps = fSecPerFrame;
	}

	public bool ConsumeOnce()
	{
		if (Time.time - startTime >= fps)
		{
			return true;
		}
		return false;
	}

	public bool ConsumePeriodly()
	{
		float elapsed = Time.time - startTime;
		if (elapsed >= fps)
		{
			startTime = Time.time;
			consumedTime = elapsed;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Example: a 2-second interval started at 10 s returns 0.5 at 11.5 s and -1 at 13 s.
	/// </summary>
	public float GetRemainedTime()
	{
		return fps - (Time.time - startTime);
	}
}
