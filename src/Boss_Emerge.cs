/*
 * Plays a boss entrance banner: bars slide in, then the boss image, then the name. Open starts the
 * run and a sound. Each *Finished handler branches on bisPlay. While it is false, the handler
 * starts the next entry step, ending in RefreshBoss's 0.6-second hold. Once RefreshBoss sets it
 * true, the handlers play exit steps instead: the image slides out, the bars retract, and
 * BaseFinished hides everything and clears the flag.
 */
using UnityEngine;
using System.Collections;

public class Boss_Emerge : MonoBehaviour
{
	public	UISprite	m_Boss;
	public	UISprite	m_BossNameLabel;
	public	UISprite	m_BaseUP;
	public	UISprite	m_BaseDown;
	public	TweenPosition	m_BossUpBase;
	public	TweenPosition	m_BossDownBase;

	public	TweenPosition	m_BossImage;
	public	TweenScale	m_BossName;

	/// <summary>
	/// False during the entry steps and true during the exit steps. Only RefreshBoss sets it, and
	/// BaseTween and BaseFinished's exit branch clear it.
	/// </summary>
	private bool bisPlay;

	void OnDestroy()
	{
		m_Boss = null;
		m_BossNameLabel = null;
		m_BaseUP = null;
		m_BaseDown = null;
		m_BossUpBase = null;
		m_BossDownBase = null;
		m_BossImage = null;
		m_BossName = null;
	}

	void Awake()
	{
		// Every animated part starts inactive, so nothing shows before Open.
		if (m_BossImage != null)
			m_BossImage.gameObject.SetActiveRecursively(false);
		if (m_BossName != null)
			m_BossName.gameObject.SetActiveRecursively(false);
		if (m_BossUpBase != null)
			m_BossUpBase.gameObject.SetActiveRecursively(false);
		if (m_BossDownBase != null)
			m_BossDownBase.gameObject.SetActiveRecursively(false);
	}

	void Start ()
	{
	}

	public	void	Open()
	{
		BaseTween();

		Sound_BaseData SoundData = Sound_BaseDataManager.instance.FindSoundData(1136);
		GameObject tmpOwnerObj = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData().m_LinkedEffectList;
		if (SoundData != null && SoundMgr.instance.IsPlay2D(SoundData.PlaySoundName) == false)
		{
			EffectProcessManager.instance.PlaySound(SoundData.int_SoundTID, 0.0f, tmpOwnerObj, false, 0.0f);
		}
	}

	private void BaseTween()
	{
		// Only m_BossUpBase is null-checked, so m_BossDownBase must be assigned whenever
		// m_BossUpBase is.
		if (m_BossUpBase != null)
		{
			bisPlay = false;

			ObjectMgr.instance.HideBossTrigger();
			m_BossUpBase.gameObject.SetActiveRecursively(true);
			m_BossDownBase.gameObject.SetActiveRecursively(true);

			m_BossUpBase.Reset();
			m_BossDownBase.Reset();

			// The bars slide from y 350 and -350 to 204 and -193. Their duration is whatever was
			// last set, so after one full run it stays 0.08 seconds.
			m_BossUpBase.from	= new Vector3(0f,  350f ,0f);
			m_BossUpBase.to		= new Vector3(0f,  204f ,0f);

			m_BossDownBase.from	= new Vector3(0f,  -350f ,0f);
			m_BossDownBase.to	= new Vector3(0f,  -193f ,0f);

			m_BossUpBase.Play(true);
			m_BossDownBase.Play(true);
		}
	}

	private void BaseFinished()
	{
		if (bisPlay == false)
		{
			StartCoroutine(DelayBossImage());
		}
		else
		{
			m_BossUpBase.gameObject.SetActiveRecursively(false);
			m_BossDownBase.gameObject.SetActiveRecursively(false);
			m_BossImage.gameObject.SetActiveRecursively(false);
			m_BossName.gameObject.SetActiveRecursively(false);
			bisPlay = false;
		}
	}

	IEnumerator DelayBossImage()
	{
		if (m_BossImage != null)
		{
			// Each entry step waits 0.05 seconds before its tween starts.
			yield return new WaitForSeconds(0.05f);

			m_BossImage.gameObject.SetActiveRecursively(true);

			// BounceIn is set again here because the exit step in BossNameFinished switches the
			// method to Linear.
			m_BossImage.method		= UITweener.Method.BounceIn;
			m_BossImage.Reset();
			
			m_BossImage.from	= new Vector3(513,  -543f , -10f);
			m_BossImage.to		= new Vector3(155, 0f , -10f);

			m_BossImage.Play(true);
		}
	}

	private void BossImageFinished()
	{
		if (bisPlay == false)
		{
			StartCoroutine(DelayBossname());
		}
		else
		{
			m_BossUpBase.Reset();
			m_BossDownBase.Reset();

			m_BossUpBase.from	= new Vector3(0f,  204f ,0f);
			m_BossUpBase.to		= new Vector3(0f,  350f ,0f);

			m_BossDownBase.from	= new Vector3(0f,  -193f ,0f);
			m_BossDownBase.to	= new Vector3(0f,  -350f ,0f);

			m_BossUpBase.duration		= 0.08f;
			m_BossDownBase.duration		= 0.08f;

			m_BossUpBase.Play(true);
			m_BossDownBase.Play(true);
		}
	}

	IEnumerator DelayBossname()
	{
		if (m_BossName != null)
		{
			yield return new WaitForSeconds(0.05f);
			m_BossNameLabel.gameObject.SetActiveRecursively(true);
			m_BossName.Reset();

			m_BossName.from	= new Vector3(518,  249f , 0f);
			m_BossName.to	= new Vector3(324, 156f , 0f);

			m_BossName.Play(true);
		}
	}

	private void BossNameFinished()
	{
		if (bisPlay == false)
		{
			StartCoroutine(RefreshBoss());
		}
		else
		{
			m_BossImage.Reset();

			m_BossImage.from	= new Vector3(155, 0f , -10f);
			m_BossImage.to		= new Vector3(513,  -543f , -10f);
			
			m_BossImage.method		= UITweener.Method.Linear;
			m_BossImage.duration	= 0.08f;
			
			m_BossImage.Play(true);

		
		}
	
	}

	IEnumerator RefreshBoss()
	{
		// Holds the full banner for 0.6 seconds, then switches to the exit phase and shrinks the
		// name from (324, 156) to zero in 0.08 seconds.
		yield return new WaitForSeconds(0.6f);
		bisPlay = true;
		m_BossName.Reset();

		m_BossName.from		= new Vector3(324, 156f , 0f);
		m_BossName.to		= new Vector3(0 , 0f , 0f);

		m_BossName.method		= UITweener.Method.Linear;

		m_BossName.duration		= 0.08f;

		m_BossName.Play(true);
	}

	void ClickBtn(GameObject go)
	{
		Open();
	}

	void Update()
	{
	}

	public	void	SetBossImage(string Name, string atlas)
	{
		// MakePixelPerfect sizes the sprite to the native size of the new sprite.
		m_Boss.spriteName		= Name;
		m_Boss.MakePixelPerfect();
		// 팝업이 센터로 돌아오면서 다른 이미지에 가려짐
		m_Boss.depth			= 8;
	}

	public	void	SetBossName(string Name, string atlas)
	{
		m_BossNameLabel.spriteName		= Name;
		m_BossNameLabel.MakePixelPerfect();
		// 팝업이 센터로 돌아오면서 다른 이미지에 가려짐
		m_BossNameLabel.depth			= 8;
		
	}


}
