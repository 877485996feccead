/*
 * Fills a pop-up card with the details of one CItem: name, weight, upgrade and awakening progress,
 * base ability and first option, up to two linked skills, grade frame and star, usable job and
 * tier. SetItemData records the item both here and in ItemProcessManager.SelectEquipItem. It then
 * builds the card through CreateSelectItem, but only when the item is not null. DefultSelectItem
 * returns the widgets to an empty card, and icon sprites are loaded through
 * ItemCardManager.CreateIconImage.
 */
using UnityEngine;

// 아이템 상세 정보 창이 있는 ItemCard Pop-Up을 위한 스크립트입니다.

public class ItemCard : MonoBehaviour {
	
	
	//기본.
	public UISprite m_EquipBase; //장비슬롯의 테두리이미지.
	public UISprite m_ItemIcon;		//장비슬롯 아이템 아이콘.
	
	public UISprite m_AbilityIcon_1;	//첫번째 옵션 Icon.
	public UISprite m_AbilityIcon_2;	//두번째 옵션 Icon.

	public UISprite m_ItemTier;

	public UISprite m_ItemGradeStar;
	
	
	public UISprite m_SkillIcon_1;		//스킬 아이콘.
	public UISprite m_SkillIcon_2;		//스킬 아이콘.
	
	public UISprite m_SKill_Level_Base_1; //Skill Level Base.
	public UISprite m_SKill_Level_Base_2;
	
	
	public UILabel m_SKill_Level_1;	//스킬레벨 숫자.
	public UILabel m_SKill_Level_2;
	
	public UILabel m_AbilityLabel_1;	//첫번째 옵션 수치.
	public UILabel m_AbilityLabel_2;	//두번째 옵션 수치.
	
	public UILabel m_CarditemWeightCount;	//아이템카드창무게 숫자.
	public UILabel m_Strength_Label;	//강화수치명.
	public UILabel m_ItemName_Label;	//아이템이름.
	public UILabel m_Awake_Label;		//각성수치명.
	public UILabel m_ItemWeight_Label;	//아이템 무게 명.

	public UILabel m_Char_Text;	// Char Text


	//데이터 클래스.
	public CItem m_SlotItemData; //카드에 담길 아이템데이터.

	// 카드 Count
	public GameObject m_Count;
	public UILabel m_Level_Count;

	private int m_Equip_ItemType;
	
	private void OnDestroy()
	{
		m_EquipBase					= null;
		m_ItemIcon					= null;
		m_AbilityIcon_1				= null;
		m_AbilityIcon_2				= null;
		m_SkillIcon_1				= null;
		m_SkillIcon_2				= null;
		m_SKill_Level_Base_1		= null;
		m_SKill_Level_Base_2		= null;
		m_AbilityLabel_1			= null;
		m_AbilityLabel_2			= null;
		m_SKill_Level_1				= null;
		m_SKill_Level_2				= null;
		m_CarditemWeightCount		= null;
		m_Strength_Label			= null;
		m_ItemName_Label			= null;
		m_Awake_Label				= null;
		m_ItemWeight_Label			= null;
		m_SlotItemData				= null;
		m_ItemGradeStar				= null;
		m_Char_Text					= null;
		m_Count						= null;
		m_Level_Count				= null;
	}

	/// <summary>
	/// Null input still overwrites the manager's selection with null but leaves the widgets as they
	/// were. Call DefultSelectItem to blank them.
	/// </summary>
	public void SetItemData(CItem ItemData)
	{
		m_SlotItemData = ItemData;
		ItemProcessManager.instance.SelectEquipItem = m_SlotItemData;

		if(m_SlotItemData != null)
		{
			CreateSelectItem();
		}
	}
	
	/// <summary>
	/// Only the name and weight labels are null-checked, so every other widget used here must be
	/// assigned. The name label gets a message text instead of staying empty, and m_EquipBase falls
	/// back to Normal_Base. m_ItemTier and the m_Level_Count text are left untouched, but their
	/// count group is hidden.
	/// </summary>
	public void DefultSelectItem()
	{
		m_ItemIcon.enabled			= false;
		m_AbilityIcon_1.enabled		= false;
		m_AbilityIcon_2.enabled		= false;
		m_ItemGradeStar.enabled		= false;
		m_Char_Text.enabled			= false;
		m_SkillIcon_1.enabled		= false;
		m_SkillIcon_2.enabled		= false;
		m_SKill_Level_Base_1.enabled	= false;
		m_SKill_Level_Base_2.enabled	= false;
		m_SKill_Level_1.text		= string.Empty;
		m_SKill_Level_2.text		= string.Empty;
		m_AbilityLabel_1.text		= string.Empty;
		m_AbilityLabel_2.text		= string.Empty;
		m_CarditemWeightCount.text	= string.Empty;
		m_Strength_Label.text		= string.Empty;
		if(m_ItemName_Label != null)
		{
			m_ItemName_Label.text		= MessageStringManager.instance.FindMessageText(199035);
		}
		m_Awake_Label.text			= string.Empty;
		if(m_ItemWeight_Label != null)
		{
			m_ItemWeight_Label.text		= string.Empty;
		}

		// Card Count
		m_Count.SetActiveRecursively(false);

		m_EquipBase.spriteName	= "Normal_Base";
	}

	/// <summary>
	/// Forgets the stored item only; the widgets and ItemProcessManager.SelectEquipItem keep their
	/// current values.
	/// </summary>
	public void SetResetData()
	{
		m_SlotItemData = null;
	}
	
	private void CreateSelectItem()
	{
		// SetItemCharType is the step that re-enables the grade star, job text, level count and
		// count group that DefultSelectItem turned off. Dropping it leaves them hidden.
		SetItemDataLabel();
		SetItemIcon();
		SetSkillIcon();
		SetItemGrade();
		SetItemCharType();
		SetItemTier();
		
	}

	public void SetItemTier()
	{
		if(m_ItemTier != null)
		{
			// The template is looked up again by m_nItemTemplateID instead of using
			// pItemTemplateData, and the result is read without a null check. Consumables hide the
			// tier sprite. Any other type shows "Tier_" plus the base level, so base level 3
			// selects "Tier_3".
			ItemTemplateData ItemData = ItemTemplateManager.instance.FindItemTemplate(m_SlotItemData.m_nItemTemplateID);
			
			if(ItemData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
			{
				m_ItemTier.spriteName = "Tier_" + ItemData.int_ItemBaseLevel.ToString();
				m_ItemTier.enabled = true;
				m_ItemTier.MakePixelPerfect();
			}
			else
			{
				m_ItemTier.enabled = false;
			}
		}
	}
	
	private void SetSkillIcon()
	{
		Character_SkillLearnData tempSkillLearnData_1 = null;
		Character_SkillLearnData tempSkillLearnData_2 = null;
		
		// Only the first two linked skill IDs are read. A missing ID or a null lookup sends that
		// slot to the hidden branch, so an item with one linked skill shows slot 1 and hides slot
		// 2.
		if(m_SlotItemData.vecLinkSkillLearnTID.Count > 0)
		{
			tempSkillLearnData_1 = Character_SkillLearnDataManager.instance.GetTemplateData(m_SlotItemData.vecLinkSkillLearnTID[0]);
		}

		if(m_SlotItemData.vecLinkSkillLearnTID.Count > 1)
		{
			tempSkillLearnData_2 = Character_SkillLearnDataManager.instance.GetTemplateData(m_SlotItemData.vecLinkSkillLearnTID[1]);
		}
		
		if(tempSkillLearnData_1 != null)
		{
			// If the skill's job matches the currently selected character, the atlas name is used
			// as is; otherwise "_u" is appended. The base name always gets "_Q", so atlas A and
			// base B give A_u and B_Q for another job's skill. Both branches scale the icon to 46
			// by 46 and show the level but do not set the icon's enabled flag themselves.
			if(tempSkillLearnData_1.int_JobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID())
			{
				ItemCardManager.instance.CreateIconImage(tempSkillLearnData_1.text_IconAtlasesName, tempSkillLearnData_1.text_IconAtlasesBaseName + "_Q", m_SkillIcon_1);
				m_SkillIcon_1.transform.localScale = new Vector3(46f, 46f, 1f);
				m_SKill_Level_Base_1.enabled = true;
				m_SKill_Level_1.text = tempSkillLearnData_1.int_SkillLevel.ToString();
			}
			else
			{
				ItemCardManager.instance.CreateIconImage(tempSkillLearnData_1.text_IconAtlasesName + "_u", tempSkillLearnData_1.text_IconAtlasesBaseName + "_Q", m_SkillIcon_1);
				m_SkillIcon_1.transform.localScale = new Vector3(46f, 46f, 1f);
				m_SKill_Level_Base_1.enabled = true;
				m_SKill_Level_1.text = tempSkillLearnData_1.int_SkillLevel.ToString();
			}
		}
		else
		{			
			m_SkillIcon_1.enabled = false;
			m_SKill_Level_Base_1.enabled = false;
			m_SKill_Level_1.text = string.Empty;
		}
		
		// Same rules as the first skill, applied to the second linked ID.
		if(tempSkillLearnData_2 != null)
		{
			if(tempSkillLearnData_2.int_JobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID())
			{
				ItemCardManager.instance.CreateIconImage(tempSkillLearnData_2.text_IconAtlasesName, tempSkillLearnData_2.text_IconAtlasesBaseName + "_Q", m_SkillIcon_2);
				m_SkillIcon_2.transform.localScale = new Vector3(46f, 46f, 1f);
				m_SKill_Level_Base_2.enabled = true;
				m_SKill_Level_2.text = tempSkillLearnData_2.int_SkillLevel.ToString();
			}
			else
			{
				ItemCardManager.instance.CreateIconImage(tempSkillLearnData_2.text_IconAtlasesName + "_u", tempSkillLearnData_2.text_IconAtlasesBaseName + "_Q", m_SkillIcon_2);
				m_SkillIcon_2.transform.localScale = new Vector3(46f, 46f, 1f);
				m_SKill_Level_Base_2.enabled = true;
				m_SKill_Level_2.text = tempSkillLearnData_2.int_SkillLevel.ToString();
			}
		}
		else
		{			
			m_SkillIcon_2.enabled = false;
			m_SKill_Level_Base_2.enabled = false;
			m_SKill_Level_2.text = string.Empty;
		}
	}
	
	private void SetItemIcon()
	{
		if(m_SlotItemData != null)
		{
			string tempAtlas	= m_SlotItemData.pItemTemplateData.text_IconAtlasesName;
			string tempBase		= m_SlotItemData.pItemTemplateData.text_IconAtlasesBaseName;
			
			// When either name is "none", the icon keeps its previous sprite.
			if(tempAtlas != "none" && tempBase != "none") //아이템 아이콘이 null 이 아닐때만.
			{
				ItemCardManager.instance.CreateIconImage(tempAtlas, tempBase, m_ItemIcon);
			}
		}
	}
	
	private void SetItemDataLabel()
	{
		if(m_SlotItemData != null)
		{
			if(m_ItemName_Label != null)
			{
				m_ItemName_Label.text		= m_SlotItemData.pItemTemplateData.text_ItemName;
			}
			
			if(m_ItemWeight_Label != null)
			{
				m_ItemWeight_Label.text		= MessageStringManager.instance.FindMessageText(199036)
					+ m_SlotItemData.pItemTemplateData.int_Weigth + "[-]";
			}

			int tempMaxAwakeLevel = m_SlotItemData.pItemTemplateData.int_MaxAwakeningLv;
			// The upgrade cap is the template cap plus five per awakening, and the awakening cap
			// starts at the template's. A grade-2 template whose item grade is 3 adds 5 and 1
			// more; item grade 4 adds 10 and 2. Template cap 10, two awakenings and item grade 3
			// give 2*5+10+5 = 25.
			int tempMaxUpgradeLv = (m_SlotItemData.m_cAwakenCount * 5) + m_SlotItemData.pItemTemplateData.int_MaxUpgradeLv;

			if(m_SlotItemData.pItemTemplateData.int_ItemGrade == 2) // 고급 아이템.
			{
				// 희귀 아이템.
				if(m_SlotItemData.ItemGrade == 3)
				{
					tempMaxUpgradeLv += 5;
					tempMaxAwakeLevel += 1;
				}
				else if(m_SlotItemData.ItemGrade == 4)
				{
					tempMaxUpgradeLv += 10;
					tempMaxAwakeLevel += 2;
				}
			}

			// Both labels read prefix, current value, "/", maximum and then "[-]", the NGUI tag
			// that ends a colour run, for example 7/25.
			m_Strength_Label.text		= MessageStringManager.instance.FindMessageText(199037)
				+ m_SlotItemData.UpgradeLevel.ToString() + "/" + tempMaxUpgradeLv.ToString() + "[-]";
			m_Awake_Label.text			= MessageStringManager.instance.FindMessageText(199038)
				+ m_SlotItemData.AwakenCount.ToString() + "/" + tempMaxAwakeLevel.ToString() + "[-]";
			
			SetItemAbility();
			SetItemCardWeight();

			m_Level_Count.text = m_SlotItemData.UpgradeLevel.ToString();
		}
	}
	
	
	private void SetItemAbility()	//아이템의 Ability 출력
	{
		
		// A zero value blanks the label. Otherwise GetItemPhyData is called a second time for the
		// text, and each call receives m_AbilityIcon_1.
		if(ItemCardManager.instance.GetItemPhyData(m_SlotItemData,m_AbilityIcon_1) == 0)
		{
			m_AbilityLabel_1.text = string.Empty;
		}
		else
		{
			m_AbilityLabel_1.text = ItemCardManager.instance.GetItemPhyData(m_SlotItemData,m_AbilityIcon_1).ToString();
		}
		
		

		// The icon comes from the first option's ID alone, while the number comes from
		// Get_OptionAbility over the whole item.
		if(m_SlotItemData.m_vecAddItemOptionData.Count > 0)
		{
			//사용할 이미지Sprite이름 받아옴.
			string tempOptionName = ItemCardManager.instance.CheckOptionIconSpriteName(m_SlotItemData.m_vecAddItemOptionData[0].m_nOptionID);
			
			//이미지 스프라이트 이름 대입.	
			m_AbilityIcon_2.spriteName = tempOptionName;
			m_AbilityIcon_2.enabled = true;	//이미지 활성.
			m_AbilityIcon_2.MakePixelPerfect(); //이미지 원본 Scale값 대입.
			
			//옵션들의 수치 출력.
			m_AbilityLabel_2.text = ItemCardManager.instance.Get_OptionAbility(m_SlotItemData).ToString();
		}
		else
		{
			m_AbilityIcon_2.enabled = false;	//이미지 비활성.
			m_AbilityLabel_2.text = string.Empty;
		}
	}
	
	private void SetItemCardWeight()
	{
		// Unlike the weight label, this text is fixed in code. [9B9B9B] sets a grey NGUI colour
		// and [-] ends it before the number.
		m_CarditemWeightCount.text = "[9B9B9B]Weight : [-]" + m_SlotItemData.pItemTemplateData.int_Weigth.ToString();
	}


	private void SetItemGrade()	//아이템 등급과 등급윈도우틀과 이미지 셋팅.
	{

		//등급 Base 스프라이트, 별 Base 스프라이트.
		string tempItemGradeBase	= string.Empty;
		string tempItemGradeStar	= string.Empty;
		
		// Uses the same grade mapping as the equipment slot but with _Base frame sprites. Unknown
		// grades leave the frame and star sprites as they were, and the star is not enabled here.
		switch((ITEM_GRADE)m_SlotItemData.m_cItemGrade)
		{
			case ITEM_GRADE.ITEM_GRADE_GENERAL:		//일반템등급
				tempItemGradeBase = "Normal_Base";
				tempItemGradeStar = "Normal_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_ADVANCED:	//고급템등급
				tempItemGradeBase = "Elite_Base";
				tempItemGradeStar = "Elite_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_RARE:		//희귀템등급
				tempItemGradeBase = "Rare_Base";
				tempItemGradeStar = "Rare_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_HERO:		//영웅템등급
				tempItemGradeBase = "Hero_Base";
				tempItemGradeStar = "Hero_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_LEGEND:		//전설템등급
				tempItemGradeBase = "Legend_Base";
				tempItemGradeStar = "Legend_Star";
				break;
		}
		
		if(!string.IsNullOrEmpty(tempItemGradeBase) && m_EquipBase != null)	//등급Base 이미지 체인지.
		{
			m_EquipBase.spriteName	= tempItemGradeBase;
		}
		
		if(!string.IsNullOrEmpty(tempItemGradeStar) && m_ItemGradeStar != null) //별 이미지 체인지.
		{
			m_ItemGradeStar.spriteName	= tempItemGradeStar;
			m_ItemGradeStar.MakePixelPerfect();	//원본 크기로.
		}
	}
	
	private void SetItemCharType() 
	{ 
		string tempText = string.Empty;
		// Jobs outside these four cases give empty text. The four enables that follow run whatever
		// the job.
		switch((JOB_ID)m_SlotItemData.pItemTemplateData.int_UseJobID)
		{
			case JOB_ID.NONE: tempText			= "Common"; break;
			case JOB_ID.BERSERKER: tempText		= "Berserker"; break;
			case JOB_ID.STEAMSHOOTER: tempText	= "SteamShooter"; break;
			case JOB_ID.BATTLESISTER: tempText	= "BattleSister"; break;	
		}
		
		m_Char_Text.text= tempText;

		m_Count.SetActiveRecursively(true);
		m_Char_Text.enabled = true;
		m_Level_Count.enabled = true;
		m_ItemGradeStar.enabled = true;
	}
}
