/*
 * Builds and sends outgoing remote calls for chat, NPCs, skills, buffs, stages and parameter
 * updates through the RmiProxy base. Each call has two overloads. One takes a single HostID and
 * wraps it in a one-element array; the other takes an array. Both write the same message bytes and
 * end in the same RmiSend call. Every message is its RmiID followed by the arguments in parameter
 * order, with plain values written by Nettention.Proud.Marshaler and game structures by
 * WelreTec.Marshaler. The IDs run from 2036 to 2059, one per call, and the receiver must read
 * fields in exactly this order.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
	

namespace Game2Client
{
public partial class Proxy : RmiProxy
{
	///////////////////////////////////////////////////////////////////////////////////////
	// Interface Funciton List

	// C->S 채팅 Ack
	// 서버가 해당 유저에게 채팅 메세지를 보낸다.
	public bool AckChat(HostID remote, RmiContext rmiContext, Int32 nErrorCode, System.String strSender, System.String strContents, byte cChatType)
	{
		// Each call builds a new Message, so nothing written by an earlier call is carried into
		// this one.
		Message msg = new Message();
		// The RmiID is written before any argument. The same 2036 is passed again to RmiSend at
		// the end, and the two values must stay equal.
		RmiID id = (RmiID)2036;
		msg.Write(id);
		// The fields follow in a fixed order: the Int32 error code, the sender, the contents, then
		// the one-byte chat type. Reordering these writes changes the wire layout for ID 2036.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, strSender);
		Nettention.Proud.Marshaler.Write(msg, strContents);
		Nettention.Proud.Marshaler.Write(msg, cChatType);
		
		// Wrapping the single host in a one-element array lets both overloads use the array form
		// of RmiSend. For a host R, this overload sends the same message as calling the array
		// overload with an array holding only R.
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		// The method returns RmiSend's bool result unchanged and does not inspect it.
		return RmiSend(remotes, rmiContext, msg, RmiName_AckChat, (RmiID)2036);
	}


	/// <summary>
	/// This array overload writes the same body as the single-host overload and hands the whole
	/// remotes array to one RmiSend call.
	/// </summary>
	public bool AckChat(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, System.String strSender, System.String strContents, byte cChatType)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2036;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, strSender);
		Nettention.Proud.Marshaler.Write(msg, strContents);
		Nettention.Proud.Marshaler.Write(msg, cChatType);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckChat, (RmiID)2036);
	}

			
	// C->S 귓속말 Ack
	public bool AckWhisper(HostID remote, RmiContext rmiContext, Int32 nErrorCode, System.String strSender, System.String strContents)
	{
		Message msg = new Message();
		// ID 2037 reuses the AckChat layout without the trailing chat-type byte. The ID is the
		// only thing that tells a whisper from a chat message with the same first three fields.
		RmiID id = (RmiID)2037;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, strSender);
		Nettention.Proud.Marshaler.Write(msg, strContents);
		
		// The single-host wrapping here matches the chat call, so a whisper to one host and to an
		// array holding that host produce identical messages.
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckWhisper, (RmiID)2037);
	}


	/// <summary>
	/// The array overload keeps the same three fields in the same order as the single-host form.
	/// </summary>
	public bool AckWhisper(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, System.String strSender, System.String strContents)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2037;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, strSender);
		Nettention.Proud.Marshaler.Write(msg, strContents);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckWhisper, (RmiID)2037);
	}

			
	// Npc 리스폰
	public bool NtcReSpawnNpc(HostID remote, RmiContext rmiContext, TNpcDataEx Npc)
	{
		Message msg = new Message();
		// ID 2038 carries no error code; the body is the NPC structure alone.
		RmiID id = (RmiID)2038;
		msg.Write(id);
		// Game-specific structures such as TNpcDataEx are written by WelreTec.Marshaler rather than
		// Nettention.Proud.Marshaler. The receiver must use the matching reader for the layout to
		// line up.
		WelreTec.Marshaler.Write(msg, Npc);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcReSpawnNpc, (RmiID)2038);
	}


	/// <summary>
	/// The array overload writes the same ID and structure as the single-host form.
	/// </summary>
	public bool NtcReSpawnNpc(HostID[] remotes, RmiContext rmiContext, TNpcDataEx Npc)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2038;
		msg.Write(id);
		WelreTec.Marshaler.Write(msg, Npc);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcReSpawnNpc, (RmiID)2038);
	}

			
	// 크립 죽음 통보
	// 크립의 죽음을 통보
	public bool AckNpcDie(HostID remote, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		// ID 2039 is the first of several calls whose body is only an Int32 error code.
		// AckNpcDisappear (2040), AckUseSkill (2045), AckAttack (2048) and AckDamageCheck (2049)
		// share this exact layout, so only the ID separates them.
		RmiID id = (RmiID)2039;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckNpcDie, (RmiID)2039);
	}


	/// <summary>
	/// The array overload writes the same body: the ID, then the error code.
	/// </summary>
	public bool AckNpcDie(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2039;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckNpcDie, (RmiID)2039);
	}

			
	// Npc 사라짐 통보
	public bool AckNpcDisappear(HostID remote, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		// The layout is identical to AckNpcDie; only ID 2040 differs, so the name and ID passed to
		// RmiSend must both change if either is edited.
		RmiID id = (RmiID)2040;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckNpcDisappear, (RmiID)2040);
	}


	/// <summary>
	/// The array overload has the same single-field body as the single-host form.
	/// </summary>
	public bool AckNpcDisappear(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2040;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckNpcDisappear, (RmiID)2040);
	}

			
	// 레벨업
	// 누군가 레벨업 했을 경우
	public bool NtcCharLevelUp(HostID remote, RmiContext rmiContext, Int32 nObjectID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2041;
		msg.Write(id);
		// No error code here, unlike the Ack calls around it. The object ID is the whole payload.
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcCharLevelUp, (RmiID)2041);
	}


	/// <summary>
	/// The array overload writes the same object ID under ID 2041.
	/// </summary>
	public bool NtcCharLevelUp(HostID[] remotes, RmiContext rmiContext, Int32 nObjectID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2041;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcCharLevelUp, (RmiID)2041);
	}

			
	// 존 클리어
	public bool NtcZoneClear(HostID remote, RmiContext rmiContext, Int32 nZoneTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2042;
		msg.Write(id);
		// nZoneTID is the only field. NtcZoneReadyToRun (2051) has the same single Int32 layout,
		// so a mix-up of IDs would go unnoticed by type.
		Nettention.Proud.Marshaler.Write(msg, nZoneTID);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcZoneClear, (RmiID)2042);
	}


	/// <summary>
	/// The array overload has the same body as the single-host form.
	/// </summary>
	public bool NtcZoneClear(HostID[] remotes, RmiContext rmiContext, Int32 nZoneTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2042;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nZoneTID);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcZoneClear, (RmiID)2042);
	}

			
	// Portal Ack
	public bool AckPortal(HostID remote, RmiContext rmiContext, Int32 nErrorCode, Int32 nNextZoneTID, Int32 nNextSpawnerTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2043;
		msg.Write(id);
		// Three Int32 fields in fixed order: error code, nNextZoneTID, then nNextSpawnerTID.
		// Because all three share a type, a reader that swaps the last two would still decode
		// without error but get the wrong values.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, nNextZoneTID);
		Nettention.Proud.Marshaler.Write(msg, nNextSpawnerTID);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckPortal, (RmiID)2043);
	}


	/// <summary>
	/// The array overload must keep the same three-field order as the single-host form.
	/// </summary>
	public bool AckPortal(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, Int32 nNextZoneTID, Int32 nNextSpawnerTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2043;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, nNextZoneTID);
		Nettention.Proud.Marshaler.Write(msg, nNextSpawnerTID);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckPortal, (RmiID)2043);
	}

			
	// Skill Init
	// 병사에 맞는 스킬 세트를 보낸다.
	public bool AckInitSkill(HostID remote, RmiContext rmiContext, Int32 nErrorCode, System.Collections.Generic.List<TSkill> vecSkill)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2044;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		// The skill list is written as one field after the error code. Its count and element
		// layout are set by WelreTec.Marshaler, and the receiver must read the list in full before
		// any field added later.
		WelreTec.Marshaler.Write(msg, vecSkill);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckInitSkill, (RmiID)2044);
	}


	/// <summary>
	/// The array overload writes the error code, then the skill list, exactly as the single-host
	/// form does.
	/// </summary>
	public bool AckInitSkill(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, System.Collections.Generic.List<TSkill> vecSkill)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2044;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		WelreTec.Marshaler.Write(msg, vecSkill);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckInitSkill, (RmiID)2044);
	}

			
	// Skill 사용 응답
	// Skill Use에 대한 응답
	public bool AckUseSkill(HostID remote, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2045;
		msg.Write(id);
		// The body is only the error code under ID 2045, the same shape as AckNpcDie.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckUseSkill, (RmiID)2045);
	}


	/// <summary>
	/// The array overload writes the same single-field body.
	/// </summary>
	public bool AckUseSkill(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2045;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckUseSkill, (RmiID)2045);
	}

			
	// 새로운 스킬을 획득하였음을 알림
	public bool AckLearnSkill(HostID remote, RmiContext rmiContext, Int32 nErrorCode, TSkill NewSkill)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2046;
		msg.Write(id);
		// The error code comes first, then one TSkill through WelreTec.Marshaler. This is the same
		// element type the AckInitSkill list carries, so both calls depend on one TSkill layout.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		WelreTec.Marshaler.Write(msg, NewSkill);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckLearnSkill, (RmiID)2046);
	}


	/// <summary>
	/// The array overload writes the error code and one skill, in that order.
	/// </summary>
	public bool AckLearnSkill(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, TSkill NewSkill)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2046;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		WelreTec.Marshaler.Write(msg, NewSkill);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckLearnSkill, (RmiID)2046);
	}

			
	// 캐릭터 외형 해제
	// 치장에 의해 장비를 해제하였하였음을 알림.
	public bool AckRemoveAppearence(HostID remote, RmiContext rmiContext, Int32 nObjectID, TAppearenceData AppData)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2047;
		msg.Write(id);
		// This call leads with the object ID rather than an error code, then writes the appearance
		// structure.
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		WelreTec.Marshaler.Write(msg, AppData);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckRemoveAppearence, (RmiID)2047);
	}


	/// <summary>
	/// The array overload writes the same object ID and appearance data under ID 2047.
	/// </summary>
	public bool AckRemoveAppearence(HostID[] remotes, RmiContext rmiContext, Int32 nObjectID, TAppearenceData AppData)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2047;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		WelreTec.Marshaler.Write(msg, AppData);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckRemoveAppearence, (RmiID)2047);
	}

			
	// C -> S 공격 명령
	public bool AckAttack(HostID remote, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2048;
		msg.Write(id);
		// The body is only the error code under ID 2048.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckAttack, (RmiID)2048);
	}


	/// <summary>
	/// The array overload has the same body as the single-host form.
	/// </summary>
	public bool AckAttack(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2048;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckAttack, (RmiID)2048);
	}

			
	// Damage Check Ack
	public bool AckDamageCheck(HostID remote, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2049;
		msg.Write(id);
		// The body is only the error code under ID 2049, the last of the error-code-only calls
		// here.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckDamageCheck, (RmiID)2049);
	}


	/// <summary>
	/// The array overload writes the same single field.
	/// </summary>
	public bool AckDamageCheck(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2049;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckDamageCheck, (RmiID)2049);
	}

			
	// Stage State
	// 유닛을 스폰하고, Stage상태를 알려준다
	public bool NtcStageState(HostID remote, RmiContext rmiContext, Int32 nStageState)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2050;
		msg.Write(id);
		// nStageState is sent as a raw Int32. Nothing here limits its range; both ends must agree
		// on the values.
		Nettention.Proud.Marshaler.Write(msg, nStageState);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcStageState, (RmiID)2050);
	}


	/// <summary>
	/// The array overload writes the same stage value under ID 2050.
	/// </summary>
	public bool NtcStageState(HostID[] remotes, RmiContext rmiContext, Int32 nStageState)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2050;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nStageState);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcStageState, (RmiID)2050);
	}

			
	// Zone Ready To Run
	public bool NtcZoneReadyToRun(HostID remote, RmiContext rmiContext, Int32 nZoneTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2051;
		msg.Write(id);
		// The body is only the zone value under ID 2051, the same shape as NtcZoneClear.
		Nettention.Proud.Marshaler.Write(msg, nZoneTID);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcZoneReadyToRun, (RmiID)2051);
	}


	/// <summary>
	/// The array overload has the same body as the single-host form.
	/// </summary>
	public bool NtcZoneReadyToRun(HostID[] remotes, RmiContext rmiContext, Int32 nZoneTID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2051;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nZoneTID);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcZoneReadyToRun, (RmiID)2051);
	}

			
	// Buff apply notify
	// 누군가 버프를 걸었다는 노티
	public bool NtcApplyBuff(HostID remote, RmiContext rmiContext, Int32 nTargetID, TBuff ApplyBuff)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2052;
		msg.Write(id);
		// The target ID goes out as an Int32, then the whole TBuff structure.
		Nettention.Proud.Marshaler.Write(msg, nTargetID);
		WelreTec.Marshaler.Write(msg, ApplyBuff);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcApplyBuff, (RmiID)2052);
	}


	/// <summary>
	/// The array overload writes the target and buff in the same order.
	/// </summary>
	public bool NtcApplyBuff(HostID[] remotes, RmiContext rmiContext, Int32 nTargetID, TBuff ApplyBuff)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2052;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nTargetID);
		WelreTec.Marshaler.Write(msg, ApplyBuff);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcApplyBuff, (RmiID)2052);
	}

			
	// Buff Remove Notify
	// 누군가 버프를 죽였다는 노티
	public bool NtcRemoveBuff(HostID remote, RmiContext rmiContext, Int32 nTargetID, Int32 nTransposerTID, sbyte cBuffType, sbyte cApplyType)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2053;
		msg.Write(id);
		// Removing a buff sends separate fields rather than a TBuff: the target ID,
		// nTransposerTID, then cBuffType and cApplyType as signed bytes. Swapping the two sbyte
		// arguments at a call site would not be caught by type.
		Nettention.Proud.Marshaler.Write(msg, nTargetID);
		Nettention.Proud.Marshaler.Write(msg, nTransposerTID);
		Nettention.Proud.Marshaler.Write(msg, cBuffType);
		Nettention.Proud.Marshaler.Write(msg, cApplyType);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcRemoveBuff, (RmiID)2053);
	}


	/// <summary>
	/// The array overload keeps the same four-field order.
	/// </summary>
	public bool NtcRemoveBuff(HostID[] remotes, RmiContext rmiContext, Int32 nTargetID, Int32 nTransposerTID, sbyte cBuffType, sbyte cApplyType)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2053;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nTargetID);
		Nettention.Proud.Marshaler.Write(msg, nTransposerTID);
		Nettention.Proud.Marshaler.Write(msg, cBuffType);
		Nettention.Proud.Marshaler.Write(msg, cApplyType);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcRemoveBuff, (RmiID)2053);
	}

			
	// 캐릭터 죽음 응답
	public bool AckCharDie(HostID remote, RmiContext rmiContext, Int32 nObjectID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2054;
		msg.Write(id);
		// Only the object ID is sent; there is no error code even though the name starts with Ack.
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckCharDie, (RmiID)2054);
	}


	/// <summary>
	/// The array overload writes the same object ID under ID 2054.
	/// </summary>
	public bool AckCharDie(HostID[] remotes, RmiContext rmiContext, Int32 nObjectID)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2054;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckCharDie, (RmiID)2054);
	}

			
	// 캐릭터 부활 응답
	public bool AckCharResurrection(HostID remote, RmiContext rmiContext, Int32 nErrorCode, Int32 nObjectID, sbyte cRevivalNum)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2055;
		msg.Write(id);
		// The fields are the error code, the object ID, then cRevivalNum as an sbyte, so the
		// caller's count must fit in -128 to 127.
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, cRevivalNum);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_AckCharResurrection, (RmiID)2055);
	}


	/// <summary>
	/// The array overload writes the same three fields in the same order.
	/// </summary>
	public bool AckCharResurrection(HostID[] remotes, RmiContext rmiContext, Int32 nErrorCode, Int32 nObjectID, sbyte cRevivalNum)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2055;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nErrorCode);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, cRevivalNum);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_AckCharResurrection, (RmiID)2055);
	}

			
	// Stage Clear Rank
	public bool NtcStageClearRank(HostID remote, RmiContext rmiContext, TStageClearRank StageclearRank)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2056;
		msg.Write(id);
		// The whole body is one TStageClearRank structure with no leading error code or object ID.
		WelreTec.Marshaler.Write(msg, StageclearRank);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcStageClearRank, (RmiID)2056);
	}


	/// <summary>
	/// The array overload writes the same single structure.
	/// </summary>
	public bool NtcStageClearRank(HostID[] remotes, RmiContext rmiContext, TStageClearRank StageclearRank)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2056;
		msg.Write(id);
		WelreTec.Marshaler.Write(msg, StageclearRank);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcStageClearRank, (RmiID)2056);
	}

			
	// Update Param Int1
	public bool NtcUpdateParamIntValue1(HostID remote, RmiContext rmiContext, Int16 sParamIndex, Int32 nValue1)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2057;
		msg.Write(id);
		// Unlike the other two parameter updates, this one has no object ID. The body is the Int16
		// index followed by one Int32 value.
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, nValue1);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamIntValue1, (RmiID)2057);
	}


	/// <summary>
	/// The array overload writes the index and value in the same order.
	/// </summary>
	public bool NtcUpdateParamIntValue1(HostID[] remotes, RmiContext rmiContext, Int16 sParamIndex, Int32 nValue1)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2057;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, nValue1);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamIntValue1, (RmiID)2057);
	}

			
	// Update Param Int2
	public bool NtcUpdateParamIntValue2(HostID remote, RmiContext rmiContext, Int32 nObjectID, Int16 sParamIndex, Int32 nValue1, Int32 nValue2)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2058;
		msg.Write(id);
		// The fields are the object ID, the Int16 index, then two Int32 values. For example,
		// object 7, index 3 and values 10 and 20 go out as 2058, 7, 3, 10, 20 in that order.
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, nValue1);
		Nettention.Proud.Marshaler.Write(msg, nValue2);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamIntValue2, (RmiID)2058);
	}


	/// <summary>
	/// The array overload keeps the same four-field order.
	/// </summary>
	public bool NtcUpdateParamIntValue2(HostID[] remotes, RmiContext rmiContext, Int32 nObjectID, Int16 sParamIndex, Int32 nValue1, Int32 nValue2)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2058;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, nValue1);
		Nettention.Proud.Marshaler.Write(msg, nValue2);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamIntValue2, (RmiID)2058);
	}

			
	// Update Param
	public bool NtcUpdateParamFloatValue1(HostID remote, RmiContext rmiContext, Int32 nObjectID, Int16 sParamIndex, float fValue1)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2059;
		msg.Write(id);
		// The leading object ID and Int16 index match the Int2 call, but a single float follows
		// under ID 2059. The reader must take a float here, not an Int32.
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, fValue1);
		
		HostID[] remotes = new HostID[1];
		remotes[0] = remote;
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamFloatValue1, (RmiID)2059);
	}


	/// <summary>
	/// The array overload writes the same three fields under ID 2059.
	/// </summary>
	public bool NtcUpdateParamFloatValue1(HostID[] remotes, RmiContext rmiContext, Int32 nObjectID, Int16 sParamIndex, float fValue1)
	{
		Message msg = new Message();
		RmiID id = (RmiID)2059;
		msg.Write(id);
		Nettention.Proud.Marshaler.Write(msg, nObjectID);
		Nettention.Proud.Marshaler.Write(msg, sParamIndex);
		Nettention.Proud.Marshaler.Write(msg, fValue1);
		
		return RmiSend(remotes, rmiContext, msg, RmiName_NtcUpdateParamFloatValue1, (RmiID)2059);
	}

			
}

}; // end namespace
