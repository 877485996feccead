/*
 * Shows the current target's face icon, name, kind badges, HP bar and HP label. The target is
 * chosen by SetObjectID and looked up in ObjectMgr each frame. Start checks every widget reference
 * once and stores the result in m_ConnectWidget, and the public setters only log while that flag
 * is false. SetActive shows or hides the panel and restarts a timer; Update hides the panel once
 * five seconds pass and meanwhile keeps refreshing HP from the target. SetTargetName colours the
 * name by mob kind and picks the kind badge, and SetFaceIcon loads the MobFace atlas through
 * IconPrefabManager.
 */
using UnityEngine;

public class HUDTargetState : MonoBehaviour 
{
	/// <summary>
	/// Result of ConnectWidget in Start; false blocks the setters that write widgets.
	/// </summary>
	private bool 		m_ConnectWidget;
	
	/// <summary>
	/// Seconds since the last SetActive call, compared with m_fActiveTime in Update.
	/// </summary>
	private float 		m_fTime;
	
	/// <summary>
	/// Id of the target looked up each frame; it can be set while the panel is hidden.
	/// </summary>
	private int 		m_nObjectID;
	
	private float 		m_fActiveTime = 5;
	
	public UISprite 	uiSprite 		= null;
	public UISlider 	uiTargetHP 		= null;
	public UISprite 	uiMobType 		= null;
	public UISprite 	uiMobBoss 		= null;
	public UISprite 	uiMobNamed 		= null;
	public UISprite 	uiMobElite 		= null;
	public UILabel 		uiTargetName 	= null;
	public UILabel 		uiTarget_HP_Label = null;

	void Start () 
	{
		m_ConnectWidget = ConnectWidget();
		
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return;
		}

	}
	
	void OnApplicationQuit()
	{
		uiSprite 		= null;
		uiTargetHP 		= null;
		uiMobType 		= null;
		uiMobBoss 		= null;
		uiMobNamed 		= null;
		uiMobElite 		= null;
		uiTargetName 	= null;
		uiTarget_HP_Label 	= null;
	}
	
	/// <summary>
	/// Returns false at the first missing reference, checked in a fixed order, after logging it.
	/// </summary>
	bool ConnectWidget()
	{
		if(uiSprite == null)
		{
			Util.DebugLog("Not fount Target_FaceIcon");
			return false;
		}
		if(uiTargetHP == null)
		{
			Util.DebugLog("Not fount UISlider");
			return false;
		}
		if(uiTargetName == null)
		{
			Util.DebugLog("Not fount uiTargetName");
			return false;
		}
		if(uiTarget_HP_Label == null)
		{
			Util.DebugLog("Not fount uiTargetName");
			return false;
		}
		if(uiMobType == null)
		{
			Util.DebugLog("Not fount uiMobType");
			return false;
		}
		if(uiMobBoss == null)
		{
			Util.DebugLog("Not fount uiMobBoss");
			return false;
		}
		if(uiMobNamed == null)
		{
			Util.DebugLog("Not fount uiMobNamed");
			return false;
		}
		if(uiMobElite == null)
		{
			Util.DebugLog("Not fount uiMobElite");
			return false;
		}
		
		return true;
	}
	
	public void SetObjectID(int nObjectID)
	{
		m_nObjectID = nObjectID;
	}
	
	public void SetTargetHP(float hp)
	{
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return ;
		}
		
		uiTargetHP.sliderValue = hp;
	}
	public void SetFaceIcon(string name)
	{
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return ;
		}

		CreateIconImage(uiSprite, name, "MobFace");
	}

	public void SetTargetLevel(string level)
	{
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return ;
		}
	}
	
	/// <summary>
	/// Resets the timer on every call, showing or hiding, so a shown panel always gets a fresh five
	/// seconds.
	/// </summary>
	public void SetActive(bool bActive)
	{
		m_fTime = 0.0f;
		
		gameObject.SetActiveRecursively(bActive);
	}
	
	void Update () 
	{
		// gameObject.active is the legacy active flag; while it is false, nothing is timed or
		// refreshed.
		if(gameObject.active == true)
		{
			m_fTime += Time.deltaTime;
			if(m_fTime >= m_fActiveTime)
			{
				// The panel hides once five seconds have passed, but the rest of this frame still
				// refreshes the target.
				SetActive(false);
			}
			
			ObjectInfo oInfo = ObjectMgr.instance.GetObject(m_nObjectID);
			// If ObjectMgr no longer knows the target id, the last values stay on screen.
			if(oInfo != null)
			{
				SetTargetLevel(oInfo.runtimeObjectData.tObject.level.ToString());
				
				// HP fraction for the slider; for example, 40 of 160 HP gives 0.25.
				float myHpPercent = ((float)oInfo.runtimeObjectData.tObject.hp / (float)oInfo.runtimeObjectData.tObject.maxHP);
				
				SetTargetHP(myHpPercent);
				SetTargetHPLabel(oInfo.runtimeObjectData.tObject.hp, oInfo.runtimeObjectData.tObject.maxHP);
			}
		}	
	}
	
	public void SetTargetName(string Mobname, int Kind)
	{
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return ;
		}
		
		//이름을 넣을때 종류별로 색상을 다르게 설정해준다!!
		uiTargetName.text = Mobname;
		// The name colour and the badge set by SetTargetMobType both follow Kind; the cross
		// markers need a separate SetTargetMobTypeSprite call.
		uiTargetName.color = setItemTextColor(Kind);
		SetTargetMobType(Kind);
	}
	
	public void SetTargetHPLabel(int HP, int MaxHP)
	{
		if(!m_ConnectWidget)
		{
			Util.DebugLog("Connect fail : HUDTargetState");
			return ;
		}
		
		uiTarget_HP_Label.text = HP + "/" + MaxHP;
	}
	
	/// <summary>
	/// Starts from white, picks red for bosses and orange for elites, then unpacks the 0xRRGGBB
	/// value into 0 to 1 channels with full alpha. For elites, 0xFFA032 gives red 255, green 160
	/// and blue 50, so about (1, 0.63, 0.20).
	/// </summary>
	private Color setItemTextColor(int Kind)
	{
		Color color 				= new Color();
		
		int itemColor 				= 0xFFFFFF;
		
		if(Kind == (int)MOB_KIND_DEF.MOB_KIND_BOSS)
		{
			itemColor = 0xFF0000;
		}
		else if(Kind == (int)MOB_KIND_DEF.MOB_KIND_ELITE)
		{
			itemColor = 0xFFA032;
		}
		
		int red						= (itemColor & 0xFF0000) >> 16;
		int green					= (itemColor & 0x00FF00) >> 8;
		int blue					= (itemColor & 0x0000FF);
		
		color.a						= 1.0f;
		color.r						= (float)red/255.0f;
		color.g						= (float)green/255.0f;
		color.b						= (float)blue/255.0f;
		
		return color;
	}

	/// <summary>
	/// A badge shows only for a kind whose sprite exists in the badge atlas, each at its own fixed
	/// offset and native pixel size; any other kind hides the badge. With no atlas, or for a known
	/// kind whose sprite is missing, the badge keeps its previous state.
	/// </summary>
	private void SetTargetMobType(int Kind)
	{
		UIAtlas.Sprite sprTemp = null;
		
		//테이블에 정보를 가져와서 다시 셋팅해준다!!
		if(uiMobType.atlas != null)
		{
			if(Kind == (int)MOB_KIND_DEF.MOB_KIND_BOSS)
			{
				sprTemp = uiMobType.atlas.GetSprite("Boss");
				if(sprTemp != null)
				{
					uiMobType.enabled = true;
					uiMobType.spriteName = "Boss";
					uiMobType.transform.localPosition = new Vector3(-24,-28.5f,-1);
					uiMobType.MakePixelPerfect();
				}
			}
			else if(Kind == (int)MOB_KIND_DEF.MOB_KIND_ELITE)
			{
				sprTemp = uiMobType.atlas.GetSprite("Elite");
				if(sprTemp != null)
				{
					uiMobType.enabled = true;
					uiMobType.spriteName = "Elite";
					uiMobType.transform.localPosition = new Vector3(-20,-16,-1);
					uiMobType.MakePixelPerfect();
				}
			}
			else if(Kind == (int)MOB_KIND_DEF.MOB_KIND_NAMED)
			{
				sprTemp = uiMobType.atlas.GetSprite("Named");
				if(sprTemp != null)
				{
					uiMobType.enabled = true;
					uiMobType.spriteName = "Named";
					uiMobType.transform.localPosition = new Vector3(-35,-20,-1);
					uiMobType.MakePixelPerfect();
				}
			}
			else
			{
				uiMobType.enabled = false;
			}

			
		}
	}
	
	//순위가 2이하인 몹들은 타입표기를 십자가로 표시해준다.
	public void SetTargetMobTypeSprite(int Kind)
	{
		// Exactly one of the three markers is enabled for the elite, named or boss kinds; all
		// three are off for any other kind.
		switch (Kind) 
		{
			case (int)MOB_KIND_DEF.MOB_KIND_ELITE:
					
				uiMobBoss.enabled	= false;
				uiMobNamed.enabled	= false;
				uiMobElite.enabled	= true;
			
				break;
		
			case (int)MOB_KIND_DEF.MOB_KIND_NAMED:
				uiMobBoss.enabled	= false;
				uiMobNamed.enabled	= true;
				uiMobElite.enabled	= false;
				break;
						
			case (int)MOB_KIND_DEF.MOB_KIND_BOSS:			
				uiMobBoss.enabled	= true;
				uiMobNamed.enabled	= false;
				uiMobElite.enabled	= false;
				break;

			default:
				uiMobBoss.enabled	= false;
				uiMobNamed.enabled	= false;
				uiMobElite.enabled	= false;
				break;
		}
	}
	
	/// <summary>
	/// Loads the atlas prefab by name and assigns its UIAtlas to the sprite. The sprite is enabled
	/// and renamed only if the atlas holds ImageName; otherwise it keeps the new atlas with its old
	/// name and visibility.
	/// </summary>
	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		GameObject tUIAtalsPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		
		if(tUIAtalsPrefab == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas tUIAtals = tUIAtalsPrefab.GetComponent<UIAtlas>();
		TmpSprite.atlas = tUIAtals;
		
		if(TmpSprite.atlas != null)
		{
			UIAtlas.Sprite sprTemp = TmpSprite.atlas.GetSprite(ImageName);
			if(sprTemp != null)
			{
				TmpSprite.enabled = true; 
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
		
	}
}
