/*
 * Drives a full-screen NGUI overlay used to fade the screen in and out. Awake scales the overlay
 * to cover the screen in NGUI base-resolution units and hides it. SetFadeMode either plays the
 * overlay's TweenColor forward or backward, or sets its alpha at once. SetFadeMoveOutZone pauses
 * input, fades out, and when the tween finishes acknowledges the zone move through
 * MessageGenerator.
 */
using UnityEngine;

// NGUI 씬 페이드 인/아웃 프리펩 활용
// 사용예)
// 1. 씬에서 다음존으로 이동할때 스크린 Fade Out - SetFadeMoveOutZone(int nextZoneTID)
// 2. 다음 존/씬에서 첫 시작시 Sreen Fade In - FadeMode.FadeIn

public class GUIScreenFadeMode : MonoBehaviour 
{
	private bool 					m_ConnectWidget = false;
	public GameObject 				m_ScreenFadeInOut;
    public FadeMode					m_FadeMode = FadeMode.FadeNone;
	private	int						m_iNextZoneTID = -1;
    public enum FadeMode
    {
		FadeNone = 0,
		FadeIn,			// 한번만 Fade In
		FadeOut,		// 한번만 Fade Out
		In,
		Out,
    };
	
    // Use this for initialization
	void Awake () 
	{
		m_ConnectWidget = ConnectWidget();
		if (m_ConnectWidget)
		{
			// Uses the larger of the two base-to-screen ratios so the overlay covers both axes:
			// base 1280x720 on a 1024x768 screen gives ratios 1.25 and 0.9375, so the overlay is
			// 1280x960.
			Vector2 baseResolution = NGUIMgr.instance.baseResolution;

			float width_rate = baseResolution.x / Screen.width;
			float height_rate = baseResolution.y / Screen.height;

			float rate = (width_rate > height_rate) ? width_rate : height_rate;

			m_ScreenFadeInOut.transform.localScale = new Vector3(Screen.width * rate, Screen.height * rate, 1.0f);

			m_ScreenFadeInOut.SetActiveRecursively(false);
		}
	}

	void Stop()
	{
		TweenColor tween = null;
		tween = m_ScreenFadeInOut.GetComponent<TweenColor>();
        tween.Reset();
		
		m_ScreenFadeInOut.SetActiveRecursively(false);
	}
	
	void PauseInput()
	{
		MessageGenerator.instance.PauseInput();
	}
	
	void ResumeInput()
	{
		MessageGenerator.instance.ResumeInput();
	}
	
	bool ConnectWidget()
	{
		if (m_ScreenFadeInOut == null)
		{
			return false;
		}
		
		return true;
	}

	public void SetFadeMode(FadeMode mode)
	{
		// Does nothing when no overlay is assigned, and m_FadeMode is left unchanged in that case.
		if (false == m_ConnectWidget)
		{
			return;
		}

		TweenColor tween = null;
		UISlicedSprite widget = null;
        m_FadeMode = mode;

        switch (mode)
		{
			case FadeMode.FadeIn:
				m_ScreenFadeInOut.SetActiveRecursively(true);
				tween = m_ScreenFadeInOut.GetComponent<TweenColor>();
                tween.Play(true);
                break;
			case FadeMode.FadeOut:
				m_ScreenFadeInOut.SetActiveRecursively(true);
				tween = m_ScreenFadeInOut.GetComponent<TweenColor>();
                tween.Play(false);
                break;
			case FadeMode.In:
				m_ScreenFadeInOut.SetActiveRecursively(true);
				widget = m_ScreenFadeInOut.GetComponent<UISlicedSprite>();
				// In sets alpha 0 and Out sets alpha 1 immediately, without a tween.
				widget.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
                break;
			case FadeMode.Out:
				m_ScreenFadeInOut.SetActiveRecursively(true);
				widget = m_ScreenFadeInOut.GetComponent<UISlicedSprite>();
				widget.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                break;
            default:
                break;
        }
    }
	
	public void SetFadeMoveOutZone(int nextZoneTID)
	{
		m_iNextZoneTID = nextZoneTID;
        PauseInput();
        // With no overlay or no TweenColor, the zone move is acknowledged at once rather than
        // waiting for a fade.
        TweenColor tween = (m_ConnectWidget && m_ScreenFadeInOut != null) ? m_ScreenFadeInOut.GetComponent<TweenColor>() : null;
        if (tween == null)
        {
            OnFadeMoveOutZone();
        }
        else
        {
            SetFadeMode(FadeMode.FadeOut);
            // The tween calls OnFadeMoveOutZone by name when it finishes, so that method must keep
            // its name; input stays paused until the move completes.
            tween.callWhenFinished = "OnFadeMoveOutZone";
        }
    }
    
    void OnFadeMoveOutZone()
    {
		MessageGenerator.instance.AckMoveOutZone(m_iNextZoneTID);
	}
	
    void Release()
    {
        if (null != m_ScreenFadeInOut)
        {
			m_ScreenFadeInOut = null;
        }
    }
    
    void OnDestroy()
    {
        Release();
    }
    
    void OnApplicationQuit()
    {
        Release();
    }
}
