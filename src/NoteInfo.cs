/*
 * Shows one mailbox row: Note passes it a TNote through Set_NoteInfoData, which points the row's
 * button message at the Note window and fills nickname, face icon, time, text and New mark from
 * that note. Note later reads m_NoteDataInfo and m_NickName back from the clicked row.
 */
using UnityEngine;
using System;


public class NoteInfo : MonoBehaviour 
{
	public TNote m_NoteDataInfo;

	public UISprite m_UserFaceImg;
	public UISprite m_GMFaceImg;
	public UISprite m_NewImg;

	public UILabel m_Message;
	public UILabel m_NickName;
	public UILabel m_NoteTime;
	
	//초기화
	void Destroy()
	{
		m_NoteDataInfo = null;
		
		m_UserFaceImg = null;
		m_GMFaceImg = null;
		m_NewImg = null;
		
		m_Message = null;
		m_NickName = null;
		m_NoteTime = null;
	}

	//데이터 셋팅
	public void Set_NoteInfoData(GameObject Parent, TNote NoteDataInfo)
	{
		m_NoteDataInfo = NoteDataInfo;

		UIButtonMessage Msg = gameObject.GetComponent<UIButtonMessage>();

		if(Msg == null)
		{
			Debug.LogError("UIButtonMessage == null");
			return;
		}
		// Row clicks are delivered to Parent, the Note window, which reads this component from the
		// clicked object.
		Msg.target = Parent;

		Set_UserName();
		Set_UserFace();
		Set_Time();
		Set_UserMessage();
		Set_NewCheck();

	}

	//유저이름
	public void Set_UserName()
	{
		if(m_NoteDataInfo.m_cSendUserType == 2)
		{
			m_NickName.text = m_NoteDataInfo.m_strSendUserNick;
		}
		else
		{
			m_NickName.text = m_NoteDataInfo.m_strSendUserNick;
		}
	}

	//유저 타입에 따른 유저 대표 아이콘 이미지
	public void Set_UserFace()
	{
		// Type 2 shows the operator face; every other type shows the user face.
		if(m_NoteDataInfo.m_cSendUserType == 2)
		{
			m_UserFaceImg.enabled = false;
			m_GMFaceImg.enabled = true;
		}
		else
		{
			m_UserFaceImg.enabled = true;
			m_GMFaceImg.enabled = false;
			//일반이용자
		}
	}

	//새로운 쪽지 인가? -> Flag만 체크해준다.
	public void Set_NewCheck()
	{
		// m_bReadState true shows the New mark.
		if(m_NoteDataInfo.m_bReadState == false)
		{
			m_NewImg.enabled = false;
		}
		else
		{
			m_NewImg.enabled = true;
		}
	}

	public void Set_Time()
	{		
		// m_strSendTime is split on a space: field 0 must parse as a date, and field 1 is shown as
		// it is.
		string[] TmpTime =  m_NoteDataInfo.m_strSendTime.Split(' ');

		// Only weekdays are compared, so a note from the same weekday of an earlier week also
		// shows only its time.
		if(System.DateTime.Now.DayOfWeek == System.DateTime.Parse(TmpTime[0]).DayOfWeek)
		{
			m_NoteTime.text = TmpTime[1];
		}
		else
		{
			//오늘 날짜에서 보낸기간을 뺴서 마이너스,플러스값을 구한다.  목목~ 보낸시간기준~ Today기준~
			int diffDay = (int)System.DateTime.Now.DayOfWeek - (int)System.DateTime.Parse(TmpTime[0]).DayOfWeek;

			// Wednesday minus Tuesday is 3 - 2 = 1; Sunday minus Saturday is 0 - 6 = -6, which
			// falls through to the weekday name.
			Util.DebugLog(diffDay + " :: " + System.DateTime.Now.DayOfWeek + " : " + (int)System.DateTime.Now.DayOfWeek + " : " + System.DateTime.Parse(TmpTime[0]).DayOfWeek + " : " + (int)System.DateTime.Parse(TmpTime[0]).DayOfWeek);

			//그차이값이 1이면 어제상황이라서 어제라고 출력해준다.
			if(diffDay == 1)	//어제
				m_NoteTime.text = MessageStringManager.instance.FindMessageText(128018);		//128018 어제
			else
			{
				// Any difference other than 1 shows the localized name of the sending weekday.
				switch(System.DateTime.Parse(TmpTime[0]).DayOfWeek.ToString())
				{
				case "Sunday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128017); 	//128017 일요일
					break;
				case "Monday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128011);	//128011 월요일
					break;
				case "Tuesday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128012);	//128012 화요일
					break;
				case "Wednesday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128013);	//128013 수요일
					break;
				case "Thursday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128014);	//128014 목요일
					break;
				case "Friday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128015);	//128015 금요일
					break;
				case "Saturday":
					m_NoteTime.text = MessageStringManager.instance.FindMessageText(128016);	//128016 토요일
					break;
				}
			}
		}	
	}
	

	//메시지 셋팅
	public void Set_UserMessage()
	{
		string Msg = string.Empty;

		//운영자 일때는 ## 기준으로 컬럼잘라서 메시지만 1단계만 출력한다.
		if(m_NoteDataInfo.m_cSendUserType == 2)
		{
			string[] tempMsg = m_NoteDataInfo.m_strSendMessage.Split("#"[0]);
			Msg = tempMsg[1];	//0 은 메시지 타입이고 1에 메시지가 존재한다.
		}
		else
		{
			Msg = m_NoteDataInfo.m_strSendMessage;
		}

		//22자를 넘으면 17자까지만 출력 이후는 ..으로 짤림
		if(Msg.Length > 22)
		{
			// A 30-character text shows as its first 17 characters plus two dots, 19 in all.
			Msg = Msg.Substring(0,17) + "..";
		}

		m_Message.text = Msg;
	}
}
