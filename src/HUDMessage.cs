/*
 * Shows on-screen text messages one at a time. AddMessage turns its arguments into a MessageData
 * and queues it, and Update drains the queue each frame by cloning a label prefab under
 * m_MessageParent. m_MessageLabel holds the label now shown, and its TimedGameObjectDestructor
 * carries that message's data. The m_nChekSameMessage values of the new and shown messages decide
 * whether the shown one is destroyed, the new one dropped, or the new one held for a later frame.
 * DeleteMessage clears m_MessageLabel and hides the background sprite.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
//HUDMessage // HomeMessage1 // HomeMessage2 //

[System.Serializable]
public class MessageData
{
	public string m_Message					= null;
	/// <summary>
	/// Rule for meeting a shown message. A value of 3 on the new message replaces the shown one at
	/// once. A value of 2 on the shown message drops new ones. A value of 1 on the shown message
	/// holds new ones while its timer reads zero or more. Anything else replaces the shown message.
	/// </summary>
	public int m_nChekSameMessage 			= -1;
	
	public Color m_Color					= new Color();
	public Vector3 m_Size 					= new Vector3();
	
	public float m_fDisplayTime				= 0;
	public float m_fStartTime				= 0;
}

public class HUDMessage : MonoBehaviour 
{
	/// <summary>
	/// Queue of messages waiting to be shown, filled by AddMessage and emptied by UpdateMessage.
	/// </summary>
	List<MessageData>	m_AddList			= new List<MessageData>();
	
	/// <summary>
	/// Label of the message on screen, or null when none is shown; null lets the next queued
	/// message appear with no rule check.
	/// </summary>
	UILabel 	 m_MessageLabel				= null;
	
	public GameObject m_MessageParent		= null;
	public GameObject m_ObjMessagePrefab	= null;
	
	
	public UISlicedSprite m_BackGround		= null;
	
	/// <summary>
	/// Removes shown messages and drops the scene references held by this component.
	/// </summary>
	void Destroy()
	{
		AllClear();
		
		m_MessageParent		= null;
		m_ObjMessagePrefab	= null;
		
		m_BackGround		= null;
	}
		
	void Start ()
	{
		Init();
	}
	
	/// <summary>
	/// Removes all shown messages and hides the background; m_MessageParent and m_BackGround must
	/// be assigned.
	/// </summary>
	public void Init()
	{
		AllClear();
		
		m_BackGround.enabled = false;
	}

	void Update ()
	{
		UpdateMessage();
	}	
	
	public void UpdateMessage()
	{
		for(int i = 0; i < m_AddList.Count; i++)
		{
			if(m_MessageLabel != null)
			{
				//현재 메세지와 이전 메세지를 비교하여 지우던지... 밀던지... 파괴하던지... 하자!
				TimedGameObjectDestructor temp = m_MessageLabel.GetComponent<TimedGameObjectDestructor>();
				// A shown label without the timer component stops processing for this frame and
				// leaves the queue as it is.
				if(temp == null )
				{
					Debug.LogError("Not Found TimedGameObject Destructor");
					return;
				}
				if(m_AddList[i].m_nChekSameMessage == 3)
				{
					temp.DestroyNow();
				}
				else
				{
					if(temp.MsgData.m_nChekSameMessage == 2)
					{ //이전 메세지를 무시 한다!
						m_AddList.RemoveAt(i);
						continue;
					}
					else if(temp.MsgData.m_nChekSameMessage == 1)
					{ //표시 중일때 무조건 표시한다!!
						// The held message is not removed from the queue, so it is tried again on
						// a later frame.
						if(temp.GetTime() >= 0)
							continue;
					}
					else
						temp.DestroyNow();
				}
			}
			
			GameObject msgObj = Instantiate(m_ObjMessagePrefab) as GameObject;

			msgObj.transform.parent = m_MessageParent.transform;
			msgObj.transform.localPosition = Vector3.zero;
			// The scale also sets the text size; AddMessage turns a size of -1 into 20.
			msgObj.transform.localScale = m_AddList[i].m_Size;
			
			UILabel label = msgObj.GetComponent<UILabel>();
			if(label != null)
			{
				label.text	= m_AddList[i].m_Message;
				label.color	= m_AddList[i].m_Color;
				
				m_MessageLabel	= label;
			}
			else
			{
				Debug.LogError("HUDMessagePrefab Component UILabel == null");
				Destroy(msgObj);
			}

			// The timer component is reused when the prefab has one and added otherwise; either
			// way it receives this HUD and the message's data.
			TimedGameObjectDestructor timedObj = msgObj.GetComponent<TimedGameObjectDestructor>();
			if(timedObj == null)
			{	
				timedObj = msgObj.AddComponent<TimedGameObjectDestructor>();
				
				timedObj.SetHUD(this);
				timedObj.SetRuleData(m_AddList[i]);
			}
			else
			{
				timedObj.SetHUD(this);
				timedObj.SetRuleData(m_AddList[i]);
			}
			
			m_AddList.RemoveAt(i);
		}
	}
	
	/****************************************************************************/
	// 밖에서 호출 되는 함수.
	/****************************************************************************/
	public void AddMessage(string msg, int displaytime, int checksamMsg, string strColor, float fSize)
	{
		// Builds the message in full but only queues it, so it appears on the next Update. A size
		// of exactly -1 picks the default 20 x 20 scale; for example, fSize 32 gives (32, 32, 1).
		MessageData msgData = new MessageData();

		msgData.m_Message	= msg;
		msgData.m_fDisplayTime	= displaytime;
		msgData.m_nChekSameMessage = checksamMsg;
		msgData.m_Color	= Util.HexStringToColor(strColor);
		if( fSize == -1.0f )
			msgData.m_Size = new Vector3(20, 20, 1);
		else
			msgData.m_Size = new Vector3(fSize, fSize, 1);
		
		m_AddList.Add(msgData);
	}
	
	//메세지가 다 지워지는 시간에 호출 된다!
	public void DeleteMessage()
	{
		m_MessageLabel = null;
		DisableBackGround();
	}
	//기계음 메세지 표시시 호출 될 함수.
	public void EnableBackGround()
	{
		if(m_BackGround.enabled == true)	return;
		m_BackGround.enabled = true;
	}
	//백그라운드 표시 비활성화
	public void DisableBackGround()
	{
		if(m_BackGround.enabled == false) return;
		m_BackGround.enabled = false;
	}
	//모든 메세지창을 지운다!! (쓰려나?)
	public void AllClear()
	{
		m_MessageLabel = null;
		
		//Messabe_1스크립트를 바로 찾을 수 없으니 MessageParent의 자식들을 모두 파괴 시킨다!!
		for(int i = 0; i < m_MessageParent.transform.GetChildCount(); i++)
		{
			Transform obj = m_MessageParent.transform.GetChild(i);
		
			Destroy(obj.gameObject);
		}
		
	}
}
