/*
 * Shows the player character's face icon, level, HP and MP bars and numeric labels. Update
 * refreshes them every frame from ObjectMgr's record for the player's own character. When HP drops
 * to or below ClientGameDefine.EFFECT_SHOW_HP_PERCENT, SetHPLabel starts a screen effect and a
 * sound once, tracked in m_bScreenEffect and m_iScreenEffectSoundID. DeleteEffect stops both when
 * HP recovers or reaches zero. Start finds the camera and the screen-effect component that this
 * path needs.
 */
using UnityEngine;

public class HUDMyState : MonoBehaviour {
	/// <summary>
	/// Length in seconds of the window a face click opens; Update closes the window once this much
	/// time passes.
	/// </summary>
	private float				m_fDoubleClickTime = 0.25f;
	private bool				m_bClickFace;
	private float				m_fClickTime;
	
	public UISprite 			uiFaceICon	= null;
	
	public UILabel 				uiLevel 	= null;
	public UISlider 			uiHP 		= null;
	public UISlider 			uiMP 		= null;
	public UILabel 				uiMp_Label 	= null;
	public UILabel 				uiHP_Label 	= null;
	
	/// <summary>
	/// True while the low-HP screen effect and its sound run; it keeps SetHPLabel from starting
	/// them again each frame.
	/// </summary>
	bool m_bScreenEffect  = false;
	ScreenEffect m_kScreenEffect = null;
	/// <summary>
	/// Id returned by PlaySound, kept so DeleteEffect can stop the same sound.
	/// </summary>
	int m_iScreenEffectSoundID	= 0;
	GameObject LinkMainCamera = null;

	void Start () 
	{
		LinkMainCamera = GameObject.Find("Main Camera");
		m_kScreenEffect = NGUIMgr.instance.FindUIComponent("ScreenEffect") as ScreenEffect;
	}
	
	public void Open(bool flag)
	{
		gameObject.SetActiveRecursively(flag);
	}

	/// <summary>
	/// Checks the six widget references in a fixed order and returns false at the first missing one
	/// after logging it.
	/// </summary>
	bool ConnectWidget()
	{
		if (null == uiFaceICon)
		{
			Util.DebugLog("Not found : UISprite" + name);
			return false;
		}	
		if (null == uiLevel)
		{
			Util.DebugLog("Not found : UILabel" + name);
			return false;
		}	
		if (null == uiHP)
		{
			Util.DebugLog("Not found : HPUISlider" + name);
			return false;
		}	
		if (null == uiMP)
		{
			Util.DebugLog("Not found : MPUISlider" + name);
			return false;
		}	
		if (uiMp_Label == null)
		{
			Util.DebugLog("Not found : uiMp_Label" + name);
			return false;
		}
		if (uiHP_Label == null)
		{
			Util.DebugLog("Not found : uiHP_Label" + name);
			return false;
		}
		
		return true;
	}
	
	void OnApplicationQuit()
	{
		uiFaceICon = null;
		uiLevel = null;
		uiHP = null;
		uiMP = null;
		uiMp_Label = null;
		uiHP_Label = null;
	}
	
	/// <summary>
	/// A first click opens the window and a second click inside it closes the window early; either
	/// way the timer restarts at zero.
	/// </summary>
	void ClickFace(GameObject go)
	{
		if(m_bClickFace == true)
		{
			
			m_bClickFace = false;
			m_fClickTime = 0;
			
		}
		else
		{			
			m_bClickFace = true;
			m_fClickTime = 0;			
		}
	}

	public void SetHP(float hp)
	{
		uiHP.sliderValue = hp;
	}
	
	public void SetMP(float mp)
	{
		uiMP.sliderValue = mp;
	}	
	
	public void SetLevel(string level)
	{
		uiLevel.text = level;
	}
	
	public void SetLife(string life)
	{
	}
	
	public void SetFaceIcon(string name)
	{
		// Skips the work when the name is unchanged, because Update calls this every frame with
		// the same job id.
		if(uiFaceICon.spriteName.Equals(name)) return;
		uiFaceICon.spriteName = name;
		uiFaceICon.UpdateUVs(true);
		uiFaceICon.MakePixelPerfect();
	}
	
	void Update ()
	{
       	
		if(m_bClickFace)
		{
			m_fClickTime += Time.deltaTime;
			if(m_fClickTime >= m_fDoubleClickTime)
			{
				m_bClickFace = false;
				m_fClickTime = 0;
			}
		}
		
		ObjectInfo characterInfo = ObjectMgr.instance.m_MyCharObjectInfo;
		
		// With no character or no runtime data yet, the widgets keep their values for this frame.
		if ( characterInfo == null )
			return;
		
		RuntimeObjectData runtimeObjectData = characterInfo.runtimeObjectData;

		if ( runtimeObjectData == null )
			return;
		

		SetFaceIcon(runtimeObjectData.tObject.GetJobID().ToString());
		SetLevel(characterInfo.runtimeObjectData.tObject.level.ToString());
		// The bars take a 0 to 1 fraction; for example, 150 of 600 HP gives 0.25.
		SetHP((float)characterInfo.runtimeObjectData.tObject.hp / (float)characterInfo.runtimeObjectData.tObject.maxHP);
		SetMP((float)characterInfo.runtimeObjectData.tObject.mp / (float)characterInfo.runtimeObjectData.tObject.maxMP);
		SetHPLabel(characterInfo.runtimeObjectData.tObject.hp, characterInfo.runtimeObjectData.tObject.maxHP);
        SetMPLabel(characterInfo.runtimeObjectData.tObject.mp, characterInfo.runtimeObjectData.tObject.maxMP);
	}
	
	void SetHPLabel(int HP, int MaxHP)
	{
		uiHP_Label.text = HP + "/" + MaxHP;
		// Percent as a float; for example, 30 of 200 HP gives 15, which is compared against the
		// threshold.
		float percentHP = (HP * 100f) / MaxHP;
		
		if(percentHP <= ClientGameDefine.EFFECT_SHOW_HP_PERCENT)			// HP percent가 ClientGameDefine.EFFECT_SHOW_HP_PERCENT 이하면 효과 발생
		{
			if(HP != 0)			// Dead 상황이 아니면 이펙트가 보이고,
			{
				// The effect starts only once and only when a ScreenEffect was found. A missing
				// main camera logs and returns before anything starts.
				if(m_bScreenEffect == false && m_kScreenEffect != null)
				{
					if(LinkMainCamera == null)
					{
						Debug.LogError("LinkMainCamera Is Null !!!!");
						return;
					}						
					StartCoroutine(m_kScreenEffect.StartScreenEffect());

					m_iScreenEffectSoundID	= EffectProcessManager.instance.PlaySound(1147, 0, ObjectMgr.instance.m_CameraCtrl.m_SoundObject, true, 1.0f);

					m_bScreenEffect  = true;
				}
			}
			else if(HP == 0) 	// Dead 상황이면 이펙트가 사라지고.
			{
				DeleteEffect();
			}
		}
		else												// HP percent가 ClientGameDefine.EFFECT_SHOW_HP_PERCENT 이상이면 효과 사라짐
		{
			if(m_bScreenEffect == true)
			{
				DeleteEffect();
			}
		}
	}
	
	/// <summary>
	/// Stops the screen effect and the kept sound, then clears the flag so a later drop in HP can
	/// start them again.
	/// </summary>
	void DeleteEffect()
	{
		m_kScreenEffect.DeleteScreenEffect();
		EffectProcessManager.instance.DeleteSound(m_iScreenEffectSoundID);
		m_bScreenEffect  = false;
	}
	
	void SetMPLabel(int MP, int MaxMP)
	{
		uiMp_Label.text = MP + "/" + MaxMP;
	}
}
