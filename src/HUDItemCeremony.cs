using UnityEngine;

/// <summary>
/// The short show of a dropped item above a character's head. GUIHeadInfoController adds one as
/// its child and starts no other until ShowCeremony is set again, which this does when its time
/// is up, just before it removes itself.
/// </summary>
public class HUDItemCeremony : MonoBehaviour
{
	public UISprite m_ItemIcon;
	public UILabel m_ItemName;
	public float m_ShowTime = 1.0f;	// 연출 시간(초)

	private float m_fStartTime = -1.0f;

	private void OnDestroy()
	{
		m_ItemIcon = null;
		m_ItemName = null;
	}

	/// <summary>
	/// Shows the item's icon and name ("name xN" for a stack) and starts the show's timer.
	/// The show is the same for this player's drops and for another character's (IsOtherChar).
	/// </summary>
	public void SetData(TItem DropItem, bool IsOtherChar)
	{
		m_fStartTime = Time.time;

		ItemTemplateData template = DropItem == null ? null : ItemTemplateManager.instance.FindItemTemplate(DropItem.m_nItemTemplateID);
		if (template == null)
		{
			Debug.LogError("[HUDItemCeremony] item template == null");
			return;
		}

		if (m_ItemName != null)
			m_ItemName.text = DropItem.m_sItemCount > 1 ? template.text_ItemName + " x" + DropItem.m_sItemCount : template.text_ItemName;

		if (m_ItemIcon != null)
		{
			GameObject atlasObject = IconPrefabManager.instance.GetIconPrefabObject(template.text_IconAtlasesBaseName);
			if (atlasObject != null)
			{
				m_ItemIcon.atlas = atlasObject.GetComponent<UIAtlas>();
				if (m_ItemIcon.atlas != null && m_ItemIcon.atlas.GetSprite(template.text_IconAtlasesName) != null)
					m_ItemIcon.spriteName = template.text_IconAtlasesName;
			}
		}
	}

	private void Update()
	{
		if (m_fStartTime < 0.0f || Time.time - m_fStartTime < m_ShowTime)
			return;

		m_fStartTime = -1.0f;
		GUIHeadInfoController controller = transform.parent == null ? null : transform.parent.GetComponent<GUIHeadInfoController>();
		if (controller != null)
			controller.ShowCeremony = true;
		Destroy(gameObject);
	}
}
