/*
 * Fills one skill-slot widget from a skill-learn data row and shows whether the currently selected
 * character has learned that skill. SetSkillData must run first: it stores the row and looks up
 * the character's learned CSkill by the row's key, and a null result marks the skill as unlearned
 * in every setter below. CreateActiveSkillSlot or CreatePessiveSkillSlot then set the name, level
 * text, price, learn marker and icon in a fixed order. The order matters because SetSkillLevel and
 * SetSkillLearn both toggle the coin icon and price label, and the later call decides their final
 * state.
 */
using UnityEngine;

public class NewSkillSlot : MonoBehaviour {

	public UISprite 	m_Skill_Icon;
	public UISprite 	m_MaxLevel;
	public UISprite 	m_LevelUp;
	public UISprite 	m_Skill_Learn;
	public UISprite 	m_SlotSelect;
	public UISprite 	m_CoinIcon;
	public UISprite 	m_PessiveIcon;
	public UILabel 		m_SkillName;
	public UILabel 		m_SkillLevel;
	public UILabel		m_SkillPrice;
		
	/// <summary>
	/// Row this slot shows, set by SetSkillData; every setter except SetSkillName and SetSkillLearn
	/// reads it directly, so it must be set before a Create call.
	/// </summary>
	private Character_SkillLearnData	m_Skill;
	/// <summary>
	/// The selected character's learned copy of the skill, or null when the skill is not learned.
	/// </summary>
	private CSkill						m_FindSkill;
	
	private void OnDestroy()
	{
		m_Skill_Icon = null;
		m_PessiveIcon = null;
		m_MaxLevel = null;
		m_LevelUp = null;
		m_Skill_Learn = null;
		m_SkillName = null;
		m_SkillLevel = null;
		m_SkillPrice = null;
		m_FindSkill = null;
		m_Skill = null;
	}
	
	/// <summary>
	/// The lookup uses the character currently selected in RegistrationCharacterManager, so the
	/// same row can give a different learned state after the selection changes.
	/// </summary>
	public void SetSkillData(Character_SkillLearnData SkillKey)
	{
		m_Skill = SkillKey;
		m_FindSkill = SkillDataMgr.instance.
			FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN,m_Skill.int_KeyTID);
	}	
	
	/// 액티브 스킬슬롯 생성
	public void CreateActiveSkillSlot()
	{
		SetSkillName();
		SetSkillLevel();
		SetActiveSkillIcon();
		SetSkillPrice();
		// Runs after SetSkillLevel so that an unlearned skill, whose price SetSkillLevel hides,
		// gets its coin icon and price shown again.
		SetSkillLearn();
	}

	/// 패시브 스킬슬롯 생성
	public void CreatePessiveSkillSlot()
	{
		SetSkillName();
		SetSkillLevel();
		SetSkillPrice();
		SetSkillLearn();
		SetPessiveSkillIcon();
	}
		
	/// 스킬슬롯 이름 생성
	private void SetSkillName()
	{
		if(m_Skill != null)
		{
			m_SkillName.text = m_Skill.text_SkillName;
		}
	}
	
	/// 스킬피트백 생성
	private void SetSkillLevel()
	{
		// The maximum comes from the highest-level row for this key. For example, learned level 3
		// of max 5 gives "3/5" with level-up, coin and price shown, while level 5 gives "5/5" with
		// only the max marker. With no max row, the other widgets keep their previous state.
		m_MaxLevel.enabled = false;
		m_SkillLevel.enabled = true;
		#region Lv맥스텍스트
		Character_SkillLearnData MaxLevelData = Character_SkillLearnDataManager.instance.GetTemplateDataOfMaxSkillLevel(m_Skill.int_KeyTID);
		if (MaxLevelData != null)
		{
			if (m_FindSkill != null)
			{
				m_SkillLevel.text = m_FindSkill.m_cSkillLevel+"/"+MaxLevelData.int_SkillLevel;
				if(m_FindSkill.m_cSkillLevel == MaxLevelData.int_SkillLevel)
				{
					m_LevelUp.enabled = false;
					m_MaxLevel.enabled = true;	//만레벨표시
					m_CoinIcon.enabled = false;
					m_SkillPrice.enabled = false;
				}
				else
				{
					m_LevelUp.enabled = true;
					m_MaxLevel.enabled = false;
					m_CoinIcon.enabled = true;	//동전이미지
					m_SkillPrice.enabled = true;//돈표시
				}
			}
			else
			{
				// Unlearned skill: the text becomes "0/max" and every extra widget is hidden;
				// SetSkillLearn re-shows the coin and price.
				m_LevelUp.enabled = false;
				m_MaxLevel.enabled = false;
				m_CoinIcon.enabled = false;
				m_SkillPrice.enabled = false;
				m_SkillLevel.text = "0/"+MaxLevelData.int_SkillLevel.ToString();
			}
		}		
		#endregion
	}
	
	/// 배움텍스트를 생성.
	private void SetSkillLearn()
	{
		if(m_Skill != null)
		{
			// A learned skill only hides the marker and leaves the coin and price as SetSkillLevel
			// set them.
			if (m_FindSkill == null)
			{
				m_Skill_Learn.enabled = true;
				m_CoinIcon.enabled = true;
				m_SkillPrice.enabled = true;
			}
			else
			{
				m_Skill_Learn.enabled = false;
			}
		}
	}
	
	/// 맨첨에 스킬라이브러리에서 받아서 세팅한다.
	private void SetSkillPrice()
	{
		// Shows the gold cost of the row with this key whose level equals the slot row's level; if
		// none matches, the label keeps its old text.
		System.Collections.Generic.List<Character_SkillLearnData> ResultList = 
			Character_SkillLearnDataManager.instance.GetTemplateDataOfKeyID(m_Skill.int_KeyTID);//밸류는 1부터 시작!		
		
		foreach(Character_SkillLearnData skilldata in ResultList)
		{
			if (m_Skill.int_SkillLevel == skilldata.int_SkillLevel)
			{
				m_SkillPrice.text = skilldata.int_NeedGold.ToString();
				break;
			}
		}
	}
	
	
	/// 스킬슬롯 아이콘을 생성.
	private void SetActiveSkillIcon()
	{
		//패시브 아이콘창은 꺼둔다.
		m_PessiveIcon.enabled = false;
		string SpriteName = string.Empty ;
		string Atlasname = string.Empty ;
		// The suffix "_A" goes on both the sprite and atlas names when learned, "_B" when not;
		// e.g. sprite "Fire" in base "Skill" becomes "Fire_A" in atlas "Skill_A".
		if (m_FindSkill != null)
		{
			SpriteName = m_Skill.text_IconAtlasesName + "_A";
			Atlasname  = m_Skill.text_IconAtlasesBaseName + "_A";
		}
		else 
		{
			SpriteName = m_Skill.text_IconAtlasesName + "_B";
			Atlasname  = m_Skill.text_IconAtlasesBaseName + "_B";
		}
		if(SpriteName != "none_A" && Atlasname != "none_A" ||
			SpriteName != "none_B" && Atlasname != "none_B")
		CreateIconImage(SpriteName,Atlasname);		
	}
	
			
	/// 패시브 스킬슬롯 아이콘을 생성.
	private void SetPessiveSkillIcon()
	{
		m_PessiveIcon.enabled = true;
		// m_Skill_Icon first gets a job-specific frame from atlas "Char_Skill_A" or
		// "Char_Skill_B"; a job other than the three listed leaves the sprite name empty.
		JOB_ID Jobid = (JOB_ID)RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID();
		string PessiveSpriteName = string.Empty;
		string PessiveAtlasName = string.Empty;
		string IconSpriteName = string.Empty;
		if (m_FindSkill != null)
		{
			//전직패시브 아틀라스의 이름.
			IconSpriteName = "Char_Skill_A";
			//전직패시브 스프라이트의 이름.
			switch(Jobid)
			{
			case JOB_ID.BERSERKER:
				PessiveSpriteName = "Ch_Up_Berserker";
				break;
			case JOB_ID.STEAMSHOOTER:
				PessiveSpriteName = "Ch_Up_Shooter";
				break;
			case JOB_ID.BATTLESISTER:
				PessiveSpriteName = "Ch_Up_Battle";
				break;
			}
		}
		else 
		{
			IconSpriteName = "Char_Skill_B";
			//전직패시브 스프라이트의 이름.
			switch(Jobid)
			{
			case JOB_ID.BERSERKER:
				PessiveSpriteName = "Ch_Up_Berserker_B";
				break;
			case JOB_ID.STEAMSHOOTER:
				PessiveSpriteName = "Ch_Up_Shooter_B";
				break;
			case JOB_ID.BATTLESISTER:
				PessiveSpriteName = "Ch_Up_Battle_B";
				break;
			}
		}
		if(IconSpriteName != "none_A" || IconSpriteName != "none_B")
		CreateIconImage(PessiveSpriteName,IconSpriteName); 
		
		

		//액티브 스킬들의 아틀라스 이름.
		PessiveSpriteName = m_Skill.text_IconAtlasesName;  
		// m_PessiveIcon then gets the skill's own unsuffixed sprite from its base atlas with "_A",
		// whether learned or not.
		IconSpriteName = m_Skill.text_IconAtlasesBaseName+"_A"; 

		//액티브 스킬들의 스프라이트의 이름.
		if(PessiveSpriteName != "none" && IconSpriteName != "none_A")
			CreatePessiveImage(PessiveSpriteName,IconSpriteName); 
	}
	
	/// <summary>
	/// On success this moves m_Skill_Icon to (0,10,-1), replacing the (0,-5.5,-1) that the earlier
	/// CreateIconImage call set.
	/// </summary>
	private void CreatePessiveImage(string ImageName,string AtlasName)
	{
		GameObject obj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (obj != null)
		{
			UIAtlas ResultAtlas = obj.GetComponent<UIAtlas>();
			if ( m_PessiveIcon != null)
			{					
				m_PessiveIcon.atlas = ResultAtlas;
				//아틀라스를 성공적으로 찾았으면.
				if (m_PessiveIcon.atlas != null)
				{
					UIAtlas.Sprite ResultSprite = m_PessiveIcon.atlas.GetSprite(ImageName);	
					//스프라이트가 있다면 .다음단계로.
					if ( ResultSprite != null)
					{
						m_PessiveIcon.spriteName = ImageName;
						m_PessiveIcon.MakePixelPerfect();
						m_PessiveIcon.depth = 4;
						m_Skill_Icon.transform.localPosition = new Vector3(0,10,-1);
					}
				}
			}
		}
	}
	
	
	
	/// 아이콘 프리팹에서 처리를 완료했으면 UI에게 이미지셋팅을해줌
	private void CreateIconImage(string ImageName, string AtlasName)
	{
		// The sprite is applied only when the atlas found by name contains it; the position below
		// is reset whatever the lookups returned.
		GameObject obj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if (obj != null)
		{
			UIAtlas ResultAtlas = obj.GetComponent<UIAtlas>();
			if ( m_Skill_Icon != null)
			{					
				m_Skill_Icon.atlas = ResultAtlas;
				//아틀라스를 성공적으로 찾았으면.
				if (m_Skill_Icon.atlas != null)
				{
					UIAtlas.Sprite ResultSprite = m_Skill_Icon.atlas.GetSprite(ImageName);	
					//스프라이트가 있다면 .다음단계로.
					if ( ResultSprite != null)
					{
						m_Skill_Icon.spriteName = ImageName;
						m_Skill_Icon.MakePixelPerfect();
						m_Skill_Icon.depth = 4;
					}
				}
			}
		}	
		
		m_Skill_Icon.transform.localPosition = new Vector3(0,-5.5f,-1);
	}
	
	public int GetSkillKeyId()
	{
		return m_Skill.int_KeyTID;
	}
	
	public Character_SkillLearnData GetSkillData()
	{
		return m_Skill;
	}
}
