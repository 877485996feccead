using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// One hit-reaction rule. The DB stores every value as int, but the cache writes most enum fields
/// as 2-byte shorts.
/// </summary>
public class SubState_HitData
{
	public int int_HitTID = -1;
	public int int_SequenceTID = -1;
	/// <summary>이 형태의 객체와 충돌이 발생했을 때, Hit 조건 체크를 하여 Hit가 되었을 때 적용한다.
	/// NOT_USE =	Not Use Type.
	/// Character	=	Character Type.
	/// EnvironmentObject =	Environment Object Type.
	/// </summary>
	public TARGET_TYPE short_TargetType = TARGET_TYPE.Character;/// <summary>Hit의 조건 체크 때 사용될 Key의 TID</summary>
	public int int_KeyTID = -1;
	/// <summary>Hit 조건 체크시 검사할 몬스터의 POSTURE</summary>
	public POSTURE_TYPE short_CheckPosture = POSTURE_TYPE.NOT_USE;
	/// <summary>Hit 조건 체크시 검사할 몬스터의 MOVE_TYPE</summary>
	public MOVE_TYPE short_CheckMoveType = MOVE_TYPE.NOT_USE;
	/// <summary>Hit 조건 체크시 검사할 조건문 사용할 피격자 입장에서사용될 Damage의 Force Type</summary>
	public DAMAGEFORCE_TYPE short_CheckDamageForce = DAMAGEFORCE_TYPE.NOT_USE;
	/// <summary>Hit 조건 체크시 검사할 Command</summary>
	public COMMAND_TYPE short_CheckCommand = COMMAND_TYPE.NOT_USE;
	/// <summary>Hit 조건 체크시 사용될 추가 검사 Param로 Command에 따라 다양하게 달라진다.</summary>
	public int int_CheckParam = -1;
	public int int_AniGroupTID = -1;
	public int int_NextHitTID = -1;
	
	//상태진입시 몬스터 제어 정보
	/// <summary>피격자 입장에서 이 값이 있는 경우 Command를 설정해 주어야 한다.</summary>
	public COMMAND_TYPE short_StartEvent_ChangeMode = COMMAND_TYPE.NOT_USE;
	/// <summary>피격자 입장에서 이 값이 있는 경우 Posture를 설정해 주어야 한다.</summary>
	public POSTURE_TYPE short_StartEvent_ChangePosture = POSTURE_TYPE.NOT_USE;
	/// <summary>피격자 입장에서 이 값이 있는 경우 MoveType를 설정해 주어야 한다.</summary>
	public MOVE_TYPE short_StartEvent_ChangeMoveType = MOVE_TYPE.NOT_USE;
	/// <summary>0이 아닐 경우 피격자가 공중을 뜰 수 있다.</summary>
	public USE_GRAVITY short_StartEvent_UseGravity = USE_GRAVITY.NOT_USE;
	/// <summary>피격자 입장에서 Collision 충돌의 기본값을 정의하는 변수. CollisionMask_Type 참고</summary>
	public COLLISIONFLAG_TYPE short_StartEvent_ChangeCollisionFlags = COLLISIONFLAG_TYPE.NOT_USE;
	
	//액션 구간중 몬스터 제어 정보
	/// <summary>피격자 입장에서 이 값이 있는 경우 Command를 설정해 주어야 한다.</summary>
	public COMMAND_TYPE short_PlayEvent_ChangeMode = COMMAND_TYPE.NOT_USE;
	/// <summary>피격자 입장에서 이 값이 있는 경우 Posture를 설정해 주어야 한다.</summary>
	public POSTURE_TYPE short_PlayEvent_ChangePosture = POSTURE_TYPE.NOT_USE;
	/// <summary>피격자 입장에서 이 값이 있는 경우 MoveType를 설정해 주어야 한다.</summary>
	public MOVE_TYPE short_PlayEvent_ChangeMoveType = MOVE_TYPE.NOT_USE;
	/// <summary>0이 아닐 경우 피격자가 공중을 뜰 수 있다.</summary>
	public USE_GRAVITY short_PlayEvent_UseGravity = USE_GRAVITY.NOT_USE;
	/// <summary>피격자 입장에서 Collision 충돌의 기본값을 정의하는 변수. CollisionMask_Type 참고</summary>
	public COLLISIONFLAG_TYPE short_PlayEvent_ChangeCollisionFlags = COLLISIONFLAG_TYPE.NOT_USE;
	
	/// <summary>HIT 시키는 상대의 액션 변경 조건.
	/// 0은 아무 조건도 없음.
	/// 1은 애니메이션 진행도에 의해서 결정
	/// 2는 일정 시간에 따라서 결정.
	/// </summary>
	public HIT_ANI_TYPE int_HitAniType = HIT_ANI_TYPE.HIT_ANI_TYPE_NOTUSE;
	/// <summary>피격자의 애니메이션 재생 속도를 조절해 줄 수 있다.</summary>
	public TARGET_ANI_SPEED_FACTOR short_TargetAniSpeedFactorUse = TARGET_ANI_SPEED_FACTOR.NOT_USE;
	/// <summary>모바일 스마트폰의 진동 기능을 사용할 때 사용한다.</summary>
	public int int_UseVibration = -1;

	public SubState_HitData()
	{
	}
	
	#region FUNC : 테이블 데이타 설정
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		int_HitTID = (int)readData[FieldType[int_Index++]];
		int_SequenceTID = (int)readData[FieldType[int_Index++]];
		// Enum columns are unboxed as int and then cast. A value outside the enum is kept as is,
		// not rejected.
		short_TargetType = (TARGET_TYPE)(int)readData[FieldType[int_Index++]];
		int_KeyTID = (int)readData[FieldType[int_Index++]];
		short_CheckPosture = (POSTURE_TYPE)(int)readData[FieldType[int_Index++]];
		short_CheckMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Index++]];
		short_CheckDamageForce = (DAMAGEFORCE_TYPE)(int)readData[FieldType[int_Index++]];
		short_CheckCommand = (COMMAND_TYPE)(int)readData[FieldType[int_Index++]];
		int_CheckParam = (int)readData[FieldType[int_Index++]];
		int_AniGroupTID = (int)readData[FieldType[int_Index++]];
		int_NextHitTID = (int)readData[FieldType[int_Index++]];
		short_StartEvent_ChangeMode = (COMMAND_TYPE)(int)readData[FieldType[int_Index++]];
		short_StartEvent_ChangePosture = (POSTURE_TYPE)(int)readData[FieldType[int_Index++]];
		short_StartEvent_ChangeMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Index++]];
		short_StartEvent_UseGravity = (USE_GRAVITY)(int)readData[FieldType[int_Index++]];
		short_StartEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)(int)readData[FieldType[int_Index++]];
		short_PlayEvent_ChangeMode = (COMMAND_TYPE)(int)readData[FieldType[int_Index++]];
		short_PlayEvent_ChangePosture = (POSTURE_TYPE)(int)readData[FieldType[int_Index++]];
		short_PlayEvent_ChangeMoveType = (MOVE_TYPE)(int)readData[FieldType[int_Index++]];
		short_PlayEvent_UseGravity = (USE_GRAVITY)(int)readData[FieldType[int_Index++]];
		short_PlayEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)(int)readData[FieldType[int_Index++]];
		int_HitAniType = (HIT_ANI_TYPE)(int)readData[FieldType[int_Index++]];
		short_TargetAniSpeedFactorUse = (TARGET_ANI_SPEED_FACTOR)(int)readData[FieldType[int_Index++]];
		int_UseVibration = (int)readData[FieldType[int_Index++]];
	}
	#endregion

	#region FUNC : 데이타 저장
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_HitTID);
		BW.Write(int_SequenceTID);
		// Each enum is narrowed to short, so any value above 32767 or below -32768 would wrap on
		// save. The enum types have to stay within short range.
		BW.Write((short)short_TargetType);
		BW.Write(int_KeyTID);
		BW.Write((short)short_CheckPosture);
		BW.Write((short)short_CheckMoveType);
		BW.Write((short)short_CheckDamageForce);
		BW.Write((short)short_CheckCommand);
		BW.Write(int_CheckParam);
		BW.Write(int_AniGroupTID);
		BW.Write(int_NextHitTID);
		BW.Write((short)short_StartEvent_ChangeMode);
		BW.Write((short)short_StartEvent_ChangePosture);
		BW.Write((short)short_StartEvent_ChangeMoveType);
		BW.Write((short)short_StartEvent_UseGravity);
		BW.Write((short)short_StartEvent_ChangeCollisionFlags);
		BW.Write((short)short_PlayEvent_ChangeMode);
		BW.Write((short)short_PlayEvent_ChangePosture);
		BW.Write((short)short_PlayEvent_ChangeMoveType);
		BW.Write((short)short_PlayEvent_UseGravity);
		BW.Write((short)short_PlayEvent_ChangeCollisionFlags);
		// int_HitAniType is the one enum written as a full 4-byte int. LoadData reads it with
		// ReadInt32 to match, and both sides must change together.
		BW.Write((int)int_HitAniType);
		BW.Write((short)short_TargetAniSpeedFactorUse);
		BW.Write(int_UseVibration);
	}
	#endregion
	
	#region FUNC : 데이타 로드
	/// <summary>
	/// The read widths must match SaveData field by field, mostly Int32 for TIDs and Int16 for
	/// enums. A single wrong width shifts every later byte.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_HitTID = BR.ReadInt32();
		int_SequenceTID = BR.ReadInt32();
		// ReadInt16 sign-extends into the enum, so a value written as short comes back unchanged.
		short_TargetType = (TARGET_TYPE)BR.ReadInt16();
		int_KeyTID = BR.ReadInt32();
		short_CheckPosture = (POSTURE_TYPE)BR.ReadInt16();
		short_CheckMoveType = (MOVE_TYPE)BR.ReadInt16();
		short_CheckDamageForce = (DAMAGEFORCE_TYPE)BR.ReadInt16();
		short_CheckCommand = (COMMAND_TYPE)BR.ReadInt16();
		int_CheckParam = BR.ReadInt32();
		int_AniGroupTID = BR.ReadInt32();
		int_NextHitTID = BR.ReadInt32();
		short_StartEvent_ChangeMode = (COMMAND_TYPE)BR.ReadInt16();
		short_StartEvent_ChangePosture = (POSTURE_TYPE)BR.ReadInt16();
		short_StartEvent_ChangeMoveType = (MOVE_TYPE)BR.ReadInt16();
		short_StartEvent_UseGravity = (USE_GRAVITY)BR.ReadInt16();
		short_StartEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)BR.ReadInt16();
		short_PlayEvent_ChangeMode = (COMMAND_TYPE)BR.ReadInt16();
		short_PlayEvent_ChangePosture = (POSTURE_TYPE)BR.ReadInt16();
		short_PlayEvent_ChangeMoveType = (MOVE_TYPE)BR.ReadInt16();
		short_PlayEvent_UseGravity = (USE_GRAVITY)BR.ReadInt16();
		short_PlayEvent_ChangeCollisionFlags = (COLLISIONFLAG_TYPE)BR.ReadInt16();
		int_HitAniType = (HIT_ANI_TYPE)BR.ReadInt32();
		short_TargetAniSpeedFactorUse = (TARGET_ANI_SPEED_FACTOR)BR.ReadInt16();
		int_UseVibration = BR.ReadInt32();
	}
	#endregion

}
