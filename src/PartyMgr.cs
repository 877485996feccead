/*
 * Holds party and wait-room state as one persistent singleton: the member list, the player's own
 * and return room TStage records, P2P members with their host IDs, and several flags. Lookups
 * match nicknames with exact string comparison, and master checks compare DataMgr's user name
 * against names stored in m_MyRoomInfo, so most room queries need SetWaitRoomInfo first. Adding or
 * removing a P2P member also changes NetworkMng's reconnect limit. ResetData clears room state but
 * leaves the P2P list, host IDs, ping and start zone untouched.
 */
using UnityEngine;
using System.Collections.Generic;

using Nettention.Proud;

public class PartyMgr : MonoBehaviour
{
    public bool DebugMessage = false;
    
    public enum eENDDUNGEONTYPE
    {
        OpenClearMenu,
        Town
    }

    /// <summary>
    /// Adds do not filter duplicates, so one nickname can be listed twice, and nickname lookups
    /// return the first match.
    /// </summary>
    private List<TCharacterElement> m_RoomMemberInfo = new List<TCharacterElement>();
    /// <summary>
    /// Set by SetWaitRoomInfo and nulled by LeaveWaitRoom for the local player and by ResetData;
    /// the master getters and checks return empty or false while it is null.
    /// </summary>
    public TStage m_MyRoomInfo;
    /// <summary>
    /// Written by SetReturnMyWaitRoomInfo, which ignores null, and cleared by ResetData.
    /// </summary>
    public TStage m_ReturnMyRoomInfo;

    private bool m_JoinedRoom;
    public List<TCharacterElement> GetRoomMemberInfoList() { return m_RoomMemberInfo; }
    public void SetJoinedWaitRoom(bool joined) { m_JoinedRoom = joined; }
    public bool IsJoinedWaitRoom() { return m_JoinedRoom; }

    private bool m_ZoneReadyToRun = true;
    public void SetZoneReadyToRun(bool run) { m_ZoneReadyToRun = run; }
    public bool IsZoneReadyToRun() { return m_ZoneReadyToRun; }

    /// <summary>
    /// Awake sets this to whatever Time.time reads when the component wakes, not the time the
    /// party or zone starts.
    /// </summary>
    private float m_fDelayForFirstAutoAttackTime;
    public void SetDelayForFirstAutoAttackTime(float fDelayForFirstAutoAttackTime) { m_fDelayForFirstAutoAttackTime = fDelayForFirstAutoAttackTime; }
    public float GetDelayForFirstAutoAttackTime() { return m_fDelayForFirstAutoAttackTime; }

	/// <summary>
	/// Both read and write the zone TID inside m_MyRoomInfo, so they throw NullReferenceException
	/// when no room is set; the setter changes the stored TStage object itself.
	/// </summary>
	public void SetMyRommNextZoneTID(short sNextTID) {  m_MyRoomInfo.m_sCurrZoneTID = sNextTID; }
	public short GetMyRoomNextZoneTID()     { return m_MyRoomInfo.m_sCurrZoneTID; }

    private eENDDUNGEONTYPE m_EndDungeonType;
    public void SetEndDungeonType(eENDDUNGEONTYPE type) { m_EndDungeonType = type; }
    public eENDDUNGEONTYPE GetEndDungeonType() { return m_EndDungeonType; }



    ////////////////////////////////////////////////////////////////////////////
    // ProudNet

    // P2P ID
    private Nettention.Proud.HostID m_LocalHostID;
    public void SetLocalHostID(Nettention.Proud.HostID localHostID) { m_LocalHostID = localHostID; }
    public Nettention.Proud.HostID GetLocalHostID() { return m_LocalHostID; }

    /// <summary>
    /// This is the group filter GetP2PMemberInfoArray applies.
    /// </summary>
    private Nettention.Proud.HostID m_groupHostID;
    public void SetGroupHostID(Nettention.Proud.HostID groupHostID) { m_groupHostID = groupHostID; }
    public Nettention.Proud.HostID GetGroupHostID() { return m_groupHostID; }

    private float m_MyPing;
    public void SetMyPing(float ping) {m_MyPing = ping; }
    public float GetMyPing() { return m_MyPing; }


    ////////////////////////////////////////////////////////////////////////////

    //////////////////////////////////////////////////////
    // Instance
	private static PartyMgr s_instance = null;

	public static PartyMgr instance {
		get {
			// FindObjectOfType searches loaded objects; if none exists an error is logged and a
			// container is built, and AddComponent runs Awake at once, which registers the
			// component and marks it DontDestroyOnLoad before the assignment here.
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(PartyMgr)) as PartyMgr;
				if (null == s_instance) {
					Debug.LogError("PartyMgr");
					
					GameObject container = new GameObject();
					container.name = "PartyMgrContainer";
					s_instance = container.AddComponent(typeof(PartyMgr)) as PartyMgr;
				}
			}
			
			return s_instance;
		}
	}
	
	//////////////////////////////////////////////////////
	// Function
	
	void Awake()
	{
		if(DebugMessage)
			Util.DebugLog("[Awake] PartyMgr");

		m_fDelayForFirstAutoAttackTime = Time.time;

		// Only the first PartyMgr to wake becomes the instance and survives scene loads; a later
		// copy keeps its own fields while instance keeps returning the first.
		if (null == s_instance) {
			DontDestroyOnLoad(this);			
			s_instance = this;
		}
		
		if(DebugMessage)
			Util.DebugLog("]Awake[ PartyMgr");
	}

	// Application ending event
	void OnApplicationQuit()
	{
		if(DebugMessage)
			Util.DebugLog("[OnApplicationQuit] PartyMgr");

		// After this, any access searches the scene again or builds a new container.
		s_instance = null;

		if(DebugMessage)
			Util.DebugLog("]OnApplicationQuit[ PartyMgr");
	}

	//////////////////////////////////////////////////////
	// Set Infomation
	
	public void SetWaitRoomInfo(TStage stageInfo)
	{
        // A null stage is logged and ignored, so the previous room stays; LeaveWaitRoom or
        // ResetData are the paths that clear it.
        if (stageInfo == null)
        {
            Util.DebugLog("[WaitRoomMgr] TStage null ...");
            return;
        }

		m_MyRoomInfo = stageInfo;
	}

    public void SetReturnMyWaitRoomInfo(TStage stageInfo)
    {
        if (stageInfo == null)
        {
            Util.DebugLog("[WaitRoomMgr] TStage null ...");
            return;
        }

        m_ReturnMyRoomInfo = stageInfo;
    }


	//////////////////////////////////////////////////////
	// Get Infomation
    // Get
    public TCharacterElement GetMyPartyInfo()
    {
        // Returns null when the list has no entry under the name DataMgr holds for the local
        // player.
        return GetPartyInfo(DataMgr.instance.m_MyInfo.GetUserName());
    }

    public TCharacterElement GetPartyInfo(string strNickName)
    {
        // Linear scan returning the first element whose nickname equals strNickName exactly, case
        // included; an empty list or no match gives null.
        if (m_RoomMemberInfo.Count == 0)
        {
            return null;
        }

        foreach (TCharacterElement a in m_RoomMemberInfo)
        {
            if (a.m_strNickname.Equals(strNickName) == true)
            {
                return a;
            }
        }

        return null;
    }

	public void ClearRoomMemberInfo() { m_RoomMemberInfo.Clear(); }
    public void AddRoomMemberInfo(TCharacterElement info)
    {
        // Null entries are logged and dropped; others are appended without a duplicate check.
        if (info == null)
        {
            Util.DebugLog("Add failed RoomMember info");
            return;
        }

        // 룸 멤버 정보 리스트 초기화하지 않았으면 초기화
        if (m_RoomMemberInfo == null)
        {
            m_RoomMemberInfo = new List<TCharacterElement>();
        }

        // 목록 추가
        m_RoomMemberInfo.Add(info);
        
    }
    public void SetRoomMemberInfoList(List<TCharacterElement> list)
    {
        // A null list leaves the current members unchanged; otherwise contents are copied into the
        // manager's own list, so later adds or removes on either list do not reach the other,
        // while the elements themselves are shared.
        if (list == null)
        {
            return;
        }

        // 룸 멤버 정보 리스트 초기화하지 않았으면 초기화
        if (m_RoomMemberInfo == null)
        {
            m_RoomMemberInfo = new List<TCharacterElement>();
        }

        m_RoomMemberInfo.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            AddRoomMemberInfo(list[i]);
        }
    }

    public bool GetPartyUserCheck()
    {
        bool tmpParty = false;

        // Counts as a party only with two or more members: 2 members gives true, a lone player
        // with 1 gives false, and an empty list gives false.
        if (m_RoomMemberInfo.Count > 1)
        {
            tmpParty = true;
        }
        else
        {
            tmpParty = false;
        }

        return tmpParty;
    }

    /// <summary>
    /// Leaving with the local player's name resets the whole room, clearing members, nulling
    /// m_MyRoomInfo and turning the joined flag off; any other name removes only its first matching
    /// entry and leaves the room info alone.
    /// </summary>
    public void LeaveWaitRoom(string strNickName)
    {
        // 자기 자신이 나가는 경우
        if (DataMgr.instance.m_MyInfo.GetUserName().Equals(strNickName))
        {
            // 파티원 정보 초기화
            m_RoomMemberInfo.Clear();

            // 내 대기실 정보 초기화
            m_MyRoomInfo = null;

            // 대기실 참가 변수 false
            SetJoinedWaitRoom(false);
        }
        else
        {
            for (int i = 0; i < m_RoomMemberInfo.Count; i++)
            {
                if (m_RoomMemberInfo[i].m_strNickname.Equals(strNickName))
                {
                    m_RoomMemberInfo.RemoveAt(i);
                    break;
                }
            }
            Util.DebugLogWarning("Party Memeber : " + strNickName + " not found --- PartyCount : " + m_RoomMemberInfo.Count);
            for (int j = 0; j < m_RoomMemberInfo.Count; j++) Util.DebugLogWarning("Current Party Memeber : " + m_RoomMemberInfo[j].m_strNickname);
        }
    }

    public string GetRoomMasterstrNickName()
    {
        if (m_MyRoomInfo == null)
        {
            Util.DebugLog("[GetRoomMasterNick] MyRoomInfo == null");
            return string.Empty;
        }

        return m_MyRoomInfo.m_strWaitRoomMasterNickName;
    }

	public string GetDungeonMasterstrNickName()
	{
		if(m_MyRoomInfo == null)
        {
			Util.DebugLog("[GetRoomMasterNick] MyRoomInfo == null");
			return string.Empty;
		}

		return m_MyRoomInfo.m_strDungeonMasterNickName;
	}

	////////////////////////////////////////////////////////////////

	public void ChangeDungeonMaster(string strNickName)
	{
		if(m_MyRoomInfo == null)
		{
			Util.DebugLog("MyRoomInfo null ...");
            return;
		}

        // 레이드 클리어 후에 던전장이 바뀌면 안됨.
        if (MapManager.instance.m_CurrentZoneData.m_State == ZoneState.Clear)
        {
            // The change is dropped only when the current zone is Clear and its clear condition is
            // 2 or 3; any other state or condition value lets the new name through.
            if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition == 2 ||
                MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneClearCondition == 3 )
            {
                return;
            }
        }

		m_MyRoomInfo.m_strDungeonMasterNickName = strNickName;
	}

	public bool IsIamRoomMaster()
	{
		// True when DataMgr's user name exactly matches the wait-room master name; false with no
		// room.
		if(m_MyRoomInfo == null)
		{ 
            return false; 
        }

		// 파티 마스터 이름과 내 이름 비교
		if(DataMgr.instance.m_MyInfo.GetUserName().Equals(GetRoomMasterstrNickName().ToString()))
		{
			return true;
		}

		return false;
	}

	public bool IsIamDungeonMaster()
	{
		// Same comparison against the dungeon master name, which ChangeDungeonMaster sets apart
		// from the wait-room master.
		if(m_MyRoomInfo == null)
		{ 
            Util.DebugLog("myRoomInfo == null"); 
            return false; 
        }
		
		// 파티 마스터 이름과 내 이름 비교
		if(DataMgr.instance.m_MyInfo.GetUserName().Equals(GetDungeonMasterstrNickName().ToString()))
		{
			return true;
		}
		
		return false;
	}
	
	public bool IsMyRoomCharacter(string strNickName)
	{
		// Returns true only when strNickName is the local player's name and an entry with that
		// nickname is listed; another player's name gives false even when listed.
		if(m_RoomMemberInfo == null)
		{
			Debug.LogError("m_RoomMemberInfo == null");
			return false;
		}

		foreach(TCharacterElement element in m_RoomMemberInfo)
		{	
            // 대기실 에러 캐릭이 초기화 되지 않아서 네임이 null인 경우 생기길래 추가
			if(strNickName == element.m_strNickname && strNickName.Equals(DataMgr.instance.m_MyInfo.GetUserName()))
            {
				return true;
			}
		}

		return false;
	}

	//-------------------------------------------------------------
	// P2PMemberInfo
	private List<P2PMemberInfo> m_memberInfo = new List<P2PMemberInfo>();

	public void AddMemberHostID(P2PMemberInfo memberInfo)
	{
		if(m_memberInfo == null)
		{
			// 목록 인스턴스 생성
			m_memberInfo = new List<P2PMemberInfo>();
		}

		// An entry counts as present only when both nickname and HostID match; the same nickname
		// with a new HostID is appended as a second entry.
		foreach(P2PMemberInfo data in m_memberInfo)
		{
			if(data.m_strNickName == memberInfo.m_strNickName)
			{
				if(data.m_HostID == memberInfo.m_HostID)
				{
					// 리스트에 이미 존재함.
					return;
				}
			}
		}

		m_memberInfo.Add(memberInfo);
		// The limit is set to 10 only on a real add, since a duplicate returns before this.
		NetworkMng.instance.GameCon.m_nReconnectMaxCount = 10;
	}

	public void DelMemberHostID(Nettention.Proud.HostID memberHostID)
	{
		if(m_memberInfo == null)
		{
			// 목록 인스턴스 생성하지 않았으면 리턴
			return;
		}

        // Marks the first entry whose HostID matches; with no match nothing is removed and the
        // reconnect limit is left as it was.
        int r_nIndex = -1;

		for(int i=0;i<m_memberInfo.Count;++i)
		{
			if(m_memberInfo == null) 
			{
				Debug.LogError("empty MemberInfo ");
            }
            else if(m_memberInfo[i].m_HostID == memberHostID)
            {
                // 삭제
                r_nIndex = i;
                break;
            }
        }

        if (r_nIndex != -1)
        {
            if (m_memberInfo[r_nIndex].m_strNickName == PartyMgr.instance.GetDungeonMasterstrNickName())
            {
            }

            m_memberInfo.RemoveAt(r_nIndex);
            // Each removal sets the reconnect limit to 300.
            NetworkMng.instance.GameCon.m_nReconnectMaxCount = 300;
        }
	}

	/// <summary>
	/// HostID 리스트 getter
	/// </summary>
	/// <returns>HostID 배열</returns>
	public HostID[] GetMemberHostID()
	{
		// Null entries are skipped, and an empty result comes back as null rather than an empty
		// array, so callers must check for null.
		if(m_memberInfo == null)
		{
			return null;
		}

		List<HostID> tmpHostIDList = new List<HostID>();
		foreach(P2PMemberInfo data in m_memberInfo)
		{
			if(data == null)
			{
				continue;
			}

			tmpHostIDList.Add(data.m_HostID);
		}

		if(tmpHostIDList.Count <= 0)
		{
			return null;
		}
		return tmpHostIDList.ToArray();
	}

	/// <summary>
	/// charSN에 해당하는 p2p멤버 정보 가져오기
	/// </summary>
	/// <returns>실패시 null값</returns>
	public P2PMemberInfo GetP2PMemberInfo(long charSN)
	{
		if(m_memberInfo == null)
		{
			return null;
		}

		foreach(P2PMemberInfo data in m_memberInfo)
		{
			if(data.m_charSN == charSN)
			{
				return data;
			}
		}

		return null;
	}

    public P2PMemberInfo GetP2PMemberInfo(Nettention.Proud.HostID hostID)
    {
        if (m_memberInfo == null)
        {
            return null;
        }

        foreach (P2PMemberInfo data in m_memberInfo)
        {
            if (data.m_HostID == hostID)
            {
                return data;
            }
        }

        return null;
    }

    public P2PMemberInfo[] GetP2PMemberInfoArray()
    {
        if (m_memberInfo == null)
        {
            return null;
        }

        List<P2PMemberInfo> p2pInfoList = new List<P2PMemberInfo>();
        foreach (P2PMemberInfo data in m_memberInfo)
        {
            // Keeps only members whose group HostID equals the one set through SetGroupHostID;
            // unlike GetMemberHostID, no match yields an empty array, not null.
            if (data.m_GroupHostID == m_groupHostID)
            {
                p2pInfoList.Add(data);
            }
        }
        return p2pInfoList.ToArray();
    }

    public List<P2PMemberInfo> GetP2PMemberInfoList()
    {
        // Returns the live list, so a caller's adds or removes change the manager's P2P members
        // directly.
        return m_memberInfo;
    }


    //-------------------------------------------------------------
    // Other
    private int m_StartZoneTID = 0;

    public void Set_StartZoneTID(int StartZoneTID) { m_StartZoneTID = StartZoneTID; }
    public int Get_StartZoneTID() { return m_StartZoneTID; }



    //-------------------------------------------------------------

    public void ResetData()
    {
        // Members are cleared in place, so a list reference taken earlier through
        // GetRoomMemberInfoList empties too.
        m_MyRoomInfo = null;
        m_ReturnMyRoomInfo = null; 
        
        m_RoomMemberInfo.Clear(); 
        m_JoinedRoom = false; 
        
        m_ZoneReadyToRun = true; 
        m_EndDungeonType = eENDDUNGEONTYPE.OpenClearMenu;
    }
    //-------------------------------------------------------------
}
