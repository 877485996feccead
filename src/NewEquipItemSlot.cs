using UnityEngine;

/// <summary>
/// One equipment slot on the character info screen (NewInfoMenu): it shows the item equipped in
/// its part, or the part's empty (disabled) look, and a selection box.
/// </summary>
public class NewEquipItemSlot : MonoBehaviour
{
	public UISprite m_ItemIcon;		// 아이템 아이콘
	public UISprite m_DisableSlot;	// 빈 슬롯 표시
	public UISprite m_SelectBox;	// 선택 표시
	public UILabel m_ItemLevel;		// 강화 레벨

	private CItem m_ItemData = null;
	private EQUIP_SLOT_ID m_SlotID = EQUIP_SLOT_ID.EQUIP_SLOT_NONE;

	private void OnDestroy()
	{
		m_ItemIcon = null;
		m_DisableSlot = null;
		m_SelectBox = null;
		m_ItemLevel = null;
		m_ItemData = null;
	}

	/// <summary>
	/// Empties the slot for the given part: the item is dropped and only the disabled look shows.
	/// </summary>
	public void CreateEquipDisableSlotItem(EQUIP_SLOT_ID SlotID)
	{
		m_SlotID = SlotID;
		m_ItemData = null;

		if (m_ItemIcon != null) m_ItemIcon.enabled = false;
		if (m_ItemLevel != null) m_ItemLevel.text = string.Empty;
		if (m_SelectBox != null) m_SelectBox.enabled = false;
		if (m_DisableSlot != null) m_DisableSlot.enabled = true;
	}

	public void SetEquipItemSlot(CItem ItemData)
	{
		m_ItemData = ItemData;
		if (ItemData != null && ItemData.pItemTemplateData != null)
			m_SlotID = (EQUIP_SLOT_ID)ItemData.pItemTemplateData.int_EquipSlotID;
	}

	/// <summary>
	/// Draws the item set by SetEquipItemSlot; with no item the slot stays disabled.
	/// </summary>
	public void CreateEquipItemSlot()
	{
		if (m_ItemData == null || m_ItemData.pItemTemplateData == null)
		{
			CreateEquipDisableSlotItem(m_SlotID);
			return;
		}

		if (m_DisableSlot != null) m_DisableSlot.enabled = false;

		if (m_ItemLevel != null)
			m_ItemLevel.text = m_ItemData.UpgradeLevel > 0 ? "+" + m_ItemData.UpgradeLevel : string.Empty;

		if (m_ItemIcon == null)
			return;

		m_ItemIcon.enabled = true;
		string spriteName = m_ItemData.pItemTemplateData.text_IconAtlasesName;
		string atlasName = m_ItemData.pItemTemplateData.text_IconAtlasesBaseName;
		if (string.IsNullOrEmpty(spriteName) || string.IsNullOrEmpty(atlasName) || spriteName == "none" || atlasName == "none")
			return;

		GameObject atlasObject = IconPrefabManager.instance.GetIconPrefabObject(atlasName);
		if (atlasObject == null)
			return;

		m_ItemIcon.atlas = atlasObject.GetComponent<UIAtlas>();
		if (m_ItemIcon.atlas != null && m_ItemIcon.atlas.GetSprite(spriteName) != null)
			m_ItemIcon.spriteName = spriteName;
	}

	public void SetSelectEquipSlot(bool bSelect)
	{
		if (m_SelectBox != null)
			m_SelectBox.enabled = bSelect;
	}
}
