/*
 * Holds the data of one skill record and moves it between three forms: a database row, a binary
 * stream and these public fields. SetDBData fills every field from an IDataReader row, finding
 * each column through a caller-supplied list of column indexes that it walks in a fixed order.
 * SaveData writes the same fields to a BinaryWriter, and LoadData reads them back from a
 * BinaryReader. The stream carries no field names, tags or count, so SaveData and LoadData must
 * list the fields in the same order and with the same widths. The database order and the binary
 * order differ in places, so the index list describes the row, not the stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Plain data holder with public fields and no constructor logic. Callers read the fields directly
/// after SetDBData or LoadData, and nothing here checks ranges or enum values.
/// </summary>
public class Character_SkillData 
{
	/// <summary>
	/// Declared first but handled near the end in all three methods, just after int_DamageForces
	/// and before float_AttRate. Its default is 0, unlike the -1 used by the other numeric fields.
	/// </summary>
	public int int_SkillPhyAtk = 0;	
    /// <summary>
    /// The -1 and NOT_USE defaults only survive on an instance that was never filled, because
    /// SetDBData and LoadData each assign every field.
    /// </summary>
    public int int_SequenceNum = -1;
	public int int_KeyTID = -1;
	public int int_SkillTID = -1;
	public int int_SkillNameMsgTID = -1;
	public int int_SkillDescMsgTID = -1;
	/// <summary>
	/// Named int_ but typed short. SetDBData narrows the database int to fit it, and the binary
	/// form stores it in two bytes, as it does for int_SkillParam, short_SkillGroupTID and
	/// short_UseProbability.
	/// </summary>
	public short int_SkillLevel = -1;
	public int int_BulletTID = -1;
	public short int_SkillParam = -1;
	public ITEM_SUB_TYPE_WEAPON int_SubWeaponType = ITEM_SUB_TYPE_WEAPON.NONE;
	public SKILL_TYPE int_SkillType = SKILL_TYPE.NOT_USE;
	public SKILL_SUB_TYPE int_SkillSubType = SKILL_SUB_TYPE.NOT_USE;
	public int int_JobID = -1;
	public int int_AniGroupTID = -1;
	/// <summary>
	/// The binary form of this enum is two bytes: it is cast to short in SaveData and read with
	/// ReadInt16 in LoadData, while the database supplies it as an int. short_ImpactBoxType and
	/// short_BuffTarget follow the same rule.
	/// </summary>
	public COMBO_TYPE short_ComboType = COMBO_TYPE.NOT_USE;
	public int int_NeedHp = -1;
	public int int_NeedMP = -1;
	public int int_CoolDown = -1;
	public POSTURE_TYPE int_CheckPosture = POSTURE_TYPE.NOT_USE;
	public MOVE_TYPE int_CheckMoveType = MOVE_TYPE.NOT_USE;
	public DAMAGEFORCE_TYPE int_CheckDamageForce = DAMAGEFORCE_TYPE.NOT_USE;
	public COMMAND_TYPE int_CheckCommand = COMMAND_TYPE.NOT_USE;
	public int int_CheckParam = -1;
	public COMMAND_TYPE int_StartEvent_ChangeMode = COMMAND_TYPE.NOT_USE;
	public POSTURE_TYPE int_StartEvent_ChangePosture = POSTURE_TYPE.NOT_USE;
	public MOVE_TYPE int_StartEvent_ChangeMoveType = MOVE_TYPE.NOT_USE;
	public CHANGE_ROOT_DIRECTION int_StartEvent_ChangeRootDirection = CHANGE_ROOT_DIRECTION.NOT_USE;
	public USE_GRAVITY int_StartEvent_UseGravity = USE_GRAVITY.NOT_USE;
	public COLLISIONFLAG_TYPE int_StartEvent_ChangeCollisionFlags = COLLISIONFLAG_TYPE.NOT_USE;
	public COMMAND_TYPE int_PlayEvent_ChangeMode = COMMAND_TYPE.NOT_USE;
	public POSTURE_TYPE int_PlayEvent_ChangePosture = POSTURE_TYPE.NOT_USE;
	public MOVE_TYPE int_PlayEvent_ChangeMoveType = MOVE_TYPE.NOT_USE;
	public USE_GRAVITY int_PlayEvent_UseGravity = USE_GRAVITY.NOT_USE;
	public COLLISIONFLAG_TYPE int_PlayEvent_ChangeCollisionFlags = COLLISIONFLAG_TYPE.NOT_USE;
	public float float_NextDelayStart = -1f;
	public float float_NextDelayEnd = -1f;
	public SKILL_NEXT_LINK_TYPE int_NextLinkType = SKILL_NEXT_LINK_TYPE.NOT_USE;
	public int int_NextSkillTID = -1;
	public int int_InputNextSkillTID = -1;
	public float float_AnimationSpeed = -1f;
	/// <summary>
	/// Unlike the other enum fields, this one defaults to FRONT rather than NOT_USE.
	/// </summary>
	public ATTACK_DIRECTION int_AttackDirection = ATTACK_DIRECTION.FRONT;
	public float float_InputAbleTime_Start = -1f;
	public float float_InputAbleTime_End = -1f;
	public IMPACT_BOX_TYPE short_ImpactBoxType = IMPACT_BOX_TYPE.NOT_USE;
	public float float_ImpactTimeStart = -1f;
	public float float_PauseTime = -1f;
	public float float_PauseTimeValue = -1f;
	public int int_AttackAngle = -1;
	public float  float_TargetAniSpeedFactor = -1f;
    public float float_AttackAngleDistance = -1f;
	public float float_AttackDistance = -1f;
	public float float_AttackHeight_S = -1f;
	public float float_AttackHeight_E = -1f;
	public float float_AttackRange = -1f;
	/// <summary>
	/// Vector3 is a struct held in a field, so SetDBData and LoadData can assign .x, .y and .z one
	/// at a time. Turning it into a property would stop those component assignments from compiling.
	/// </summary>
	public Vector3 vec_TargetScaleFactor = Vector3.zero;
	public USE_SHAKE int_UseShake = USE_SHAKE.NOT_USE;
	public Vector3 vec_Shake = Vector3.zero;
	public float float_ShakeTime = -1f;
	public USE_SHAKE_CAMERA int_UseShakeCamera = USE_SHAKE_CAMERA.NOT_USE;
	public Vector3 vec_ShakeCamera = Vector3.zero;
	public float float_ShakeTimeCamera = -1f;
	public int int_UseVibration = -1;
	public int int_HitEffectTID = -1;
    public int int_EffectTID_01 = -1;
    public int int_EffectTID_02 = -1;
    public int int_EffectTID_03 = -1;
    public int int_SoundTID_01 = -1;
    public int int_SoundTID_02 = -1;
    public int int_SoundTID_03 = -1;
    public int int_PosEffectTID_01 = -1;
    public int int_PosEffectTID_02 = -1;
    public int int_PosEffectTID_03 = -1;
    public int int_PosSoundTID_01 = -1;
    public int int_PosSoundTID_02 = -1;
    public int int_PosSoundTID_03 = -1;
    
    /// <summary>
    /// Defaults to empty. SetDBData fills it with ToString, and the binary form goes through the
    /// Util string helpers rather than BinaryWriter.Write(string).
    /// </summary>
    public string text_IconAtlasesBaseName = string.Empty;
	public string text_IconAtlasesName = string.Empty;
	public DAMAGEFORCE_TYPE int_DamageForces = DAMAGEFORCE_TYPE.NOT_USE;
	public float float_AttRate = -1f;
	public int int_BuffTID = -1;
	public BUFF_TARGET short_BuffTarget = BUFF_TARGET.NOT_USE;
	public float float_BuffRange = -1f;	
	public short short_SkillGroupTID = -1;
	public short short_UseProbability = -1;
	public Vector3 vec_AnimationScaleFactor = Vector3.zero;

	/// <summary>
	/// Reads one row in a fixed order. int_Cnt steps through FieldType, and the n-th entry names
	/// the column for the n-th assignment below, so FieldType must match these lines, not the field
	/// declarations or the binary layout. A list that is too short throws
	/// ArgumentOutOfRangeException partway through, leaving earlier fields already set. Integer and
	/// enum columns are unboxed with (int), which throws InvalidCastException for a DBNull column
	/// or for a value boxed as another type, such as long or short.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		// Post-increment means the first read uses FieldType[0], the second uses FieldType[1], and
		// so on. Inserting a read here shifts the column used by every later line.
		int int_Cnt = 0;
		
		int_SequenceNum = (int)readData[FieldType[int_Cnt++]];
		int_KeyTID = (int)readData[FieldType[int_Cnt++]];
		int_SkillTID = (int)readData[FieldType[int_Cnt++]];
		int_SkillNameMsgTID = (int)readData[FieldType[int_Cnt++]];
		int_SkillDescMsgTID = (int)readData[FieldType[int_Cnt++]];
		// The (short) cast narrows without a range check in the default unchecked context, so a
		// stored 40000 becomes -25536 (40000 - 65536).
		int_SkillLevel = (short)(int)readData[FieldType[int_Cnt++]];
		int_BulletTID = (int)readData[FieldType[int_Cnt++]];
		int_SkillParam = (short)(int)readData[FieldType[int_Cnt++]];
		// Enum casts accept any int, including values with no named member. Nothing here checks
		// them.
		int_SubWeaponType = (ITEM_SUB_TYPE_WEAPON)(int)readData[FieldType[int_Cnt++]];
		int_SkillType = (SKILL_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_SkillSubType = (SKILL_SUB_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_JobID = (int)readData[FieldType[int_Cnt++]];
		int_AniGroupTID = (int)readData[FieldType[int_Cnt++]];
		short_ComboType = (COMBO_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_NeedHp = (int)readData[FieldType[int_Cnt++]];
		int_NeedMP = (int)readData[FieldType[int_Cnt++]];
		int_CoolDown = (int)readData[FieldType[int_Cnt++]];
		int_CheckPosture = (POSTURE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_CheckMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_CheckDamageForce = (DAMAGEFORCE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_CheckCommand = (COMMAND_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_CheckParam = (int)readData[FieldType[int_Cnt++]];
		int_StartEvent_ChangeMode = (COMMAND_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_StartEvent_ChangePosture = (POSTURE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_StartEvent_ChangeMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_StartEvent_ChangeRootDirection = (CHANGE_ROOT_DIRECTION)(int)readData[FieldType[int_Cnt++]];
		int_StartEvent_UseGravity = (USE_GRAVITY)(int)readData[FieldType[int_Cnt++]];
		int_StartEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_PlayEvent_ChangeMode = (COMMAND_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_PlayEvent_ChangePosture = (POSTURE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_PlayEvent_ChangeMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_PlayEvent_UseGravity = (USE_GRAVITY)(int)readData[FieldType[int_Cnt++]];
		int_PlayEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)(int)readData[FieldType[int_Cnt++]];
		// Floats go through text parsing with float.Parse, both in the invariant culture, so "1.5"
		// reads the same on any device. A null column gives an empty string, and parsing it throws
		// FormatException.
		float_NextDelayStart = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_NextDelayEnd = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_NextLinkType = (SKILL_NEXT_LINK_TYPE)(int)readData[FieldType[int_Cnt++]];
		int_NextSkillTID = (int)readData[FieldType[int_Cnt++]];
		int_InputNextSkillTID = (int)readData[FieldType[int_Cnt++]];
		float_AnimationSpeed = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_AttackDirection = (ATTACK_DIRECTION)(int)readData[FieldType[int_Cnt++]];
		float_InputAbleTime_Start = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_InputAbleTime_End = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		short_ImpactBoxType = (IMPACT_BOX_TYPE)(int)readData[FieldType[int_Cnt++]];
		float_ImpactTimeStart = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_PauseTime = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_PauseTimeValue = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_AttackAngle = (int)readData[FieldType[int_Cnt++]];
		float_AttackAngleDistance = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AttackDistance = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AttackHeight_S = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AttackHeight_E = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AttackRange = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// float_TargetAniSpeedFactor is read here, after float_AttackRange. SaveData and LoadData
		// place it earlier, right after int_AttackAngle, because the row order and the stream
		// order are independent.
		float_TargetAniSpeedFactor = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// Each vector takes three consecutive FieldType entries, in x, y, z order.
		vec_TargetScaleFactor.x = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_TargetScaleFactor.y = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_TargetScaleFactor.z = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_UseShake = (USE_SHAKE)(int)readData[FieldType[int_Cnt++]];
		vec_Shake.x = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_Shake.y = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_Shake.z = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_ShakeTime = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_UseShakeCamera = (USE_SHAKE_CAMERA)(int)readData[FieldType[int_Cnt++]];
		vec_ShakeCamera.x = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_ShakeCamera.y = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_ShakeCamera.z = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_ShakeTimeCamera = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_UseVibration = (int)readData[FieldType[int_Cnt++]];
        int_HitEffectTID = (int)readData[FieldType[int_Cnt++]];
        int_EffectTID_01 = (int)readData[FieldType[int_Cnt++]];
        int_EffectTID_02 = (int)readData[FieldType[int_Cnt++]];
        int_EffectTID_03 = (int)readData[FieldType[int_Cnt++]];
        int_SoundTID_01 = (int)readData[FieldType[int_Cnt++]];
        int_SoundTID_02 = (int)readData[FieldType[int_Cnt++]];
        int_SoundTID_03 = (int)readData[FieldType[int_Cnt++]];
        int_PosEffectTID_01 = (int)readData[FieldType[int_Cnt++]];
        int_PosEffectTID_02 = (int)readData[FieldType[int_Cnt++]];
        int_PosEffectTID_03 = (int)readData[FieldType[int_Cnt++]];
        int_PosSoundTID_01 = (int)readData[FieldType[int_Cnt++]];
        int_PosSoundTID_02 = (int)readData[FieldType[int_Cnt++]];
        int_PosSoundTID_03 = (int)readData[FieldType[int_Cnt++]];
		// ToString on a DBNull column gives an empty string, so these two reads do not throw for a
		// null column, unlike the numeric reads around them.
		text_IconAtlasesBaseName = readData[FieldType[int_Cnt++]].ToString();
		text_IconAtlasesName = readData[FieldType[int_Cnt++]].ToString();
		int_DamageForces = (DAMAGEFORCE_TYPE)(int)readData[FieldType[int_Cnt++]];
        // Read after int_DamageForces even though the field is declared first, so its FieldType
        // entry must sit at this position.
        int_SkillPhyAtk = (int)readData[FieldType[int_Cnt++]];
        float_AttRate = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_BuffTID = (int)readData[FieldType[int_Cnt++]];
		short_BuffTarget = (BUFF_TARGET)(int)readData[FieldType[int_Cnt++]];
		float_BuffRange = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The value is unboxed as int first and then narrowed. Casting the boxed value straight to
		// short would throw unless the column was already boxed as a short.
		short_SkillGroupTID = (short)(int)readData[FieldType[int_Cnt++]];
		short_UseProbability = (short)(int)readData[FieldType[int_Cnt++]];
        vec_AnimationScaleFactor.x = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        vec_AnimationScaleFactor.y = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        vec_AnimationScaleFactor.z = float.Parse(Convert.ToString(readData[FieldType[int_Cnt++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Writes every field in the binary layout that LoadData reads, with no header, version or
	/// length. Adding, removing, reordering or resizing a field here without the same change in
	/// LoadData shifts every later value and corrupts the rest of this record and anything after it
	/// in the stream. Ints and enums take four bytes, shorts two and floats four, all little-endian
	/// as BinaryWriter writes them.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
        BW.Write(int_SequenceNum);
		BW.Write(int_KeyTID);
		BW.Write(int_SkillTID);
		BW.Write(int_SkillNameMsgTID);
		BW.Write(int_SkillDescMsgTID);
		// int_SkillLevel is a short, so this overload writes two bytes. LoadData matches it with
		// ReadInt16.
		BW.Write(int_SkillLevel);
		BW.Write(int_BulletTID);
		BW.Write(int_SkillParam);
		// Each enum is cast so that the chosen overload fixes its width. The (int) cast gives four
		// bytes whatever the enum's underlying type is.
		BW.Write((int)int_SubWeaponType);
		BW.Write((int)int_SkillType);
		BW.Write((int)int_SkillSubType);
		BW.Write(int_JobID);
		BW.Write(int_AniGroupTID);
		// The (short) cast pairs with ReadInt16 in LoadData. Writing this value as an int would
		// shift every later field by two bytes.
		BW.Write((short)short_ComboType);
		BW.Write(int_NeedHp);
		BW.Write(int_NeedMP);
		BW.Write(int_CoolDown);
		BW.Write((int)int_CheckPosture);
		BW.Write((int)int_CheckMoveType);
		BW.Write((int)int_CheckDamageForce);
		BW.Write((int)int_CheckCommand);
		BW.Write(int_CheckParam);
		BW.Write((int)int_StartEvent_ChangeMode);
		BW.Write((int)int_StartEvent_ChangePosture);
		BW.Write((int)int_StartEvent_ChangeMoveType);
		BW.Write((int)int_StartEvent_ChangeRootDirection);
		BW.Write((int)int_StartEvent_UseGravity);
		BW.Write((int)int_StartEvent_ChangeCollisionFlags);
		BW.Write((int)int_PlayEvent_ChangeMode);
		BW.Write((int)int_PlayEvent_ChangePosture);
		BW.Write((int)int_PlayEvent_ChangeMoveType);
		BW.Write((int)int_PlayEvent_UseGravity);
		BW.Write((int)int_PlayEvent_ChangeCollisionFlags);
		// Floats are written as raw four-byte values, so no culture is involved here, unlike the
		// text parsing in SetDBData.
		BW.Write(float_NextDelayStart);
		BW.Write(float_NextDelayEnd);
		BW.Write((int)int_NextLinkType);
		BW.Write(int_NextSkillTID);
		BW.Write(int_InputNextSkillTID);
		BW.Write(float_AnimationSpeed);
		BW.Write((int)int_AttackDirection);
		BW.Write(float_InputAbleTime_Start);
		BW.Write(float_InputAbleTime_End);
		BW.Write((short)short_ImpactBoxType);
		BW.Write(float_ImpactTimeStart);
		BW.Write(float_PauseTime);
		BW.Write(float_PauseTimeValue);
		BW.Write(int_AttackAngle);
		// In the stream this float sits between int_AttackAngle and float_AttackAngleDistance,
		// which is not where SetDBData reads it from the row.
		BW.Write(float_TargetAniSpeedFactor);
		BW.Write(float_AttackAngleDistance);
		BW.Write(float_AttackDistance);
		BW.Write(float_AttackHeight_S);
		BW.Write(float_AttackHeight_E);
		BW.Write(float_AttackRange);
		BW.Write(vec_TargetScaleFactor.x);
		BW.Write(vec_TargetScaleFactor.y);
		BW.Write(vec_TargetScaleFactor.z);
		BW.Write((int)int_UseShake);
		BW.Write(vec_Shake.x);
		BW.Write(vec_Shake.y);
		BW.Write(vec_Shake.z);
		BW.Write(float_ShakeTime);
		BW.Write((int)int_UseShakeCamera);
		BW.Write(vec_ShakeCamera.x);
		BW.Write(vec_ShakeCamera.y);
		BW.Write(vec_ShakeCamera.z);
		BW.Write(float_ShakeTimeCamera);
		BW.Write(int_UseVibration);
        BW.Write(int_HitEffectTID);
        BW.Write(int_EffectTID_01);
        BW.Write(int_EffectTID_02);
        BW.Write(int_EffectTID_03);
        BW.Write(int_SoundTID_01);
        BW.Write(int_SoundTID_02);
        BW.Write(int_SoundTID_03);
        BW.Write(int_PosEffectTID_01);
        BW.Write(int_PosEffectTID_02);
        BW.Write(int_PosEffectTID_03);
        BW.Write(int_PosSoundTID_01);
        BW.Write(int_PosSoundTID_02);
        BW.Write(int_PosSoundTID_03);
        // Strings go through Util's helper, whose byte format LoadData reads back with
        // Util.ReadTemplateString. The two calls must stay paired and in this order.
        Util.WriteTemplateString(BW, text_IconAtlasesBaseName);
		Util.WriteTemplateString(BW, text_IconAtlasesName);
		BW.Write((int)int_DamageForces);
        BW.Write(int_SkillPhyAtk);
        BW.Write(float_AttRate);
		BW.Write(int_BuffTID);
		BW.Write((short)short_BuffTarget);
		BW.Write(float_BuffRange);
		// Both fields are shorts and take two bytes each. The three scale floats after them end
		// the record.
		BW.Write((short)short_SkillGroupTID);
		BW.Write((short)short_UseProbability);
		BW.Write(vec_AnimationScaleFactor.x);
		BW.Write(vec_AnimationScaleFactor.y);
		BW.Write(vec_AnimationScaleFactor.z);
	}

	/// <summary>
	/// Mirrors SaveData, reading the fields back in the same order and with the same widths. A
	/// stream that ends early throws EndOfStreamException, which leaves the fields read so far
	/// overwritten and the rest unchanged. No value is checked, so enum fields take whatever int
	/// comes from the stream.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
        int_SequenceNum = BR.ReadInt32();
		int_KeyTID = BR.ReadInt32();
		int_SkillTID = BR.ReadInt32();
		int_SkillNameMsgTID = BR.ReadInt32();
		int_SkillDescMsgTID = BR.ReadInt32();
		// The ReadInt16 here matches the two-byte write of this short field in SaveData.
		int_SkillLevel = BR.ReadInt16();
		int_BulletTID = BR.ReadInt32();
		int_SkillParam = BR.ReadInt16();
		int_SubWeaponType = (ITEM_SUB_TYPE_WEAPON)BR.ReadInt32();
		int_SkillType = (SKILL_TYPE)BR.ReadInt32();
		int_SkillSubType = (SKILL_SUB_TYPE)BR.ReadInt32();
		int_JobID = BR.ReadInt32();
		int_AniGroupTID = BR.ReadInt32();
		// This two-byte read matches the (short) cast in SaveData, even though the database
		// supplied the value as an int.
		short_ComboType = (COMBO_TYPE)BR.ReadInt16();
		int_NeedHp = BR.ReadInt32();
		int_NeedMP = BR.ReadInt32();
		int_CoolDown = BR.ReadInt32();
		int_CheckPosture = (POSTURE_TYPE)BR.ReadInt32();
		int_CheckMoveType = (MOVE_TYPE)BR.ReadInt32();
		int_CheckDamageForce = (DAMAGEFORCE_TYPE)BR.ReadInt32();
		int_CheckCommand = (COMMAND_TYPE)BR.ReadInt32();
		int_CheckParam = BR.ReadInt32();
		int_StartEvent_ChangeMode = (COMMAND_TYPE)BR.ReadInt32();
		int_StartEvent_ChangePosture = (POSTURE_TYPE)BR.ReadInt32();
		int_StartEvent_ChangeMoveType = (MOVE_TYPE)BR.ReadInt32();
		int_StartEvent_ChangeRootDirection = (CHANGE_ROOT_DIRECTION)BR.ReadInt32();
		int_StartEvent_UseGravity = (USE_GRAVITY)BR.ReadInt32();
		int_StartEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)BR.ReadInt32();
		int_PlayEvent_ChangeMode = (COMMAND_TYPE)BR.ReadInt32();
		int_PlayEvent_ChangePosture = (POSTURE_TYPE)BR.ReadInt32();
		int_PlayEvent_ChangeMoveType = (MOVE_TYPE)BR.ReadInt32();
		int_PlayEvent_UseGravity = (USE_GRAVITY)BR.ReadInt32();
		int_PlayEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)BR.ReadInt32();
		float_NextDelayStart = BR.ReadSingle();
		float_NextDelayEnd = BR.ReadSingle();
		int_NextLinkType = (SKILL_NEXT_LINK_TYPE)BR.ReadInt32();
		int_NextSkillTID = BR.ReadInt32();
		int_InputNextSkillTID = BR.ReadInt32();
		float_AnimationSpeed = BR.ReadSingle();
		int_AttackDirection = (ATTACK_DIRECTION)BR.ReadInt32();
		float_InputAbleTime_Start = BR.ReadSingle();
		float_InputAbleTime_End = BR.ReadSingle();
		short_ImpactBoxType = (IMPACT_BOX_TYPE)BR.ReadInt16();
		float_ImpactTimeStart = BR.ReadSingle();
		float_PauseTime = BR.ReadSingle();
		float_PauseTimeValue = BR.ReadSingle();
		int_AttackAngle = BR.ReadInt32();
		// Read here, between int_AttackAngle and float_AttackAngleDistance, to stay in step with
		// SaveData rather than with SetDBData's column order.
		float_TargetAniSpeedFactor = BR.ReadSingle();
		float_AttackAngleDistance = BR.ReadSingle();
		float_AttackDistance = BR.ReadSingle();
		float_AttackHeight_S = BR.ReadSingle();
		float_AttackHeight_E = BR.ReadSingle();
		float_AttackRange = BR.ReadSingle();
		vec_TargetScaleFactor.x = BR.ReadSingle();
		vec_TargetScaleFactor.y = BR.ReadSingle();
		vec_TargetScaleFactor.z = BR.ReadSingle();
		int_UseShake = (USE_SHAKE)BR.ReadInt32();
		vec_Shake.x = BR.ReadSingle();
		vec_Shake.y = BR.ReadSingle();
		vec_Shake.z = BR.ReadSingle();
		float_ShakeTime = BR.ReadSingle();
		int_UseShakeCamera = (USE_SHAKE_CAMERA)BR.ReadInt32();
		vec_ShakeCamera.x = BR.ReadSingle();
		vec_ShakeCamera.y = BR.ReadSingle();
		vec_ShakeCamera.z = BR.ReadSingle();
		float_ShakeTimeCamera = BR.ReadSingle();
		int_UseVibration = BR.ReadInt32();
        int_HitEffectTID = BR.ReadInt32();
        int_EffectTID_01 = BR.ReadInt32();
        int_EffectTID_02 = BR.ReadInt32();
        int_EffectTID_03 = BR.ReadInt32();
        int_SoundTID_01 = BR.ReadInt32();
        int_SoundTID_02 = BR.ReadInt32();
        int_SoundTID_03 = BR.ReadInt32();
        int_PosEffectTID_01 = BR.ReadInt32();
        int_PosEffectTID_02 = BR.ReadInt32();
        int_PosEffectTID_03 = BR.ReadInt32();
        int_PosSoundTID_01 = BR.ReadInt32();
        int_PosSoundTID_02 = BR.ReadInt32();
        int_PosSoundTID_03 = BR.ReadInt32();
        // Paired with Util.WriteTemplateString in SaveData. How many bytes it consumes depends on
        // that helper's format, so both sides must change together.
        text_IconAtlasesBaseName = Util.ReadTemplateString(BR);
		text_IconAtlasesName = Util.ReadTemplateString(BR);
		int_DamageForces = (DAMAGEFORCE_TYPE)BR.ReadInt32();
        int_SkillPhyAtk = BR.ReadInt32();
        float_AttRate = BR.ReadSingle();
		int_BuffTID = BR.ReadInt32();
		short_BuffTarget = (BUFF_TARGET)BR.ReadInt16();
		float_BuffRange = BR.ReadSingle();
		// Both are read as Int16 directly into short fields, matching the two-byte writes.
		short_SkillGroupTID = BR.ReadInt16();
		short_UseProbability = BR.ReadInt16();
		// These are the last three floats of the record. LoadData leaves the reader just past the
		// last byte SaveData wrote for this record, so records written back to back can be read
		// back to back.
		vec_AnimationScaleFactor.x = BR.ReadSingle();
		vec_AnimationScaleFactor.y = BR.ReadSingle();
		vec_AnimationScaleFactor.z = BR.ReadSingle();
	}
}
