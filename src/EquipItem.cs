/*
 * Drives one equipment slot in an item list. SetItemData stores a CItem. When the item is not
 * null, it fills the icon, grade frame and star, parts and level labels and costume checkbox. Null
 * data sends the slot back to its empty look through SlotDefultState. SelectBox marks the slot as
 * selected and also shows or hides its take-off button. Clicking that button plays a sound and
 * opens a two-button message box carrying this slot's GameObject.
 */
using UnityEngine;

public class EquipItem : MonoBehaviour {

	public CItem m_ItemData;		// Item Data
	public UISprite m_SelectBox;	// 선택 되었는지 Box
	public UISprite m_ItemIcon;		// 아이템 Icon
	public UISprite m_ItemGradeBase;	// 아이템 Grade Base
	public UISprite m_ItemGradeStar;	// 아이템 Grade Star
	public UILabel m_ItemParts;		// 아이템의 Parts
	public UILabel m_ItemLevel;		// 아이템 Lavel
	public UILabel m_ItemCount;	// 아이템 Count
	public UICheckbox m_CheckBox; // Costum 역할 CheckBox

	public EQUIP_SLOT_ID EquipItem_SlotID; // 자신의 슬롯ID
	private bool m_isfrist = true;	// 처음 시작임을 체크 하는 bool스위치.
	public GameObject DisEquipButton; // 각 칸마다의 장착해제버튼.
	private void OnDestroy()
	{
		m_ItemData = null;
		m_SelectBox = null;
		m_ItemIcon = null;
		m_ItemGradeBase = null;
		m_ItemGradeStar = null;
		m_ItemParts = null;
		m_ItemLevel = null;
		m_ItemCount = null;
		m_CheckBox = null;
		DisEquipButton = null;

	}

	/// <summary>
	/// Resets the slot to empty. Each widget is null-checked, so a slot prefab may leave any of
	/// them unassigned. m_ItemParts is not cleared, so the last parts text stays visible.
	/// </summary>
	public void SlotDefultState()
	{
		m_ItemData = null;

		if(m_SelectBox != null)//선택되었는지 Box
		{
			m_SelectBox.enabled = false;
		}

		if(m_ItemIcon != null) // 아이템 Icon
		{
			m_ItemIcon.enabled	= false;
		}
		
		if(m_ItemGradeBase != null)	// 아이템 등급베이스
		{
			m_ItemGradeBase.enabled = false;
		}
		
		if(m_ItemGradeStar != null) // 아이템 등급별
		{
			m_ItemGradeStar.enabled = false;
		}
		
		if(m_ItemLevel != null)	// 아이템 레벨 숫자
		{
			m_ItemLevel.text = string.Empty;
		}
		
		if(m_ItemCount != null) // 보석 또는 소모품의 경우 수량 표시
		{
			m_ItemCount.text = string.Empty;
		}

		if(m_CheckBox != null)
		{
			m_CheckBox.startsChecked = false;
			m_CheckBox.isChecked = false;
		}

		if(DisEquipButton != null)
		{
			DisEquipButton.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Accepts any CItem, including null, and rebuilds the display at once.
	/// </summary>
	public void SetItemData(CItem ItemData)
	{
		m_ItemData = ItemData;
		CreateEquipItemslot();		
	}
	
	private void CreateEquipItemslot()
	{
		// SetItemIcon, SetItemGradeStar and SetItemLavel read m_ItemData without their own null
		// check, so they rely on this branch. SetItemIcon also writes m_ItemIcon directly and
		// expects it to be assigned.
		if(m_ItemData != null)	//아이템데이타가 널 아닐때만 생성.
		{
			
			SetItemIcon();		//아이콘이미지생성.
			SetItemGradeStar();	//별이미지 및 등급별 틀 이미지 생성.
			SetItemParts();		//장비장착칸에 장질장식칸.
			SetItemLavel();		//장착 장비 강화레벨 셋팅.
			SetItemCount();		//아이템갯수 SET
			
			//Costume CheckBox 초기화
			if(m_CheckBox != null)
			{
				// Costume armor and costume weapons start checked, and every other type starts
				// unchecked. isChecked is then copied from startsChecked so both flags agree.
				if(m_ItemData.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR || 
					m_ItemData.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON)
				{
					m_CheckBox.startsChecked = true;
				}
				else
				{
					m_CheckBox.startsChecked = false;
				}
				m_CheckBox.isChecked = m_CheckBox.startsChecked;
			}
		}
		else
		{
			SlotDefultState();	//초기화 함수.
		}

	}
	
	private void SetItemIcon()	// 아이템 아이콘 SET함수.
	{
		// The icon is enabled before the name check. When either name is "none", it stays visible
		// with whatever sprite it already had.
		m_ItemIcon.enabled	= true;
		
		string tempAtlas	= m_ItemData.pItemTemplateData.text_IconAtlasesName;
		string tempBase		= m_ItemData.pItemTemplateData.text_IconAtlasesBaseName;
		
		if(tempAtlas != "none" && tempBase != "none") //아이템 아이콘이 null 이 아닐때만.
		{
			CreateIconImage(tempAtlas, tempBase, m_ItemIcon);
			
			SetItemScale();		
		}
	}
	
	private void SetItemScale()
	{
	}
	
	private void SetItemGradeStar()	//아이템 등급과 등급윈도우틀과 이미지 셋팅.
	{
		string tempItemGradeBase	= string.Empty;
		string tempItemGradeStar	= string.Empty;
		
		// Grades outside these five cases leave both names empty, so the base and star sprites
		// keep their previous sprite and enabled state.
		switch((ITEM_GRADE)m_ItemData.m_cItemGrade)
		{
			case ITEM_GRADE.ITEM_GRADE_GENERAL:		//일반템등급
				tempItemGradeBase = "Normal_Item";
				tempItemGradeStar = "Normal_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_ADVANCED:	//고급템등급
				tempItemGradeBase = "Elite_Item";
				tempItemGradeStar = "Elite_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_RARE:		//희귀템등급
				tempItemGradeBase = "Rare_Item";
				tempItemGradeStar = "Rare_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_HERO:		//영웅템등급
				tempItemGradeBase = "Hero_Item";
				tempItemGradeStar = "Hero_Star";
				break;
			case ITEM_GRADE.ITEM_GRADE_LEGEND:		//전설템등급
				tempItemGradeBase = "Legend_Item";
				tempItemGradeStar = "Legend_Star";
				break;
		}
		
		if(!string.IsNullOrEmpty(tempItemGradeBase) && m_ItemGradeBase != null)
		{
			m_ItemGradeBase.spriteName	= tempItemGradeBase;
			m_ItemGradeBase.enabled 	= true;
		}
		
		if(!string.IsNullOrEmpty(tempItemGradeStar) && m_ItemGradeStar != null)
		{
			m_ItemGradeStar.spriteName	= tempItemGradeStar;
			m_ItemGradeStar.MakePixelPerfect();
			m_ItemGradeStar.enabled = true;
		}
	}

	private void SetItemParts()
	{
		if(m_ItemParts != null && m_ItemData != null)
		{
			m_ItemParts.text = m_ItemData.pItemTemplateData.text_ItemSubTypeName;
		}
	}
	
	private void SetItemLavel()
	{
		if(m_ItemLevel != null)
		{
			// For an upgrade level of 7 the label reads "[Lv.7]".
			m_ItemLevel.text = "[Lv." + m_ItemData.UpgradeLevel + "]";
		}
	}
	
	private void SetItemCount()
	{
		if(m_ItemCount != null)
		{
			m_ItemCount.text = string.Empty;
		}
		
	}
	
	// Equip Clik 다시누르면 해제.
	public void SelectBox(bool State)
	{
		// Showing the take-off button needs an item in the slot, but hiding it is always allowed.
		// SelectBox(true) on an empty slot lights only the box, while SelectBox(false) hides both.
		m_SelectBox.enabled = State;
		if(m_ItemData != null ||
			!State)
		{
			if(DisEquipButton != null)
			{
				DisEquipButton.SetActiveRecursively(State);
			}
		}
	}
	
	/// <summary>
	/// Checks the target sprite and both names, logging an error and returning at the first one
	/// missing. The atlas comes from the prefab IconPrefabManager returns for the AtlasName
	/// argument. The sprite name and depth 8 are set only when that atlas contains ImageName;
	/// otherwise the atlas is swapped but the old sprite name is kept.
	/// </summary>
	private void CreateIconImage(string ImageName, string AtlasName, UISprite tempUISprite)
	{
		if(tempUISprite == null)
		{
			Debug.LogError("tempUISprite is null");
			return;
		}
		
		if(string.IsNullOrEmpty(ImageName))
		{
			Debug.LogError("ImageName is null");
			return; 
		}
		
		if(string.IsNullOrEmpty(AtlasName))
		{
			Debug.LogError("AtlasName is null");
			return;
		}
		
		GameObject IconAtlasGo = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		
		UISprite tempSprite = tempUISprite.gameObject.GetComponent<UISprite>();
		if(tempSprite != null)
		{			
			tempSprite.atlas	= IconAtlasGo.GetComponent<UIAtlas>();
			
			if(tempSprite.atlas != null)
			{			
				UIAtlas.Sprite tempspr = tempSprite.atlas.GetSprite(ImageName);
				
				if(tempspr != null)
				{
					tempSprite.spriteName = ImageName;
					tempSprite.depth = 8;
				}
			}
		}
	}
	
	//겜에서 클릭시 SELECT ITEM IConV2의 데이터에 접근하기위해사용.
	public CItem GetItemData()
	{
		return m_ItemData;
	}

	// 코스튬 버튼 클릭시 Costum 장비 활성.
	private void ClickCheckBox()
	{
		SoundMgr.instance.UISoundPlay(2000);
		
		// The first call after the component is created only plays the sound and clears m_isfrist.
		// From the second call on, a slot holding an item and a checkbox hands that checkbox to
		// ObjectMgr.CheckCostum.
		if(m_isfrist)
		{
			m_isfrist = false;
			return;
		}

		if(m_ItemData != null && m_CheckBox != null)
		{
			ObjectMgr.instance.CheckCostum(m_CheckBox);
		}
	}

	public void SlectBox_None()
	{
		// Hides the selection box without touching the take-off button, unlike SelectBox(false).
		m_SelectBox.enabled = false;
	}

	public bool SelectBox_State()
	{
		return m_SelectBox.enabled;
	}

	// 보상받은 장비 장착해제 기능.
	private void ClickTakeOffBtn(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2011);
		// The left and right button handlers are given as method names in strings. This slot's
		// GameObject is attached as m_DataObject, so the box carries a reference to the slot that
		// opened it.
		GUIMessageBoxElementAddMessageString MessageBoxdata	= new GUIMessageBoxElementAddMessageString();
		MessageBoxdata.m_Type					= GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON;
		MessageBoxdata.m_DelayTime				= 0.0f;
		MessageBoxdata.m_TitleMessageID			= 103140;
		MessageBoxdata.m_LeftFuncName			= "OnTakeOffItem";
		MessageBoxdata.m_RightFuncName			= "OnNormal_CANCEL";
		MessageBoxdata.m_MessageString			= MessageStringManager.instance.FindMessageText(103141);
		MessageBoxdata.m_DataObject				= this.gameObject;
		NGUIMgr.OpenMessageBox(MessageBoxdata);
	}
}
