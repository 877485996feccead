/*
 * Wraps one TClientData record for the local player, and its accessors read and write that
 * record's fields directly. Init prepares the record before any data arrives. SetTClientData then
 * adopts the server's record object itself, after scaling its heart timer to milliseconds for
 * DataMgr's per-frame countdown. Every accessor assumes the record is present.
 */
using UnityEngine;
using System.Collections.Generic;

// Never remove or modify

public class MyInfo
{
	TClientData m_Info = new TClientData();

	public MyInfo()
	{

	}

	~MyInfo()
	{
		m_Info = null;
	}
	
	/// <summary>
	/// Creates the record only if it is missing, then resets it through its own Init.
	/// </summary>
	public void Init()
	{
		if(m_Info == null)
			m_Info = new TClientData();
		
		m_Info.Init();
	}

	public void SetTClientData(TClientData data)
	{
		if(data == null)
		{
			Debug.LogError("TClientData == null");
			return;
		}
		
		// Converts the heart timer for DataMgr.UpdateHeart; for example, 30 becomes 30000. Because
		// the object passed in is scaled in place, passing the same object twice multiplies it
		// twice.
		data.m_nRemainAddHeartTime = data.m_nRemainAddHeartTime * 1000;
		
		// The caller's object is kept by reference, so later changes through either side are seen
		// by both.
		m_Info = data;
	}
	
	public TClientData GetTClientData()
	{
		return m_Info;
	}
	
	public void SetUserID(string userID)
	{
		m_Info.m_strUserID = userID;
	}

	public string GetUserID()
	{
		return m_Info.m_strUserID;
	}

	public void SetUserName(string name)
	{
		m_Info.m_strNickname = name;
	}

	public string GetUserName()
	{
		return m_Info.m_strNickname;
	}

	public void SetGold(int gold)
	{
		m_Info.m_nGold = gold;
	}

	public int GetGold()
	{
		return m_Info.m_nGold;
	}

	public void SetGem(int gem)
	{
		m_Info.m_nGem = gem;
	}

	public int GetGem()
	{
		return m_Info.m_nGem;
	}

	public void SetIsMessageBolck(bool flag)
	{
		m_Info.m_bMessageBlock = flag;
	}

	public bool GetIsMessageBolck()
	{
		return m_Info.m_bMessageBlock;
	}
	
	public void SetIsProfilePicture(bool flag)
	{
		m_Info.m_bProfilePicture = flag;
	}

	public bool GetIsProfilePicture()
	{
		return m_Info.m_bProfilePicture;
	}

	public void SetIsPresentBolck(bool flag)
	{
		m_Info.m_bPresentBlock = flag;
	}

	public bool GetIsPresentBolck()
	{
		return m_Info.m_bPresentBlock;
	}
	
	public void SetBuffItemList(List<TBuffItem> m_vecBuffItem)
	{
		// The list is stored by reference; SetBuffItemListItem later edits that same list.
		m_Info.m_vecBuffItem = m_vecBuffItem;
	}
	
	public List<TBuffItem> GetBuffItemList()
	{
		return m_Info.m_vecBuffItem;
	}
	
	/// <summary>
	/// The list must not be null. The first entry with a matching item id has its count
	/// overwritten, not added to; otherwise a new entry is appended. For example, calling it with
	/// (7, 3) on a list that already holds item 7 sets that entry's count to 3.
	/// </summary>
	public void SetBuffItemListItem(int nItemID, short sItemCount)
	{
		//같은 아이템이면, 갯수로 갱신
		for(int i = 0; i < m_Info.m_vecBuffItem.Count; i++)
		{
			if(m_Info.m_vecBuffItem[i].m_nItemTID == nItemID)
			{
				m_Info.m_vecBuffItem[i].m_sItemCount = sItemCount;
				return;
			}
		}
		
		//새로운 아이템이면 추가
		TBuffItem temp = new TBuffItem();
		temp.m_nItemTID = nItemID;
		temp.m_sItemCount = sItemCount;
		m_Info.m_vecBuffItem.Add(temp);
	}

	public void SetFriendPoint(short point)
	{
		m_Info.m_sFriendPoint = point;
	}

	public short GetFriendPoint()
	{
		return m_Info.m_sFriendPoint;
	}

	public void SetRemainFriendPointToday(short point)
	{
		m_Info.m_sRemainFriendPointToday = point;
	}

	public short GetRemainFriendPointToday()
	{
		return m_Info.m_sRemainFriendPointToday;
	}

	public void SetRaidTicket(short raid)
	{
		m_Info.m_sRaidTicket = raid;
	}

	public short GetRaidTicket()
	{
		return m_Info.m_sRaidTicket;
	}

	public void SetHeart(short heart)
	{
		m_Info.m_sHeart = heart;
	}

	public short GetHeart()
	{
		return m_Info.m_sHeart;
	}

	/// <summary>
	/// The value is in milliseconds after SetTClientData and may drop below zero through DataMgr's
	/// countdown.
	/// </summary>
	public int GetRemainAddHeartTime()
	{
		return m_Info.m_nRemainAddHeartTime;
	}

	public void SetRemainAddHeartTime(int data)
	{
		m_Info.m_nRemainAddHeartTime = data;
	}

	public short GetPostHeartNum()
	{
		return m_Info.m_sPostHeartNum;
	}

	public void SetPostHeartNum(short data)
	{
		m_Info.m_sPostHeartNum = data;
	}

	public bool GetFirstAttendance()
	{
		return m_Info.m_bFirstAttendance;
	}

	public void SetFirstAttendance(bool firstAttendance)
	{
		m_Info.m_bFirstAttendance = firstAttendance;
	}

	public sbyte GetAttendanceDays()
	{
		return m_Info.m_cAttendanceDays;
	}

	public void SetAttendanceDays(sbyte attendanceDay)
	{
		m_Info.m_cAttendanceDays = attendanceDay;
	}

	public void SetInviteNum(int inviteNum)
	{
		m_Info.m_nInviteNum = inviteNum;
	}

	public int GetInviteNum()
	{
		return m_Info.m_nInviteNum;
	}

	public void SetFriendNum(int FriendNum)
	{
		m_Info.m_nFriendNum = FriendNum;
	}

	public int GetFriendNum()
	{
		return m_Info.m_nFriendNum;
	}

	public void SetRemainInviteNumToday(sbyte sNum)
	{
		m_Info.m_cRemainInviteNumToday = sNum;
	}

	public sbyte GetRemainInviteNumToday()
	{
		return m_Info.m_cRemainInviteNumToday;
	}

	public void SetRemainSendHeartNumToday(sbyte sNum)
	{
		m_Info.m_cRemainSendHeartNumToday = sNum;
	}

	public sbyte GetRemainSendHeartNumToday()
	{
		return m_Info.m_cRemainSendHeartNumToday;
	}

	public void SetRemainNoteNumToday(sbyte sNum)
	{
		m_Info.m_cRemainNoteNumToday = sNum;
	}

	public sbyte GetRemainNoteNumToday()
	{
		return m_Info.m_cRemainNoteNumToday;
	}
	public void SetReviewCheck(sbyte sCheck)
	{
		m_Info.m_cReview = sCheck;
	}

	public sbyte GetReviewCheck()
	{
		return m_Info.m_cReview;
	}
}
