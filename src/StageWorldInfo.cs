using UnityEngine;



/// <summary>
/// Shows one world on the stage map as conquered, in progress or locked, with the flag, cloud and
/// (for world 6) hidden-island animations.
/// </summary>
public class StageWorldInfo : MonoBehaviour
{
	public int				m_WorldIndex;
	public TweenPosition	m_FlagPosTween;					// 국가그림 + 입장 텍스트 이동 Tween
	public UISprite			m_FlagImg;						// 삼각 국가 그림
	public UISprite			m_EnterTextImg;					// 입장 텍스트
	public UISprite			m_Cloud;						// 구름
	public UISprite			m_Island;						// 히든 스테이지 황혼의 숲
	public UISprite			m_IslandShadow;					// 히든 스테이지 황혼의 숲 그림자
	public UISprite			m_HiddenTitle;					// 히든 스테이지의 타이틀
	public TweenAlpha		m_AlphaCloud;					// 구름 사라지는 Ttween
	public TweenAlpha		m_AlphaIsland;					// 섬 나타나는 Ttween
	public TweenAlpha		m_AlphaIslandShadow;			// 섬 그림자 나타나는 Ttween
	public TweenAlpha		m_AlphaHiddenTitle;				// hidden타이틀 Ttween
	public TweenPosition	m_PosIsland;					// 섬 이동 Tween
	public bool				m_ColudEffectCheck;				// 구름에 대한 타이틀이 나올때 한번만 재생하고 멈추도록 한다
	public bool				m_IslandEffectCheck;			// 섬에 대한 타이틀이 나올때 한번만 재생하고 멈추도록 한다

	
	
	///////////////////////////////////////////////////////////////////////////////
	// 참조를 제거한다.
	private void Destroy()
	{
		m_FlagPosTween	= null;
		m_FlagImg		= null;			// 삼각 국가 그림
		m_EnterTextImg	= null;			// 입장 텍스트
		m_Cloud			= null;			// 구름
		m_Island		= null;			// 히든 스테이지 황혼의 숲
		m_IslandShadow	= null;			// 히든 스테이지 황혼의 숲 그림자
		m_HiddenTitle	= null;			// 히든 스테이지의 타이틀
		m_AlphaCloud  	= null;
		m_AlphaIsland	= null;
		m_AlphaIslandShadow	= null;
		m_AlphaHiddenTitle	= null;
		m_PosIsland	= null;
	}



	///////////////////////////////////////////////////////////////////////////////
	// 현제 상황에 맞춰서 데이타를 셋팅한다.
	public void SetData(int index, WORLDTYPE ThemeState)
	{
		// 데이타 셋
		m_WorldIndex = index;

		
		
		// 초기화
		m_FlagPosTween.Play(false);

		m_FlagImg.enabled				= false;
		m_EnterTextImg.enabled			= false;

		
		
		// 구름 타이틀을 모두 켜준다.(히든의 경우에는 타이틀앞에있는 부모 온젝트를 꺼준다.)
		if (m_Cloud != null)
		{
			m_AlphaCloud.from = 1f;
			m_AlphaCloud.to = 1f;
		}
		// World 6 hides the island's parent object here so it only reappears in the PLAYING
		// branch; every other state leaves it off.
		if (m_WorldIndex == 6)	// 히든 스테이지
		{
			m_Island.gameObject.transform.parent.gameObject.SetActiveRecursively(false);
			m_HiddenTitle.enabled = false;
		}



		switch(ThemeState)
		{
			case WORLDTYPE.CLEAR :
			{
				m_FlagImg.spriteName = "Conquest_Icon";
				m_FlagImg.MakePixelPerfect();
				m_FlagImg.enabled					= true;

				// Equal from and to pin the flag at y -19 with no visible movement, even though
				// the tween was started in reverse above.
				m_FlagPosTween.from = new Vector3(0f, -19f, 0f);
				m_FlagPosTween.to	= new Vector3(0f, -19f, 0f);

				if (m_Cloud != null)
				{
					m_Cloud.enabled = false;
				}
				break;
			}
			case WORLDTYPE.PLAYING :
			{
				m_FlagImg.spriteName = "Stance_Icon";
				m_FlagImg.MakePixelPerfect();


				if (m_WorldIndex == 6)	// 히든 스테이지
				{
					m_Island.gameObject.transform.parent.gameObject.SetActiveRecursively(true);

					m_Island.enabled							= true;
					m_IslandShadow.enabled						= true;
					m_HiddenTitle.enabled						= true;

					// Reset rewinds each tween to its start so the fade-in and move replay from
					// the beginning on every SetData call, not only the first.
					m_AlphaIsland.Reset();
					m_AlphaIslandShadow.Reset();
					m_PosIsland.Reset();
					m_AlphaHiddenTitle.Reset();
					
					m_AlphaIsland.Play(true);
					m_AlphaIslandShadow.Play(true);
					m_PosIsland.Play(true);
					m_AlphaHiddenTitle.Play(true);

					// Only from and to are set for world 6; the flag does not drop here and stays
					// disabled until FlagStart enables it and plays the tween.
					m_FlagPosTween.from = new Vector3(0, 432, 0);
					m_FlagPosTween.to	= new Vector3(0, 0, 0);

					if (m_IslandEffectCheck == true)
					{
			 			m_IslandEffectCheck = false;
					}
				}
				else
				{
					// The flag falls from 432 units above to rest at 0, bouncing on arrival.
					m_FlagPosTween.method = UITweener.Method.BounceIn;
					m_FlagPosTween.from = new Vector3(0f, 432f, 0f);
					m_FlagPosTween.to	= new Vector3(0f, 0f, 0f);

					m_FlagPosTween.Play(true);

					m_FlagImg.enabled					= true;
					m_EnterTextImg.enabled				= true;
				}


				
				// 구름에 대한 타이틀이 나올때 1회만 재생히고 그이후로는 타이틀만 나오도록 해준다.
				if (m_Cloud != null)
				{
					// The cloud stays off unless m_ColudEffectCheck is set; the flag is then
					// cleared so the 1-to-0 fade plays once and later calls just hide it.
					m_Cloud.enabled = false;
					if (m_ColudEffectCheck == true)
					{
						m_Cloud.enabled = true;
						m_AlphaCloud.from = 1f;
						m_AlphaCloud.to = 0f;
						m_AlphaCloud.Reset();
						m_AlphaCloud.Play(true);
						m_ColudEffectCheck = false;
					}
				}
				break;
			}

			// Locked worlds keep the cloud visible and hide both flag sprites.
			case WORLDTYPE.NONE :
			{
				if (m_Cloud != null)
				{
					m_Cloud.enabled = true;
				}

				m_FlagImg.enabled					= false;
				m_EnterTextImg.enabled				= false;

				break;
			}
		}
	}



	///////////////////////////////////////////////////////////////////////////////
	// Flag를 내려준다.
	void FlagStart()
	{
		m_FlagImg.enabled					= true;
		m_EnterTextImg.enabled				= true;

		m_FlagPosTween.method = UITweener.Method.BounceIn;
		m_FlagPosTween.Play(true);
	}
}
