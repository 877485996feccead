/*
 * Tracks the buffs on one runtime object, keeps a map of which status params are active, and uses
 * that map to block or rewrite FSM commands and hit messages. Buffs enter through AddBuffElement,
 * either as supplied TBuff data or as pre-buffs built locally by ProcessPreApplyBuff,
 * AddPreBuffElement and ApplyPreBuff, and they are stored in reusable CBuff slots. Slots with a
 * pre-applied part are also kept in m_PreBuffElementList, where Proecss counts their time down
 * each frame and removes each one once its time runs out, unless removal is paused. Adding and
 * removing recompute param IDs through MakeParamIDList into the shared scratch list
 * m_TempParamIDList, so callers must read that list straight after the call. Each add or remove
 * refreshes the buff HUD, but only when the object is the local player.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffManager : MonoBehaviour
{
	/// <summary>
	/// Buff icon view for the local player. If it is left unassigned, RefreshHUD looks it up by UI
	/// name through NGUIMgr on first use and caches it here.
	/// </summary>
	public HUDBuffManager m_HudBuffManager;

	/// <summary>
	/// Buff slots. A slot whose m_llBuffUUID is 0 counts as empty: FindEmptyBuffElement hands it
	/// out for reuse and RefreshHUD skips it. RemoveBuffElement resets a slot with Init and moves
	/// it to the end.
	/// </summary>
	public List<CBuff> m_BuffElementList = new List<CBuff>();
	/// <summary>
	/// The same CBuff objects as in m_BuffElementList, limited to those with a pre-applied part. An
	/// entry stays here until Proecss sees its pre-buff time reach zero or less.
	/// </summary>
	public List<CBuff> m_PreBuffElementList = new List<CBuff>();
	/// <summary>
	/// Maps each status param to whether some buff currently applies it. Removal sets an entry to
	/// false instead of deleting it, so CheckBuffParamIDList treats a missing key and a false value
	/// alike.
	/// </summary>
	public Dictionary<STATUS_PARAM_ID, bool> m_BuffStatusParamIDList = new Dictionary<STATUS_PARAM_ID, bool>();
	/// <summary>
	/// Scratch output of MakeParamIDList. It is cleared at the start of every MakeParamIDList call,
	/// so its contents hold only until the next one.
	/// </summary>
	private List<STATUS_PARAM_ID> m_TempParamIDList = new List<STATUS_PARAM_ID>();
	/// <summary>
	/// Scratch template references shared between methods. Several methods set them to null again
	/// before returning.
	/// </summary>
	private Status_ParamData m_TempStatusParamData = null;
	private Status_BaseData m_TempStatusBaseData = null;
	private Character_SkillData m_TempSkillBaseData = null;
	private ItemTemplateData m_TempItemBaseData = null;
	private CBuff m_TempCBuff = null;
	/// <summary>
	/// While true, Proecss keeps counting pre-buff time down but removes nothing. Expired entries
	/// are removed on the first frame after the pause ends, because their time stays at or below
	/// zero.
	/// </summary>
	private bool m_PauseRemovePreBuff = false;
	/// <summary>
	/// Last UUID handed out by ApplyPreBuff. It keeps locally generated UUIDs strictly increasing.
	/// </summary>
	private long m_LastPreBuffUUID = 0;

	/// <summary>
	/// Empties and drops every list and scratch reference when the component is destroyed. After
	/// this the lists are null, so any later call into this component would fail on them.
	/// </summary>
	void OnDestroy()
	{
		m_BuffElementList.Clear();
		m_BuffElementList = null;
		m_PreBuffElementList.Clear();
		m_PreBuffElementList = null;
		m_BuffStatusParamIDList.Clear();
		m_BuffStatusParamIDList = null;
		m_TempParamIDList.Clear();
		m_TempParamIDList = null;
		m_TempStatusParamData = null;
		m_TempStatusBaseData = null;
		m_TempSkillBaseData = null;
		m_TempItemBaseData = null;
		m_TempCBuff = null;
		m_HudBuffManager = null;
		m_PauseRemovePreBuff = false;
	}

	public bool IsPauseRemovePreBuff()
	{
		return m_PauseRemovePreBuff;
	}
	/// <summary>
	/// Callers set this to keep expired pre-buffs in place for a while; see Proecss.
	/// </summary>
	public void SetPauseRemovePreBuff(bool data)
	{
		m_PauseRemovePreBuff = data;
	}

	/// <summary>
	/// Per-frame countdown of pre-buff time, kept in milliseconds. The int cast truncates:
	/// deltaTime 0.0165 s subtracts 16 ms.
	/// </summary>
	public void Proecss(RuntimeObjectData data, float deltaTime)
	{
		if (m_PreBuffElementList.Count == 0) {
			return;
		}

		CBuff buff = null;
		// Walks backward, so RemoveAt(i) shifts only entries that have already been visited.
		for (int i = m_PreBuffElementList.Count; i > 0; ) {
			buff = m_PreBuffElementList[--i];
			if (buff.m_PreBuff == BUFF_APPLY_TYPE.NOT_USE) {
				continue;
			}

			buff.m_RemainPreBuffTime -= (int)(deltaTime * 1000f);
			if (buff.m_RemainPreBuffTime <= 0 && !m_PauseRemovePreBuff) {
				// Marks the pre part finished before RemoveBuffElement runs. When that call
				// resolves to this slot, it then resets the slot instead of only refreshing the
				// HUD.
				buff.m_PreBuff = BUFF_APPLY_TYPE.NOT_USE;
				// PRE_APPLY limits the cleanup to params that the template flags for pre-apply.
				RemoveBuffElement(data, buff.m_nTransposerTID, (BUFF_TYPE)buff.m_cBuffType, BUFF_APPLY_TYPE.PRE_APPLY);
				m_PreBuffElementList.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Linear search that returns the first slot with this UUID, or null.
	/// </summary>
	private CBuff FindBuffElement(long uuid)
	{
		foreach (CBuff element in m_BuffElementList) {
			if (element.m_llBuffUUID == uuid) {
				return element;
			}
		}

		return null;
	}
	/// <summary>
	/// A slot matches only when its key TID, buff type and status TID all agree. Slots whose key
	/// TID is -1 are skipped, so a search with key -1 never finds anything.
	/// </summary>
	private CBuff FindBuffElementOfKeyTIDAndBuffType(int keyTID, BUFF_TYPE buffType, int statusTID)
	{
		foreach (CBuff element in m_BuffElementList) {
			if (element.m_KeyTID == -1) {
				continue;
			}

			if (element.m_KeyTID == keyTID && element.m_cBuffType == (sbyte)buffType && element.m_nStatusTID == statusTID) {
				return element;
			}
		}

		return null;
	}
	/// <summary>
	/// Returns the first freed slot, meaning one with UUID 0, or null.
	/// </summary>
	private CBuff FindEmptyBuffElement()
	{
		foreach (CBuff element in m_BuffElementList) {
			if (element.m_llBuffUUID == 0) {
				return element;
			}
		}

		return null;
	}
	/// <summary>
	/// Writes a buff into a slot, choosing it in this order: a slot with the same UUID, then one
	/// with the same key/type/status, then an empty slot, then a new slot appended to the list. The
	/// key TID comes from the buff type. SKILL uses the skill's int_KeyTID, ITEM uses the item's
	/// int_StatusTID, and STATUS uses the transposer TID itself.
	/// </summary>
	public void AddBuffElement(RuntimeObjectData runtimeObjectData, TBuff buff, BUFF_APPLY_TYPE applyType)
	{
		if (runtimeObjectData == null) {
			return;
		}
		// Negative UUIDs are rejected. A UUID of 0 passes this check, and a slot holding 0 is
		// treated as empty by FindEmptyBuffElement and RefreshHUD.
		if (buff.m_llBuffUUID < 0) {
			Debug.LogError("uuid : " + buff.m_llBuffUUID);
			return;
		}
		if (buff.m_cBuffType == (sbyte)BUFF_TYPE.NONE) {
			Debug.LogError("BUFF_TYPE.NONE");
			return;
		}
		// The status template supplies the icon names and the param list. Without it, nothing is
		// stored.
		Status_BaseData statusBase = Status_BaseDataManager.instance.GetTemplateData(buff.m_nStatusTID);
		if (statusBase == null) {
			Debug.LogError("data == null : " + buff.m_nStatusTID);
			return;
		}

		int keyTID = -1;
		CBuff element = null;
		element = FindBuffElement(buff.m_llBuffUUID);

		if (buff.m_cBuffType == (sbyte)BUFF_TYPE.SKILL) {
			Character_SkillData skillBase = Character_SkillDataManager.instance.GetTemplateData(buff.m_nTransposerTID);
			if (skillBase != null) {
				keyTID = skillBase.int_KeyTID;
			}
			else {
				Debug.LogError("Character_SkillData Not Found!  ID--->" + buff.m_nTransposerTID);
				return;
			}
		}
		else if (buff.m_cBuffType == (sbyte)BUFF_TYPE.ITEM) {
			ItemTemplateData itemBase = ItemTemplateManager.instance.FindItemTemplate(buff.m_nTransposerTID);
			if (itemBase != null) {
				keyTID = itemBase.int_StatusTID;
			}
			else {
				Debug.LogError("ItemTemplateData Not Found!  ID--->" + buff.m_nTransposerTID);
				return;
			}
		}
		else if (buff.m_cBuffType == (sbyte)BUFF_TYPE.STATUS) {
			keyTID = buff.m_nTransposerTID;
		}

		// Buff types other than SKILL, ITEM and STATUS keep key -1 and so never match at this
		// step. For example, a second cast of the same skill with a new UUID finds the earlier
		// slot here and overwrites it.
		if (element == null) {
			element = FindBuffElementOfKeyTIDAndBuffType(keyTID, (BUFF_TYPE)buff.m_cBuffType, buff.m_nStatusTID);
		}
		if (element == null) {
			element = FindEmptyBuffElement();
		}
		if (element == null) {
			element = new CBuff();
			m_BuffElementList.Add(element);
		}

		// Every identity field is overwritten, so a reused slot takes the new buff's values. The
		// slot's m_ParamIDList is not cleared here; the next step appends to it.
		element.m_llBuffUUID = buff.m_llBuffUUID;
		element.m_nStatusTID = buff.m_nStatusTID;
		element.m_nTransposerTID = buff.m_nTransposerTID;
		element.m_cLevel = buff.m_cLevel;
		element.m_cBuffType = buff.m_cBuffType;
		element.m_KeyTID = keyTID;
		element.m_AtlasName = statusBase.text_BuffAtlasName;
		element.m_SpriteName = statusBase.text_BuffTextureName;
		// Both flags are set on every add. The PLAY_ONES case in PlayBuffEffectAndSound plays only
		// when both are true.
		element.m_PlayEffect = true;
		element.m_PlaySound = true;

		// Only POST_APPLY sets the main remaining time. Any other apply type is treated as
		// pre-apply: its time goes into m_RemainPreBuffTime and the slot joins the pre list. The
		// Contains check stops a reused slot from being listed twice.
		if (applyType == BUFF_APPLY_TYPE.POST_APPLY) {
			element.m_nRemainTime = buff.m_nRemainTime;
			element.m_PostBuff = applyType;
		}
		else {
			element.m_RemainPreBuffTime = buff.m_nRemainTime;
			element.m_PreBuff = applyType;
			if (!m_PreBuffElementList.Contains(element)) {
				m_PreBuffElementList.Add(element);
			}
		}
		// Appends this apply type's param IDs to the slot's own list and marks them true in the
		// shared map.
		AddBuffParamIDList(statusBase, element.m_ParamIDList, applyType);

		// Converts the remaining time from milliseconds to seconds, so 1500 becomes 1.5f.
		PlayBuffEffectAndSound(runtimeObjectData, element, statusBase, (buff.m_nRemainTime * 0.001f));

		RefreshHUD(runtimeObjectData);
	}
	/// <summary>
	/// Finds a slot from a transposer TID and buff type, then plays the effects of that slot's
	/// status template. The search keys match RemoveBuffElement: a skill uses (int_KeyTID,
	/// int_BuffTID), and an item or status uses its int_StatusTID for both. The template for
	/// nTransposerTID is expected to exist.
	/// </summary>
	public void PlayBuffEffectAndSound(RuntimeObjectData data, int nTransposerTID, BUFF_TYPE buffType, float playTime)
	{
		if (data == null) {
			return;
		}
		if (buffType == BUFF_TYPE.NONE) {
			Debug.LogError("BUFF_TYPE.NONE");
			return;
		}

		int keyTID = -1;
		int statusTID = -1;
		if (buffType == BUFF_TYPE.SKILL) {
			m_TempSkillBaseData = Character_SkillDataManager.instance.GetTemplateData(nTransposerTID);
			keyTID = m_TempSkillBaseData.int_KeyTID;
			statusTID = m_TempSkillBaseData.int_BuffTID;
		}
		else if (buffType == BUFF_TYPE.ITEM) {
			m_TempItemBaseData = ItemTemplateManager.instance.FindItemTemplate(nTransposerTID);
			keyTID = m_TempItemBaseData.int_StatusTID;
			statusTID = m_TempItemBaseData.int_StatusTID;
		}
		else if (buffType == BUFF_TYPE.STATUS) {
			m_TempStatusBaseData = Status_BaseDataManager.instance.GetTemplateData(nTransposerTID);
			keyTID = m_TempStatusBaseData.int_StatusTID;
			statusTID = m_TempStatusBaseData.int_StatusTID;
		}

		// If no slot matches, the call logs an error, clears the scratch references and plays
		// nothing.
		CBuff element = FindBuffElementOfKeyTIDAndBuffType(keyTID, buffType, statusTID);
		if (element == null) {
			Debug.LogError("buff == null : " + keyTID + " : " + buffType);
			m_TempSkillBaseData = null;
			m_TempItemBaseData = null;
			m_TempStatusBaseData = null;
			return;
		}

		// The template whose effects play comes from the slot's stored status TID, not from the
		// TIDs used in the search.
		m_TempStatusBaseData = Status_BaseDataManager.instance.GetTemplateData(element.m_nStatusTID);
		if (m_TempStatusBaseData == null) {
			Debug.LogError("template == null : " + element.m_nStatusTID);
			m_TempSkillBaseData = null;
			m_TempItemBaseData = null;
			m_TempStatusBaseData = null;
			return;
		}

		PlayBuffEffectAndSound(data, element, m_TempStatusBaseData, playTime);

		m_TempSkillBaseData = null;
		m_TempItemBaseData = null;
		m_TempStatusBaseData = null;
	}
	/// <summary>
	/// Chooses how to play by the template's effect/sound type. PLAY_ONES plays only when both of
	/// the slot's flags are set. PLAY_AND_TICK plays every time. PLAY_AND_LOOP_COUNT plays nothing
	/// here. PLAY_AND_LOOP_TIME plays looped effects lasting playTime.
	/// </summary>
	public void PlayBuffEffectAndSound(RuntimeObjectData data, CBuff buff, Status_BaseData template, float playTime)
	{
		if (template.short_EffectSoundType == STATUS_EFFECT_SOUND_TYPE.NOT_USE) {
			return;
		}

		switch (template.short_EffectSoundType) {
			case STATUS_EFFECT_SOUND_TYPE.PLAY_ONES:
				if (buff.m_PlayEffect && buff.m_PlaySound) {
					PlayBuffEffectAndSoundOfNormal(data, template);
				}
				break;
			case STATUS_EFFECT_SOUND_TYPE.PLAY_AND_TICK:
				PlayBuffEffectAndSoundOfNormal(data, template);
				break;
			case STATUS_EFFECT_SOUND_TYPE.PLAY_AND_LOOP_COUNT:
				break;
			case STATUS_EFFECT_SOUND_TYPE.PLAY_AND_LOOP_TIME:
				PlayBuffEffectAndSoundOfLoopTime(data, template, playTime);
				break;
		}
	}

	/// <summary>
	/// Looped variant: each of the three effect and three sound TIDs that is not -1 first deletes
	/// the same linked effect or sound on the object, so repeats do not stack, and then plays it
	/// again. Only the effects receive playTime; sounds play without it.
	/// </summary>
	public void PlayBuffEffectAndSoundOfLoopTime(RuntimeObjectData data, Status_BaseData template, float playTime)
	{
		if (data == null) {
			return;
		}
		// This is an exact float comparison, so only a value of exactly -1f skips playback.
		if (playTime == -1f) {
			return;
		}

		if (template.int_EffectTID_01 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_01, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_01, 0, data.m_LinkedEffectList, true, -1, playTime, 1f);
		}

		if (template.int_EffectTID_02 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_02, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_02, 0, data.m_LinkedEffectList, true, -1, playTime, 1f);
		}

		if (template.int_EffectTID_03 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_03, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_03, 0, data.m_LinkedEffectList, true, -1, playTime, 1f);
		}

		if (template.int_SoundTID_01 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_01, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_01, 0, data.m_LinkedEffectList, false, 0f);
		}

		if (template.int_SoundTID_02 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_02, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_02, 0, data.m_LinkedEffectList, false, 0f);
		}

		if (template.int_SoundTID_03 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_03, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_03, 0, data.m_LinkedEffectList, false, 0f);
		}
	}
	/// <summary>
	/// Same delete-then-play pattern as the looped variant, but effects play once without a
	/// duration.
	/// </summary>
	public void PlayBuffEffectAndSoundOfNormal(RuntimeObjectData data, Status_BaseData template)
	{
		if (data == null) {
			return;
		}
		if (template.short_EffectSoundType == STATUS_EFFECT_SOUND_TYPE.NOT_USE) {
			return;
		}

		if (template.int_EffectTID_01 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_01, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_01, 0, data.m_LinkedEffectList, 1f);
		}

		if (template.int_EffectTID_02 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_02, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_02, 0, data.m_LinkedEffectList, 1f);
		}

		if (template.int_EffectTID_03 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedEffect(template.int_EffectTID_03, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlayEffect(template.int_EffectTID_03, 0, data.m_LinkedEffectList, 1f);
		}

		if (template.int_SoundTID_01 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_01, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_01, 0, data.m_LinkedEffectList, false, 0f);
		}

		if (template.int_SoundTID_02 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_02, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_02, 0, data.m_LinkedEffectList, false, 0f);
		}

		if (template.int_SoundTID_03 != -1) {
			EffectProcessManager.instance.DeleteSameLinkedSound(template.int_SoundTID_03, data.m_LinkedEffectList);
			EffectProcessManager.instance.PlaySound(template.int_SoundTID_03, 0, data.m_LinkedEffectList, false, 0f);
		}
	}

	/// <summary>
	/// Finds the slot for a transposer TID and type, then clears the params belonging to applyType.
	/// The slot is kept while its pre part is still active; otherwise it is reset. The template for
	/// nTransposerTID is expected to exist.
	/// </summary>
	public void RemoveBuffElement(RuntimeObjectData runtimeObjectData, int nTransposerTID, BUFF_TYPE buffType, BUFF_APPLY_TYPE applyType)
	{
		if (buffType == BUFF_TYPE.NONE) {
			Debug.LogError("BUFF_TYPE.NONE");
			return;
		}

		if (buffType == BUFF_TYPE.SKILL) {
			m_TempSkillBaseData = Character_SkillDataManager.instance.GetTemplateData(nTransposerTID);

			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempSkillBaseData.int_KeyTID, buffType, m_TempSkillBaseData.int_BuffTID);
			if (m_TempCBuff == null) {
				Debug.LogError("element == null : " + m_TempSkillBaseData.int_KeyTID + " " + buffType);
				return;
			}
		}
		else if (buffType == BUFF_TYPE.ITEM) {
			m_TempItemBaseData = ItemTemplateManager.instance.FindItemTemplate(nTransposerTID);

			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempItemBaseData.int_StatusTID, buffType, m_TempItemBaseData.int_StatusTID);
			if (m_TempCBuff == null) {
				Debug.LogError("element == null : " + m_TempItemBaseData.int_StatusTID + " " + buffType);
				return;
			}
		}
		else if (buffType == BUFF_TYPE.STATUS) {
			m_TempStatusBaseData = Status_BaseDataManager.instance.GetTemplateData(nTransposerTID);

			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempStatusBaseData.int_StatusTID, buffType, m_TempStatusBaseData.int_StatusTID);
			if (m_TempCBuff == null) {
				Debug.LogError("element == null : " + m_TempStatusBaseData.int_StatusTID + " " + buffType);
				return;
			}
		}

		// The params to clear are recomputed from the slot's stored status template, not from the
		// lookup template.
		Status_BaseData statusBase = Status_BaseDataManager.instance.GetTemplateData(m_TempCBuff.m_nStatusTID);
		RemoveBuffParamIDList(statusBase, m_TempCBuff, applyType);

		// While the pre part is still running, the slot keeps its remaining params and only the
		// HUD is refreshed. Proecss sets m_PreBuff to NOT_USE before calling, so its removals go
		// on to the reset.
		if (m_TempCBuff.m_PreBuff != BUFF_APPLY_TYPE.NOT_USE) {
			RefreshHUD(runtimeObjectData);
			return;
		}

		// Init resets the slot so it can be reused.
		m_TempCBuff.Init();

		// 리스트의 index 때문에 소팅함
		CBuff buff = m_TempCBuff;
		// Removing and re-adding moves the reset slot to the end, so live slots stay in front.
		// RefreshHUD fills icons in list order.
		m_BuffElementList.Remove(m_TempCBuff);
		m_BuffElementList.Add(buff);

		RefreshHUD(runtimeObjectData);
	}

	/// <summary>
	/// Collects the param IDs from the template's five param slots, skipping any TID of -1.
	/// POST_APPLY takes the params whose UsePreApply is NOT_USE; any other apply type takes those
	/// marked USE. The result always goes to m_TempParamIDList and is also appended to paramIDList
	/// when that is not null. For example, if param 1 is USE and param 2 is NOT_USE, PRE_APPLY
	/// gives [p1] and POST_APPLY gives [p2].
	/// </summary>
	private void MakeParamIDList(Status_BaseData data, List<STATUS_PARAM_ID> paramIDList, BUFF_APPLY_TYPE applyType)
	{
		m_TempStatusParamData = null;
		// Clearing before the NOT_USE check means that case leaves the scratch list empty.
		m_TempParamIDList.Clear();
		if (applyType == BUFF_APPLY_TYPE.NOT_USE) {
			Debug.LogError("applyType == BUFF_APPLY_TYPE.NOT_USE");
			return;
		}
		if (applyType == BUFF_APPLY_TYPE.POST_APPLY) {
			if (data.int_ParamTID_01 != -1 && data.short_UsePreApply_01 == USE_PRE_BUFF_APPLY.NOT_USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_01);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_02 != -1 && data.short_UsePreApply_02 == USE_PRE_BUFF_APPLY.NOT_USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_02);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_03 != -1 && data.short_UsePreApply_03 == USE_PRE_BUFF_APPLY.NOT_USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_03);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_04 != -1 && data.short_UsePreApply_04 == USE_PRE_BUFF_APPLY.NOT_USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_04);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_05 != -1 && data.short_UsePreApply_05 == USE_PRE_BUFF_APPLY.NOT_USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_05);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
		}
		else {
			if (data.int_ParamTID_01 != -1 && data.short_UsePreApply_01 == USE_PRE_BUFF_APPLY.USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_01);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_02 != -1 && data.short_UsePreApply_02 == USE_PRE_BUFF_APPLY.USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_02);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_03 != -1 && data.short_UsePreApply_03 == USE_PRE_BUFF_APPLY.USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_03);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_04 != -1 && data.short_UsePreApply_04 == USE_PRE_BUFF_APPLY.USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_04);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
			if (data.int_ParamTID_05 != -1 && data.short_UsePreApply_05 == USE_PRE_BUFF_APPLY.USE) {
				m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(data.int_ParamTID_05);
				m_TempParamIDList.Add(m_TempStatusParamData.short_ParamID);
				if (paramIDList != null) {
					paramIDList.Add(m_TempStatusParamData.short_ParamID);
				}
			}
		}
		m_TempStatusParamData = null;
	}
	/// <summary>
	/// Marks each collected param true in the shared map, adding the key when it is missing. A
	/// param that is already true simply stays true.
	/// </summary>
	public void AddBuffParamIDList(Status_BaseData data, List<STATUS_PARAM_ID> paramIDList, BUFF_APPLY_TYPE applyType)
	{
		MakeParamIDList(data, paramIDList, applyType);
		foreach (STATUS_PARAM_ID paramID in m_TempParamIDList) {
			if (m_BuffStatusParamIDList.ContainsKey(paramID) == false) {
				m_BuffStatusParamIDList.Add(paramID, true);
			}
			else {
				m_BuffStatusParamIDList[paramID] = true;
			}
		}
	}
	/// <summary>
	/// Works in three steps. First it collects applyType's params into the scratch list. Next it
	/// removes them from the target's own list. Finally it drops from the scratch list any param
	/// still held by a live slot and sets the rest to false. So a param shared by two buffs stays
	/// true until the last of them is removed.
	/// </summary>
	public void RemoveBuffParamIDList(Status_BaseData data, CBuff target, BUFF_APPLY_TYPE applyType)
	{
		MakeParamIDList(data, null, applyType);

		bool isContains = false;
		STATUS_PARAM_ID id;
		// Walks backward because RemoveAt runs inside the loop.
		for (int i = target.m_ParamIDList.Count; i > 0; ) {
			id = target.m_ParamIDList[--i];
			foreach (STATUS_PARAM_ID paramID in m_TempParamIDList) {
				if (id == paramID) {
					target.m_ParamIDList.RemoveAt(i);
				}
			}
		}

		// Walks backward again, since matching ids are removed from the scratch list as it goes.
		for (int i = m_TempParamIDList.Count; i > 0; ) {
			isContains = false;
			id = m_TempParamIDList[--i];
			foreach (CBuff element in m_BuffElementList) {
				// Empty slots do not hold a param active.
				if (element.m_llBuffUUID == 0) {
					continue;
				}

				foreach (STATUS_PARAM_ID paramID in element.m_ParamIDList) {
					if (paramID == id) {
						m_TempParamIDList.RemoveAt(i);
						isContains = true;
						break;
					}
				}
				// Once a live holder is found, scanning stops for this id.
				if (isContains) {
					break;
				}
			}
		}

		// 실제 BuffParamIDList 변경
		foreach (STATUS_PARAM_ID paramID in m_TempParamIDList) {
			// Keys that are missing are left absent; only existing flags are switched off.
			if (m_BuffStatusParamIDList.ContainsKey(paramID)) {
				m_BuffStatusParamIDList[paramID] = false;
			}
		}
	}
	/// <summary>
	/// Runs only for the local player. Icons are filled in list order, skipping empty slots and
	/// slots whose atlas or sprite name is "none". The index advances once per shown buff, so
	/// m_BuffObjectList needs at least as many entries as there are shown buffs.
	/// </summary>
	private void RefreshHUD(RuntimeObjectData data)
	{
		if (data.tObject.IsMe() == false) {
			return;
		}

		if (m_HudBuffManager == null) {
			// Fetched by UI name once and cached in the field.
			m_HudBuffManager = NGUIMgr.instance.FindUIComponent("HUDBuffManager") as HUDBuffManager;
		}

		m_HudBuffManager.Refresh();

		int hudBuffIdx = 0;
		foreach (CBuff buff in m_BuffElementList) {
			if (buff.m_llBuffUUID == 0) {
				continue;
			}
			if (buff.m_AtlasName.Equals("none") || buff.m_SpriteName.Equals("none")) {
				continue;
			}

			m_HudBuffManager.m_BuffObjectList[hudBuffIdx].gameObject.SetActiveRecursively(true);
			m_HudBuffManager.m_BuffObjectList[hudBuffIdx].SetBuff(buff);
			++hudBuffIdx;
		}
	}

	/// <summary>
	/// Returns true only when the param is present and set to true.
	/// </summary>
	public bool CheckBuffParamIDList(STATUS_PARAM_ID id)
	{
		return m_BuffStatusParamIDList.ContainsKey(id) ? m_BuffStatusParamIDList[id] : false;
	}

	/// <summary>
	/// Decides whether a new pre-buff may replace the existing one and returns its level and key
	/// through refs. SKILL and ITEM are allowed when no slot matches or when the new level is at
	/// least the stored one. For example, against a stored level 3, a level 2 cast gives false and
	/// a level 3 cast gives true. STATUS is always allowed and leaves level unchanged. NONE returns
	/// false with both refs untouched.
	/// </summary>
	public bool CheckPreBuffOverride(int nTransposerTID, BUFF_TYPE buffType, ref sbyte level, ref int keyTID)
	{
		if (buffType == BUFF_TYPE.NONE) {
			return false;
		}

		bool isOverride = false;
		if (buffType == BUFF_TYPE.SKILL) {
			m_TempSkillBaseData = Character_SkillDataManager.instance.GetTemplateData(nTransposerTID);
			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempSkillBaseData.int_KeyTID, buffType, m_TempSkillBaseData.int_BuffTID);
			// The level is narrowed to sbyte, the type m_cLevel holds.
			level = (sbyte)m_TempSkillBaseData.int_SkillLevel;
			keyTID = m_TempSkillBaseData.int_KeyTID;

			if (m_TempCBuff == null) {
				isOverride = true;
			}
			else if (m_TempSkillBaseData.int_SkillLevel >= m_TempCBuff.m_cLevel) {
				isOverride = true;
			}
		}
		else if (buffType == BUFF_TYPE.ITEM) {
			m_TempItemBaseData = ItemTemplateManager.instance.FindItemTemplate(nTransposerTID);
			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempItemBaseData.int_StatusTID, buffType, m_TempItemBaseData.int_StatusTID);
			level = (sbyte)m_TempItemBaseData.int_ItemLevel;
			keyTID = m_TempItemBaseData.int_StatusTID;

			if (m_TempCBuff == null) {
				isOverride = true;
			}
			else if (m_TempItemBaseData.int_ItemLevel >= m_TempCBuff.m_cLevel) {
				isOverride = true;
			}
		}
		else if (buffType == BUFF_TYPE.STATUS) {
			m_TempStatusBaseData = Status_BaseDataManager.instance.GetTemplateData(nTransposerTID);
			m_TempCBuff = FindBuffElementOfKeyTIDAndBuffType(m_TempStatusBaseData.int_StatusTID, buffType, m_TempStatusBaseData.int_StatusTID);
			keyTID = m_TempStatusBaseData.int_StatusTID;
			isOverride = true;
		}

		m_TempCBuff = null;
		m_TempSkillBaseData = null;
		m_TempItemBaseData = null;

		return isOverride;
	}
	/// <summary>
	/// Tries to place a pre-buff after an attack. It fails early on a TID of -1, a refused
	/// override, a rate of 0 or less, a time type other than IMMEDIATELY, or a stun param on a
	/// missed attack. It then needs at least one of the five params flagged for pre-apply and a
	/// passing roll against int_Rate out of 10000.
	/// </summary>
	public bool ProcessPreApplyBuff(RuntimeObjectData target, int nTransposerTID, BUFF_TYPE buffType, int statusTID, bool attackSuccess)
	{
		if (nTransposerTID == -1) {
			return false;
		}
		if (statusTID == -1) {
			return false;
		}

		bool result = false;
		bool hasPreApply = false;

		// 버프 오버라이드 체크
		sbyte level = -1;
		int keyTID = -1;
		if (CheckPreBuffOverride(nTransposerTID, buffType, ref level, ref keyTID) == false) {
			return false;
		}

		// This template comes from statusTID, which is a separate argument from the transposer TID
		// used for the override check.
		m_TempStatusBaseData = Status_BaseDataManager.instance.GetTemplateData(statusTID);
		if (m_TempStatusBaseData.int_Rate <= 0) {
			m_TempStatusBaseData = null;
			return false;
		}
		if (m_TempStatusBaseData.int_TimeType != BUFF_TIME_TYPE.IMMEDIATELY) {
			return false;
		}
		if (CheckAttackSuccessOfParam(m_TempStatusBaseData, attackSuccess) == false) {
			return false;
		}

		if (m_TempStatusBaseData.int_ParamTID_01 != -1 && m_TempStatusBaseData.short_UsePreApply_01 == USE_PRE_BUFF_APPLY.USE) {
			hasPreApply = true;
		}
		else if (m_TempStatusBaseData.int_ParamTID_02 != -1 && hasPreApply == false && m_TempStatusBaseData.short_UsePreApply_02 == USE_PRE_BUFF_APPLY.USE) {
			hasPreApply = true;
		}
		else if (m_TempStatusBaseData.int_ParamTID_03 != -1 && hasPreApply == false && m_TempStatusBaseData.short_UsePreApply_03 == USE_PRE_BUFF_APPLY.USE) {
			hasPreApply = true;
		}
		else if (m_TempStatusBaseData.int_ParamTID_04 != -1 && hasPreApply == false && m_TempStatusBaseData.short_UsePreApply_04 == USE_PRE_BUFF_APPLY.USE) {
			hasPreApply = true;
		}
		else if (m_TempStatusBaseData.int_ParamTID_05 != -1 && hasPreApply == false && m_TempStatusBaseData.short_UsePreApply_05 == USE_PRE_BUFF_APPLY.USE) {
			hasPreApply = true;
		}

		if (hasPreApply) {
			// A rate of 10000 skips the roll and always applies.
			if (m_TempStatusBaseData.int_Rate == 10000) {
				result = AddPreBuffElement(target, m_TempStatusBaseData, nTransposerTID, level, keyTID);
			}
			else {
				// The integer upper bound is exclusive, so the roll lies in 1..10000. A rate of
				// 2500 succeeds on rolls 1 to 2500, which is 25%.
				int rate = Random.Range(1, 10001);
				if (m_TempStatusBaseData.int_Rate >= rate) {
					result = AddPreBuffElement(target, m_TempStatusBaseData, nTransposerTID, level, keyTID);
				}
			}
		}

		m_TempStatusBaseData = null;
		m_TempStatusParamData = null;
		return result;
	}
	/// <summary>
	/// Returns false if any of the five params is stun and the attack did not land; otherwise it
	/// returns true. Params other than stun ignore attackSuccess. m_TempStatusParamData is left
	/// holding the last param looked up.
	/// </summary>
	public bool CheckAttackSuccessOfParam(Status_BaseData statusBase, bool attackSuccess)
	{
		if (statusBase.int_ParamTID_01 != -1) {
			m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(statusBase.int_ParamTID_01);
			if (m_TempStatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_Stun && attackSuccess == false) {
				return false;
			}
		}
		if (statusBase.int_ParamTID_02 != -1) {
			m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(statusBase.int_ParamTID_02);
			if (m_TempStatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_Stun && attackSuccess == false) {
				return false;
			}
		}
		if (statusBase.int_ParamTID_03 != -1) {
			m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(statusBase.int_ParamTID_03);
			if (m_TempStatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_Stun && attackSuccess == false) {
				return false;
			}
		}
		if (statusBase.int_ParamTID_04 != -1) {
			m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(statusBase.int_ParamTID_04);
			if (m_TempStatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_Stun && attackSuccess == false) {
				return false;
			}
		}
		if (statusBase.int_ParamTID_05 != -1) {
			m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(statusBase.int_ParamTID_05);
			if (m_TempStatusParamData.short_ParamID == STATUS_PARAM_ID.STATUS_PARAM_Stun && attackSuccess == false) {
				return false;
			}
		}

		return true;
	}
	/// <summary>
	/// Public entry that takes only TIDs and skips the override and rate checks. The buff type
	/// comes from the template's short_StatusType. SKILL and ITEM take their level and key from
	/// their templates; any other type uses level 1 and the template's own status TID as the key.
	/// </summary>
	public bool AddPreBuffElement(RuntimeObjectData target, int nStatusTID, int nTransposerTID)
	{
		Status_BaseData statusBase = Status_BaseDataManager.instance.GetTemplateData(nStatusTID);
		if (statusBase == null) {
			Debug.LogError("statusBase == null : " + nStatusTID);
			return false;
		}
		if (statusBase.short_StatusType == BUFF_TYPE.NONE) {
			Debug.LogError("BUFF_TYPE.NONE : " + nStatusTID);
			return false;
		}

		sbyte level;
		int keyTID;
		if (statusBase.short_StatusType == BUFF_TYPE.SKILL) {
			m_TempSkillBaseData = Character_SkillDataManager.instance.GetTemplateData(nTransposerTID);
			level = (sbyte)m_TempSkillBaseData.int_SkillLevel;
			keyTID = m_TempSkillBaseData.int_KeyTID;
		}
		else if (statusBase.short_StatusType == BUFF_TYPE.ITEM) {
			m_TempItemBaseData = ItemTemplateManager.instance.FindItemTemplate(nTransposerTID);
			level = (sbyte)m_TempItemBaseData.int_ItemLevel;
			keyTID = m_TempItemBaseData.int_StatusTID;
		}
		else {
			level = 1;
			keyTID = statusBase.int_StatusTID;
		}

		return AddPreBuffElement(target, statusBase, nTransposerTID, level, keyTID);
	}
	/// <summary>
	/// Applies only the first param flagged for pre-apply and returns whether one was found.
	/// AddBuffElement later marks every pre-apply param of the template, so the chosen param mainly
	/// decides which duration rule ApplyPreBuff uses. Time types other than IMMEDIATELY return
	/// false.
	/// </summary>
	private bool AddPreBuffElement(RuntimeObjectData target, Status_BaseData statusBase, int nTransposerTID, sbyte level, int keyTID)
	{
		if (statusBase.int_TimeType != BUFF_TIME_TYPE.IMMEDIATELY) {
			return false;
		}

		bool hasPreApply = false;
		if (statusBase.int_ParamTID_01 != -1 && statusBase.short_UsePreApply_01 == USE_PRE_BUFF_APPLY.USE) {
			ApplyPreBuff(target, statusBase, nTransposerTID, statusBase.int_ParamTID_01, level);
			hasPreApply = true;
		}
		else if (statusBase.int_ParamTID_02 != -1 && hasPreApply == false && statusBase.short_UsePreApply_02 == USE_PRE_BUFF_APPLY.USE) {
			ApplyPreBuff(target, statusBase, nTransposerTID, statusBase.int_ParamTID_02, level);
			hasPreApply = true;
		}
		else if (statusBase.int_ParamTID_03 != -1 && hasPreApply == false && statusBase.short_UsePreApply_03 == USE_PRE_BUFF_APPLY.USE) {
			ApplyPreBuff(target, statusBase, nTransposerTID, statusBase.int_ParamTID_03, level);
			hasPreApply = true;
		}
		else if (statusBase.int_ParamTID_04 != -1 && hasPreApply == false && statusBase.short_UsePreApply_04 == USE_PRE_BUFF_APPLY.USE) {
			ApplyPreBuff(target, statusBase, nTransposerTID, statusBase.int_ParamTID_04, level);
			hasPreApply = true;
		}
		else if (statusBase.int_ParamTID_05 != -1 && hasPreApply == false && statusBase.short_UsePreApply_05 == USE_PRE_BUFF_APPLY.USE) {
			ApplyPreBuff(target, statusBase, nTransposerTID, statusBase.int_ParamTID_05, level);
			hasPreApply = true;
		}
		return hasPreApply;
	}
	/// <summary>
	/// Builds a TBuff from the status template and passes it to AddBuffElement as PRE_APPLY. The
	/// duration depends on the chosen param: stun uses the template's int_Time, death sets no time
	/// here, and every other param derives the time from skill animation times.
	/// </summary>
	private void ApplyPreBuff(RuntimeObjectData target, Status_BaseData statusBase, int nTransposerTID, int paramTID, int level)
	{
		m_TempStatusParamData = Status_ParamDataManager.instance.GetTemplateData(paramTID);
		if (m_TempStatusParamData == null) {
			Debug.LogError("m_TempStatusParamData == null  paramTID : " + paramTID);
			return;
		}

		TBuff buff = new TBuff();
		// The current clock ticks serve as the UUID, raised past the last one given so two
		// pre-buffs made in the same tick still get separate slots.
		long uuid = System.DateTime.Now.Ticks;
		if (uuid <= m_LastPreBuffUUID) {
			uuid = m_LastPreBuffUUID + 1;
		}
		m_LastPreBuffUUID = uuid;
		buff.m_llBuffUUID = uuid;
		buff.m_nStatusTID = statusBase.int_StatusTID;
		buff.m_nTransposerTID = nTransposerTID;
		buff.m_cLevel = (sbyte)level;
		buff.m_cBuffType = (sbyte)statusBase.short_StatusType;

		switch (m_TempStatusParamData.short_ParamID) {
			case STATUS_PARAM_ID.STATUS_PARAM_Stun:
				// int_Time is in seconds and is converted to milliseconds, so 2.5 becomes 2500.
				buff.m_nRemainTime = (int)(statusBase.int_Time * 1000f);
				break;
			// Death leaves m_nRemainTime as the TBuff constructor set it.
			case STATUS_PARAM_ID.STATUS_PARAM_Death:
				break;
			default:
				float skillAniTime = 0;
				float totalSkillAniTime = Util.CalculatTotalSkillAniTime(target, nTransposerTID, statusBase.short_StatusType, out skillAniTime);
				float overrideTime = skillAniTime + ClientGameDefine.instance.m_AddPreBuffTimeValue;
				skillAniTime = Mathf.Max(0, skillAniTime);
				// Sums the total animation time and the override time, then converts to
				// milliseconds. For example, total 1.2, animation 0.4 and added value 0.3 give
				// (1.2 + 0.7) * 1000 = 1900.
				buff.m_nRemainTime = (int)((totalSkillAniTime + overrideTime) * 1000f);
				break;
		}

		AddBuffElement(target, buff, BUFF_APPLY_TYPE.PRE_APPLY);
	}

	/// <summary>
	/// Routes characters to the player check and every other object type to the monster check. A
	/// false result blocks the command.
	/// </summary>
	public bool CheckEnableFsmCommand(RuntimeObjectData data, ClientFsmMessage msg)
	{
		if (data.tObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_CHAR) {
			return CheckEnablePlayerFsmCommand(data, msg);
		}
		else {
			return CheckEnableMonsterFsmCommand(data, msg);
		}
	}
	/// <summary>
	/// Only the local player is gated; other characters always pass. IDLE is blocked at hp of 0 or
	/// less. ATTACK, SKILL, MOVE and HIT go to their own checks, and the remaining commands pass.
	/// </summary>
	private bool CheckEnablePlayerFsmCommand(RuntimeObjectData data, ClientFsmMessage msg)
	{
		if (data.tObject.IsMe() == false) {
			return true;
		}

		switch (msg.m_CommandType) {
			case COMMAND_TYPE.IDLE:
				if (data.tObject.hp <= 0) {
					return false;
				}
				break;
			case COMMAND_TYPE.ATTACK:
				return CheckEnableAttackCommand();
			case COMMAND_TYPE.GESTURING:
				break;
			case COMMAND_TYPE.SKILL:
				return CheckEnableSkillCommand();
			case COMMAND_TYPE.JUMP:
				break;
			case COMMAND_TYPE.DIE:
				break;
			case COMMAND_TYPE.MOVE:
				return CheckEnableMoveCommand(msg);
			case COMMAND_TYPE.HIT:
				return CheckEnableHitCommand();
			case COMMAND_TYPE.APPEAR:
				break;
			case COMMAND_TYPE.DISAPPEAR:
				break;
		}

		return true;
	}
	private bool CheckEnableMonsterFsmCommand(RuntimeObjectData data, ClientFsmMessage msg)
	{
		// Monsters are gated only when this client is dungeon master and the object is
		// MOB_TYPE_MONSTER; everything else passes. Unlike players, IDLE has no hp check here.
		if (PartyMgr.instance.IsIamDungeonMaster() == false || data.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_MONSTER) {
			return true;
		}

		switch (msg.m_CommandType) {
			case COMMAND_TYPE.IDLE:
				break;
			case COMMAND_TYPE.ATTACK:
				return CheckEnableAttackCommand();
			case COMMAND_TYPE.GESTURING:
				break;
			case COMMAND_TYPE.SKILL:
				return CheckEnableSkillCommand();
			case COMMAND_TYPE.JUMP:
				break;
			case COMMAND_TYPE.DIE:
				break;
			case COMMAND_TYPE.MOVE:
				return CheckEnableMoveCommand(msg);
			case COMMAND_TYPE.HIT:
				return CheckEnableHitCommand();
			case COMMAND_TYPE.APPEAR:
				break;
			case COMMAND_TYPE.DISAPPEAR:
				break;
		}

		return true;
	}

	/// <summary>
	/// Stun blocks movement. CannotAllMove lets the command through but clears its direction and
	/// move method in place. OppositeMove reverses the direction, and CannotAllMove takes
	/// precedence over it.
	/// </summary>
	public bool CheckEnableMoveCommand(ClientFsmMessage msg)
	{
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Stun)) {
			return false;
		}
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_CannotAllMove)) {
			msg.m_Direction = AngleType.eNone;
			msg.m_MoveMethod = MOVE_METHOD.eNone;
		}
		else if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_OppositeMove)) {
			msg.m_Direction = MathfEx.ReverseAngleType(msg.m_Direction);
		}

		return true;
	}
	/// <summary>
	/// Stun or CannotAllComboAttack blocks attacks.
	/// </summary>
	public bool CheckEnableAttackCommand()
	{
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Stun)) {
			return false;
		}
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_CannotAllComboAttack)) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Stun or CannotSkill blocks skills.
	/// </summary>
	public bool CheckEnableSkillCommand()
	{
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Stun)) {
			return false;
		}
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_CannotSkill)) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Invincibility or SuperArmor blocks the hit reaction command.
	/// </summary>
	public bool CheckEnableHitCommand()
	{
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Invincibility)) {
			return false;
		}
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_SuperArmor)) {
			return false;
		}

		return true;
	}
	/// <summary>
	/// Invincibility turns the hit into a zero-damage miss with no hit TID, keeping the result type
	/// as DAMAGE. SuperArmor keeps the damage and only forces the result type to DAMAGE. Both
	/// return false; true means the message was left untouched. Invincibility is checked first.
	/// </summary>
	public bool ExceptionStatusParamToHitTimeLineEventMessage(HitTimeLineEventMessage hitMessage)
	{
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Invincibility)) {
			hitMessage.m_AttackSuccess = false;
			hitMessage.m_ComboSuccess = false;
			hitMessage.m_NormalDamage = 0;
			hitMessage.m_PrtDamage = 0;
			hitMessage.m_HitTID = -1;
			hitMessage.m_PropertyType = PropertiesType.eNoting;
			hitMessage.m_DamageType = DAMAGE_TYPE.MISS;
			hitMessage.m_HitResultType = HIT_RESULT_TYPE.DAMAGE;
			return false;
		}
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_SuperArmor)) {
			hitMessage.m_HitResultType = HIT_RESULT_TYPE.DAMAGE;
			return false;
		}

		return true;
	}
	public void ProcessPreBuffAddOfHitTimeLineEventMessage(HitTimeLineEventMessage hitMessage, int buffTID)
	{
		if (buffTID == -1) {
			return;
		}
		// A dying target keeps its die result, and no stun time is written.
		if (hitMessage.m_HitResultType == HIT_RESULT_TYPE.DIE) {
			return;	// 몬스터 Stun & Die처리
		}
		// With stun active, the stun template's int_Time becomes the state play time. The template
		// for buffTID is expected to exist.
		if (CheckBuffParamIDList(STATUS_PARAM_ID.STATUS_PARAM_Stun)) {
			Status_BaseData data = Status_BaseDataManager.instance.GetTemplateData(buffTID);
			hitMessage.m_StatePlayTime = data.int_Time;
		}
	}
}
