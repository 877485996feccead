/*
 * Client item wrapping TItem: exposes its fields as properties and adds cooldown state, UI fill
 * amount and an icon object. The TItem constructor copies scalar fields and derives the slot index
 * from the template's equip slot rather than the source's own slot. It also shares the option and
 * link-skill lists with the source, and leaves pItemTemplateData unset.
 */
using System.Collections.Generic;
using UnityEngine;

public class CItem : TItem
{
	public float		m_fCoolTime = 0f;
	public float		m_fRemainCoolTime = 0f;
	public float		m_UIFillAmount = 0f;
	public bool			m_bEnableCoolTime = false;
	private ItemTemplateData	m_ItemTemplate;
	private GameItemIcon		m_GameItemIcon = new GameItemIcon();
	
	public CItem()
	{
		this.Init();
	}
	
	public CItem(TItem item)
	{
		this.llItemUUID = item.m_llItemUUID;
		this.itemTemplateID = item.m_nItemTemplateID;
		// Taken from the template's equip slot; 0 if the template is not found.
		this.slotIndex = GetEquipSlotIndex(item.m_nItemTemplateID);
		this.itemCount = item.m_sItemCount;
		this.ItemGrade = item.m_cItemGrade;
		this.PreFixID = item.m_nPreFixID;
		// These are the same List instances as the source's, so changes show in both.
		this.vecAddItemOptionData = item.m_vecAddItemOptionData;
		this.vecLinkSkillLearnTID = item.m_vecLinkSkillLearnTID;
		this.AwakenCount = item.m_cAwakenCount;
		this.ItemExp = item.m_nItemExp;
		this.UpgradeLevel = item.m_cUpgradeLevel;
		
		// Cooldown and UI fill state always start cleared.
		this.m_fCoolTime = 0.0f;
		this.m_fRemainCoolTime = 0.0f;
		this.m_UIFillAmount = 0.0f;
		this.m_bEnableCoolTime = false;
		
	}
	
	~CItem()
	{
		m_GameItemIcon = null;
	}

	public ItemTemplateData pItemTemplateData 
	{
		get { return m_ItemTemplate; }
		set { m_ItemTemplate = value; }	
	}
	
	public GameItemIcon gameItemIcon
	{
		get { return m_GameItemIcon; }
		set { m_GameItemIcon = value; }
	}

	public short GetEquipSlotIndex(int itemTID)
	{
		ItemTemplateData data = ItemTemplateManager.instance.FindItemTemplate(itemTID);
		if (data == null)
		{
			Debug.LogError("Not found ItemTemplateData ID : " + itemTID.ToString());	
			return 0;
		}
		// Truncated to short.
		return (short)data.int_EquipSlotID;
	}

	public long llItemUUID
	{
		get { return m_llItemUUID; }
		set { m_llItemUUID = value; }
	}
	
	public int itemTemplateID
	{
		get { return m_nItemTemplateID; }
		set { m_nItemTemplateID = value; }
	}
	
	public short slotIndex
	{
		get { return m_sSlotIndex; }
		set { m_sSlotIndex = value; }
	}
	
	public short itemCount
	{
		get { return m_sItemCount; }
		set { m_sItemCount = value; }
	}
	
	//Item 등급
	public sbyte ItemGrade
	{
		get { return m_cItemGrade; }
		set { m_cItemGrade = value; }
	}
	
	//Item 접두어 ID
	public int PreFixID
	{
		get { return m_nPreFixID; }
		set { m_nPreFixID = value; }
	}
	
	//Item 추가 옵션 리스트
	public List<TAddItemOptionData> vecAddItemOptionData	// Item에 붙는 추가 옵션 정보(리스트형)
	{
		get { return m_vecAddItemOptionData; }
		set { m_vecAddItemOptionData = value; }
	}
	
	//Item 연결 기술 리스트
	public List<int> vecLinkSkillLearnTID
	{
		get { return m_vecLinkSkillLearnTID; }
		set { m_vecLinkSkillLearnTID = value; }
	}
	
	//Item 각성 횟수
	public sbyte AwakenCount
	{
		get { return m_cAwakenCount; }
		set { m_cAwakenCount = value; }
	}
	
	//Item 숙련도
	public int ItemExp
	{
		get { return m_nItemExp; }
		set { m_nItemExp = value; }
	}
	
	//Item 레벨
	public sbyte UpgradeLevel 							// 강화 레벨
	{
		get { return m_cUpgradeLevel; }
		set { m_cUpgradeLevel = value; }
	}
}
