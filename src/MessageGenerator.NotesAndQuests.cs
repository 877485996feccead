/*
 * Client-side message handlers of MessageGenerator for notes, quests, tutorials, chat, item
 * upgrades, event buffs, friend score lookups and logout. Req methods forward their arguments to
 * the server through the game connection's c2sProxy, and a few relay to a party member through
 * c2cProxy. Ack and Ntc methods take server results, update singleton managers such as DataMgr,
 * Note_DataManager and Quest_BaseDataManager, and drive NGUI components found by name. Most
 * handlers log an error and return early when their UI component is absent, so any state change
 * placed after that lookup is skipped too. ReqLogOut resets the managers, including the note and
 * quest flags that NtcCheckNewNote and NtcNewQuest later read.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public partial class MessageGenerator : MonoBehaviour
{
	public void NtcDenyParty()
	{
		// Runs RightFunc on the controller of the pending party-request button before opening the
		// new box, so the earlier request box is acted on first; the cast result is not
		// null-checked.
		GUIMessageBox component = NGUIMgr.instance.FindUIComponent("GUIMessageBox") as GUIMessageBox;
		GUIMessageBoxController component2 = component.m_ObjPartyReqBtn.GetComponent<GUIMessageBoxController>();
		component2.RightFunc();
		GUIMessageBoxElementAddMessageString guimessageBoxElementAddMessageString = new GUIMessageBoxElementAddMessageString();
		guimessageBoxElementAddMessageString.m_Type = GUIMessageBox.eBOXTYPE.PARTY_NONE_BTN;
		guimessageBoxElementAddMessageString.m_DelayTime = 0f;
		guimessageBoxElementAddMessageString.m_TitleMessageID = 116014;
		guimessageBoxElementAddMessageString.m_RightFuncName = "OnNormal_CANCEL";
		// The body text is looked up by ID 116009 at call time, while the title is passed as ID
		// 116014 for the message box to resolve.
		guimessageBoxElementAddMessageString.m_MessageString = MessageStringManager.instance.FindMessageText(116009);
		guimessageBoxElementAddMessageString.m_Raid = false;
		NGUIMgr.OpenMessageBox(guimessageBoxElementAddMessageString);
	}

	/// <summary>
	/// Only forwards to StageSelectMap.RaidTicketUse; when that map component is not open, the
	/// acknowledgement is logged and dropped.
	/// </summary>
	public void AckUseRaidTicket()
	{
		StageSelectMap stageSelectMap = NGUIMgr.instance.FindUIComponent("StageSelectMap") as StageSelectMap;
		if (stageSelectMap == null)
		{
			UnityEngine.Debug.LogError("StageSelectMap == null");
			return;
		}
		stageSelectMap.RaidTicketUse();
	}

	public void UserReturnDougenPopup()
	{
		// The first call after m_FirstJoinCheck is set is consumed silently and clears the flag,
		// so only later calls can show the popup.
		if (this.m_FirstJoinCheck)
		{
			this.m_FirstJoinCheck = false;
			return;
		}
		// The notice is shown only while the current zone is a Town; in any other zone type the
		// call does nothing.
		if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUIMessageBoxElementAddMessageString guimessageBoxElementAddMessageString = new GUIMessageBoxElementAddMessageString();
			guimessageBoxElementAddMessageString.m_Type = GUIMessageBox.eBOXTYPE.PARTY_NONE_BTN;
			guimessageBoxElementAddMessageString.m_DelayTime = 0f;
			guimessageBoxElementAddMessageString.m_TitleMessageID = 116015;
			guimessageBoxElementAddMessageString.m_RightFuncName = "OnNormal_CANCEL";
			guimessageBoxElementAddMessageString.m_MessageString = MessageStringManager.instance.FindMessageText(116012);
			guimessageBoxElementAddMessageString.m_Raid = false;
			NGUIMgr.OpenMessageBox(guimessageBoxElementAddMessageString);
		}
	}

	/// <summary>
	/// Forces death locally for the listed objects; a null list returns at once, and IDs with no
	/// object, no runtime data or no tObject are skipped.
	/// </summary>
	public void AckNpcDieAfterDisconnect(List<int> vecObjectID)
	{
		if (vecObjectID == null)
		{
			return;
		}
		foreach (int current in vecObjectID)
		{
			ObjectInfo @object = ObjectMgr.instance.GetObject(current);
			if (!(@object == null))
			{
				if (!(@object.runtimeObjectData == null))
				{
					if (@object.runtimeObjectData.tObject != null)
					{
						// Only NPCs on team 2 are affected; for example, an NPC with teamID 1 in
						// the list is left untouched.
						if (@object.runtimeObjectData.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
						{
							if (@object.runtimeObjectData.tObject.teamID == 2)
							{
								ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
								clientFsmMessage.m_ForceState = SUB_STATE_TYPE.SubState_DIE;
								clientFsmMessage.m_CommandType = COMMAND_TYPE.DIE;
								clientFsmMessage.m_AttackSuccess = true;
								// The DIE message is pushed with PushImmediateFsmMessage before hp
								// is zeroed, so the FSM switches to SubState_DIE without waiting
								// for the queued flow.
								@object.runtimeObjectData.m_ClientFsmManager.PushImmediateFsmMessage(@object.runtimeObjectData, clientFsmMessage);
								@object.runtimeObjectData.tObject.hp = 0;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Fills addAva from the server data and registers it with ObjectMgr only when its level
	/// template is found; object and avatar data are set on addAva in both cases.
	/// </summary>
	public void AddCharacterObject(CAvatar addAva, TCharacterDataEx Char)
	{
		CharacterBaseTemplateData templateData = CharacterBaseTemplateManager.instance.GetTemplateData(Char.m_ObjectData.m_nTemplateID);
		if (templateData == null)
		{
			// A missing base template is only logged; execution continues and avatarTemplate is
			// later assigned the null result.
			UnityEngine.Debug.LogError("Avatar Template not found ID : " + Char.m_ObjectData.m_nTemplateID);
		}
		addAva.SetObjectData(Char.m_ObjectData);
		addAva.SetAvatarData(Char.m_CharacterData);
		// The level template ID comes from the avatar's own level, so SetAvatarData must run first
		// for addAva.level to hold the server value.
		int levelTemplateID = addAva.GetLevelTemplateID(addAva.level);
		CharacterLevelTemplateData characterLevelTemplateData = CharacterLevelTemplateManager.instance.FindCharLevelTemplate(levelTemplateID);
		// On this failure the method returns before AddCharacter, so ObjectMgr never receives the
		// avatar.
		if (characterLevelTemplateData == null)
		{
			UnityEngine.Debug.LogError("Avatar Level Template not found ID : " + addAva.level);
			addAva = null;
			return;
		}
		addAva.avatarTemplate = templateData;
		addAva.avatarLevelTemplate = characterLevelTemplateData;
		ObjectMgr.instance.AddCharacter(addAva);
	}

	public void AckKAKAO_Delete()
	{
		// Logs the acknowledgement and then runs the full ReqLogOut teardown.
		AndroidManager.instance.AndroidLog("AckKAKAO_Delete");
		this.ReqLogOut();
	}

	/// <summary>
	/// Sends the logout request when a connection exists, then resets client managers, clears zone
	/// and login UI state and closes ReConnect; the resets run even when no request was sent.
	/// </summary>
	public void ReqLogOut()
	{
		GUIBottomMenuBar gUIBottomMenuBar = NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar") as GUIBottomMenuBar;
		if (gUIBottomMenuBar != null)
		{
			// The bottom menu is switched to the RANK dialog before teardown, and only when that
			// bar exists.
			gUIBottomMenuBar.OpenDialog(OPEN_DIALOG_TYPE.RANK);
		}
		if (NetworkMng.instance != null && NetworkMng.instance.GameCon != null)
		{
			NetworkMng.instance.GameCon.c2sProxy.ReqLogout(HostID.HostID_Server, RmiContext.ReliableSend, 0);
		}
		GUILoading.instance.ChangeLoadingTexture();
		NetworkMng.instance.ResetData();
		AndroidManager.instance.ResetData();
		AndroidEventMgr.instance.ResetData();
		DataMgr.instance.ResetData();
		RegistrationCharacterManager.instance.ResetData();
		SkillDataMgr.instance.ResetData();
		QuickSlotMgr.instance.ResetData();
		ObjectMgr.instance.ResetData();
		PartyMgr.instance.ResetData();
		GameTutorialManager.instance.ResetData();
		Quest_BaseDataManager.instance.ResetData();
		SoundMgr.instance.CleanUpAudioClip();
		ClientGameDefine.instance.m_bKaTokLogin = false;
		GUILoading.instance.SetReLoading();
		// Setting FirstNewNoteFlag back to true makes the next NtcCheckNewNote after logging in
		// again store its notice as a login notice rather than show it.
		Note_DataManager.instance.FirstNewNoteFlag = true;
		AndroidManager.instance.AndroidLog("LogOut Step GUILobbySettingPopup");
		// The zone is destroyed after the manager resets, and the login-related popups are reset
		// after that.
		MapManager.instance.DestroyZone();
		GUILobbySettingPopup gUILobbySettingPopup = NGUIMgr.instance.FindUIComponent("GUILobbySettingPopup") as GUILobbySettingPopup;
		if (gUILobbySettingPopup != null)
		{
			gUILobbySettingPopup.Open(false);
		}
		AndroidManager.instance.AndroidLog("LogOut Step GUILogin");
		GUILogin gUILogin = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
		if (gUILogin != null)
		{
			// Clearing m_bLoginComplete lets the login screen run its completion path again on the
			// next login.
			gUILogin.m_bLoginComplete = false;
		}
		AndroidManager.instance.AndroidLog("LogOut Step GUIWebView");
		GUIWebView gUIWebView = NGUIMgr.instance.FindUIComponent("GUIWebView") as GUIWebView;
		if (gUIWebView != null)
		{
			gUIWebView.Set_Open_Init();
		}
		AndroidManager.instance.AndroidLog("LogOut Step Terms");
		Terms terms = NGUIMgr.instance.FindUIComponent("Terms") as Terms;
		if (terms != null)
		{
			terms.ReStart();
		}
		// ReConnect is closed last so its window is not left over the login screen.
		ReConnect.instance.Open(false);
	}

	public void ReqPickUpItem(int nObjectID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqPickupItem(HostID.HostID_Server, RmiContext.ReliableSend, nObjectID);
	}

	public void ReqChannelNum()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqChannelNum(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	public void ReqChangeChannelNum(int nChannel)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqChangeChannelNum(HostID.HostID_Server, RmiContext.ReliableSend, nChannel);
	}

	/// <summary>
	/// Routes an incoming chat line to the HUD chat window; without that window the line is dropped
	/// with an error log.
	/// </summary>
	public void AckChat(string strSender, string strContents, byte cChatType)
	{
		GUIHUDChatWindow pNewHUDChatWindow = GUIMgr.instance.pNewHUDChatWindow;
		if (pNewHUDChatWindow == null)
		{
			UnityEngine.Debug.LogError("Not Find NewHUDChatWindow Componenet!");
			return;
		}
		// For chat type 2 the sender slot shows text 128021, and the body becomes sender, text
		// 130000, a space and the contents; if either string is missing the line is not shown at
		// all.
		if (cChatType == 2)
		{
			MessageStringData messageStringData = MessageStringManager.instance.FindMessageStringData(128021);
			MessageStringData messageStringData2 = MessageStringManager.instance.FindMessageStringData(130000);
			if (messageStringData != null && messageStringData2 != null)
			{
				pNewHUDChatWindow.SubmitTextList(messageStringData.text_String, strSender + messageStringData2.text_String + " " + strContents, cChatType, true);
			}
		}
		else
		{
			// Every other chat type passes sender and contents through unchanged.
			pNewHUDChatWindow.SubmitTextList(strSender, strContents, cChatType, true);
		}
	}

	public void ReqUpgradeItem(long TargetUUID, List<long> vecResource)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqUpgradeItem(HostID.HostID_Server, RmiContext.ReliableSend, TargetUUID, vecResource);
	}

	/// <summary>
	/// Lets GUIItemUpgrade apply the result first, then deducts the cost from the locally cached
	/// gold.
	/// </summary>
	public void AckUpgradeItem(TItem Item, List<long> vecItemToDelete, int nUseGold, sbyte cUpgradeType)
	{
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		GUIItemUpgrade gUIItemUpgrade = nGUIMgr.FindUIComponent("GUIItemUpgrade") as GUIItemUpgrade;
		if (gUIItemUpgrade == null)
		{
			UnityEngine.Debug.LogError("GUIItemUpgrade == null");
			return;
		}
		gUIItemUpgrade.AckUpgradeItem(Item, vecItemToDelete, cUpgradeType);
		// The gold deduction is done on the client from nUseGold; for example, 1000 gold and
		// nUseGold 300 leave 700. When the upgrade UI is missing the method returns earlier and
		// gold stays unchanged.
		int value = DataMgr.instance.m_MyInfo.GetGold() - nUseGold;
		DataMgr.instance.m_MyInfo.SetGold(value);
	}

	public void ReqNoteList(int PageNum)
	{
		// The page number is narrowed to sbyte, so only values from -128 to 127 keep their value;
		// 128 would be sent as -128.
		NetworkMng.instance.GameCon.c2sProxy.ReqNoteList(HostID.HostID_Server, RmiContext.ReliableSend, (sbyte)PageNum);
	}

	public void AckNoteList(int PageNum, List<TNote> NoteList)
	{
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		Note note = nGUIMgr.FindUIComponent("Note") as Note;
		if (note == null)
		{
			UnityEngine.Debug.LogError("Note == null");
			return;
		}
		Util.DebugLog("AckNoteList Count: " + NoteList.Count);
		Util.DebugLog("AckNoteList PageNum: " + PageNum + " Page");
		// Page 0 replaces the note list through SetData, and any other page is appended with
		// Set_AddPageList; a client that requests page 1 before page 0 appends to whatever list is
		// already shown.
		if (PageNum == 0)
		{
			note.SetData(NoteList);
		}
		else
		{
			note.Set_AddPageList(NoteList);
		}
	}

	/// <summary>
	/// Records or shows a new-note alert depending on login state and zone type; NewNoteFlag is set
	/// on every path except the early return when the lobby is missing.
	/// </summary>
	public void NtcCheckNewNote(sbyte UserType, int ItemTID)
	{
		if (Note_DataManager.instance.FirstNewNoteFlag)
		{
			// UserType 0 is stored as (0, 0), which discards ItemTID; any other UserType keeps
			// both values.
			if (UserType == 0)
			{
				Note_DataManager.instance.Set_NoteNtcValue(0, 0, NOTE_NEW_NTCTYPE.NOTE_NEW_LOGIN);
			}
			else
			{
				Note_DataManager.instance.Set_NoteNtcValue(UserType, ItemTID, NOTE_NEW_NTCTYPE.NOTE_NEW_LOGIN);
			}
			// The flag is cleared here so only the first notice after login takes this branch;
			// ReqLogOut sets it back to true.
			Note_DataManager.instance.FirstNewNoteFlag = false;
		}
		else if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town)
		{
			GUILobbyBase gUILobbyBase = NGUIMgr.instance.FindUIComponent("GUILobbyBase") as GUILobbyBase;
			if (gUILobbyBase == null)
			{
				UnityEngine.Debug.LogError("GUILobbyBase == null");
				return;
			}
			// In town the alert is shown right away on the lobby's note button instead of being
			// stored.
			gUILobbyBase.Hidden_NoteNewBtn(true, UserType, ItemTID);
		}
		else
		{
			// Outside town the notice is stored with the NOTE_NEW_DUNGEON type rather than shown.
			Note_DataManager.instance.Set_NoteNtcValue(UserType, ItemTID, NOTE_NEW_NTCTYPE.NOTE_NEW_DUNGEON);
		}
		Note_DataManager.instance.NewNoteFlag = true;
	}

	public void ReqSendNewNote(string strTargetNick, string strMessage)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqSendNewNote(HostID.HostID_Server, RmiContext.ReliableSend, strTargetNick, strMessage);
	}

	public void ReqReadNote(long NoteIndex)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqReadNote(HostID.HostID_Server, RmiContext.ReliableSend, NoteIndex);
	}

	/// <summary>
	/// Opens a one-button confirmation naming the recipient; the Note component is passed as
	/// m_DataObject so the OnNote_SEND handler acts on that note window.
	/// </summary>
	public void AckSendNewNote(string strRecvNick)
	{
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		Note note = nGUIMgr.FindUIComponent("Note") as Note;
		if (note == null)
		{
			UnityEngine.Debug.LogError("Note == null");
			return;
		}
		GUIMessageBoxElementAddMessageString guimessageBoxElementAddMessageString = new GUIMessageBoxElementAddMessageString();
		guimessageBoxElementAddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		guimessageBoxElementAddMessageString.m_DelayTime = 0f;
		guimessageBoxElementAddMessageString.m_TitleMessageID = 128021;
		guimessageBoxElementAddMessageString.m_LeftFuncName = "OnNote_SEND";
		guimessageBoxElementAddMessageString.m_MessageString = strRecvNick + MessageStringManager.instance.FindMessageText(128022);
		guimessageBoxElementAddMessageString.m_DataObject = note.gameObject;
		NGUIMgr.OpenMessageBox(guimessageBoxElementAddMessageString);
	}

	public void ReqDeleteNote(long llNoteIndex)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqDeleteNote(HostID.HostID_Server, RmiContext.ReliableSend, llNoteIndex);
	}

	/// <summary>
	/// The server sends an int index here while ReqDeleteNote sends a long; the value is passed to
	/// Note.DeleteNote as received.
	/// </summary>
	public void AckDeleteNote(int NoteIndex)
	{
		Util.DebugLog("Delete Note Index : " + NoteIndex);
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		Note note = nGUIMgr.FindUIComponent("Note") as Note;
		if (note == null)
		{
			UnityEngine.Debug.LogError("Note == null");
			return;
		}
		note.DeleteNote(NoteIndex);
	}

	public void ReqReceiveNoteItem(long llNoteIndex)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqReceiveNoteItem(HostID.HostID_Server, RmiContext.ReliableSend, llNoteIndex);
	}

	public void AckReceiveNoteItem(TItem ReceiveItem)
	{
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		Note note = nGUIMgr.FindUIComponent("Note") as Note;
		if (note == null)
		{
			UnityEngine.Debug.LogError("Note == null");
			return;
		}
		note.Get_Item(ReceiveItem);
	}

	/// <summary>
	/// Sends the same notice list to the loading banner and to WebViewManager; if the banner is
	/// missing, WebViewManager is not updated either.
	/// </summary>
	public void NtcIntroNotice(List<TNoticeBase> vecNotice)
	{
		NGUIMgr nGUIMgr = NGUIMgr.instance;
		LoadingBanner loadingBanner = nGUIMgr.FindUIComponent("LoadingBanner") as LoadingBanner;
		if (loadingBanner == null)
		{
			UnityEngine.Debug.LogError("LoadingBanner == null");
			return;
		}
		loadingBanner.SetBannerData(vecNotice);
		WebViewManager.instance.SetNoticeBase(vecNotice);
	}

	/// <summary>
	/// Relays the boss trigger to the party member over the peer-to-peer proxy, and only when
	/// PartyMgr reports a member host ID.
	/// </summary>
	public void AckP2PBossTrigger()
	{
		if (PartyMgr.instance.GetMemberHostID() != null)
		{
			NetworkMng.instance.GameCon.c2cProxy.P2PBossTriger(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, true);
		}
	}

	/// <summary>
	/// Forwards the parameter update unchanged to the party member; with no member host ID nothing
	/// is sent.
	/// </summary>
	public void AckP2PParamUpdate(int nObjectID, int nParamID, int nValue)
	{
		if (PartyMgr.instance.GetMemberHostID() != null)
		{
			NetworkMng.instance.GameCon.c2cProxy.P2PParamUpdate(PartyMgr.instance.GetMemberHostID(), RmiContext.ReliableSend, nObjectID, nParamID, nValue);
		}
	}

	/// <summary>
	/// Opens the boss warning UI and then spawns the fx_BossTriggerTime effect; the effect is
	/// skipped when the UI is missing.
	/// </summary>
	public void AckBossTrigger()
	{
		Boss_Emerge boss_Emerge = NGUIMgr.instance.FindUIComponent("Boss_Emerge") as Boss_Emerge;
		if (boss_Emerge == null)
		{
			UnityEngine.Debug.LogError("Boss_Emerge is null");
			return;
		}
		boss_Emerge.Open();
		PrefabInfo prefabInfo = new PrefabInfo();
		prefabInfo.shapeName = "fx_BossTriggerTime";
		EffectPrefabMgr.instance.CreateObject(prefabInfo);
	}

	/// <summary>
	/// Only param ID 37 is applied, and it writes hp. Other IDs are ignored. Updates for an object
	/// that GetObject cannot find are ignored.
	/// </summary>
	public void AckParamUpdate(int nObjectID, int nParamID, int nValue)
	{
		ObjectInfo @object = ObjectMgr.instance.GetObject(nObjectID);
		if (@object == null)
		{
			return;
		}
		RuntimeObjectData runtimeObjectData = @object.runtimeObjectData;
		if (null == runtimeObjectData)
		{
			UnityEngine.Debug.LogError("null == kRuntimeObjectData");
			return;
		}
		if (nParamID == 37)
		{
			runtimeObjectData.tObject.hp = nValue;
		}
	}

	/// <summary>
	/// Marks one tutorial as done in both DataMgr and GameTutorialManager; IDs outside the five
	/// handled cases change nothing.
	/// </summary>
	public void AckTutorialEnd(int nTutorialTID)
	{
		switch ((TUTORIAL_TYPE)nTutorialTID)
		{
		case TUTORIAL_TYPE.DUNGEON:
		{
			DataMgr.instance.m_GameTutorialStartInfo.bStageTutorial = true;
			GameTutorialManager.instance.SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Stage, true);
			// Setting first login here makes the next NtcNewQuest open the first-request NPC popup
			// and then clear the flag.
			Quest_BaseDataManager.instance.Set_FirstLogin(true);
			AchievePopup achievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
			if (achievePopup != null)
			{
				achievePopup.Set_DelayCollider(true);
			}
			break;
		}
		case TUTORIAL_TYPE.READY:
		{
			DataMgr.instance.m_GameTutorialStartInfo.bReadyTutorial = true;
			GameTutorialManager.instance.SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Ready, true);
			Ready_For_Game ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
			if (ready_For_Game != null)
			{
				// After the READY tutorial the player is sent home through Ready_For_Game's own
				// click handler, when that screen exists.
				ready_For_Game.ClickGotoHome(ready_For_Game.gameObject);
			}
			break;
		}
		case TUTORIAL_TYPE.INVEN:
			DataMgr.instance.m_GameTutorialStartInfo.bInvenTutorial = true;
			GameTutorialManager.instance.SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Inven, true);
			break;
		case TUTORIAL_TYPE.SKILL:
			DataMgr.instance.m_GameTutorialStartInfo.bSkillTutorial = true;
			GameTutorialManager.instance.SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Skill, true);
			break;
		case TUTORIAL_TYPE.STORE:
			DataMgr.instance.m_GameTutorialStartInfo.bStoreTutorial = true;
			GameTutorialManager.instance.SetTutorialProgressData(GameTutorialManager.eGameTutorialProgress.eGameTutorialProgress_Store, true);
			break;
		}
	}

	public void ReqTutorialEnd(int nTutorialRewardID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqTutorialEnd(HostID.HostID_Server, RmiContext.ReliableSend, nTutorialRewardID);
	}

	public void ReqBoast()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqBoast(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	/// <summary>
	/// Stores the new quests before looking up Achieve, so the quest data is kept even if the UI is
	/// missing, but the mark and first-login popup are then skipped.
	/// </summary>
	public void NtcNewQuest(List<TQuest> Quest)
	{
		Quest_BaseDataManager.instance.Set_QuestNew(Quest);
		Achieve achieve = NGUIMgr.instance.FindUIComponent("Achieve") as Achieve;
		if (achieve == null)
		{
			UnityEngine.Debug.LogError("Achieve is null");
			return;
		}
		achieve.Set_NewQuestCheck(true);
		// The first-login flag is cleared whether or not AchievePopup exists, so the NPC popup
		// gets one chance to open.
		if (Quest_BaseDataManager.instance.Get_FirstLogin())
		{
			AchievePopup achievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
			if (achievePopup != null)
			{
				achievePopup.Set_DelayCollider(true);
				achievePopup.OpenFirstRequetNPC();
			}
			Quest_BaseDataManager.instance.Set_FirstLogin(false);
		}
	}

	public void NtcUpdateQuest(List<TQuest> Quest)
	{
		// Set_QuestUpdate's result decides whether a completion popup is shown; when it returns
		// false the update is stored silently.
		bool flag = Quest_BaseDataManager.instance.Set_QuestUpdate(Quest);
		if (flag)
		{
			AchievePopup achievePopup = NGUIMgr.instance.FindUIComponent("AchievePopup") as AchievePopup;
			if (achievePopup == null)
			{
				UnityEngine.Debug.LogError("AchievePopup is null");
				return;
			}
			// If the popup anchor already holds a child popup, the completion goes to
			// CompletePopup_StandBy instead of creating a second popup alongside it.
			if (achievePopup.m_PopupPos.gameObject.transform.childCount > 0)
			{
				achievePopup.CompletePopup_StandBy();
			}
			else
			{
				achievePopup.CreatePopup(ACHIEVEOPENTYPE.POPUP_COMPLETE);
			}
		}
	}

	public void ReqQuestList(int QuestUIType)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqQuestList(HostID.HostID_Server, RmiContext.ReliableSend, (sbyte)QuestUIType);
	}

	/// <summary>
	/// Stores the completed and running lists in the quest manager before refreshing Achieve, so
	/// the data is updated even when the UI is missing.
	/// </summary>
	public void AckQuestList(int QuestUIType, List<int> Complete, List<TQuest> Running)
	{
		Quest_BaseDataManager.instance.Set_MyQuestList(Complete, Running);
		Achieve achieve = NGUIMgr.instance.FindUIComponent("Achieve") as Achieve;
		if (achieve == null)
		{
			UnityEngine.Debug.LogError("Achieve is null");
			return;
		}
		achieve.AckSetDataList(QuestUIType);
	}

	public void ReqRewardSelectItem()
	{
		// This request and the coupon, gacha and button-state requests below use
		// SecureReliableSend, while most other requests here use ReliableSend.
		NetworkMng.instance.GameCon.c2sProxy.ReqStageClearRewardItem(HostID.HostID_Server, RmiContext.SecureReliableSend);
	}

	public void AckRewardSelectItem(int nIndex)
	{
		DataMgr.instance.SetClearRewardItemIndex(nIndex);
	}

	public void ReqGachaCoupon(int nItemTID)
	{
		// During the ready tutorial the store tutorial step is sent before the gacha request, so
		// both go to the server in that order.
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			GameTutorialManager.instance.SendStoreTutorial();
		}
		NetworkMng.instance.GameCon.c2sProxy.ReqGachaCoupon(HostID.HostID_Server, RmiContext.SecureReliableSend, nItemTID);
	}

	/// <summary>
	/// The icon gets only the count of started buffs; when no GUIBuffIcon exists in the scene the
	/// method returns before DataMgr.AddEventBuff, so the buffs are not recorded.
	/// </summary>
	public void NtcEventBuff(List<TEventBuff> vecEventBuff)
	{
		GUIBuffIcon gUIBuffIcon = UnityEngine.Object.FindObjectOfType(typeof(GUIBuffIcon)) as GUIBuffIcon;
		if (gUIBuffIcon == null)
		{
			return;
		}
		gUIBuffIcon.SetEventBuff(vecEventBuff.Count);
		DataMgr.instance.AddEventBuff(vecEventBuff);
	}

	/// <summary>
	/// As in NtcEventBuff, the icon gets only the count, and DataMgr keeps the ended buffs when the
	/// icon is missing.
	/// </summary>
	public void NtcEndEventBuff(List<int> listEventID)
	{
		GUIBuffIcon gUIBuffIcon = UnityEngine.Object.FindObjectOfType(typeof(GUIBuffIcon)) as GUIBuffIcon;
		if (gUIBuffIcon == null)
		{
			return;
		}
		gUIBuffIcon.EndEventBuff(listEventID.Count);
		DataMgr.instance.DeleteEventBuff(listEventID);
	}

	public void ReqByPassPaymentButtonState()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqByPassPaymentButtonState(HostID.HostID_Server, RmiContext.SecureReliableSend);
	}

	public void ReqEventWebViewButtonState()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqEventWebViewButtonState(HostID.HostID_Server, RmiContext.SecureReliableSend);
	}

	public void AckByPassPaymentButtonState(bool bButtonState)
	{
		GUIStore gUIStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
		if (gUIStore == null)
		{
			UnityEngine.Debug.LogError("GUIStore == null");
			return;
		}
		gUIStore.AckDetourButton(bButtonState);
	}

	public void AckEventWebViewButtonState(bool bButtonState)
	{
		EventView eventView = NGUIMgr.instance.FindUIComponent("EventView") as EventView;
		if (eventView == null)
		{
			UnityEngine.Debug.LogError("EventView == null");
			return;
		}
		eventView.Open(bButtonState);
	}

	public void NtcKAKAOPushString(List<TKAKAOPushString> vecKAKAOPushString)
	{
		KakaoPushStringMgr.instance.SetStringList(vecKAKAOPushString);
	}

	/// <summary>
	/// Turns a completed gift into a note to the recipient built from the sender's nickname, text
	/// 128025, a space, the slot name, the stack count and text 128026; an unknown store TID sends
	/// no note.
	/// </summary>
	public void ResultSendGift(string strRecvNick, int nStoreBaseTID)
	{
		Store_AosCashData cashData = Store_AosCashDataManager.instance.GetTemplateData(nStoreBaseTID);
		if (cashData == null)
		{
			AndroidManager.instance.AndroidLog("Store_AosCashData == null, TID: " + nStoreBaseTID.ToString());
			UnityEngine.Debug.LogError("Store_BaseData == null");
			return;
		}
		string strMessage = RegistrationCharacterManager.instance.m_CurSelectCharData.GetNickName() + MessageStringManager.instance.FindMessageText(128025) + " " + cashData.text_SlotName + cashData.int_SellStack + MessageStringManager.instance.FindMessageText(128026);
		AndroidManager.instance.AndroidLog("ReqSendNewNote NickName: " + strRecvNick);
		this.ReqSendNewNote(strRecvNick, strMessage);
	}

	public void ReqUseCoupon(string strCouponSN)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqUseCoupon(HostID.HostID_Server, RmiContext.SecureReliableSend, strCouponSN);
	}

	/// <summary>
	/// Closes the settings popup before showing the reward box; an unknown item template or a
	/// missing popup ends the method with no message shown.
	/// </summary>
	public void AckUseCoupon(int nItemTID, int nItemCount)
	{
		ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate(nItemTID);
		if (itemTemplateData == null)
		{
			UnityEngine.Debug.LogError("ItemTemplateData == null");
			return;
		}
		GUILobbySettingPopup gUILobbySettingPopup = NGUIMgr.instance.FindUIComponent("GUILobbySettingPopup") as GUILobbySettingPopup;
		if (gUILobbySettingPopup == null)
		{
			UnityEngine.Debug.LogError("GUILobbySettingPopup == null");
			return;
		}
		gUILobbySettingPopup.ClickCloseBtn(null);
		GUIMessageBoxElementAddMessageString guimessageBoxElementAddMessageString = new GUIMessageBoxElementAddMessageString();
		guimessageBoxElementAddMessageString.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		guimessageBoxElementAddMessageString.m_DelayTime = 0f;
		guimessageBoxElementAddMessageString.m_TitleMessageID = 133005;
		guimessageBoxElementAddMessageString.m_LeftFuncName = "OnNormal_CANCEL";
		// The body reads item name, a space, then count followed by text 133006, for example name,
		// " 3" and the suffix.
		guimessageBoxElementAddMessageString.m_MessageString = itemTemplateData.text_ItemName + " " + nItemCount.ToString() + MessageStringManager.instance.FindMessageText(133006);
		guimessageBoxElementAddMessageString.m_DataObject = base.gameObject;
		NGUIMgr.OpenMessageBox(guimessageBoxElementAddMessageString);
	}

	/// <summary>
	/// Rebuilds the local friend containers, then sends the converted friend list in batches of
	/// GetReqToServerFriendCount, counting each packet sent with AddReqToServerPacketCount.
	/// </summary>
	public void ReqFriendsInfoKaTok()
	{
		AndroidManager.instance.m_AppFriendContainer.Clear();
		AndroidManager.instance.m_AppMeAndFriendContainer.Clear();
		AndroidManager.instance.MakeKatokLocalUserData();
		List<TKaTokFriend> list = AndroidManager.instance.ConvertToTKaTokFriend(AndroidManager.instance.m_KatokAppFriendContainer);
		AndroidManager.instance.AndroidLog("My Katok App Friend Count : " + list.Count.ToString());
		// With no friends, one request with an empty list is still sent and counted, so the server
		// always gets at least one packet.
		if (list.Count == 0)
		{
			AndroidManager.instance.AndroidLog("ReqFriendsInfoKaTok to Server 0");
			AndroidManager.instance.AddReqToServerPacketCount();
			NetworkMng.instance.GameCon.c2sProxy.ReqFriendsInfoKaTok(HostID.HostID_Server, RmiContext.ReliableSend, list);
			return;
		}
		List<TKaTokFriend> list2 = new List<TKaTokFriend>();
		for (int i = 0; i < list.Count; i++)
		{
			list2.Add(list[i]);
			// A batch is sent whenever i+1 is a multiple of the batch size, and any remainder is
			// sent at the last index. With size 3 and 7 friends, sends happen at i=2, 5 and 6;
			// with 6 friends, only at i=2 and 5. The batch size must be nonzero or the modulo
			// throws.
			if ((i + 1) % AndroidManager.instance.GetReqToServerFriendCount() == 0)
			{
				AndroidManager.instance.AndroidLog("ReqFriendsInfoKaTok to Server 1");
				AndroidManager.instance.AddReqToServerPacketCount();
				NetworkMng.instance.GameCon.c2sProxy.ReqFriendsInfoKaTok(HostID.HostID_Server, RmiContext.ReliableSend, list2);
				// The same list object is cleared and refilled after each send.
				list2.Clear();
			}
			else if (i == list.Count - 1)
			{
				AndroidManager.instance.AndroidLog("ReqFriendsInfoKaTok to Server 2");
				AndroidManager.instance.AddReqToServerPacketCount();
				NetworkMng.instance.GameCon.c2sProxy.ReqFriendsInfoKaTok(HostID.HostID_Server, RmiContext.ReliableSend, list2);
				list2.Clear();
			}
		}
	}

	public void ReqFriendsInfoBuddy()
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqFriendsInfoBuddy(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	/// <summary>
	/// Resets the previous-week rank list, then sends friend user IDs in batches of
	/// GetReqToServerFriendCount, using the same batching as ReqFriendsInfoKaTok but without
	/// counting packets.
	/// </summary>
	public void ReqPrevWeekScore()
	{
		AndroidManager.instance.ReSetPreMeAndFriendRankSortList();
		List<TFriendBase> list = AndroidManager.instance.ConvertToTFriendBaseList(AndroidManager.instance.m_AppFriendContainer);
		List<string> list2 = new List<string>();
		// With no friends, a single request with an empty ID list is sent.
		if (list.Count == 0)
		{
			AndroidManager.instance.AndroidLog("ReqFriendsInfoKaTok to Server");
			NetworkMng.instance.GameCon.c2sProxy.ReqPrevWeekScore(HostID.HostID_Server, RmiContext.ReliableSend, list2);
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			list2.Add(list[i].m_strUserID);
			// Batches close on multiples of the batch size or at the last index; for example, size
			// 2 and 5 friends send IDs 0–1, 2–3 and then 4.
			if ((i + 1) % AndroidManager.instance.GetReqToServerFriendCount() == 0)
			{
				NetworkMng.instance.GameCon.c2sProxy.ReqPrevWeekScore(HostID.HostID_Server, RmiContext.ReliableSend, list2);
				list2.Clear();
			}
			else if (i == list.Count - 1)
			{
				NetworkMng.instance.GameCon.c2sProxy.ReqPrevWeekScore(HostID.HostID_Server, RmiContext.ReliableSend, list2);
				list2.Clear();
			}
		}
	}
}
