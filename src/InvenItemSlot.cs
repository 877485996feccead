/*
 * Fills one inventory card from a CItem and, for cards in an inventory strip, scrolls the strip to
 * a clicked card. SetItemData stores the item and runs CreateSelectItem, which refreshes the
 * sub-widgets in a fixed order: ability and weight labels, icon, grade art, job text, name, equip
 * state, count and tier. The equip-state step reads the selected character from
 * RegistrationCharacterManager, along with the equipped-item and quick-slot containers. Its marks
 * therefore reflect whichever character is selected when the refresh runs. Start links the card to
 * its drag panel and menu only for INVEN slots. GetItemSlotDist and ClickSelectItemType then
 * measure the card against a point near the panel's left clip edge, shifted by a configured world
 * offset.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvenItemSlot : MonoBehaviour
{
	
	/// <summary>
	/// Where the card is used. GOTYA has no explicit value, so it takes 3, following UPGRADEITEM.
	/// Only INVEN cards run the linking in Start, and GOTYA cards stop CheckEquipItem after its
	/// reset step.
	/// </summary>
	public enum SLOTTYPE
	{
		INVEN 			= 0,	
		UPGRADESLOT		= 1,
		UPGRADEITEM		= 2,
		GOTYA,
		DEFAULT			= 4,
	}
	
	public UISprite 		m_EquipBase;
	public UISprite 		m_ItemIcon;
	public UISprite 		m_AbilityIcon_1;
	public UISprite 		m_AbilityIcon_2;
	public UISprite 		m_ItemGradeStar;
	public UILabel			m_Char_Text;
	public UILabel 			m_AbilityLabel_1;
	public UILabel 			m_AbilityLabel_2;
	public UILabel 			m_CarditemWeightCount;
	public UILabel 			m_ItemName;
	/// <summary>
	/// Item shown by the card. Most refresh steps read it and its template directly, so it must be
	/// set through SetItemData before CreateSelectItem runs.
	/// </summary>
	public CItem 			m_SlotItemData;
	
	public GameObject 		m_Count;
	public UILabel 			m_Level_Count;
	public UISprite 		m_ItemTier;
	
	/// <summary>
	/// Assigned in Start for INVEN cards only. GetItemSlotDist and ClickSelectItemType read its
	/// world position.
	/// </summary>
	public Transform 		m_Trans;
	public Vector3 			m_Scale;

	/// <summary>
	/// Taken in Start from the card's grandparent, in the chain card, grid, panel. While it is
	/// null, GetItemSlotDist returns float.MaxValue and ClickSelectItemType does nothing.
	/// </summary>
	public UIDraggablePanel m_DragPanel;
	public float			m_CellWidth;
	private UIGrid			UIGrid = null;
	private NewInvenMenu	InvenMenu = null;
	
	public float			m_DownScale = 0.8f;

	/// <summary>
	/// False by default. SetItemName writes nothing unless SetDrawItemName(true) is called before
	/// the refresh.
	/// </summary>
	protected bool			bDrawItemName;
	
	public CustomUILabel	m_ItemCount = null;		// 아이템의 양 ( 소비류만 적용 )
	public SLOTTYPE			m_SLOTYPE	= SLOTTYPE.INVEN;
	
	/// <summary>
	/// Hold only the result of the last SetBlendingEffect search. Start clears them.
	/// </summary>
	private UILabel[]		UILabelDataList;
	private UISprite[]		UISpriteDataList;
	private UISlicedSprite[]UISlicedSpriteDataList;
	
	public UISprite			m_UIEquipState = null;
	public UISprite			m_UINotUseState = null;
	public CustomUILabel	m_UIEquipStateLabel = null;

	public NewInvenMenu GetInvenMenu()
	{
		return InvenMenu;
	}
	
	public void SetDrawItemName(bool IsDrawing)
	{
		bDrawItemName = IsDrawing;
	}

	void OnDestroy()
	{
		m_EquipBase 			= null;
		m_ItemIcon 				= null;
		m_AbilityIcon_1			= null;
		m_AbilityIcon_2			= null;
		m_ItemGradeStar 		= null;
		m_Char_Text 			= null;
		m_AbilityLabel_1 		= null;
		m_AbilityLabel_2 		= null;
		m_CarditemWeightCount 	= null;
		m_SlotItemData 			= null;
		
		m_Count					= null;
		m_Level_Count 			= null;
		
		m_Trans 				= null;
		m_DragPanel 			= null;
		UIGrid 					= null;
		InvenMenu 				= null;
		
		UILabelDataList			= null;
		UISpriteDataList		= null;
		UISlicedSpriteDataList	= null;
		m_UIEquipState			= null;
		m_UINotUseState			= null;
		m_UIEquipStateLabel		= null;
		
		m_ItemCount				= null;
	}
	
	#region SetBlending Funtion
	/// <summary>
	/// Alpha is on a 0-255 scale and is divided by 255, so 128 gives about 0.5 opacity. Only the
	/// alpha channel changes and the RGB values are kept. Child widgets are searched again on each
	/// call, so widgets added since an earlier call are included.
	/// </summary>
	public void SetBlendingEffect(float Alpha)
	{
		// 검색한다.
		UILabelDataList =		gameObject.GetComponentsInChildren<UILabel>();
		UISpriteDataList =          gameObject.GetComponentsInChildren<UISprite>();
		UISlicedSpriteDataList =    gameObject.GetComponentsInChildren<UISlicedSprite>();

		if(UILabelDataList != null)
		{
			foreach(UILabel tempLabel in UILabelDataList)
			{
				Color tempColor = tempLabel.color;
				tempColor.a = Alpha / 255.0f;
				tempLabel.color = tempColor;	
			}
		}
		
		if(UISpriteDataList != null)
		{
			foreach(UISprite tempSprite in UISpriteDataList)
			{
				Color tempColor = tempSprite.color;
				tempColor.a = Alpha / 255.0f;
				tempSprite.color = tempColor;
			}
		}
		
		if(UISlicedSpriteDataList != null)
		{
			
			foreach(UISlicedSprite tempSlicedSprite in UISlicedSpriteDataList)
			{
				Color tempColor = tempSlicedSprite.color;
				tempColor.a = Alpha / 255.0f;
				tempSlicedSprite.color = tempColor;
			}
		}
	}
	#endregion
	
	#region  Common Item
	/// <summary>
	/// ItemData must be non-null, because the refresh that follows reads its template data.
	/// </summary>
	public void SetItemData(CItem ItemData)
	{
		m_SlotItemData = ItemData;
		CreateSelectItem();
	}
	
	/// <summary>
	/// Only forgets the item. The widgets keep showing the last item until the next SetItemData.
	/// </summary>
	public void SetResetData()
	{
		m_SlotItemData = null;
	}
	
	/// <summary>
	/// Rebuilds the widgets from m_SlotItemData. Call it again after the item or the selected
	/// character changes, because the equip marks depend on that character's equipment and quick
	/// slots.
	/// </summary>
	public void CreateSelectItem()
	{
		SetItemDataLabel();
		SetItemIcon();
		SetItemGrade();
		SetItemCharType();
		SetItemName();
		SetEquipStateIcon();
		SetItemCount();
		SetItemTier();
	}
	
	/// <summary>
	/// Equipment shows a tier sprite named after the template's base level, so base level 3 gives
	/// "Tier_3". Consumables hide the sprite. Cards without a tier sprite skip the template lookup.
	/// </summary>
	public void SetItemTier()
	{
		if(m_ItemTier != null)
		{
			ItemTemplateData templateData = ItemTemplateManager.instance.FindItemTemplate(m_SlotItemData.m_nItemTemplateID);
			
			// 소비 아이템은 날린다.
			if(templateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
			{
				m_ItemTier.spriteName = "Tier_"+templateData.int_ItemBaseLevel.ToString();
				m_ItemTier.enabled = true;
				m_ItemTier.MakePixelPerfect();
			}else
			{
				m_ItemTier.enabled = false;
			}
			
		}
	}

	/// <summary>
	/// Only consumables show a count, written as "X " plus the stack size, for example "X 5". Other
	/// items blank the label. The z is pinned to -30 on both paths, while the icon uses -20.
	/// </summary>
	private void SetItemCount()
	{
		if(m_ItemCount == null)
			return;
		if (null != m_SlotItemData)
		{
			if (ITEM_TYPE.ITEM_TYPE_CONSUMPTION != m_SlotItemData.pItemTemplateData.int_ItemType)
			{
				m_ItemCount.text = string.Empty;
			
			}
			else
			{
				m_ItemCount.text = "X " + m_SlotItemData.m_sItemCount.ToString();
			}
			
			m_ItemCount.transform.localPosition = new Vector3(m_ItemCount.transform.localPosition.x,m_ItemCount.transform.localPosition.y,-30.0f);
		}
	}


	/// <summary>
	/// Resets the equip and not-usable marks, then sets them for the selected character. The
	/// equipped mark goes on when the item's UUID appears in that character's equip list. The
	/// not-usable mark goes on when the template names a class other than the character's. Both
	/// marks can be on together, and in that case the second message text replaces the first.
	/// </summary>
	private void CheckEquipItem()
	{
		if(m_SlotItemData == null)
		{
			Util.DebugLog("CheckEquipItem / m_SlotItemData is null");
			return;
		}
		
		// The not-usable sprite and m_Char_Text are touched only when m_UIEquipState exists, so a
		// prefab with the equip sprite needs those two as well.
		if(m_UIEquipState != null)
		{
			m_UIEquipState.enabled = false;
			m_UINotUseState.enabled = false;
			
			m_Char_Text.enabled = true;
		}
		
		if(m_SLOTYPE == SLOTTYPE.GOTYA)
		{
			if(m_UIEquipStateLabel != null)
			{
				m_UIEquipStateLabel.text = string.Empty;
			}
			return;
		}
		
		if(m_UIEquipStateLabel != null)
		{
			m_UIEquipStateLabel.text = string.Empty;
		}
		
		// Looks up the equipped list by the selected character's serial. The first UUID match ends
		// the search.
		foreach (CItem tempCItem in ItemProcessManager.instance.EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN])
		{
			if(tempCItem.m_llItemUUID == m_SlotItemData.m_llItemUUID)
			{
				if(m_UIEquipState != null)
				{
					m_UIEquipState.enabled = true;
				}
				
				if(m_UIEquipStateLabel != null)
				{
					m_UIEquipStateLabel.text = MessageStringManager.instance.FindMessageText(199062);
					// These are the equipped-layout positions. The quick-slot branch in
					// SetEquipStateIcon uses a different pair of positions.
					m_UIEquipStateLabel.gameObject.transform.localPosition = new Vector3(-58.0f,85.7f,-30.0f);
					m_UIEquipState.gameObject.transform.localPosition = new Vector3(-105.5f,103.3f,-25.0f);
				}
				break;
			}
		}
		
		// A class id of 0 means no class restriction. Any other value must equal the selected
		// character's class id.
		if(m_SlotItemData.pItemTemplateData.int_UseClassID != RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID() && m_SlotItemData.pItemTemplateData.int_UseClassID != 0)
		{
			if(m_UINotUseState != null)
			{
				m_UINotUseState.enabled = true;
			}

			if(m_UIEquipStateLabel != null)
			{
				m_UIEquipStateLabel.text = MessageStringManager.instance.FindMessageText(199063);
				m_UIEquipStateLabel.transform.localPosition = new Vector3(-58.0f,85.7f,-30.0f);
			}
		}
		
	}

	/// <summary>
	/// Equipment goes through CheckEquipItem. A consumable is marked only when its UUID is
	/// registered in quick-slot index 14 or 15 of the selected character.
	/// </summary>
	private void SetEquipStateIcon()
	{
		if(m_SlotItemData.pItemTemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
		{
			CheckEquipItem();
			return;
		}
		
		// An empty list leaves the marks from the previous refresh, since clearing happens only
		// inside the loop.
		List<TQuickSlot> QuickSlotData = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
		
		// An entry at any other index clears the mark; a match at index 14 or 15 sets it and ends
		// the walk, so a later entry cannot clear it again.
		foreach(TQuickSlot tempQuickSlotData in QuickSlotData)
		{
			if(tempQuickSlotData.m_cIndex == 14)
			{
				if(m_SlotItemData.llItemUUID == tempQuickSlotData.m_llValue)
				{
					if(m_UIEquipState != null)
					{
						m_UIEquipState.enabled = true;
					}
					
					if(m_UIEquipStateLabel != null)
					{
						m_UIEquipStateLabel.text = MessageStringManager.instance.FindMessageText(199047);
						m_UIEquipStateLabel.gameObject.transform.localPosition = new Vector3(-62.0f,48.6f,-30.0f);
						m_UIEquipState.gameObject.transform.localPosition = new Vector3(-109.4f,66.2f,-25.0f);
					}
					break;
				}
			}else if(tempQuickSlotData.m_cIndex == 15)
			{
				if(m_SlotItemData.llItemUUID == tempQuickSlotData.m_llValue)
				{
					if(m_UIEquipState != null)
					{
						m_UIEquipState.enabled = true;
					}
					
					if(m_UIEquipStateLabel != null)
					{
						m_UIEquipStateLabel.text = MessageStringManager.instance.FindMessageText(199047);
						m_UIEquipStateLabel.gameObject.transform.localPosition = new Vector3(-62.0f,48.6f,-30.0f);
						m_UIEquipState.gameObject.transform.localPosition = new Vector3(-109.4f,66.2f,-25.0f);
					}
					break;
				}
			}else
			{
				if(m_UIEquipState != null)
				{
					m_UIEquipState.enabled = false;
					m_UINotUseState.enabled = false;
				}
				
				if(m_UIEquipStateLabel != null)
				{
					m_UIEquipStateLabel.text = string.Empty;
				}
			}
		}
		
		
	}

	/// <summary>
	/// Writes the template name and tints it by grade. A grade outside the five listed keeps the
	/// label's previous colour.
	/// </summary>
	void SetItemName()
	{
		if(bDrawItemName == false)
			return;
		if(m_ItemName != null && m_SlotItemData.pItemTemplateData != null)
		{
			m_ItemName.text = m_SlotItemData.pItemTemplateData.text_ItemName;
		
			switch((ITEM_GRADE)m_SlotItemData.ItemGrade)
			{
				// Channels are on a 0-255 scale and SetColorLabel converts them, so 192,192,192
				// gives about 0.75 grey.
				case ITEM_GRADE.ITEM_GRADE_GENERAL :	// START ITEM_GRADE_GENERAL
					SetColorLabel(m_ItemName, 192, 192, 192);
				break;	// ENG ITEM_GRADE_GENERAL
					
				case ITEM_GRADE.ITEM_GRADE_ADVANCED :	// START ITEM_GRADE_ADVANCED
					SetColorLabel(m_ItemName, 118, 205, 25);
				break;	// ENG ITEM_GRADE_ADVANCED
						
				case ITEM_GRADE.ITEM_GRADE_RARE	:	// START ITEM_GRADE_RARE
					SetColorLabel(m_ItemName, 24, 124, 212);
				break;	// ENG ITEM_GRADE_RARE

				case ITEM_GRADE.ITEM_GRADE_HERO :	// START ITEM_GRADE_HERO
					SetColorLabel(m_ItemName, 212, 135, 24);
				break;	// ENG ITEM_GRADE_HERO

				case ITEM_GRADE.ITEM_GRADE_LEGEND :	// START ITEM_GRADE_LEGEND
					SetColorLabel(m_ItemName, 229, 31, 208);
				break;	// ENG ITEM_GRADE_LEGEND
			}
		}
	}
	
	//Item Icon Info Set
	void SetItemIcon()
	{
		// The icon sprite is enabled before the atlas names are checked, so it shows even when no
		// new image is loaded.
		if(m_SlotItemData != null)
		{
			m_ItemIcon.enabled = true;
			
			string AtlasesName = m_SlotItemData.pItemTemplateData.text_IconAtlasesName;
			string BaseName = m_SlotItemData.pItemTemplateData.text_IconAtlasesBaseName;
			
			// A value of "none" in either atlas field skips loading, and the sprite keeps its
			// previous image.
			if(AtlasesName != "none" && BaseName != "none")
			{
				ItemCardManager.instance.CreateIconImage(AtlasesName, BaseName, m_ItemIcon);
				m_ItemIcon.transform.localPosition = new Vector3(m_ItemIcon.transform.localPosition.x,m_ItemIcon.transform.localPosition.y,-20.0f);
			}
		}
		
	}
	
	// ItemDataLabel Set
	void SetItemDataLabel()
	{
		// Fills the ability labels, the weight label and the upgrade level. A null item changes
		// nothing.
		if(m_SlotItemData != null)
		{
			SetItemAbility();
			SetItemCardWeight();
			m_Level_Count.text = m_SlotItemData.UpgradeLevel.ToString();
		}
	}
	
	/// <summary>
	/// GetItemPhyData is called a second time when its first result is non-zero. A zero result
	/// blanks the label and enables nothing. The second ability uses the first added option's icon
	/// and the Get_OptionAbility value. With no options, both second-ability widgets are hidden.
	/// </summary>
	void SetItemAbility()
	{
		if(ItemCardManager.instance.GetItemPhyData(m_SlotItemData, m_AbilityIcon_1) == 0)
		{
			m_AbilityLabel_1.text = string.Empty;
		}
		else
		{
			m_AbilityLabel_1.text = ItemCardManager.instance.GetItemPhyData(m_SlotItemData, m_AbilityIcon_1).ToString();
			m_AbilityIcon_1.enabled = true;
		}
		
		if(m_SlotItemData.m_vecAddItemOptionData.Count > 0)
		{
			string spriteNameIcon = ItemCardManager.instance.CheckOptionIconSpriteName(m_SlotItemData.m_vecAddItemOptionData[0].m_nOptionID);
			m_AbilityIcon_2.spriteName = spriteNameIcon;
			m_AbilityIcon_2.enabled = true;
			m_AbilityIcon_2.MakePixelPerfect();
			m_AbilityLabel_2.text = ItemCardManager.instance.Get_OptionAbility(m_SlotItemData).ToString();
		}
		else
		{
			m_AbilityIcon_2.enabled = false;
			m_AbilityLabel_2.text = string.Empty;
		}
	}
	
	void SetItemCardWeight()
	{
		// NGUI colour markup draws the "Weight : " prefix in grey through the [9B9B9B]...[-] tags.
		// The number takes the label colour set on the next line.
		m_CarditemWeightCount.text = "[9B9B9B]Weight : [-]" + m_SlotItemData.pItemTemplateData.int_Weigth.ToString();
		SetColorLabel(m_CarditemWeightCount, 255, 219, 98);
	}
	
	// ItemGrade Icon Info Set
	void SetItemGrade()
	{
		// The grade picks matching base and star sprite names, for example HERO gives "Hero_Base"
		// and "Hero_Star". An unlisted grade leaves both strings empty, so neither sprite changes.
		string ImageName_Base = string.Empty;
		string ImageName_Star = string.Empty;
		
		switch((ITEM_GRADE)m_SlotItemData.m_cItemGrade)
		{
			case ITEM_GRADE.ITEM_GRADE_GENERAL :	// START ITEM_GRADE_GENERAL
				ImageName_Base = "Normal_Base";
				ImageName_Star = "Normal_Star";
				
				break;	// ENG ITEM_GRADE_GENERAL
					
			case ITEM_GRADE.ITEM_GRADE_ADVANCED :	// START ITEM_GRADE_ADVANCED
				ImageName_Base = "Elite_Base";
				ImageName_Star = "Elite_Star";
				
				break;	// ENG ITEM_GRADE_ADVANCED
						
			case ITEM_GRADE.ITEM_GRADE_RARE	:	// START ITEM_GRADE_RARE
				ImageName_Base = "Rare_Base";
				ImageName_Star = "Rare_Star";
				
				break;	// ENG ITEM_GRADE_RARE

			case ITEM_GRADE.ITEM_GRADE_HERO :	// START ITEM_GRADE_HERO
				ImageName_Base = "Hero_Base";
				ImageName_Star = "Hero_Star";
				
				break;	// ENG ITEM_GRADE_HERO

			case ITEM_GRADE.ITEM_GRADE_LEGEND :	// START ITEM_GRADE_LEGEND
				ImageName_Base = "Legend_Base";
				ImageName_Star = "Legend_Star";
				
				break;	// ENG ITEM_GRADE_LEGEND
		}
		
		if(!string.IsNullOrEmpty(ImageName_Base) && m_EquipBase != null)
		{
			m_EquipBase.spriteName = ImageName_Base;
		}
		
		if(!string.IsNullOrEmpty(ImageName_Star) && m_ItemGradeStar != null)
		{
			m_ItemGradeStar.spriteName = ImageName_Star;
			m_ItemGradeStar.MakePixelPerfect();
		}
	}
	
	// ItemType Icon Info Set
	void SetItemCharType()
	{
		// Writes the job name for the template's job id into m_Char_Text, or "Common" for NONE. An
		// unlisted job only logs and keeps the previous text.
		string ImageName = string.Empty;
		
		switch((JOB_ID)m_SlotItemData.pItemTemplateData.int_UseJobID)
		{
			case JOB_ID.NONE :	// START NONE
				ImageName = "Common";
			
				break;	// ENG NONE
					
			case JOB_ID.BERSERKER :	// START BERSERKER
				ImageName = "Berserker";
			
				break;	// ENG BERSERKER
					
			case JOB_ID.STEAMSHOOTER :	// START STEAMSHOOTER
				ImageName = "SteamShooter";
				
				break;	// ENG STEAMSHOOTER
			
			case JOB_ID.BATTLESISTER :	// START BATTLESISTER
				ImageName = "BattleSister";
				
				break;	// ENG BATTLESISTER
		}
		
		if(!string.IsNullOrEmpty(ImageName))
		{
			m_Char_Text.text = ImageName;
		}
		else
		{
			Util.DebugLog("ImageName is null");
		}
	}
	
	/// <summary>
	/// Converts 0-255 channels to Unity's 0-1 floats at full opacity. For example, 255,219,98
	/// becomes about 1.0, 0.86 and 0.38. A null label is ignored.
	/// </summary>
	void SetColorLabel(UILabel pUILabel, float Red,float Green, float Blue)		 		// 라벨 ColorSetting
	{
		if(pUILabel != null)
		{
			Color ApprochingColor;
			ApprochingColor = new Color();
			ApprochingColor.r = Red / 255.0f;
			ApprochingColor.g = Green / 255.0f;
			ApprochingColor.b = Blue / 255.0f;
			ApprochingColor.a = 1.0f;
			pUILabel.color = ApprochingColor;
		}
	}
	#endregion
	#region Unity main function
	
	/// <summary>
	/// Only INVEN cards are linked. Other slot types leave the panel, transform and menu references
	/// as assigned in the inspector.
	/// </summary>
	void Start()
	{
		if(m_SLOTYPE != SLOTTYPE.INVEN)
		{
			return;
		}
		
		// Needs the card to sit at least two levels below the object carrying the drag panel.
		m_DragPanel = transform.parent.parent.gameObject.GetComponent<UIDraggablePanel>();
		
		if(UIGrid != null)
		{
			m_CellWidth = UIGrid.cellWidth;
		}	
		
		m_Trans = transform;
		
		if(m_Trans != null)
		{
			m_Scale = m_Trans.localScale;
		}
	
		if(m_DragPanel != null && m_DragPanel.transform.parent != null)
		{
			Transform DataTransform = m_DragPanel.transform.parent;
			
			if(DataTransform != null)
			{
				// The inventory menu is looked up two levels above the drag panel.
				InvenMenu = DataTransform.transform.parent.gameObject.GetComponent<NewInvenMenu>();
			}
			else
			{
				InvenMenu = m_DragPanel.transform.parent.gameObject.GetComponent<NewInvenMenu>();
			}	
		}
		
		// Drops the widget lists cached by any earlier SetBlendingEffect call.
		UILabelDataList = null;
		UISpriteDataList = null;	
		UISlicedSpriteDataList = null;
	}

	void Update()
	{
		if(m_SLOTYPE != SLOTTYPE.INVEN)
		{
			return;
		}
	}
	#endregion
	#region UnitySelfData
	
	// 기능 : ItemCard 거리 리턴용.
	public float GetItemSlotDist()
	{
		// Returns the card's horizontal offset, in panel-local units, from the reference point.
		// Returns float.MaxValue when no panel is linked.
		if(m_DragPanel != null)
		{
			Vector4 DragPanelClip = m_DragPanel.panel.clipRange;
			Transform tempTransform = m_DragPanel.panel.cachedTransform;
			
			Vector3 DragPanelPos = tempTransform.localPosition;
			// clipRange is (centre x, centre y, width, height), so x minus half of z is the left
			// edge. For example, a centre of 0 and a width of 400 gives -200.
			DragPanelPos.x += DragPanelClip.x - (DragPanelClip.z * 0.5f);
			DragPanelPos.y += DragPanelClip.y;
			
			DragPanelPos = tempTransform.parent.TransformPoint(DragPanelPos);
			// This shift is applied in world space, after the reference point has been converted
			// out of the panel parent's local space.
			DragPanelPos.x += ClientGameDefine.instance.m_fInvenVaule;
			
			// Both points are brought into the panel's local space, so their x difference is
			// measured in the panel's own units.
			Vector3 tempWorldPos = tempTransform.InverseTransformPoint(m_Trans.position);
			Vector3 tempLocalPosition = tempTransform.InverseTransformPoint(DragPanelPos);
			
			Vector3 LocalPos = tempWorldPos - tempLocalPosition;
			
			return LocalPos.x;
		}else
		{
			return float.MaxValue;
		}
	}
	// 기능 : 아이템 전체 아이콘 버튼 처리.
	public void ClickSelectItemType(GameObject go)
	{
		// Springs the panel so this card lands on the reference point used by GetItemSlotDist.
		// During the ready tutorial, the click also records the wear-item step when a
		// CheckTouchButton object exists under the clicked object's grandparent.
		if(m_DragPanel == null)
			return;
		
		if(GameTutorialManager.ActiveSingleton() && ( GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial))
		{
			Transform tempTransform = go.transform.parent;
			if(tempTransform != null)
			{
				Transform ParentTransform = tempTransform.parent;
				if(ParentTransform != null)
				{
					GameObject tempGameObject = Util.FindChildObjectFromParent(ParentTransform.gameObject,"CheckTouchButton");
					
					// 튜토리얼 버튼 체크처리
					if(tempGameObject != null)
					{
						GameTutorialManager.instance.SetReadyIndicateButtonCheck(GameTutorialManager.eReadyTutorialBtn.eReadyTutorialBtn_SelectWearItem);
					}
				}
			}
		}

				
		Vector4 DragPanelClip = m_DragPanel.panel.clipRange;
		Transform tempTransform1 = m_DragPanel.panel.cachedTransform;
		
		Vector3 DragPanelPos = tempTransform1.localPosition;
		DragPanelPos.x += DragPanelClip.x - (DragPanelClip.z * 0.5f);
		DragPanelPos.y += DragPanelClip.y;
		
		DragPanelPos = tempTransform1.parent.TransformPoint(DragPanelPos);
		DragPanelPos.x += ClientGameDefine.instance.m_fInvenVaule;
		
		Vector3 InputPos = DragPanelPos;
		
		// Only x differs between the two points, so LocalPos carries only the horizontal offset.
		InputPos.x = m_Trans.position.x;
		
		Vector3 tempWorldPos = tempTransform1.InverseTransformPoint(InputPos);
		Vector3 tempLocalPosition = tempTransform1.InverseTransformPoint(DragPanelPos);
		
		Vector3 LocalPos = tempWorldPos - tempLocalPosition;
		
		Transform tempParentTransform = this.gameObject.transform.parent;
		
		// 클릭한 카드에서 정가운데에 카드가 있지 않을 경우, 제대로 동작이 되지 않아 이를 보정하는 코드
		if(tempParentTransform != null)
		{
			// When the grid reports an index from FindDifferenceXScale that is not this card, the
			// offset is recomputed from grid counts. It becomes CardIndex cells of width cellWidth
			// times fCardInterval. For example, CardCount 5, DataIndex 3, cellWidth 100 and
			// fCardInterval 0.5 give 2 × 50 = 100.
			CustomUIGrid tempUIGrid = tempParentTransform.GetComponent<CustomUIGrid>();
			
			if(tempUIGrid != null)
			{
				int DataIndex = tempUIGrid.FindDifferenceXScale();
				
				// 카드들을 찾고나서 XScale 값이 변경되게 기다린다.
				if(DataIndex >= 0)
				{
					// 줄세우기 위해 해당 카드를 찾는다.
					GameObject DataObject = tempUIGrid.FindChildObject(DataIndex);

					if(DataObject != this.gameObject)
					{
						int CardCount = tempUIGrid.FindSameObjectCount(this.gameObject);
						
						int CardIndex = CardCount - DataIndex;
						
						LocalPos.x = (CardIndex) * (tempUIGrid.cellWidth * tempUIGrid.fCardInterval);
						
						tempUIGrid.bIsActiveSpring = true;
						
						Util.DebugLog("InvenSlot Setting TRUE");
					}
				}
			}
		}
		
		// The target is the current panel position minus the offset, approached with spring
		// strength 8.
		SpringPanel.Begin(m_DragPanel.gameObject,tempTransform1.localPosition - LocalPos, 8.0f);
	}
	#endregion
}
