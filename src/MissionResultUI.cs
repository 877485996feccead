/*
 * Shows a mission result window with gold, point and status labels, and spawns a looping effect
 * under a link object on Start. It closes after five seconds or when OK_Btn runs. Each setter
 * skips a missing label, and closing tells MapEventManager before destroying the window's
 * GameObject.
 */
using UnityEngine;

public class MissionResultUI : MonoBehaviour 
{
	private const float m_fMaxDelTime = 5.0f; //최대 5초

	public UILabel m_GoldMessage;
	public UILabel m_BufMessage;
	public UILabel m_PointMessage;
	public GameObject m_UIEffectLink;
	public GameObject m_MissionUIEffect;
	
	private GameObject m_CreateEffectUI;
	private EffectPackage m_EffectPackage;
	
	private bool bIsDelete;
	private float m_StartDelTime;
	
	public void SetGoldMessage(int Gold)
	{
		if(m_GoldMessage != null)
		{
			MessageStringData TempData = MessageStringManager.instance.FindMessageTemplate(123003);
			if(TempData != null)
			{
				// Gold 100 shows +"100" followed by the template text, with literal quotes. If the
				// template is missing, the text stays unchanged but is still resized.
				m_GoldMessage.text = "+\"" + Gold + TempData.text_String + "\"";
			}
			m_GoldMessage.MakePixelPerfect();
		}
	}
	
	public void SetPointMessage(int Point)
	{
		if(m_PointMessage != null)
		{
			string TempString = "Point +\"" + Point + "\"";
			m_PointMessage.text = TempString;
			m_PointMessage.MakePixelPerfect();
		}
	}
	
	public void SetBufMessage(int StatusID)
	{
		if(m_BufMessage != null)
		{
			Status_BaseData TempData = Status_BaseDataManager.instance.GetTemplateData(StatusID);
			// An unknown StatusID leaves the label's text and size untouched.
			if(TempData == null) { return; }
			
			m_BufMessage.text = TempData.text_StatusDescription;
			m_BufMessage.MakePixelPerfect();
		}
	}
	
	private void OK_Btn()
	{
		MapEventManager.instance.CloseResultWindow();
		// The flag stops Update from calling OK_Btn again, since Destroy only takes effect at the
		// end of the frame.
		bIsDelete = true;
		Destroy(gameObject);
	}
	
	void Start() 
	{
		m_StartDelTime = Time.time;
		
		if(m_MissionUIEffect != null)
		{
			m_CreateEffectUI = Instantiate(m_MissionUIEffect, Vector3.zero, Quaternion.identity) as GameObject;
			
			if(m_CreateEffectUI != null)
			{
				GameObject LinkObject = m_UIEffectLink;
				
				if(LinkObject != null)
				{
					m_CreateEffectUI.transform.parent = LinkObject.transform;
					m_CreateEffectUI.transform.localPosition = Vector3.zero;
					m_CreateEffectUI.transform.localScale = Vector3.one;
					m_CreateEffectUI.transform.localRotation = Quaternion.identity;
				}				
				
				m_EffectPackage = m_CreateEffectUI.GetComponent<EffectPackage>();
				
				if(m_EffectPackage != null)
				{
					m_EffectPackage.UsingLoop = true;
				}
			}
		}
	}
	
	void Update()
	{
		if(bIsDelete == false)
		{
			float TempTime = Time.time - m_StartDelTime;
			
			// If Start ran at 10.0s, the window closes on the first frame at or after 15.0s.
			if(TempTime >= m_fMaxDelTime)
			{
				OK_Btn();
			}
		}
	}
}
