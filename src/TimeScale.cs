/*
 * Slows game time for a set period. After a delay, Run sets Time.timeScale to the wanted value and
 * scales the physics step to match. After the play time, TimeScaleOut restores normal speed and
 * destroys the object. The settings come either from inspector fields that Start copies, or from a
 * TimeScaleInfo passed to RunTimeScale.
 */
using UnityEngine;

public class TimeScaleInfo
{
	public float m_Delay;
	public float m_WantTimeScale = 0.1f;
	public float m_PlayTime = 1.0f;
	public bool m_AutoDestruct = true;
}

public class TimeScale : MonoBehaviour
{
	public bool DebugMessage = false;

	// 설정값 
// ====================================================
	public float m_Delay;
	private float m_PreFixedDeltaTime;

	
	public float m_WantTimeScale = 0.1f;
	public float m_PlayTime = 1.0f;	
	public bool m_AutoDestruct = true;
// ====================================================	
private TimeScaleInfo m_TimeScaleInfo = new TimeScaleInfo();
	
	// 초기화 
	void Start () 
	{
		if ( DebugMessage )
		{
			Debug.Log ("[Start] TimeScale ");
		}
	
		// 오류 체크 
		if ( m_Delay < 0.0f )
		{
			Debug.LogError("[Start] Delay time must set positive value ");
			return;
		}
		
		if ( m_WantTimeScale < 0.0f )
		{
			Debug.LogError("[Start] m_WantTimeScale must set positive value ");
			return;
		}
		
		if ( m_PlayTime < 0.0f )
		{
			Debug.LogError("[Start] m_PlayTime must set positive value ");
			return;
		}
	
		// Run and TimeScaleOut read only this settings object, which RunTimeScale can also
		// replace.
		m_TimeScaleInfo.m_Delay = m_Delay;
		m_TimeScaleInfo.m_WantTimeScale = m_WantTimeScale;
		m_TimeScaleInfo.m_PlayTime = m_PlayTime;
		m_TimeScaleInfo.m_AutoDestruct = m_AutoDestruct;
		
		// delay 체크 
		if( m_TimeScaleInfo.m_Delay >= 0.0f )
		{
			Invoke("Run", m_Delay);	
		}
		
		if ( m_TimeScaleInfo.m_AutoDestruct )
		{
			// PlayTime is counted from Start, not from when Run fires.
			Invoke("TimeScaleOut", m_TimeScaleInfo.m_PlayTime);
		}
		
		if ( DebugMessage )
		{
			Debug.Log ("]Start[ TimeScale ");
		}
	}
	
	void OnDestory()
	{
		m_TimeScaleInfo = null;
	}
	// 타임 스케일 복구 
	void TimeScaleOut ()
	{
		Debug.Log( m_PreFixedDeltaTime );
		Time.timeScale = 1.0f;
		// Time.timeScale is 1 here, so the physics step returns to 0.02 seconds.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
		
		m_TimeScaleInfo = null;
		Destroy ( gameObject );
	}
	
	public void RunTimeScale( TimeScaleInfo info )
	{
		// The caller's object is kept by reference, so Run sees any later changes made to it.
		m_TimeScaleInfo = info;
		
		// delay 체크 
		if( m_TimeScaleInfo.m_Delay >= 0.0f )
		{
			Invoke("Run", m_TimeScaleInfo.m_Delay);	
		}
		
		if ( m_TimeScaleInfo.m_AutoDestruct )
		{
			Invoke("TimeScaleOut", m_TimeScaleInfo.m_PlayTime);
		}	
	}
	private void Run ()
	{
		Time.timeScale = m_TimeScaleInfo.m_WantTimeScale;
		
		m_PreFixedDeltaTime = Time.fixedDeltaTime;
		
		// Scaling the step keeps physics steps per real second constant: a timeScale of 0.1 gives
		// a step of 0.002.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
}
