using UnityEngine;

/// <summary>
/// One item panel of ItemInfomationPage: the item's icon, name, level and description, or an
/// empty panel when there is no item to show.
/// </summary>
public class NewItemInfomation : MonoBehaviour
{
	public UISprite m_ItemIcon;
	public UILabel m_ItemName;
	public UILabel m_ItemLevel;
	public UILabel m_ItemDescription;
	public GameObject m_NoneItem;	// "없음" 표시

	private CItem m_ItemData = null;

	private void OnDestroy()
	{
		m_ItemIcon = null;
		m_ItemName = null;
		m_ItemLevel = null;
		m_ItemDescription = null;
		m_NoneItem = null;
		m_ItemData = null;
	}

	public void ItemSetData(CItem ItemData)
	{
		m_ItemData = ItemData;
	}

	/// <summary>
	/// Shows the panel filled from the item given to ItemSetData; with none it shows the empty
	/// panel.
	/// </summary>
	public void SetData()
	{
		if (m_ItemData == null || m_ItemData.pItemTemplateData == null)
		{
			SetNoneItem();
			return;
		}

		gameObject.SetActiveRecursively(true);
		if (m_NoneItem != null) m_NoneItem.SetActiveRecursively(false);

		ItemTemplateData template = m_ItemData.pItemTemplateData;
		SetLabel(m_ItemName, template.text_ItemName);
		SetLabel(m_ItemLevel, m_ItemData.UpgradeLevel > 0 ? "+" + m_ItemData.UpgradeLevel : string.Empty);
		SetLabel(m_ItemDescription, template.text_Description);

		if (m_ItemIcon != null)
		{
			m_ItemIcon.enabled = true;
			GameObject atlasObject = IconPrefabManager.instance.GetIconPrefabObject(template.text_IconAtlasesBaseName);
			if (atlasObject != null)
			{
				m_ItemIcon.atlas = atlasObject.GetComponent<UIAtlas>();
				if (m_ItemIcon.atlas != null && m_ItemIcon.atlas.GetSprite(template.text_IconAtlasesName) != null)
					m_ItemIcon.spriteName = template.text_IconAtlasesName;
			}
		}
	}

	/// <summary>
	/// Clears the panel and shows it as holding no item.
	/// </summary>
	public void SetNoneItem()
	{
		m_ItemData = null;
		gameObject.SetActiveRecursively(true);

		SetLabel(m_ItemName, string.Empty);
		SetLabel(m_ItemLevel, string.Empty);
		SetLabel(m_ItemDescription, string.Empty);
		if (m_ItemIcon != null) m_ItemIcon.enabled = false;
		if (m_NoneItem != null) m_NoneItem.SetActiveRecursively(true);
	}

	private static void SetLabel(UILabel label, string text)
	{
		if (label != null)
			label.text = text == null ? string.Empty : text;
	}
}
