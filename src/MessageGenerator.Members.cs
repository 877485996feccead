using UnityEngine;
using Nettention.Proud;

// The requests, input switches and zone move that the game's screens call on MessageGenerator.
public partial class MessageGenerator : MonoBehaviour
{
	#region Requests

	public void ReqCharDie()
	{
		if (DebugMessage)
			Util.DebugLog("[ReqCharDie] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqCharDie(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	public void ReqCharResurrection()
	{
		if (DebugMessage)
			Util.DebugLog("[ReqCharResurrection] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqCharResurrection(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	/// <summary>
	/// Sells the whole stack. Sell_Check marks the sale as pending until AckSellItem clears it, so
	/// the inventory's sell button stays shut meanwhile.
	/// </summary>
	public void ReqSellItem(CItem pItem)
	{
		if (pItem == null)
			return;

		Store_BaseDataManager.instance.Sell_Check = true;
		NetworkMng.instance.GameCon.c2sProxy.ReqSellItem(HostID.HostID_Server, RmiContext.ReliableSend, pItem.llItemUUID, pItem.itemCount);
	}

	/// <summary>Equips a bag item on the selected character; AckEquipItem moves it.</summary>
	public void ReqMoveItem(CItem pItem)
	{
		if (pItem == null)
			return;

		long snCharacter = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
		NetworkMng.instance.GameCon.c2sProxy.ReqEquipItem(HostID.HostID_Server, RmiContext.ReliableSend, snCharacter, pItem.llItemUUID);
	}

	/// <summary>Takes an equipped item off into the bag; AckReleaseItem moves it.</summary>
	public void ReqTakeOffItem(CItem pItem)
	{
		if (pItem == null)
			return;

		NetworkMng.instance.GameCon.c2sProxy.ReqReleaseItem(HostID.HostID_Server, RmiContext.ReliableSend, pItem.llItemUUID);
	}

	public void ReqQuickSlot(TQuickSlot QuickSlot)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqQuickSlotUpdate(HostID.HostID_Server, RmiContext.ReliableSend, QuickSlot);
	}

	/// <summary>nTargetID is -1 when the skill hit nobody.</summary>
	public void ReqUseSkill(int nAttackID, int nTargetID, int nSkillTID)
	{
		NetworkMng.instance.GameCon.c2sProxy.ReqUseSkill(HostID.HostID_Server, RmiContext.ReliableSend, nAttackID, nTargetID, nSkillTID);
	}

	public void ReqCreateWaitRoom()
	{
		if (DebugMessage)
			Util.DebugLog("[ReqCreateWaitRoom] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqCreateWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend);
	}

	public void ReqJoinWaitRoom(string strInvitorNickName, bool bPlay)
	{
		if (DebugMessage)
			Util.DebugLog("[ReqJoinWaitRoom] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqJoinWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend, strInvitorNickName, bPlay);
	}

	/// <summary>The nickname is the member who leaves: the player or, for the room master, a member sent away.</summary>
	public void ReqLeaveWaitRoom(string strLeaveNickName)
	{
		if (DebugMessage)
			Util.DebugLog("[ReqLeaveWaitRoom] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqLeaveWaitRoom(HostID.HostID_Server, RmiContext.ReliableSend, strLeaveNickName);
	}

	/// <summary>
	/// Sent through the _s form, like the zone and stage moves, so it is kept for a resend after
	/// a reconnect.
	/// </summary>
	public void ReqStartDungeon(int nThemeTID, int nStageUID, int nNextZoneTID)
	{
		if (DebugMessage)
			Util.DebugLog("[ReqStartDungeon] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqStartDungeon_s(nThemeTID, nStageUID, nNextZoneTID);
	}

	public void ReqEndDungeon(int nStageUID)
	{
		if (DebugMessage)
			Util.DebugLog("[ReqEndDungeon] MessageGenerator");

		NetworkMng.instance.GameCon.c2sProxy.ReqEndDungeon_s(nStageUID);
	}

	#endregion

	#region Zone move

	/// <summary>
	/// A portal (or the portal-less zone of a cleared dungeon) asks to go on to the next zone of
	/// the same stage; the move itself starts when the server's AckMoveOutZone arrives.
	/// </summary>
	public void OnPortalTriggerEvent(int nNextZoneTID)
	{
		if (DebugMessage)
			Util.DebugLog("[OnPortalTriggerEvent] MessageGenerator");

		ReqMoveOutZone(nNextZoneTID, 0, false);
	}

	/// <summary>
	/// Runs once the screen is covered for an agreed zone move (the zone loading page or the
	/// screen fade calls it): the monster AI stops until the next zone is ready to run, the zone
	/// being left goes away with its objects, the new zone's stage is set up when the zone belongs
	/// to another stage, and the zone is asked for. Its reply, AckLoadZone, has GameSceneManager
	/// load it, which then sends ReqMoveInZone.
	/// </summary>
	public void AckMoveOutZone(int nZoneTID)
	{
		if (DebugMessage)
			Util.DebugLog("[AckMoveOutZone] MessageGenerator");

		Zone_BaseData zoneTemplate = Zone_BaseDataManager.instance.GetTemplateData(nZoneTID);
		if (zoneTemplate == null)
		{
			Debug.LogError("[AckMoveOutZone] Zone_BaseData == null : " + nZoneTID);
			return;
		}

		CAIEventManager.instance.SetAIRunState(false);
		MapManager.instance.DestroyZone();
		if (MapManager.instance.GetZoneData(nZoneTID) == null)
		{
			MapManager.instance.StageCreate(zoneTemplate.int_StageTID, nZoneTID);
		}

		ReqLoadZone(nZoneTID);
	}

	#endregion

	#region Input and HUD

	/// <summary>While paused, GenerateInpuMessage drops every input and no portal move is asked.</summary>
	public void PauseInput()
	{
		m_IsInputPause = true;
	}

	public void ResumeInput()
	{
		m_IsInputPause = false;
	}

	/// <summary>
	/// A hot key slot's press, handled like a button's: for a skill the skill TID is armed first.
	/// The skill type is not needed to fire it.
	/// </summary>
	public void OnHotKeySlot(int nSkillID, InputMessages inputMessage, SKILL_TYPE skillType)
	{
		if (DebugMessage)
			Util.DebugLog("[OnHotKeySlot] MessageGenerator " + inputMessage + " " + nSkillID + " " + skillType);

		if (InputMessages.Skill == inputMessage)
		{
			m_SkillID = nSkillID;
		}

		GenerateInpuMessage(inputMessage, false);
	}

	/// <summary>The die popup's choice: go on by resurrecting, or give up and die.</summary>
	public void OnSelectDie(DieSelectType selectType)
	{
		if (selectType == DieSelectType.eContinue)
		{
			ReqCharResurrection();
		}
		else
		{
			ReqCharDie();
		}
	}

	/// <summary>
	/// The selected character's experience as a share (0 to 1) of the experience its level needs,
	/// for the HUD's bar; 0 while the character or its level template is missing.
	/// </summary>
	public float GetGUICharacterExp()
	{
		CAvatar avatar = RegistrationCharacterManager.instance.m_CurSelectCharData;
		if (avatar == null || avatar.avatarLevelTemplate == null)
			return 0.0f;

		int nNeedExp = avatar.avatarLevelTemplate.int_NeedExp;
		if (nNeedExp <= 0)
			return 0.0f;

		return Mathf.Clamp01((float)avatar.GetExp() / nNeedExp);
	}

	#endregion
}
