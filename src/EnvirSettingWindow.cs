/*
 * Drives a sound and device options window. InitOptionWindow shows the window's children and
 * copies the incoming volumes and flags into its own fields and into the bound sliders and check
 * boxes. Each slider or check-box handler updates the local copy and, when LinkParent is set,
 * mirrors it into LinkParent.m_GameOptionData, where OptionProcess keeps the data it saves.
 * Handlers do nothing until m_ActiveESW is set on the first Update after Start. OnCloseBtn only
 * raises m_DestroyWindow for an owner to poll.
 */
using UnityEngine;

public class EnvirSettingWindow : MonoBehaviour
{
	public bool m_OutputDebugString = false;

	/// <summary>
	/// Input gate for every handler. It stays false until the first Update after Start, so any
	/// handler call before that frame is ignored.
	/// </summary>
	private bool m_ActiveESW = false;

	public UISlider BGMSlider;
	public UISlider ESSlider;

	public CustomUICheckBox BGMCheckBox;
	public CustomUICheckBox ESCheckBox;
	public CustomUICheckBox VIBCheckBox;
	public CustomUICheckBox PACheckBox;

	private float m_BGMSoundVolume = 0.5f;
	private float m_ESSoundVolume = 0.5f;

	/// <summary>
	/// Check-box handlers flip these flags instead of reading the widget, so the flags must match
	/// the boxes' checked state. InitOptionWindow sets both together.
	/// </summary>
	private bool m_bBGMState = false;
	private bool m_bESState = false;
	private bool m_bVIBState = false;
	private bool m_bPAState = false;

	public OptionProcess LinkParent = null;

	public bool m_DestroyWindow = false;

	private bool bIsStart = false;

	void Start()
	{
		bIsStart = true;
	}

	/// <summary>
	/// Activates each direct child of this object, not the object itself. InactiveWindow does the
	/// reverse.
	/// </summary>
	public void ActiveWindow()
	{
		for( int i = 0 ; i < this.gameObject.transform.GetChildCount() ; ++i )
		{
			Transform ChildTransform = this.gameObject.transform.GetChild(i);
			if( ChildTransform != null )
			{
				GameObject obj = ChildTransform.gameObject;
				if( obj != null)
				{
					Util.SetActiveObject(obj, true);
				}
			}
		}
	}

	public void InactiveWindow()
	{
		for( int i = 0 ; i < this.gameObject.transform.GetChildCount() ; ++i )
		{
			Transform ChildTransform = this.gameObject.transform.GetChild(i);
			if( ChildTransform != null )
			{
				GameObject obj = ChildTransform.gameObject;
				if( obj != null)
				{
					Util.SetActiveObject(obj, false);
				}
			}
		}
	}

	/// <summary>
	/// Sets the local state first and then pushes it into the widgets, so later toggles start from
	/// the same values the boxes show. Any widget reference that is missing is skipped.
	/// </summary>
	public void InitOptionWindow(float BGMSoundVolume, float ESSoundVolume, bool bBGMState, bool bESState, bool bVIBState, bool bPAState)
	{
		ActiveWindow();

		m_bBGMState = bBGMState;
		m_bESState = bESState;
		m_bVIBState = bVIBState;
		m_bPAState = bPAState;

		m_BGMSoundVolume = BGMSoundVolume;
		m_ESSoundVolume = ESSoundVolume;

		if (BGMCheckBox != null)
			BGMCheckBox.isChecked = m_bBGMState;

		if (ESCheckBox != null)
			ESCheckBox.isChecked = m_bESState;

		if (VIBCheckBox != null)
			VIBCheckBox.isChecked = m_bVIBState;

		if (PACheckBox != null)
			PACheckBox.isChecked = m_bPAState;


		if (BGMSlider != null)
			BGMSlider.sliderValue = m_BGMSoundVolume;

		if (ESSlider != null)
			ESSlider.sliderValue = m_ESSoundVolume;
	}

	void OnCloseBtn()
	{
		if (m_ActiveESW == false)
			return;

		m_DestroyWindow = true;

		if (m_OutputDebugString) Util.DebugLog("OnCloseBtn");
	}

	void OnBGMSlider()
	{
		if (BGMSlider == null)
			return;

		if (m_ActiveESW == false)
			return;

		// Sliders read the widget's value directly, so unlike the toggles they cannot drift out of
		// step with the widget.
		m_BGMSoundVolume = BGMSlider.sliderValue;

		if( LinkParent != null )
			LinkParent.m_GameOptionData.m_BGMSoundVolume = m_BGMSoundVolume;

		if (m_OutputDebugString) Util.DebugLog("OnBGMSlider-->" + m_BGMSoundVolume.ToString());
	}

	void OnESSlider()
	{
		if (ESSlider == null)
			return;

		if (m_ActiveESW == false)
			return;

		m_ESSoundVolume = ESSlider.sliderValue;

		if( LinkParent != null )
			LinkParent.m_GameOptionData.m_ESSoundVolume = m_ESSoundVolume;

		if (m_OutputDebugString) Util.DebugLog("OnESSlider-->" + m_ESSoundVolume.ToString());
	}

	void OnBGMCheck()
	{
		if (m_ActiveESW == false)
			return;

		m_bBGMState = !m_bBGMState;

		if( LinkParent != null )
			LinkParent.m_GameOptionData.m_bBGMState = m_bBGMState;

		if (m_OutputDebugString) Util.DebugLog("OnBGMCheck-->" + m_bBGMState.ToString());
	}

	void OnESCheck()
	{
		if (m_ActiveESW == false)
			return;

		m_bESState = !m_bESState;

		if( LinkParent != null )
			LinkParent.m_GameOptionData.m_bESState = m_bESState;

		if (m_OutputDebugString) Util.DebugLog("OnESCheck-->" + m_bESState.ToString());
	}

	void OnVIBCheck()
	{
		if (m_ActiveESW == false)
			return;

		m_bVIBState = !m_bVIBState;

		if( LinkParent != null )
		{
			LinkParent.m_GameOptionData.m_bVIBState = m_bVIBState;

			// Vibration feedback fires only when the option is being turned on, and only when
			// LinkParent is set.
			if (m_bVIBState)
			{
				Handheld.Vibrate();
			}
		}

		if (m_OutputDebugString) Util.DebugLog("OnVIBCheck-->" + m_bVIBState.ToString());
	}

	void OnPACheck()
	{
		if (m_ActiveESW == false)
			return;

		m_bPAState = !m_bPAState;

		if( LinkParent != null )
			LinkParent.m_GameOptionData.m_bPAState = m_bPAState;

		if (m_OutputDebugString) Util.DebugLog("OnPACheck-->" + m_bPAState.ToString());
	}

	void Update()
	{
		if (bIsStart == false)
			return;

		// Opens the gate no earlier than one frame after Start. Nothing in this class sets it back
		// to false.
		if (m_ActiveESW == false)
			m_ActiveESW = true;
	}
}
