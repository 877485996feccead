/*
 * Holds the settings for one message box: its type, delay, data object, a raid flag, callback
 * names for the left button, right button and timer end, and IDs for the title and button
 * messages. The two subclasses add the body text, one as a message ID and one as a literal string.
 */
using UnityEngine;


public class GUIMessageBoxElement
{
	public GUIMessageBox.eBOXTYPE	m_Type = GUIMessageBox.eBOXTYPE.OK;
	public float					m_DelayTime = 0.0f;
	public GameObject				m_DataObject = null;
	public bool						m_Raid = false;
	public string					m_LeftFuncName = string.Empty;
	public string					m_RightFuncName = string.Empty;
	public string					m_TimeEndFuncName = string.Empty;
	public int						m_TitleMessageID = -1;
	
	public int						m_MessageLeftBtnID = -1;
	public int						m_MessageRightBtnID = -1;

	public GUIMessageBoxElement()
	{
	}
	
	~GUIMessageBoxElement()
	{
		this.m_DataObject = null;
	}
}

public class GUIMessageBoxElementAddMessageID : GUIMessageBoxElement
{
	public int				m_MessageID = -1;
	
	public GUIMessageBoxElementAddMessageID() : base()
	{
	}
}

public class GUIMessageBoxElementAddMessageString : GUIMessageBoxElement
{
	public string	m_MessageString = string.Empty;
	
	public GUIMessageBoxElementAddMessageString() : base()
	{
	}
}
