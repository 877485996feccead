/*
 * Configures an on-screen popup dialog from a PopupType description. SetData points both buttons
 * at the caller's Parent object and shows the popup through SetPopupButton, which hides the right
 * button and recentres the left one for single-button layouts. It then finds the
 * TextMessageStringMgr object by name to fetch template strings. For each popup status it fills
 * the title, message, button labels and the handler name each button uses, and keeps the URL for
 * the statuses that carry one.
 */
using UnityEngine;

public class CyronexPopup : MonoBehaviour
{
	public CustomUILabel m_Title;
	public UILabel m_Massege;
	public UIButtonMessage m_LeftButton;
	public CustomUILabel m_LeftBtnLabel;
	public UIButtonMessage m_RightButton;
	public CustomUILabel m_RightBtnLabel;

	/// <summary>
	/// Only the upgrade and detail-view notice cases overwrite this, so other statuses keep
	/// whatever URL an earlier SetData call stored.
	/// </summary>
	public string m_Url = string.Empty;
		
	/// <summary>
	/// Drops the references to the labels and buttons, but m_Url is left as it is.
	/// </summary>
	void Destroy()
	{
		m_Title = null;
		m_Massege = null;
		m_LeftButton = null;
		m_LeftBtnLabel = null;
		m_RightButton = null;
		m_RightBtnLabel = null;
	}
	
	/// <summary>
	/// Button targets and layout are set before the string lookup. If TextMessageStringMgr is
	/// missing, the popup is already visible with its layout, but its texts and handler names are
	/// unchanged.
	/// </summary>
	public void SetData(GameObject Parent, PopupType ePopupType)
	{
		m_LeftButton.target = Parent;
		m_RightButton.target = Parent;
		
		// Must run before the switch because it reactivates the whole popup, including the right
		// button, before one-button types hide it again.
		SetPopupButton(ePopupType.m_ButtonType);
		
		GameObject tmpTextMessageStringMgr = GameObject.Find("TextMessageStringMgr");
		if(tmpTextMessageStringMgr == null)
		{
			Debug.LogError("TextMessageStringMgr GameObject == null");
			return;
		}
		
		TextMessageStringMgr tmpTextMsgString = tmpTextMessageStringMgr.GetComponent<TextMessageStringMgr>();
		if(tmpTextMsgString == null)
		{
			Debug.LogError("TextMessageStringMgr == null");
			return;
		}
		
		// A status with no case here leaves the title, message, labels and handler names as they
		// were.
		switch(ePopupType.m_PopupStatus)
		{
		// Two-button upgrade prompt: the left button dismisses through ClickOkButton and the right
		// button runs ClickGameUpgrade.
		case POPUP_STATUS.POPUP_STATUS_UPGRADECOMMEND:
			{
				m_Url = ePopupType.m_Url;
				m_Title.text = tmpTextMsgString.FindTemplateString(1);
				m_Massege.text = tmpTextMsgString.FindTemplateString(26);
				
				m_LeftButton.functionName = "ClickOkButton";                                                        // 나중에 를 누르면
				m_LeftBtnLabel.text  = tmpTextMsgString.FindTemplateString(33);
				m_RightButton.functionName = "ClickGameUpgrade"; 
				m_RightBtnLabel.text = tmpTextMsgString.FindTemplateString(34);                                     // 확인버튼을 누르면
			}
			break;
		// Same title and message as the recommended upgrade, but with one button, and it goes
		// straight to ClickGameUpgrade, so there is no way to dismiss.
		case POPUP_STATUS.POPUP_STATUS_UPGRADENEED:
			{
				m_Url = ePopupType.m_Url;
				m_Title.text = tmpTextMsgString.FindTemplateString(1);
				m_Massege.text = tmpTextMsgString.FindTemplateString(26);
				
				m_LeftButton.functionName = "ClickGameUpgrade"; 
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(34);                                     // 확인버튼을 누르면
			}
			break;
		case POPUP_STATUS.POPUP_STATUS_FINISH:                                                                      // 게임 종료 확인
			{
				m_Title.text = tmpTextMsgString.FindTemplateString(1);
				m_Massege.text = tmpTextMsgString.FindTemplateString(27);
				
				m_LeftButton.functionName = "ClickQuitGame";
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(35);                                      // 취소버튼을 누르면
			}
			break;
			
		case POPUP_STATUS.POPUP_STATUS_NOTICE_NO_DETAILVIEW:                                                         // 공지사항(상세보기 X)
			{
				m_Title.text = tmpTextMsgString.FindTemplateString(42);
				// Notice text comes from the PopupType itself rather than from the template
				// strings.
				m_Massege.text = ePopupType.m_Msg;
				
				m_LeftButton.functionName = "ClickOkButton";
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(35);                                      // 확인버튼(취소이지만 텍스트가 확인입니다)
			}
			break;
			
		case POPUP_STATUS.POPUP_STATUS_NOTICE_DETAILVIEW:                                                            // 공지사항(상세보기 O)
			{
				m_Url = ePopupType.m_Url;
				m_Title.text = tmpTextMsgString.FindTemplateString(42);
				m_Massege.text = ePopupType.m_Msg;
				
				m_LeftButton.functionName = "ClickOkButton";
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(36);                                      // 확인버튼
				
				m_RightButton.functionName = "ClickDetailView";                                                     // 상세보기
				m_RightBtnLabel.text = tmpTextMsgString.FindTemplateString(37);                                     // 상세보기버튼
			}
			break;
			
		case POPUP_STATUS.POPUP_STATUS_REGULAR_MAINTENANCE:                                                          // 정기점검
			{
				m_Title.text = tmpTextMsgString.FindTemplateString(41);
				m_Massege.text = ePopupType.m_Msg;
				
				m_LeftButton.functionName = "ClickQuitGame";
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(35);                                      // 확인버튼
			}
			break;
			
		case POPUP_STATUS.POPUP_STATUS_TEMPORARY_MAINTENANCE:                                                        // 임시점검
			{
				m_Title.text = tmpTextMsgString.FindTemplateString(40);
				m_Massege.text = ePopupType.m_Msg;
				
				m_LeftButton.functionName = "ClickQuitGame";
				m_LeftBtnLabel.text = tmpTextMsgString.FindTemplateString(35);                                      // 확인버튼
			}
			break;
		}  
	}

	/// <summary>
	/// The parameter is a button layout, despite its name.
	/// </summary>
	void SetPopupButton(POPUP_BUTTON ePopupStatus)
	{
		gameObject.SetActiveRecursively(true);
		
		if(ePopupStatus == POPUP_BUTTON.ONE_BUTTON) // 버튼이 하나 일때
		{
			// Only the one-button layout is handled; any other value leaves both buttons where the
			// prefab placed them. The left button moves to local x 150 and takes y and z from the
			// hidden right button, so it stays on the same row.
			m_RightButton.gameObject.SetActiveRecursively(false);
			// 버튼을 가운데로 보냄
			m_LeftButton.transform.localPosition = new Vector3(150.0f, m_RightButton.transform.localPosition.y,
			                                                   m_RightButton.transform.localPosition.z);
		}
	}
}
