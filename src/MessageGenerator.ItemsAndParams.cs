/*
 * Connects game code to a Proud RMI proxy. The Req methods send client requests to the server host
 * with reliable sends. The Ack and Ntc methods apply server replies and notifications to singleton
 * managers: inventory, learned skills, quick slots, the player's MyInfo, avatars and object
 * runtime data. Afterwards they refresh NGUI components that they look up by name. Numeric
 * parameter updates arrive as a raw index, which is cast to UPDATE_PARAM_ID or STATUS_PARAM_ID and
 * routed through switch methods that write currencies, counters or object stats. Many handlers
 * read the currently selected character from RegistrationCharacterManager or the player's own
 * object from ObjectMgr, so those must already be set up.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Nettention.Proud;

//서버 패킷 호출
public partial class MessageGenerator : MonoBehaviour
{
	//아이템 사용 요청 qk send item info
	public void ReqUseItem(CItem pItem)
	{
		//자기 자신의 오브젝트 정보를 가져옴
		RuntimeObjectData data = ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData;
		//아이템 정보를 가져옴
		ItemTemplateData pItemData = pItem.pItemTemplateData;

		//지속 버프 설정
		if (data.m_BuffManager.ProcessPreApplyBuff(data, pItemData.int_ItemTID, BUFF_TYPE.ITEM, pItemData.int_StatusTID, true) == true)
		{
			// The buff is reported to the server (the player is both caster and target) and also
			// broadcast over P2P only when ProcessPreApplyBuff returns true. When it returns
			// false, neither message is sent, but the item-use request below still goes out.
			ReqApplyPreBuff(data.tObject.id, data.tObject.id, pItemData.int_StatusTID, pItemData.int_ItemTID);
			//버프 설정
			P2PPreBuff(data.tObject.id, pItemData.int_StatusTID, pItemData.int_ItemTID);
		}	

		// The server is told which item to use by its UUID, not its template ID.
		NetworkMng.instance.GameCon.c2sProxy.ReqUseItem(HostID.HostID_Server, RmiContext.ReliableSend, pItem.llItemUUID);
		// Item processing is locked only after the request has been sent. Nothing in this method
		// clears the lock again.
		ItemProcessManager.instance.LockItemProcess = true;
	}

	//포션 쿨타임 시작
	public void ItemStartCoolTime(sbyte cSubType, int nCoolTime)
	{
		// The raw sbyte subtype from the server is cast straight to ITEM_SUB_TYPE_CONSUME with no
		// range check. The server's value must therefore match that enum.
		ItemProcessManager.instance.StartCoolTime((ITEM_SUB_TYPE_CONSUME)cSubType, nCoolTime);
	}

	//포션 쿨타임 종료
	public void ItemEndCoolTime(sbyte cSubType)
	{
		// Uses the same cast as ItemStartCoolTime, so the subtype must match the one the cooldown
		// was started with.
		ItemProcessManager.instance.EndCoolTime((ITEM_SUB_TYPE_CONSUME)cSubType);
	}

	public void ReqCheat(string InputCheat)
	{
		// The input string is forwarded unchanged; the client does no parsing.
		NetworkMng.instance.GameCon.c2sProxy.ReqCheat(HostID.HostID_Server, RmiContext.ReliableSend, InputCheat);
	}

	//클라이언트 chat 정보 보냄
	public void ReqChat(string InputText, int CurChatType)
	{
		// The chat type is narrowed to a byte, so values outside 0–255 wrap; for example, 256 is
		// sent as 0.
		NetworkMng.instance.GameCon.c2sProxy.ReqChat(HostID.HostID_Server, RmiContext.ReliableSend, InputText, (byte)CurChatType);
	}
	
	//서버에서 클라이언트로 스킬 리스트 보냄
	public void AckInitSkill(List<TSkill> vecSkill)
	{
		// The selected character's learned skills are cleared first, so the server's list replaces
		// the stored set instead of merging with it.
		SkillDataMgr.instance.ClearLeanSkillList(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);

		// Every TSkill is stored under the same character serial number. An empty list leaves the
		// character with no learned skills.
		foreach (TSkill skill in vecSkill)
		{
			//스킬을 저장(DataMgr.cs의 LinkList에 저장)
			SkillDataMgr.instance.InsertLearnSkillData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, skill);
		}
		
		// The lookup is by component name. The "as" cast yields null both when the window is
		// missing and when the found component has a different type.
		Skill_Window_Ui SkillWindow = NGUIMgr.instance.FindUIComponent("Skill_Window_Ui") as Skill_Window_Ui;

		if(SkillWindow == null)
		{
			Debug.LogError("Not Find Skill_Window_Ui!!");
			// The skill data has already been stored at this point; returning here only skips the
			// icon refresh.
			return;
		}
		//skillwindow_ui      에 스킬 인덱스 붙여줌
		SkillWindow.SetSkillIcon();
	}

	public void JoinerSkillData(List<int> vecLearnedSkill)
	{	
		// In stage-tutorial mode only, skill 16001 is guaranteed to be in the list. It is appended
		// to the caller's own list, so the caller sees the change.
		if(GameTutorialManager.ActiveSingleton() == true &&
			GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
		{
			//if vector have not temp skill id, temp skill id is inserted in vector.
			int nFind = vecLearnedSkill.Find(
				delegate(int nID)
				{
					if(nID == 16001)
					{
						return true;
					}

					return false;
				}
			);

			// List<int>.Find returns default(int), which is 0, when nothing matches. Comparing the
			// result with 16001 is how this code detects that the ID is absent.
			if(nFind != 16001)
			{
				vecLearnedSkill.Add(16001);
			}
		}

		// Each learned ID is resolved through its learn template to the skill rows it uses, and
		// their sounds, effects and animations are queued for loading.
		foreach (int nID in vecLearnedSkill)
		{
			Character_SkillLearnData learnData = Character_SkillLearnDataManager.instance.GetTemplateData(nID);
			// IDs with no learn template are skipped silently.
			if (learnData == null)
				continue;

			// One key TID can map to several skill rows. Only the row whose level equals the
			// learned level is used; for example, learn level 3 selects only the level-3 row.
			List<Character_SkillData> vecSkillData = Character_SkillDataManager.instance.GetTemplateDataOfKeyID(learnData.int_KeyTID);
			if (vecSkillData == null)
				continue;

			foreach (Character_SkillData skillData in vecSkillData)
			{
				// Learn 레벨과 Skill 레벨이 같다면
				if (learnData.int_SkillLevel != skillData.int_SkillLevel)
					continue;

				//usabe 스킬의 사운드 아이디의 리스트를 Soundmgr의 sound_idlist에 저장
				if (skillData.int_SoundTID_01 != -1)
				{
					// A value of -1 marks an empty sound slot. Each valid sound ID is added to
					// both the load list and the skill-sound list, and IDs shared by several
					// skills are passed again every time.
					SoundMgr.instance.AddLoadSoundID(skillData.int_SoundTID_01); // 스킬 사운드 로드 리스트에 추가
					SoundMgr.instance.AddSkillSoundID(skillData.int_SoundTID_01); // 스킬 사운드 리스트에 추가
				}
				if (skillData.int_SoundTID_02 != -1)
				{
					SoundMgr.instance.AddLoadSoundID(skillData.int_SoundTID_02); // 스킬 사운드 로드 리스트에 추가
					SoundMgr.instance.AddSkillSoundID(skillData.int_SoundTID_02); // 스킬 사운드 리스트에 추가
				}
				if (skillData.int_SoundTID_03 != -1)
				{
					SoundMgr.instance.AddLoadSoundID(skillData.int_SoundTID_03); // 스킬 사운드 로드 리스트에 추가
					SoundMgr.instance.AddSkillSoundID(skillData.int_SoundTID_03); // 스킬 사운드 리스트에 추가
				}

				// Effect slots follow the same -1 empty convention as the sound slots.
				if (skillData.int_EffectTID_01 != -1)
				{
					GameItemResourceManager.instance.AddCharSkillLinkEffectList(skillData.int_EffectTID_01);
				}
				if (skillData.int_EffectTID_02 != -1)
				{
					GameItemResourceManager.instance.AddCharSkillLinkEffectList(skillData.int_EffectTID_02);
				}
				if (skillData.int_EffectTID_03 != -1)
				{
					GameItemResourceManager.instance.AddCharSkillLinkEffectList(skillData.int_EffectTID_03);
				}
				if (skillData.int_HitEffectTID != -1)
				{
					// The hit effect TID points to an EffectSound_HitData row, and that row's two
					// effect IDs are what get queued. If the row is missing, nothing is queued for
					// it.
					EffectSound_HitData hitInfo = EffectSound_HitDataManager.instance.FindEffectSound_HitData(skillData.int_HitEffectTID);
					if(hitInfo != null)
					{
						if (hitInfo.int_EffectTID_01 != -1)
						{
							GameItemResourceManager.instance.AddCharSkillLinkEffectList(hitInfo.int_EffectTID_01);
						}
						if (hitInfo.int_EffectTID_02 != -1)
						{
							GameItemResourceManager.instance.AddCharSkillLinkEffectList(hitInfo.int_EffectTID_02);
						}	
					}
				}

				// 직업에 따른 스킬 에니메이션 가져오기
				Animation_BaseData aniData = Animation_BaseDataManager.instance.GetTemplateData(skillData.int_JobID, skillData.int_AniGroupTID);
				// The animation is looked up by job ID and animation group. It is queued, and the
				// debug line written, only when a matching row exists.
				if (aniData != null)
				{
					// 스킬 에니메이션 로드 리스트에 추가
					GameItemResourceManager.instance.AddAnimationSelectLoadList(aniData.int_AnimationTID);

					// The name stays "None" when the message TID is negative. It is used only in
					// the debug log.
					var skillName = "None";
					if (skillData.int_SkillNameMsgTID > -1)
					{
						skillName = MessageStringManager.instance.FindMessageText(skillData.int_SkillNameMsgTID);
					}
					Util.DebugLog("Learn Skill ID:" + nID + "---->Skill ID :" + skillData.int_SkillTID + "(" + skillName + ")-->Animation TID: " + aniData.int_AnimationTID);
				}
			}
		}
	}

	//서버에서 클라이언트로 퀵슬롯 자료 보냄 .. 스킬, 포션
	public void AckQuickSlotUpdateAll(List<TQuickSlot> QuickSlotList)
	{
		// All existing slot data is released first, so the server's list fully replaces it.
		QuickSlotMgr.instance.ReleaseAllSkill();

		foreach (TQuickSlot QuickSlot in QuickSlotList)
		{
			QuickSlotMgr.instance.InsertQuickSlotData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, QuickSlot);
		}
		
		// As in AckInitSkill, a missing HUD only skips the refresh; the slot data is already
		// stored.
		HUDHotKeySlot MyHUDHotKeySlot = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
		if(MyHUDHotKeySlot == null)
		{
			Debug.LogError("Not Find HUDHotKeySlot!!");
			return;
		}
		
		//hudhotkeyslot에 넣어줌
		MyHUDHotKeySlot.SetHotKeyGroup();
	} 
	
	public void ReqBuyItem(int StoreBaseTID, sbyte BuyType)
	{
		// Message string 117020 supplies the waiting label. If it is missing, the method returns
		// before any request is sent.
		MessageStringData msg = MessageStringManager.instance.FindMessageStringData(117020);

		if(msg == null)
		{
			Debug.LogError("MessageStringData == null");
			return;
		}

		// The ReConnect overlay is opened before sending and is not closed in this method.
		ReConnect.instance.Open(true);
		ReConnect.instance.SetLabel(msg.text_String);
		
		NetworkMng.instance.GameCon.c2sProxy.ReqBuyItem(HostID.HostID_Server, RmiContext.ReliableSend, StoreBaseTID, BuyType);
	}

	public void ReqBuyCashItem(int StoreID, string strSignature, string strSignData, string strRecvNick)
	{	
		// The signature, signed data and recipient nickname are passed through unchanged, with no
		// client-side checks.
		NetworkMng.instance.GameCon.c2sProxy.ReqBuyCashItem(HostID.HostID_Server, RmiContext.ReliableSend, StoreID, strSignature, strSignData, strRecvNick);
	}

	public void AckBuyItem(TItem Item, sbyte cBuyType, int nResultMoney)
	{
		//정상적으로 아이템 구매.
		AndroidManager.instance.AndroidLog ("AckBuyItem");

		// If the store window is not found, the method returns before the currency update, so the
		// local balance is left unchanged.
		GUIStore MyStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;

		if(MyStore == null)
		{
			Debug.LogError("Not Found StoreMenu Component");
			return;
		}
	
		MyStore.PlayPurchaseEffect(Item); //구매 효과 사운드 출력  소리 팝콘
		
		// The template is looked up only as an existence check. A missing template also stops the
		// method before the balance update.
		ItemTemplateData pItemData = ItemTemplateManager.instance.FindItemTemplate(Item.m_nItemTemplateID);
		if (pItemData == null)
		{
			Debug.LogError("Not Found ItemTemplateData");
			return;
		}

		// nResultMoney is the balance after the purchase, not the price, and it is written to the
		// currency picked by the buy type. Heart and friend point are narrowed to short, so for
		// example 40000 would become -25536.
		if(cBuyType == (sbyte)ITEM_BUY_TYPE.GOLD)  	// 구매 방식이 골드 일 경우 
		{
			DataMgr.instance.m_MyInfo.SetGold(nResultMoney);//구매한 후 가지고 있는 전체 골드 표시
		}
		else if(cBuyType == (sbyte)ITEM_BUY_TYPE.GEM) 
		{
			DataMgr.instance.m_MyInfo.SetGem(nResultMoney);	// 구매 방식이 보석 일 경우			
		}
		else if(cBuyType == (sbyte)ITEM_BUY_TYPE.HEART)
		{
			DataMgr.instance.m_MyInfo.SetHeart((short)nResultMoney);  // 구매 방식이 하트일 경우 
		}
		else if(cBuyType == (sbyte)ITEM_BUY_TYPE.FRIEND_POINT)
		{
			DataMgr.instance.m_MyInfo.SetFriendPoint((short)nResultMoney);
		}
		else
		{
			// Any other buy type is only logged; no balance changes.
			Util.DebugLog("현금일 경우");
		}
	}

	public void AckBuyCashItem(List<TItem> vecItems)
	{
		AndroidManager.instance.AndroidLog ("AckBuyCashItem");
		
		// Items whose template is unknown are logged and skipped, and the loop continues with the
		// rest.
		foreach (TItem Item in vecItems)
		{
			ItemTemplateData pItemData = ItemTemplateManager.instance.FindItemTemplate(Item.m_nItemTemplateID);
			if (pItemData == null)
			{
				Debug.LogError("Not Found ItemTemplateData");
				continue;
			}
			
			// 기존 아이템 구매시
			CItem pExistItem = ItemProcessManager.instance.FindInventoryItem(Item.m_llItemUUID);
			if (pExistItem != null)
			{
				// An existing item is updated only when it can stack (MaxStack above 1). A
				// non-stackable item with a known UUID is left unchanged.
				if (pExistItem.pItemTemplateData.int_MaxStack > 1)
				{
					ItemProcessManager.instance.UpdateItem(Item);
				}
			}
			// 새로운 아이템 구매시
			else 
			{
				// An unknown UUID means a new inventory entry.
				ItemProcessManager.instance.AddInventoryItem(Item);
			}
		}

		// The UI refresh runs once after the loop, even if every item was skipped.
		ItemProcessManager.instance.AllUIProcess();		
	}

	public void AckSellItem(int TempResultMoney)
	{
		Ready_For_Game readyforgame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;    // 로비의 최상단 오브젝트 Ready_For_Game을 찾음
		// The icon shake is optional: it runs only when both the lobby root and its inventory
		// window exist.
		if (readyforgame != null && readyforgame.InvenWindow != null)   // 찾았으면서 동시에 인벤토리가 NULL값이 아니라면
		{
			readyforgame.InvenWindow.ShakeIcon((int)ICON_SHAKING_STATE.ICON_SHAKING_NORMAL);  // InvenItemInfoWindow의 ShakeIcon() 함수 호출
		}
		
		// The value is the total gold after the sale, not the sale price.
		DataMgr.instance.m_MyInfo.SetGold(TempResultMoney);  // 아이템 판매 후 갖고 있는 골드로
		SoundMgr.instance.UISoundPlay(2004);  // 아이템 판매 사운드 출력
		// The sell flag is cleared last, after the balance and the sound.
		Store_BaseDataManager.instance.Sell_Check = false;  // 아이템 판매 체크 = false 
	}

	public void NtcUpdateParamIntValue1(short sParamIndex, int nValue1) // 갱신할 자료의 체력 값과 정수형의 값
	{	
		// Always targets the local player's MyInfo and own object; no object ID is involved.
		SetUpdateParamIntValue1(DataMgr.instance.m_MyInfo, ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject, sParamIndex, nValue1);	// DataMgr에 있는 내가 가진 자료를 셋업해줌 Value1을 바탕으로
	}	

	// 수치 변경 타입 별 처리   
	public void NtcUpdateParamIntValue1WithStatusTID(int nObjectID, int nStatusTID, short sParamIndex, int nValue1)
	{		
		// An unknown object aborts the whole update, including the value change.
		ObjectInfo findObject = ObjectMgr.instance.GetObject(nObjectID);
		if (findObject == null)
		{
			Debug.LogError("Can't Object : " + nObjectID);
			return;
		}
				
		// A status TID of -1 means no effect to play. Any other TID must resolve to a template, or
		// the method returns before the value is applied.
		if (nStatusTID != -1)
		{
			Status_BaseData statusData = Status_BaseDataManager.instance.GetTemplateData(nStatusTID);
			if (statusData == null)
			{
				Debug.LogError("statusData == null : " + nStatusTID);
				return;
			}

			// The effect is skipped when the object has no runtime data or buff manager, but the
			// value update below still runs.
			if (findObject.runtimeObjectData != null && findObject.runtimeObjectData.m_BuffManager != null)
			{
				findObject.runtimeObjectData.m_BuffManager.PlayBuffEffectAndSoundOfNormal(findObject.runtimeObjectData, statusData);
			}
		}

		// The parameter is written to DataMgr's MyInfo, whichever object was named.
		SetUpdateParamIntValue1(DataMgr.instance.m_MyInfo, findObject.runtimeObjectData.tObject, sParamIndex, nValue1);
	}	

	public void SetUpdateParamIntValue1(MyInfo myMyInfo, TObject tObject, short sParamIndex, int nValue1)
	{
		// Indices not listed here fall through with no change. Several setters narrow the value:
		// to short for hearts, tickets and friend points, and to sbyte for daily counts and friend
		// number, so for example 200 becomes -56.
		switch ((UPDATE_PARAM_ID)sParamIndex)
		{
		// 수치 변경 타입 별 처리
		case UPDATE_PARAM_ID.ID_HEART:
			myMyInfo.SetHeart((short)nValue1);
			
			// The heart tween plays only if the mini-info HUD is currently found.
			HUDMyMiniInfo HpPnl = NGUIMgr.instance.FindUIComponent("HUDMyMiniInfo") as HUDMyMiniInfo;
			if(HpPnl != null)
				HpPnl.OnMyHeartTween();
			break;
		case UPDATE_PARAM_ID.ID_POSTHEART:
			myMyInfo.SetPostHeartNum((short)nValue1);
			break;
		case UPDATE_PARAM_ID.ID_GOLD: 
			// 골드값 변경 -> 전체 골드가 변화될때마다
			myMyInfo.SetGold(nValue1);
			break;
		case UPDATE_PARAM_ID.ID_GEM: // 보석이 변경 되었을때
			// 보석값 변경
			myMyInfo.SetGem(nValue1);
			break;	
			
		case UPDATE_PARAM_ID.ID_INVITENUM: // 초대 횟수 변경 됐을때
			//초대 횟수 변경
			myMyInfo.SetInviteNum(nValue1);
			break;			
			
		case UPDATE_PARAM_ID.ID_RAID_TICKET:
			myMyInfo.SetRaidTicket((short)nValue1);
			
			// The store's ticket count is refreshed only when the store component exists.
			GUIStore Store = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
			if(Store != null)
				Store.SetRaidTicketCount();
			break;
			
		case UPDATE_PARAM_ID.ID_FRIENDPOINT:
			myMyInfo.SetFriendPoint((short)nValue1);
			break;
			
		case UPDATE_PARAM_ID.ID_REMAININVITENUM: //오늘 내가 남긴 초대 횟수
			myMyInfo.SetRemainInviteNumToday((sbyte)nValue1);
			break;
			
		case UPDATE_PARAM_ID.ID_REMAINSENDHEARTNUM: //오늘 남은 보내기 하트 횟수
			myMyInfo.SetRemainSendHeartNumToday((sbyte)nValue1);
			break;
			
		case UPDATE_PARAM_ID.ID_REMAINNOTENUM: //오늘 남은 하트 얻기 기능 제한 횟수
			myMyInfo.SetRemainNoteNumToday((sbyte)nValue1);
			break;
			
		case UPDATE_PARAM_ID.ID_FRIENDNUM: //친구 수
			myMyInfo.SetFriendNum((sbyte)nValue1);
			break;
		}
	}



	public void NtcUpdateParamIntValue2(int nObjectID, short sParamIndex, int nValue1, int nValue2)
	{
		// An unknown object aborts before any skill data is stored.
		ObjectInfo findObject = ObjectMgr.instance.GetObject(nObjectID);
		if (findObject == null)
		{
			Debug.LogError("Can't Object : " + nObjectID);
			return;
		}
		
		// ID_SKILL is the only index handled. nValue1 is the skill key ID, and nValue2 is the
		// level, narrowed to sbyte.
		switch ((UPDATE_PARAM_ID)sParamIndex)
		{
		case UPDATE_PARAM_ID.ID_SKILL: // 스킬 정보 업데이트

			{
				//스킬 정보를 처리해줌(실제 네트워크에서 보내줄때)-------------
				TSkill skill = new TSkill();
				// The skill is stored under the found object's serial number, not the selected
				// character's.
				skill.m_nKeyID = nValue1;
				skill.m_cSkillLevel = (sbyte)nValue2;
				//스킬을 저장(DataMgr.cs의 LinkList에 저장)
				SkillDataMgr.instance.InsertLearnSkillData(findObject.SerialNumber, skill);
				//--------------------------------------------------------------
			}
			break;
		}
	}

	//서버에서 유저에게 버프 아이템 개수를 업데이트 시키기 위해 보내는 패킷  
	public void NtcUpdateBuffItemCount(int nItemTID, short sItemCount)
	{
		// The count is stored before the store refresh, so the refresh reads the new value.
		DataMgr.instance.m_MyInfo.SetBuffItemListItem(nItemTID, sItemCount);
		
		GUIStore MyStore = NGUIMgr.instance.FindUIComponent("GUIStore") as GUIStore;
		if(MyStore != null)
		{
			MyStore.SetBuffItemCount();
			MyStore.RefreshGachaCoupon();
		}
	}

	public void UpdateStatusParamIndexF(int nObjectID, int nParamIndex, float fValue)
	{
		// Looks up the object and passes its runtime data to the shared status switch, with no
		// effect playback.
		ObjectInfo findObject = ObjectMgr.instance.GetObject(nObjectID);
		
		if (findObject == null)
		{
			Debug.LogError("findObject == null : " + nObjectID);
			return;
		}
		
		SetUpdateStatusParamIndexF(findObject.runtimeObjectData, nParamIndex, fValue);
	}

	// 타입별 처리 
	public void UpdateStatusParamIndexWithStatusTID(int nObjectID, int nTransposerTID, BUFF_TYPE buffType, int nParamIndex, float fValue)
	{
		// Same lookup as UpdateStatusParamIndexF, plus an optional buff effect before the value is
		// applied.
		ObjectInfo findObject = ObjectMgr.instance.GetObject(nObjectID);		
		if (findObject == null)
		{
			Debug.LogError("findObject == null : " + nObjectID);
			return;
		}
		
		// 정상 버프
		if (nTransposerTID != -1 && findObject.runtimeObjectData != null && findObject.runtimeObjectData.m_BuffManager != null)
		{
			findObject.runtimeObjectData.m_BuffManager.PlayBuffEffectAndSound(findObject.runtimeObjectData, nTransposerTID, buffType, -1f);
		}
		
		SetUpdateStatusParamIndexF(findObject.runtimeObjectData, nParamIndex, fValue);
	}

	private void SetUpdateStatusParamIndexF(RuntimeObjectData data, int nParamIndex, float fValue)
	{					
		// Stat cases assign an absolute value, and short/int casts truncate toward zero (12.7
		// becomes 12). The int_HP, int_MP and tick cases add a delta instead. Cases containing
		// only break leave the data unchanged, as do unlisted indices.
		switch ((STATUS_PARAM_ID)nParamIndex)
		{			
		case STATUS_PARAM_ID.STATUS_PARAM_PhyAtk:
			data.tObject.phyAtk = (short)fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_PhyDef:
			data.tObject.phyDef = (short)fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_PhyCri: // 치명타 파워
			data.tObject.phyCri = (short)fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Eva:
			data.tObject.eva = (short)fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_MaxHp:
			// Lowering max HP clamps the current HP down, for example maxHP 400 with hp 450 gives
			// 400. Raising max HP does not raise the current HP.
			data.tObject.maxHP = (int)fValue;
			
			if (data.tObject.hp >= data.tObject.maxHP)
			{
				data.tObject.hp = data.tObject.maxHP;
			}
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_MaxMp:
			data.tObject.maxMP = (int)fValue;
			
			// Same clamping rule as max HP, applied to MP.
			if (data.tObject.mp >= data.tObject.maxMP)
			{
				data.tObject.mp = data.tObject.maxMP;
			}
			break;

		case STATUS_PARAM_ID.STATUS_PARAM_MoveSpd:
			// Float stats are stored as-is, without truncation.
			data.tObject.maxMoveSpd = fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_PhyHit:
			data.tObject.phyHit = (short)fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_HpRec:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_MpRec:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CriRate:
			data.tObject.criRate = fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotAllMove:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotAllComboAttack:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotSkill:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_InitCooltime:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Unbeatable: // 무적은 처리 안 함
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotDecreaseHP:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotDecreaseMP:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotIncreaseHP:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotIncreaseMP:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_int_HP: // 실제 수치 변화
			{
				// HP is not clamped at zero: 30 plus -50 leaves -20, and then the object is killed
				// through MapManager. HP is not capped at maxHP either.
				data.tObject.hp += (int)fValue;
				
				if (data.tObject.hp <= 0)
				{
					MapManager.instance.KillObject(data.tObject.id);
				}
			}
			break;

		case STATUS_PARAM_ID.STATUS_PARAM_int_MP:
			{
				// MP gets the delta with no clamping to zero or to maxMP, and reaching zero has no
				// effect.
				data.tObject.mp += (int)fValue;
			}
			break;

		case STATUS_PARAM_ID.STATUS_PARAM_int_HPTic:
			{
				// Ticking HP uses the same add-and-kill rule as int_HP.
				data.tObject.hp += (int)fValue;
				
				if (data.tObject.hp <= 0)
				{
					MapManager.instance.KillObject(data.tObject.id);
				}
			}
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_int_MPTic:
			{
				data.tObject.mp += (int)fValue;
			}
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Resurrection:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Death:
			{
				// Kills the object regardless of its current HP.
				MapManager.instance.KillObject(data.tObject.id);
			}
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotKnockBack:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotUp:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotDown:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CannotJump:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Exp:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_ExpBuff:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Gold:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_GoldBuff:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_OppositeMove:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Life:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Damage:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_Transformation:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CallSpawner:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_AtkDistance:
			// Attack distance, range and counter rate are stored as-is, like the other float
			// stats.
			data.tObject.atkDistance = fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_AtkRange:
			data.tObject.atkRange = fValue;
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_CounterAddDmgRate:
			data.tObject.counterAddDmgRate = fValue;
			break;

		case STATUS_PARAM_ID.STATUS_PARAM_Stun:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_WeaponAtk:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_SkillDamage:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_EliteMobDamage:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_AllRes:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_AntiEliteMobDamage:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_UseMp:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_HpPotionEffet:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_MpPotionEffet:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_RecoveryPotionEffet:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_PotionEffet:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_ItemLevel:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_AntiDurabilityDecrease:
			break;
		case STATUS_PARAM_ID.STATUS_PARAM_MobExp:
			break;
		}
	}

//서버쪽 캐릭터 정보 갱신(내정보) -최상위 순위-
	public void NtcUpdateCharacterParam(long snCharacter, short sParamIndex, int nValue1)
	{
		// Logs how many characters are registered, before the lookup.
		AndroidManager.instance.AndroidLog ("!!!!!Character Count "
		+ RegistrationCharacterManager.instance.m_RegCharContainer.Count.ToString () + "!!!!");

        // 자신의 캐릭터 정보를 파인드해서 avatar에 넣어줌
        CAvatar myAvatar = RegistrationCharacterManager.instance.FindRegCharacterToCharSN(snCharacter);

		AndroidManager.instance.AndroidLog("Server Avatar"
		                                   + (myAvatar != null ? myAvatar.GetExp().ToString() : "null"));

		// Without an avatar nothing is applied, including the HP and MP cases that do not use the
		// avatar.
		if(myAvatar == null)
		{
			Debug.LogError("no My Avatar");
			return;
		}
		// Data Modify
		switch ((UPDATE_PARAM_ID)sParamIndex)
		{
		case UPDATE_PARAM_ID.ID_LEVEL: // 레벨
		AndroidManager.instance.AndroidLog("ID_LEVEL VALUE : " 
			+ nValue1.ToString());
			// The level is narrowed to sbyte, and then the level template is re-resolved from the
			// new level. Whatever the lookup returns is stored as-is.
			myAvatar.level = (sbyte)nValue1;
			//새로 가진 레벨을 Template에 집어넣어서 캐릭터의 avatarleveltemplatedata 에 넣어줌
			int nLevelTemplateID = myAvatar.GetLevelTemplateID(myAvatar.level);
			CharacterLevelTemplateData levelTemplate = CharacterLevelTemplateManager.instance.FindCharLevelTemplate(nLevelTemplateID);
			myAvatar.avatarLevelTemplate = levelTemplate;
			break;
		case UPDATE_PARAM_ID.ID_EXP: // Exp
                AndroidManager.instance.AndroidLog("Server SetAvatar EXP : " + nValue1.ToString());
                // The server's EXP is set on the found avatar. The surrounding logs compare it
                // with the selected character's EXP.
                myAvatar.SetExp(nValue1);
                AndroidManager.instance.AndroidLog("Server GetAvatar EXP: " + myAvatar.GetExp().ToString());
                CAvatar tempAvatar = RegistrationCharacterManager.instance.m_CurSelectCharData;
                AndroidManager.instance.AndroidLog("Client Avatar EXP: " + tempAvatar.GetExp().ToString());
                break;
		case UPDATE_PARAM_ID.ID_TOPSTAGE: // Top Stage
		AndroidManager.instance.AndroidLog("ID_TOPSTAGE VALUE : " 
				                                   + nValue1.ToString());
			myAvatar.SetTopStage((short)nValue1);
	           // The check reads the selected character's top stage, not myAvatar's. Unless that
	           // value equals 54, the effect lock is set, and when Check_WordMap_Effect passes,
	           // the world-first flag is turned off and the cloud effect flag on.
	           if(RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage() != 54)
			{
				Stage_BaseDataManager.instance.LockEffectCheck = true;
				int check_top_stageID = RegistrationCharacterManager.instance.m_CurSelectCharData.GetTopStage();
				if (Stage_BaseDataManager.instance.Check_WordMap_Effect(check_top_stageID))
				{
					Stage_BaseDataManager.instance.WorldFirstOpenCheck = false;
					Stage_BaseDataManager.instance.CloudEffectOpenCheck = true;
				}
			}
			break;
		case UPDATE_PARAM_ID.ID_CURRENTPOINT: // Current Stage Point(Only StartTown Ready)
// The current point is only logged; no state changes.
AndroidManager.instance.AndroidLog("ID_CURRENTPOINT VALUE : " 
				                                   + nValue1.ToString());
			break;
		case (UPDATE_PARAM_ID.ID_HP) :
			// The object is looked up by the character serial number, and its HP is overwritten
			// (not added to). A missing object is ignored.
			ObjectInfo objinfo = ObjectMgr.instance.GetObject(snCharacter); 
			if(objinfo != null)
			{
				objinfo.runtimeObjectData.tObject.hp = nValue1;
			}
			break;

		case (UPDATE_PARAM_ID.ID_MP) :
			// Same rule as ID_HP, applied to MP.
			ObjectInfo objinfoForMp = ObjectMgr.instance.GetObject(snCharacter); 
			if(objinfoForMp != null)
			{
				objinfoForMp.runtimeObjectData.tObject.mp = nValue1;
			}
			break;

		default:
			// Other indices are logged and otherwise ignored.
			AndroidManager.instance.AndroidLog("ID_"+sParamIndex.ToString()+" Value : " 
				                                   + nValue1.ToString());
			break;
		}
	}

	public void NtcStageClearRewardItem(List<TRewardItem> rewardItemList) // 스테이지 리워드
	{		
		// Only a null check is done here. The list itself is not stored or shown by this method.
		if (rewardItemList == null)
		{
			Debug.LogError("[NtcStageClearRewardItem] rewardItemList == null");
			return;
		}
	}
	
	public void ReqAcquireRewardItem(int nSelectItemSlotIdx) // 스테이지 리워드 획득 요청
	{				
		// The chosen slot index is sent unchanged.
		NetworkMng.instance.GameCon.c2sProxy.ReqAcquireRewardItem(HostID.HostID_Server, RmiContext.ReliableSend, nSelectItemSlotIdx);
	}

    public void NtcSelectRewardItem(int nSelecterObjectID, int nSelectSlotIdx) // 스테이지 리워드
	{
    }
	
	public void AckAcquireRewardItem(TItem item) // 스테이지 리워드 수신
	{	
		Util.DebugLog("Add rewardItem : " +  item.m_nItemTemplateID.ToString());
		// The reward is added to the inventory without a template check.
		ItemProcessManager.instance.AddInventoryItem(item);
	}
	
	public void ReqStartRewardItemSelect() // 스테이지 리워드 획득 시작(조건 체크)
	{				
		// Carries no arguments; the server decides whether selection may start.
		NetworkMng.instance.GameCon.c2sProxy.ReqStartRewardItemSelect(HostID.HostID_Server, RmiContext.ReliableSend);
	}
	
	public void AckForcedMove2Town(int nextZoneTID)
	{
		// An unknown zone aborts before the loading page or a move request is touched.
		Zone_BaseData NextZoneTemplate = Zone_BaseDataManager.instance.GetTemplateData(nextZoneTID);
		if (NextZoneTemplate == null) {
			Debug.LogError("[NtcPleaseMoveOutZone] ZoneBaseData == null :" + nextZoneTID);
			return;
		}	
		// When a loading page is active, it is flagged to return to the lobby with the target zone
		// before the move is requested.
		ZoneLoadingPage ZoneLoading = ZoneLoadingPageManager.instance.CurpZoneLoadingPage;
		if( ZoneLoading!=null){
			ZoneLoading.bReturnToTheLobby = true;
			ZoneLoading.nZoneID = nextZoneTID;
		}
		// Passes the target zone with 0 and true as the remaining arguments.
		instance.ReqMoveOutZone(nextZoneTID, 0, true); // 맵 매니저에 있는 다른 zone으로 이동 즉 zonechange  다른 맵으로 넘어감 마을로	
	}
		
	public void ReqForcedMove2Town()
	{
		// Missing zone data or a missing template is logged and the method returns without
		// sending.
		if( MapManager.instance.m_CurrentZoneData == null ){
			Util.DebugLog("MapManager.instance.m_CurrentZoneData == null");
			return;
		}	
		if( MapManager.instance.m_CurrentZoneData.m_TemplateData == null ){
			Util.DebugLog("MapManager.instance.m_CurrentZoneData.m_TemplateData == null");
			return;
		}

		// The request is sent only while the current zone is a Dungeon. In any other zone type
		// this method does nothing.
		if(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon){
			Util.DebugLog("ReqForcedMove2Town .... " );
			NetworkMng.instance.GameCon.c2sProxy.ReqForcedMove2Town_s();
		}
	}

}
