/*
 * OnGUI draws BackTaxture over the whole screen on every GUI pass, with AlphaFade as its alpha.
 * StartFadeIn or StartFadeOut records the start time and mode, and Update recomputes AlphaFade
 * each frame until the fade time has passed.
 */
using UnityEngine;

//////////////////////////////////////////////////////////////////
public class ScreenFadeProcess : MonoBehaviour
{
	public enum eScreenFadeProcessType
	{
		eScreenFadeProcessType_None,
		eScreenFadeProcessType_FadeIn,
		eScreenFadeProcessType_FadeOut,
	}

	public Texture  BackTaxture; 
	/// <summary>
	/// Starts at 0, so the texture is drawn fully transparent until a fade runs.
	/// </summary>
	float AlphaFade = 0.0f;
	float FadeInTime = 1.0f;
	float FadeOutTime = 1.0f;

	float StartTime = 0.0f;
	bool isActiveFadeProcess = false;

	eScreenFadeProcessType FadeType = eScreenFadeProcessType.eScreenFadeProcessType_None;

	void Start() 
	{
	}

	public void StartFadeIn()
	{
		isActiveFadeProcess = true;
		StartTime  = Time.time;
		FadeType = eScreenFadeProcessType.eScreenFadeProcessType_FadeIn;
	}

	void StartFadeOut()
	{
		isActiveFadeProcess = true;
		StartTime = Time.time;
		FadeType = eScreenFadeProcessType.eScreenFadeProcessType_FadeOut;
	}

	void Update () 
	{
		if( isActiveFadeProcess )
		{
			if( FadeType == eScreenFadeProcessType.eScreenFadeProcessType_FadeIn )
			{
				// A zero duration ends the fade at once and leaves AlphaFade as it was.
				if( FadeInTime == 0.0f )
				{
					isActiveFadeProcess = false;
					return;
				}

				float ElapsedTime = Time.time -  StartTime; 

				if( ElapsedTime < FadeInTime )
				{
					// 알파값 조절전 을 가상 백퍼센트로 본다.
					AlphaFade = 1.0f ;
				}
				else 
				{
					// 완료
					AlphaFade = 1.0f ;
					isActiveFadeProcess = false;
				}
			}
			else if( FadeType == eScreenFadeProcessType.eScreenFadeProcessType_FadeOut )
			{
				if( FadeOutTime == 0.0f )
				{
					isActiveFadeProcess = false;
					return;
				}

				float ElapsedTime = Time.time -  StartTime; 

				if( ElapsedTime < FadeOutTime )
				{
					// Falls linearly from 1 toward 0. With both times at 1, 0.25 seconds in gives
					// 0.75, and reaching the time sets exactly 0.
					AlphaFade = 1.0f -  ElapsedTime / FadeInTime ;
				}
				else
				{
					//완료
					AlphaFade = 0.0f ;
					isActiveFadeProcess = false;
				}
			}
		}
	}

	void OnGUI()
	{
		// 설정한 값을 alfaFade 값으로 조정 
		Color currentcolor = GUI.color;
		currentcolor.a = AlphaFade;
		GUI.color = currentcolor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BackTaxture);
	}
}
