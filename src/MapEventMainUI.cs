using UnityEngine;

/// <summary>
/// The mission window of a map event (MapEventManager): the mission title, its running value
/// (time left, HP percent, hit or combo count), the reward line and the success or failure mark.
/// </summary>
public class MapEventMainUI : MonoBehaviour
{
	public UILabel m_TitleLabel;
	public UILabel m_ValueLabel;
	public UILabel m_RewardLabel;
	public GameObject m_SuccessObject;
	public GameObject m_FailObject;

	// Set by MapEventManager when it builds the window.
	public bool m_bRewardWindow = false;

	private GameObject m_LinkSound = null;
	private int m_nMaxKeepHPPercent = 0;
	private int m_nMaxHitCount = 0;
	private int m_nMaxComboCount = 0;

	private void OnDestroy()
	{
		m_TitleLabel = null;
		m_ValueLabel = null;
		m_RewardLabel = null;
		m_SuccessObject = null;
		m_FailObject = null;
		m_LinkSound = null;
	}

	/// <summary>
	/// The object the window's sounds are played on (the main camera).
	/// </summary>
	public void SetLinkSound(GameObject LinkSound)
	{
		m_LinkSound = LinkSound;
	}

	/// <summary>
	/// Shows the window, with no result mark yet. The Set*UI call for the mission Type has already
	/// filled in its title and value.
	/// </summary>
	public void SetMissionUI(MAP_EVENT_MISSION Type)
	{
		gameObject.SetActiveRecursively(true);
		if (m_SuccessObject != null) m_SuccessObject.SetActiveRecursively(false);
		if (m_FailObject != null) m_FailObject.SetActiveRecursively(false);
	}

	public void SetMissionResult(bool Result)
	{
		if (m_SuccessObject != null) m_SuccessObject.SetActiveRecursively(Result);
		if (m_FailObject != null) m_FailObject.SetActiveRecursively(!Result);
	}

	public void SetMissionReward(string Description, Color TextColor)
	{
		if (m_RewardLabel == null)
			return;
		m_RewardLabel.text = Description == null ? string.Empty : Description;
		m_RewardLabel.color = TextColor;
	}

	public void SetTimeAttackMTitleUI(string Title)
	{
		SetTitle(Title);
	}

	/// <summary>
	/// Time left as minutes:seconds, e.g. 2 and 5 read "02:05".
	/// </summary>
	public void SetTimeAttackMTimeUI(int Minute, int Second)
	{
		SetValue(string.Format("{0:00}:{1:00}", Mathf.Max(0, Minute), Mathf.Max(0, Second)));
	}

	public void SetKeepHPMTitleUI(string Title, int MaxHPPercent)
	{
		m_nMaxKeepHPPercent = MaxHPPercent;
		SetTitle(Title);
	}

	public void SetKeepHPPercentUI(float Percent)
	{
		SetValue(((int)Percent).ToString() + "% / " + m_nMaxKeepHPPercent + "%");
	}

	public void SetNoSkillTitleUI(string Title)
	{
		SetTitle(Title);
		SetValue(string.Empty);
	}

	public void SetNoAvoidTitleUI(string Title)
	{
		SetTitle(Title);
		SetValue(string.Empty);
	}

	public void SetHitCountTitleUI(string Title, int MaxHitCount)
	{
		m_nMaxHitCount = MaxHitCount;
		SetTitle(Title);
	}

	public void SetHitCountPercentUI(int HitCount)
	{
		SetValue(HitCount + " / " + m_nMaxHitCount);
	}

	public void SetComboCountTitleUI(string Title, int MaxComboCount)
	{
		m_nMaxComboCount = MaxComboCount;
		SetTitle(Title);
	}

	public void SetComboCountPercentUI(int ComboCount)
	{
		SetValue(ComboCount + " / " + m_nMaxComboCount);
	}

	private void SetTitle(string Title)
	{
		if (m_TitleLabel != null)
			m_TitleLabel.text = Title == null ? string.Empty : Title;
	}

	private void SetValue(string Value)
	{
		if (m_ValueLabel != null)
			m_ValueLabel.text = Value;
	}
}
