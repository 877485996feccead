/*
 * Keeps per-session client state as a scene singleton: the player's MyInfo, tutorial flags, an NPC
 * death list, event buffs, the pending party invitation and review item fields. SetTClientData
 * consumes the login data in order. It copies the tutorial flags, hands the client record to
 * MyInfo and rebuilds the inventory. For each character it builds an avatar and registers its
 * equipment, skills and quick slots with their managers, then selects a character and loads the
 * start scene. Update counts down the heart refill timer and, while the die check is on, re-sends
 * a death request every five seconds. Invitations go from SetSelectJoinInfo to a message box whose
 * accept button is wired by name to OnJoinWaitRoom.
 */
using UnityEngine;
using System.Collections.Generic;

// Never remove or modify
public class DataMgr : MonoBehaviour 
{
	//싱글톤----------
	static DataMgr s_instance = null;
	//----------------

	public MyInfo m_MyInfo = new MyInfo();
	public JoinInfo m_SelectJoinInfo;
	/// <summary>
	/// The die check flag and its timer are driven by SetDieCheck and UpdateDieCheck.
	/// </summary>
	bool m_bDieCheck = false;
	float m_fTime=0;
	string m_strURL;	
	public bool m_DebugMessage = false;
	sbyte m_ClientType;
	int m_CurrentRevivalCount;

	/// <summary>
	/// AddEventBuff replaces this list as a whole; deletions then edit whatever list was handed in.
	/// </summary>
	public List<TEventBuff> m_listEventBuff;
	
	int m_ClearRewardItemIndex = 0;
	// Runtime 에 자동생성되는 Singleton
	public static DataMgr instance
	{
		get {
			if(null == s_instance) {
				s_instance = FindObjectOfType(typeof(DataMgr)) as DataMgr;
				
				if( null == s_instance ) {
					Util.DebugLog("DataMgr");
					GameObject go = new GameObject("DataMgr");
					s_instance = go.AddComponent(typeof(DataMgr)) as DataMgr;
				}
			}

			return s_instance;
		}
	}	
	

	// Use this for initialization
	void Awake () 
	{
		if(m_DebugMessage == true) 
			Util.DebugLog( gameObject.name + "Awake" );
		// Only the first instance registers itself, but each instance still initialises its own
		// MyInfo and buff list.
		if(null == s_instance) s_instance = this;
		
		// MyInfo must be initialised before any packet data reaches it.
		m_MyInfo.Init();
		
		//Reset Event Buff
		m_listEventBuff = new List<TEventBuff>();
	
	}	
	
	
	void OnApplicationQuit()
	{
		s_instance = null;
	}
	
	
	/// <summary>
	/// Object ids are appended without a duplicate check.
	/// </summary>
	List<int>	m_NpcDieList = new List<int>(); // 서버에서 죽었다고 체크되는 NPC
	/// <summary>
	/// The review item id and count start at -1 until they are assigned.
	/// </summary>
	int	m_ItemTID = -1;
	short m_ItemCnt = -1;
	//-------- [2012/6/7 추가] 게임 튜토리얼 던전 정보 
	public GameTutorialStartInfo m_GameTutorialStartInfo = new GameTutorialStartInfo();

	public int ReviewItem { 
		get{ return m_ItemTID; }
		set { m_ItemTID = value; }
	}
	
	public short ReviewItemCnt { 
		get{ return m_ItemCnt; }
		set { m_ItemCnt = value; }
	}
	
	public string ReviewURL { 
		get{ return m_strURL; }
 		set { m_strURL = value; }
	}

	public void SetDieCheck(bool flg)
	{
		m_bDieCheck = flg;
	}

	public bool CheckDie()
	{
		return m_bDieCheck;
	}

	void Update()
	{
		UpdateHeart();
		UpdateDieCheck();
	}

	/// <summary>
	/// Time adds up only while the flag is set, and a request is sent once it passes five seconds.
	/// Turning the flag off does not clear the timer, so a later restart continues from the
	/// leftover time; only ResetData zeroes it.
	/// </summary>
	void UpdateDieCheck()
	{
		if(m_bDieCheck)
		{
			m_fTime += Time.deltaTime;
			if(m_fTime>5)
			{
				MessageGenerator.instance.ReqCharDie();
				m_fTime = 0;
			}		
		}
	}

	/// <summary>
	/// The countdown runs only while hearts are below 5. It subtracts frame time in milliseconds,
	/// matching the ×1000 scaling in MyInfo.SetTClientData. At 60 fps about 16.7 ms is removed per
	/// frame, and the int cast truncates the result. Nothing here stops the value at zero or adds a
	/// heart.
	/// </summary>
	void UpdateHeart()
	{
		if(m_MyInfo == null)
			return;
		
		// Reads the heart count through instance, which is this same object only when this
		// component is the registered singleton.
		if(instance.m_MyInfo.GetHeart() >= 5)
			return;
		
		m_MyInfo.SetRemainAddHeartTime((int)(m_MyInfo.GetRemainAddHeartTime() - Time.deltaTime*1000));
	}
	
	//게임 튜토리얼 던전 시작 여부 정보 
	public class GameTutorialStartInfo
	{
		public bool bStageTutorial;		//전투 튜토리얼
		public bool bReadyTutorial;		//준비실 튜토리얼
		public bool bInvenTutorial;		//인벤 튜토리얼
		public bool bStoreTutorial;		//상점 튜토리얼
		public bool bSkillTutorial;		//스킬 튜토리얼
	
	}
	//게임 튜토리얼 던전 시작 여부 정보 
	
	
	#region PACKETPROCESS

	public void  SetTClientData(TClient data) 
	{
		if(data == null)
		{
			Debug.LogError("TClient == null");
			return;
		}
		// The user type stays at its previous value when the data is null, because of the early
		// return above.
		m_ClientType = data.m_ClientData.m_cUserType;
		
		//[2012/6/7  추가] 게임 튜토리얼 서버 정보 클라 측에 전송
		
		m_GameTutorialStartInfo.bStageTutorial 	= (data.m_ClientData.m_cTutorialDungeon == 0) ? false : true;
		m_GameTutorialStartInfo.bReadyTutorial 	= (data.m_ClientData.m_cTutorialReady == 0) ? false : true;
		m_GameTutorialStartInfo.bInvenTutorial 	= (data.m_ClientData.m_cTutorialInven == 0) ? false : true;
		m_GameTutorialStartInfo.bStoreTutorial	= (data.m_ClientData.m_cTutorialStore == 0) ? false : true;
		m_GameTutorialStartInfo.bSkillTutorial	= (data.m_ClientData.m_cTutorialSkill == 0) ? false : true;
		
		//[2012/6/7  추가] 게임 튜토리얼 서버 정보 클라 측에 전송
		
		//------
		//Set GameTutorial Start value
		if(GameTutorialManager.ActiveSingleton())
		{
				GameTutorialManager.instance.SetTutorialStartValue();	
		}
		//------
		
		
		m_MyInfo.SetTClientData(data.m_ClientData);

		// Set Equip, Inven TItem Key
		ItemProcessManager.instance.ReleaseAllItem();

		foreach(TItem item in data.m_vecBagItem)
		{
			ItemProcessManager.instance.AddInventoryItem(item);
		}

		// Set Character Data
		foreach(TCharacterTotalInfo info in data.m_vecCharacter)
		{
			// A character without extended data is skipped entirely: it gets no avatar, equipment,
			// skills or quick slots.
			if(info.m_CharacterDataEx == null)
			{
				Debug.LogError("TCharacterDataEx == null");
				continue;
			}

			CAvatar avatar = new CAvatar();
			avatar.SetObjectData(info.m_CharacterDataEx.m_ObjectData);
			avatar.SetAvatarData(info.m_CharacterDataEx.m_CharacterData);
			avatar.SetNickName(data.m_ClientData.m_strNickname);
			avatar.CharSN = info.m_nCharSN;
			
			CharacterBaseTemplateData temp = CharacterBaseTemplateManager.instance.GetTemplateData(avatar.templateID);
			avatar.avatarTemplate = temp;
			
			// The level template is resolved through an id derived from the avatar's level.
			int CharLevelTID = avatar.GetLevelTemplateID(avatar.level);
			CharacterLevelTemplateData CharacterLevelDataTemp = CharacterLevelTemplateManager.instance.FindCharLevelTemplate(CharLevelTID);
			avatar.avatarLevelTemplate = CharacterLevelDataTemp;
			
			avatar.vecWeekPopint = info.m_vecWeekPoint;
			avatar.vecTopPoint = info.m_vecTopPoint;
		
			RegistrationCharacterManager.instance.AddRegCharacter(avatar);

			// Each per-character container is created before its items, skills or slots are
			// inserted into it under the same CharSN.
			ItemProcessManager.instance.AddEquipItemContainerList(avatar.CharSN);

			// Add Equip Item
			foreach(TItem item in info.m_vecEquipItem)
			{
				ItemProcessManager.instance.AddEquipItem(info.m_nCharSN, item);
			}

			// Add Custom Skill
			SkillDataMgr.instance.AddSkillContainer(avatar.CharSN);

			foreach(TSkill skill in info.m_vecAllSkill)
			{
				SkillDataMgr.instance.InsertLearnSkillData(avatar.CharSN, skill);
			}
			
			// Add QuickSlot
			QuickSlotMgr.instance.AddQuickSlotContainer(avatar.CharSN);

			foreach(TQuickSlot quickslot in info.m_vecQuickSlot)
			{
				QuickSlotMgr.instance.InsertQuickSlotData(avatar.CharSN, quickslot);
			}
		}
		
		// Select Last Conncect Char
		RegistrationCharacterManager.instance.SelectRegCharacterOfCharSN(data.m_ClientData.m_snLastConnectCharID);
		// If the last connected character id selected nothing, the first registered character is
		// chosen instead.
		if(RegistrationCharacterManager.instance.m_CurSelectCharData == null)
			RegistrationCharacterManager.instance.SelectRegCharacter(0);
		
		GUILoading.instance.LoadStartScene();
	}	
	
	public sbyte GetUserType()
	{
		return m_ClientType;
	}
	
	public void Set_CurrentRevivalCount(int CurrentCount)
	{
		m_CurrentRevivalCount = CurrentCount;
	}
	
	public int Get_CurrentRevivalCount()
	{
		return m_CurrentRevivalCount;
	}
	
	#endregion

	
	/// <summary>
	/// Only MyInfo, the NPC list, the die timer, the user type and the revival count are reset.
	/// Tutorial info, event buffs, join info, review fields and the clear reward index are left as
	/// they are. The new MyInfo is created without calling Init.
	/// </summary>
	public void ResetData()
	{
		m_MyInfo = null;
		m_MyInfo = new MyInfo();
		m_NpcDieList.Clear();
		m_bDieCheck = false;
		m_fTime =0;
		m_ClientType = 0;
		m_CurrentRevivalCount = 0;
	}
	
	public void AddNpcDieList(int objectID)
	{
		m_NpcDieList.Add(objectID);
	}

	public void ClearNpcDieList()
	{
		m_NpcDieList.Clear();
	}

	public List<int> GetNpcDieList()
	{
		return m_NpcDieList;
	}

	
	// 클리어 아이템 인덱스 셋팅 함수
	public void SetClearRewardItemIndex(int index)
	{
		m_ClearRewardItemIndex = index;
	}
	
	// 클리어 아이템 인덱스 얻기 함수
	public int GetClearRewardItemIndex()
	{
		return m_ClearRewardItemIndex;
	}
	
	/////////////////////////////////////////////////////////////////////////////////////////
	
	// 조인 정보 저장
	public void SetSelectJoinInfo(string strInvitorNickName, short sInvitorGameServerIndex, int nStartZoneTID, int StageTID)
	{
		// 조인 인포 클래스 생성
		m_SelectJoinInfo = new JoinInfo();
		
		m_SelectJoinInfo.m_strInvitorNickName = strInvitorNickName;
		m_SelectJoinInfo.sInvitorGameServerIndex = sInvitorGameServerIndex;
		m_SelectJoinInfo.nStartZoneTID = nStartZoneTID;
		
		// 던전 명과 Raid여부 삽입
		string StageName = string.Empty;
		bool RaidCheck = false;
		
		// Stage 에 대한 정보 셋팅 
        foreach ( KeyValuePair<int, Stage_BaseData> entry in Stage_BaseDataManager.instance.GetTemplateContainer() )
        {			
			// Every stage template is scanned. With no matching dungeon, the popup shows an empty
			// name and the raid flag stays false; if several templates match, the last one wins.
			if( entry.Value.int_StageType == STAGE_TYPE.STAGE_TYPE_DUNGEON &&
				entry.Value.int_StageTID == StageTID)
			{
				// 던전 명
				StageName = entry.Value.text_StageName;
				
				// runtime이 -1 이면 무제한 레이드 임 , 무제한 레이드만 옵션창 출력
				if(entry.Value.int_CoolTime == -1)
				{
					RaidCheck = false;
				}
				else
				{
					// 레이드 여부
					RaidCheck = true;
				}
			}
		}
		
		// 수락거부 창 띄우기
		SetJoinPopup(strInvitorNickName, StageName, RaidCheck);
		
	}
	
	/// <summary>
	/// The left and right buttons are bound by method name with this gameObject as the data object,
	/// so those names must match methods reachable from this object.
	/// </summary>
	private void SetJoinPopup(string InvitorNickName, string StageName, bool RaidCheck)
	{
		GUIMessageBoxElementAddMessageString _messageParam = new GUIMessageBoxElementAddMessageString();
		_messageParam.m_Type = GUIMessageBox.eBOXTYPE.PARTY_ACCEPT_BTN;		
		_messageParam.m_DelayTime = 0.0f;
		_messageParam.m_LeftFuncName = "OnJoinWaitRoom";
		_messageParam.m_RightFuncName = "OnNotJoinWaitRoom";		
		// The text reads "[stage name]", then a line break, then the inviter's nickname followed
		// by message string 116010.
		_messageParam.m_MessageString = "["+StageName+"]\n"+InvitorNickName+MessageStringManager.instance.FindMessageText(116010);		
		_messageParam.m_Raid = RaidCheck;
		
		_messageParam.m_DataObject = gameObject;
		NGUIMgr.OpenMessageBox(_messageParam);		
	}
	
	// 친구 초대 수락
	public void OnJoinWaitRoom()
	{
		// 마을에 있는지 여부 확인
		
		// 마을일 경우
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			MessageGenerator.instance.ReqJoinWaitRoom(m_SelectJoinInfo.m_strInvitorNickName, false);
		}
		else
		{
			MessageGenerator.instance.ReqForcedMove2Town();
		}
		
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIBottomMenuBar bar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
			if(bar == null)
			{
				Debug.LogError("GUIBottomMenuBar is null");
				return;
			}
		
			bar.OpenDialog(OPEN_DIALOG_TYPE.RESET);
		}
		
	}
	
	// 조인 정보 삭제
	public void RemoveJoinInfo()
	{
		m_SelectJoinInfo = null;
	}
	
	public void AddEventBuff(List<TEventBuff> vecEventBuff)
	{
		// The caller's list is stored as is, not copied.
		m_listEventBuff = vecEventBuff;
	}
	
	public void DeleteEventBuff(List<int> listEventID)
	{
		for(int i = 0; i < listEventID.Count; i++)
		{
			DeleteEventBuffElement(listEventID[i]);
		}
	}
	
	/// <summary>
	/// Removes only the first entry with the given id; ids that are not found are ignored.
	/// </summary>
	private void DeleteEventBuffElement(int iEventID)
	{
		for(int i = 0; i < m_listEventBuff.Count; i++)
		{
			if(m_listEventBuff[i].m_nEventID == iEventID)
			{
				m_listEventBuff.RemoveAt(i);
				return;
			}
		}
	}
	
}
