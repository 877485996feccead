using UnityEngine;

/// <summary>
/// One skill panel of ItemInfomationPage: the skill's name, level and description, or an empty
/// window when there is no skill to show.
/// </summary>
public class NewSkillInfomation : MonoBehaviour
{
	public UILabel m_SkillName;
	public UILabel m_SkillLevel;
	public UILabel m_SkillDescription;
	public GameObject m_NoneWindow;	// 빈 창

	private Character_SkillData m_SkillData = null;

	private void OnDestroy()
	{
		m_SkillName = null;
		m_SkillLevel = null;
		m_SkillDescription = null;
		m_NoneWindow = null;
		m_SkillData = null;
	}

	public void SetSkillData(Character_SkillData SkillData)
	{
		m_SkillData = SkillData;
	}

	/// <summary>
	/// Shows the skill given to SetSkillData; with none (null) it shows the empty window.
	/// </summary>
	public void OpenSkillHelp()
	{
		if (m_SkillData == null)
		{
			CreateNoneWindow();
			return;
		}

		gameObject.SetActiveRecursively(true);
		if (m_NoneWindow != null) m_NoneWindow.SetActiveRecursively(false);

		SetLabel(m_SkillName, MessageStringManager.instance.FindMessageText(m_SkillData.int_SkillNameMsgTID));
		SetLabel(m_SkillLevel, "Lv." + m_SkillData.int_SkillLevel);
		SetLabel(m_SkillDescription, MessageStringManager.instance.FindMessageText(m_SkillData.int_SkillDescMsgTID));
	}

	public void CreateNoneWindow()
	{
		m_SkillData = null;
		gameObject.SetActiveRecursively(true);

		SetLabel(m_SkillName, string.Empty);
		SetLabel(m_SkillLevel, string.Empty);
		SetLabel(m_SkillDescription, string.Empty);
		if (m_NoneWindow != null) m_NoneWindow.SetActiveRecursively(true);
	}

	private static void SetLabel(UILabel label, string text)
	{
		if (label != null)
			label.text = text == null ? string.Empty : text;
	}
}
