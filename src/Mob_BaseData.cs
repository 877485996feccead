/*
 * Holds one monster's template values and moves them between three forms: a database row, a binary
 * stream, and these public fields. SetDBData fills the fields from a data reader, SaveData writes
 * them to a BinaryWriter, and LoadData reads them back from a BinaryReader. All three walk the
 * fields in one fixed sequence, and that sequence is the whole format, because no names, tags or
 * counts are stored. A new or moved field must therefore go in at the same position in all three
 * methods and in the column list passed to SetDBData. The three enums at the end number their
 * members from zero, in their own namespace.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Data;
using Mono.Data.Sqlite;
using System;
using System.Globalization;


/// <summary>
/// Plain data holder with public, mutable fields. Numeric fields start at -1, most strings start at
/// "none", and the mesh strings start at string.Empty. vec_Collider starts at (1,1,1) and the three
/// range vectors start at zero. The loaders only overwrite fields and never check values, so
/// whatever a row or stream holds, including negatives or out-of-range enum numbers, is stored as
/// is.
/// </summary>
public class Mob_BaseData
{
    /// <summary> 몬스터 TID</summary>
    public int int_MobTID = -1;
    /// <summary> 몬스터 프리팹 이름</summary>
    public string text_MobPrefabName = "none"; 
	/// <summary> 몬스터 은신 프리팹 이름</summary>
	public string text_ModePrefabName = "none"; 
	/// <summary> 몬스터 AI 이름. </summary>
	public string text_AiPrefabName = "none";
    /// <summary> 몬스터 대표 초상화  </summary>
    public string text_MobFaceAtlasName = "none"; 
    /// <summary> 몬스터 레벨 </summary>
    public int int_MobLevel = -1; 
    /// <summary> 몬스터 인종</summary>
    public string text_MobRaceName = "none";
    /// <summary> 몬스터 인종 TID </summary>
    public int int_MobRaceTID = -1; 
    /// <summary> 몬스터 타입 </summary>
    public MOB_TYPE_DEF int_MobType = MOB_TYPE_DEF.MOB_TYPE_NONE; 
    /// <summary> 몬스터 서브 타입 </summary>
    public MOB_SUB_TYPE_DEF int_MobSubType = MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_NONE; 
    /// <summary> 몬스터 종류 </summary>
    public MOB_KIND_DEF int_MobKind = MOB_KIND_DEF.MOB_KIND_NONE;
    /// <summary> 몬스터 이름 </summary>
    public string text_MobName = "none";
    /// <summary> 몬스터 스케일 (크기) </summary>
    public float float_MobScale = -1f;
    /// <summary> 몬스터 경험치 </summary>
    public int int_Exp = -1;
    /// <summary> 몬스터 골드 </summary>
    public int int_Gold = -1;
    /// <summary> 몬스터 드랍 아이템 그룹 TID </summary>
    public int int_DropTID = -1;
    /// <summary> 몬스터 공격 거리 </summary>
    public float float_AtkDistance = -1f;
    /// <summary> 몬스터 공격 높이 S </summary>
    public float float_Atkheight_S = -1f;
    /// <summary> 몬스터 공격 높이 E </summary>
    public float float_Atkheight_E = -1f;
    /// <summary> 몬스터 공격 범위 </summary>
    public float float_AtkRange = -1f;
    /// <summary> 몬스터 물리 공격력 </summary>
    public int int_PhyAtk = -1;
    /// <summary> 몬스터 물리 방어력 </summary>
    public int int_PhyDef = -1;
    /// <summary> 몬스터 물리 치명타 </summary>
    public int int_PhyCri = -1;
    /// <summary> 몬스터 회피 </summary>
    public int int_Eva = -1;
    /// <summary> 몬스터 최대 체력 </summary>
    public int int_MaxHp = -1;
    /// <summary> 몬스터 최대 마력 </summary>
    public int int_MaxMp = -1;
    /// <summary> 몬스터 이동 속도 </summary>
    public float float_MoveSpd = -1f;
    /// <summary> 몬스터 공격 속도 </summary>
    public float float_AtkSpd = -1f;
    /// <summary> 몬스터 캐스팅 속도 </summary>
    public float float_CastSpd = -1f;
    /// <summary> 몬스터 물리 명중률 </summary>
    public int int_PhyHit = -1;
    /// <summary> 몬스터 치명타 확률 </summary>
    public float float_CriRate = -1f;
    /// <summary> 몬스터 Counter Additional Damage Rate </summary>
    public float float_CounterAddDmgRate = -1f;
    /// <summary> 몬스터 BackAtkAddCri </summary>
    public int int_BackAtkAddCri = -1;
    /// <summary> 몬스터 속성(불) </summary>
    public int int_Fire = -1;
    /// <summary> 몬스터 속성(물) </summary>
    public int int_Water = -1;
    /// <summary> 몬스터 속성(빛) </summary>
    public int int_Light = -1;
    /// <summary> 몬스터 속성(자연) </summary>
    public int int_Nature = -1;
    /// <summary> 몬스터 속성(어둠) </summary>
    public int int_Dark = -1;
    /// <summary> 몬스터 속성 방어(불) </summary>
    public int int_FireRes = -1;
    /// <summary> 몬스터 속성 방어(물) </summary>
    public int int_WaterRes = -1;
    /// <summary> 몬스터 속성 방어(빛) </summary>
    public int int_LightRes = -1;
    /// <summary> 몬스터 속성 방어(자연) </summary>
    public int int_NatureRes = -1;
    /// <summary> 몬스터 속성 방어(어둠) </summary>
    public int int_DarkRes = -1;
    /// <summary> 몬스터 특별 기능 TID </summary>
    public int int_NpcFunctionTID = -1;
    /// <summary> 몬스터 상태이상 저항 TID </summary>
    public int int_SubStateHitTID = -1;
    /// <summary> 몬스터 AIScriptTID </summary>
    public int int_AIScriptID = -1;
    /// <summary> 몬스터 등장 모션 TID </summary>
    public int int_Appear = -1;
    /// <summary> 몬스터 대기 모션 TID </summary>
    public int int_Idle = -1;
    /// <summary> 몬스터 사망 모션 TID </summary>
    public int int_Die = -1;
    /// <summary> 몬스터 이동 모션 TID </summary>
    public int int_Move = -1;
    /// <summary> 몬스터 전투 모션 TID </summary>
    public int int_Acting = -1;
    /// <summary> 몬스터 제스쳐 모션 TID </summary>
    public int int_Gesture = -1;
    /// <summary> 몬스터 점프 모션 TID </summary>
    public int int_Jump = -1;
    /// <summary> 몬스터 충격 모션 TID </summary>
    public int int_Hit = -1;
    /// <summary> 몬스터 Limit of Character Controller Slope And Inclination [0~90] </summary>
    public float float_SlopeLimit = -1f;
    /// <summary> 몬스터 Character Controller Step Offset [0~1.0] </summary>
    public float float_StepOffset = -1f;
    /// <summary> 몬스터 Character Controller Skin Width [0~1.0] </summary>
    public float float_SkinWidth = -1f;
	/// <summary> 몬스터 크기 로드용 자료 x </summary>
	public Vector3 vec_Collider = Vector3.one;

    /// <summary> 몬스터 Collider 하단 교정값 </summary>
    public float float_Collider_Down = -1f;
    /// <summary> 몬스터 Character Controller Radius </summary>
    public float float_ColliderRadius = -1f;
    /// <summary> 몬스터 Character Controller Height </summary>
    public float float_ColliderHeight = -1f;
    /// <summary> 몬스터 Character Controller Radius Z [0~1.0] </summary>
    public float float_ColliderRadius_Z = -1f;
    /// <summary> 몬스터 Character Controller scale Factor x</summary>
    public float float_CharCtrlScaleFactor_X = -1f;
    /// <summary> 몬스터 Character Controller scale Factor y </summary>
    public float float_CharCtrlScaleFactor_Y = -1f;
    /// <summary> 몬스터 Character Controller scale Factor z</summary>
    public float float_CharCtrlScaleFactor_Z = -1f;
    /// <summary> 몬스터 마법 공격력</summary>
    public int int_MagAtk = -1;
    /// <summary> 몬스터 마법 방어력</summary>
    public int int_MagDef = -1;
    /// <summary> 몬스터 마법 크리티컬 </summary>
    public int int_MagCri = -1;
    /// <summary> 몬스터 마법 히트</summary>
    public int int_MagHit= -1;
    /// <summary>몬스터 메쉬 이름</summary>
    public string text_MeshName = string.Empty;
    /// <summary>몬스터 메쉬 경로</summary>
    public string text_MeshPath = string.Empty;
    /// <summary>몬스터 메쉬 AssetBundle명. </summary>
    public string text_AssetBundleName = string.Empty;
    /// <summary> 몬스터 적대 반경 </summary>
    public int int_MobAggroLink = -1;
    /// <summary> 몬스터 공격 성향 </summary>
    public short short_MobTendency = -1;
    /// <summary> 몬스터 시야 거리 
    /// </summary>
    public Vector3 MobSightRange = Vector3.zero;
    /// <summary> 몬스터 어그로 거리
    /// </summary>
    public Vector3 MobAggroRange = Vector3.zero;
    /// <summary> 몬스터 패트롤 거리 </summary>
    public Vector3 PatrolRange = Vector3.zero;
    /// <summary> 몬스터 최대 추격 거리 </summary>
    public float float_MobMaxChaseDistance = -1f;

    /// <summary> 몬스터 행동 예약 </summary>
    public short short_Behavior_01 = -1;
    /// <summary> 몬스터 행동 예약 </summary>
    public short short_Behavior_02 = -1;
    /// <summary> 몬스터 행동 예약 확률 </summary>
    public short short_Behavior_Probability = -1;
    /// <summary> 몬스터 순찰 중 행동 예약 확률 </summary>
    public short short_Patrol_Probability = -1;
    /// <summary> 몬스터 추격 중 행동 예약 확률 </summary>
    public short short_Chase_Probability = -1;
    /// <summary> 몬스터 스킬 그룹 TID_01 </summary>
    public short short_SkillGroupTID_01 = -1;
    /// <summary> 몬스터 그룹 확률_01 </summary>
    public short short_GroupProbability_01 = -1;
    /// <summary> 몬스터 스킬 그룹 TID_02 </summary>
    public short short_SkillGroupTID_02 = -1;
    /// <summary> 몬스터 그룹 확률_02 </summary>
    public short short_GroupProbability_02 = -1;
    /// <summary> 몬스터 명령 딜레이 초 </summary>
    public float float_DelayTime = -1f;
    /// <summary> 몬스터 서기 딜레이 초 </summary>
    public float float_StandDelayTime = -1f;

    /* Bone mapping */
    public int int_Root = -1;
    /// <summary>
    /// Like int_Root, each Dummy field holds an integer taken straight from its column or stream
    /// slot, with -1 until a loader sets it. SaveData writes these ten after int_Root as the last
    /// eleven 4-byte integers of a record.
    /// </summary>
    public int int_Dummy_Effect = -1;
    public int int_Dummy_Catch = -1;
    public int int_Dummy_Head = -1;
    public int int_Dummy_Pelvis = -1;
    public int int_Dummy_Left_Shoulder = -1;
    public int int_Dummy_Right_Shoulder = -1;
    public int int_Dummy_Left_Hand = -1;
    public int int_Dummy_Right_Hand = -1;
    public int int_Dummy_Left_Foot = -1;
    public int int_Dummy_Right_Foot = -1;

    /// <summary>
    /// Assigns each listed field the same -1, "none" or empty value its declaration starts with.
    /// The Vector3 fields (vec_Collider and the three ranges) are not assigned here, so they keep
    /// whatever a loader last put in them.
    /// </summary>
    private void Init()
    {
		// The MobTID value is the first field in every other sequence in this class as well.
		this.int_MobTID                 = -1              ;
		text_MobPrefabName           = "none"          ;
		text_MobFaceAtlasName           = "none"          ;
		text_AiPrefabName               = "none"          ;
		text_ModePrefabName            = "none"          ;
		int_MobLevel                    = -1              ;
		text_MobRaceName             = "none"          ;
		int_MobRaceTID                  = -1              ;
		// The NONE members (CMacroDefine.Objects.cs) are -1, the same sentinel as the plain numeric fields.
		int_MobType                     = MOB_TYPE_DEF.MOB_TYPE_NONE   ;
        int_MobSubType                  = MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_NONE;
		int_MobKind                     = MOB_KIND_DEF.MOB_KIND_NONE   ;
        text_MobName                    = "none"           ;
		// Float fields take -1f, so a reset value is still a number and writes as a normal 4-byte
		// float.
		float_MobScale                  = -1f              ;
		int_Exp                         = -1              ;
		int_Gold                        = -1              ;
		int_DropTID                     = -1              ;
		float_AtkDistance               = -1f              ;
		float_Atkheight_S               = -1f              ;
        float_Atkheight_E               = -1f              ;
		float_AtkRange                  = -1f              ;
		int_PhyAtk                      = -1              ;
		int_PhyDef                      = -1              ;
		int_PhyCri                      = -1              ;
		int_Eva                         = -1              ;
		int_MaxHp                       = -1              ;
		int_MaxMp                       = -1              ;
		float_MoveSpd                   = -1f              ;
		float_AtkSpd                    = -1f              ;
		float_CastSpd                   = -1f              ;
		int_PhyHit                      = -1              ;
		float_CriRate                   = -1f              ;
		float_CounterAddDmgRate         = -1f              ;
		int_BackAtkAddCri               = -1              ;
		int_Fire                        = -1              ;
		int_Water                       = -1              ;
		int_Light                       = -1              ;
		int_Nature                      = -1              ;
		int_Dark                        = -1              ;
		int_FireRes                     = -1              ;
		int_WaterRes                    = -1              ;
		int_LightRes                    = -1              ;
		int_NatureRes                   = -1              ;
		int_DarkRes                     = -1              ;
		int_NpcFunctionTID				= -1              ;
		int_SubStateHitTID              = -1              ;
		int_AIScriptID                  = -1              ;
		int_Appear                      = -1              ;
		int_Idle                        = -1              ;
		int_Die                         = -1              ;
		int_Move                        = -1              ;
		int_Acting                      = -1              ;
		int_Gesture                     = -1              ;
		int_Jump                        = -1              ;
		// These three Character Controller values are reset together, matching the order in which
		// they sit in the row and in the stream.
		float_SlopeLimit                = -1f              ;
		float_StepOffset                = -1f              ;
		float_SkinWidth                 = -1f              ;
		float_ColliderRadius            = -1f              ;
		float_ColliderHeight            = -1f              ;
		float_ColliderRadius_Z          = -1f              ;
		float_CharCtrlScaleFactor_X     = -1f              ;
		float_CharCtrlScaleFactor_Y     = -1f              ;
		float_CharCtrlScaleFactor_Z     = -1f              ;
		int_MagAtk                      = -1              ;
		int_MagDef                      = -1              ;
		int_MagCri                      = -1              ;
		int_MagHit                      = -1              ;
		// The mesh name, path and bundle strings reset to string.Empty instead of "none", matching
		// their declarations. A check against "none" does not catch these three.
		text_MeshName                   = string.Empty     ;
		text_MeshPath                   = string.Empty     ;
		text_AssetBundleName            = string.Empty     ;
		int_MobAggroLink                = -1              ;
		// The short fields take -1 through an implicit int-to-short constant conversion, which
		// fits because -1 is inside the short range.
		short_MobTendency				= -1			  ;
		float_MobMaxChaseDistance       = -1f              ;
		short_Behavior_01               = -1              ;
		short_Behavior_Probability      = -1              ;
		short_Behavior_02               = -1              ;
		short_Patrol_Probability        = -1              ;
		short_Chase_Probability         = -1              ;
		short_SkillGroupTID_01          = -1              ;
		short_GroupProbability_01       = -1              ;
		short_SkillGroupTID_02          = -1              ;
		short_GroupProbability_02       = -1              ;
		float_DelayTime                 = -1f              ;
		float_StandDelayTime            = -1f              ;
		
		/* Bone mapping */
		float_Collider_Down             = -1f              ;
		// The bone-mapping integers are reset last, in the same order SetDBData and SaveData use
		// for them.
		int_Root                        = -1              ;
		int_Dummy_Effect                = -1              ;
		int_Dummy_Catch                 = -1              ;
		int_Dummy_Head                  = -1              ;
		int_Dummy_Pelvis                = -1              ;
		int_Dummy_Left_Shoulder         = -1              ;
		int_Dummy_Right_Shoulder        = -1              ;
		int_Dummy_Left_Hand             = -1              ;
		int_Dummy_Right_Hand            = -1              ;
		int_Dummy_Left_Foot             = -1              ;
		int_Dummy_Right_Foot            = -1              ;
    }

    /// <summary>
    /// Copies one row into the fields. The reader must already sit on a row. FieldType[k] is the
    /// column ordinal for the k-th field in this method's sequence, so the list maps table layout
    /// to field order. For example, with FieldType = [0, 3, …], int_MobTID reads column 0 and
    /// text_MobPrefabName reads column 3. The list needs at least 105 entries, one per read below;
    /// a shorter list throws ArgumentOutOfRangeException part way, leaving earlier fields already
    /// overwritten.
    /// </summary>
    public void SetDBData(IDataReader readData, List<int> FieldType)
    {
        // i is the position in FieldType. Each read uses FieldType[i] and then advances i by one,
        // so after the last line i equals 105.
        int i = 0;
        // The (int) cast unboxes, so the column value's runtime type must be exactly Int32. A
        // boxed long, double or DBNull throws InvalidCastException instead of converting.
        int_MobTID                          = (int)readData[FieldType[i++]]; 
		// ToString accepts any column type. A NULL column arrives as DBNull, whose ToString gives
		// an empty string, not "none".
		text_MobPrefabName              = readData[FieldType[i++]].ToString();
		text_MobFaceAtlasName              = readData[FieldType[i++]].ToString();
		text_AiPrefabName              = readData[FieldType[i++]].ToString();
		text_ModePrefabName               = readData[FieldType[i++]].ToString();
        int_MobLevel                        = (int)readData[FieldType[i++]];
        text_MobRaceName                 = readData[FieldType[i++]].ToString();
        int_MobRaceTID                      = (int)readData[FieldType[i++]];
		// The int is unboxed first and then cast to the enum. The cast does not check membership,
		// so a column value such as 42 is stored as an enum holding 42 even though no member has
		// that number.
		int_MobType                         = (MOB_TYPE_DEF)((int)readData[FieldType[i++]]);
        int_MobSubType                      = (MOB_SUB_TYPE_DEF)((int)readData[FieldType[i++]]);
		int_MobKind                         = (MOB_KIND_DEF)((int)readData[FieldType[i++]]);
		// The name is read as text like the other string columns, and a NULL column here also
		// gives an empty string.
		text_MobName                        = readData[FieldType[i++]].ToString();
		// Float columns go through text and float.Parse, so any value the reader returns is
		// accepted as long as its text parses. Both use the invariant culture, so "1.5" reads as
		// 1.5 on any device. An empty or null column throws FormatException.
		float_MobScale                      = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        // Integer columns between the float columns still need Int32 values. The reads do not
        // share one conversion path, so each column's stored type matters.
        int_Exp                             = (int)readData[FieldType[i++]];		
		int_Gold                            = (int)readData[FieldType[i++]];
        int_DropTID                         = (int)readData[FieldType[i++]];
		float_AtkDistance                   = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_Atkheight_S                   = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Atkheight_E                   = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AtkRange                      = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);		
		int_PhyAtk                          = (int)readData[FieldType[i++]];
		int_PhyDef                          = (int)readData[FieldType[i++]];
		int_PhyCri                          = (int)readData[FieldType[i++]];
		int_Eva                             = (int)readData[FieldType[i++]];
		int_MaxHp                           = (int)readData[FieldType[i++]];
		int_MaxMp                           = (int)readData[FieldType[i++]];
		// The three speed values use the same text-and-parse route as the other floats. An integer
		// column such as 2 becomes "2" and parses to 2f.
		float_MoveSpd                       = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AtkSpd                        = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CastSpd                       = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_PhyHit                          = (int)readData[FieldType[i++]];
		float_CriRate                       = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CounterAddDmgRate             = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_BackAtkAddCri                   = (int)readData[FieldType[i++]];
		int_Fire                            = (int)readData[FieldType[i++]];
		int_Water                           = (int)readData[FieldType[i++]];
		int_Light                           = (int)readData[FieldType[i++]];
		int_Nature                          = (int)readData[FieldType[i++]];
		int_Dark                            = (int)readData[FieldType[i++]];
		int_FireRes                         = (int)readData[FieldType[i++]];
		int_WaterRes                        = (int)readData[FieldType[i++]];
		int_LightRes                        = (int)readData[FieldType[i++]];
		int_NatureRes                       = (int)readData[FieldType[i++]];
		int_DarkRes                         = (int)readData[FieldType[i++]];
		int_NpcFunctionTID					= (int)readData[FieldType[i++]];
		int_SubStateHitTID                  = (int)readData[FieldType[i++]];
		int_AIScriptID                      = (int)readData[FieldType[i++]];
		int_Appear                          = (int)readData[FieldType[i++]];
		int_Idle                            = (int)readData[FieldType[i++]];
		int_Die                             = (int)readData[FieldType[i++]];
		int_Move                            = (int)readData[FieldType[i++]];
		int_Acting                          = (int)readData[FieldType[i++]];
		int_Gesture                         = (int)readData[FieldType[i++]];
		int_Jump                            = (int)readData[FieldType[i++]];
		// int_Hit is read after int_Jump here, and SaveData and LoadData keep it in the same slot.
		int_Hit                             = (int)readData[FieldType[i++]];
		float_SlopeLimit                    = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_StepOffset                    = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_SkinWidth                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);//최적화를 위해 Vector3.zero는 생략
		// vec_Collider is a field, so its x, y and z are assigned in place on the stored struct.
		// Together the three reads replace its starting (1,1,1) completely.
		vec_Collider.x                      = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_Collider.y                      = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_Collider.z                      = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);//최적화를 위해 Vector3.one은 생략
		// The six Character Controller floats that follow keep the same order as in SaveData and
		// LoadData.
		float_Collider_Down                 = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_ColliderRadius                = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_ColliderHeight                = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_ColliderRadius_Z              = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CharCtrlScaleFactor_X         = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CharCtrlScaleFactor_Y         = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CharCtrlScaleFactor_Z         = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_MagAtk                          = (int)readData[FieldType[i++]];
		int_MagDef                          = (int)readData[FieldType[i++]];
		int_MagCri                          = (int)readData[FieldType[i++]];
		int_MagHit                          = (int)readData[FieldType[i++]];
        // The mesh strings come as text. A NULL column gives an empty string, which matches these
        // fields' starting value.
        text_MeshName                       = readData[FieldType[i++]].ToString();
        text_MeshPath                       = readData[FieldType[i++]].ToString();
        text_AssetBundleName                = readData[FieldType[i++]].ToString();
		int_MobAggroLink                    = (int)readData[FieldType[i++]];
		// The value is unboxed to int and then narrowed to short. 3 stays 3, but a value outside
		// -32768..32767 does not fit. Unless the build enables overflow checking, 40000 wraps to
		// 40000 - 65536 = -25536.
		short_MobTendency                    = (short)(int)readData[FieldType[i++]];
        // Only x and z of each range vector come from the row. y is never read, so it keeps its
        // current value, which is zero on a fresh instance.
        PatrolRange.x                       = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        PatrolRange.z                       = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        MobSightRange.x                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        MobSightRange.z                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        MobAggroRange.x                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        MobAggroRange.z                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The chase distance is a single float, unlike the three two-column ranges just before it.
		float_MobMaxChaseDistance	        = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The nine short fields from here on all use the same unbox-then-narrow step as
		// short_MobTendency, with the same -32768..32767 limit.
		short_Behavior_01                   = (short)(int)readData[FieldType[i++]];
		short_Behavior_02                   = (short)(int)readData[FieldType[i++]];
		short_Behavior_Probability          = (short)(int)readData[FieldType[i++]];
		short_Patrol_Probability	        = (short)(int)readData[FieldType[i++]];
		short_Chase_Probability                = (short)(int)readData[FieldType[i++]];
		// The skill group TID and probability columns alternate as pairs: TID_01, probability_01,
		// TID_02, probability_02.
		short_SkillGroupTID_01              = (short)(int)readData[FieldType[i++]];
		short_GroupProbability_01           = (short)(int)readData[FieldType[i++]];
		short_SkillGroupTID_02              = (short)(int)readData[FieldType[i++]];
		short_GroupProbability_02           = (short)(int)readData[FieldType[i++]];
		// The two delay values are floats parsed from text, the last floats in the row.
		float_DelayTime                     = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_StandDelayTime                = float.Parse(Convert.ToString(readData[FieldType[i++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The bone-mapping integers are the last eleven columns of the sequence.
		int_Root                            = (int)readData[FieldType[i++]];
		int_Dummy_Effect                    = (int)readData[FieldType[i++]];
		int_Dummy_Catch                     = (int)readData[FieldType[i++]];
		int_Dummy_Head                      = (int)readData[FieldType[i++]];
		int_Dummy_Pelvis                    = (int)readData[FieldType[i++]];
		int_Dummy_Left_Shoulder             = (int)readData[FieldType[i++]];
		int_Dummy_Right_Shoulder            = (int)readData[FieldType[i++]];
		int_Dummy_Left_Hand                 = (int)readData[FieldType[i++]];
		int_Dummy_Right_Hand                = (int)readData[FieldType[i++]];
		int_Dummy_Left_Foot                 = (int)readData[FieldType[i++]];
		// This is the 105th read and uses FieldType[104]; entries past that index are ignored.
		int_Dummy_Right_Foot                = (int)readData[FieldType[i++]];
    }

    /// <summary>
    /// Writes the fields in the same order SetDBData reads them. BinaryWriter writes ints as 4
    /// little-endian bytes, floats as 4-byte singles and shorts as 2 bytes, and strings go through
    /// Util.WriteTemplateString. Nothing marks field boundaries or a version, so only LoadData,
    /// which reads the same sequence, can decode a record. The caller owns BW and chooses when to
    /// flush or close it.
    /// </summary>
    public void SaveData(BinaryWriter BW)
    {
        // The TID is the first 4 bytes of each record.
        BW.Write(int_MobTID);
        // Strings are written only through Util.WriteTemplateString. LoadData reads them with
        // Util.ReadTemplateString at the same positions, so the two helpers must agree on the
        // string layout.
        Util.WriteTemplateString(BW, text_MobPrefabName);
        Util.WriteTemplateString(BW, text_MobFaceAtlasName);
		Util.WriteTemplateString(BW, text_AiPrefabName);
		Util.WriteTemplateString(BW, text_ModePrefabName);
		BW.Write(int_MobLevel);
        Util.WriteTemplateString(BW, text_MobRaceName);
        BW.Write(int_MobRaceTID);
		// Enums are written as their underlying int. The stored number depends on the global
		// enums' numbering, so renumbering a member changes the meaning of records already
		// written.
		BW.Write((int)int_MobType);
		BW.Write((int)int_MobSubType);
		BW.Write((int)int_MobKind);
		Util.WriteTemplateString(BW, text_MobName);
        // The scale is stored as a raw 4-byte single, so the value read back is bit-for-bit the
        // value written.
        BW.Write(float_MobScale);
        BW.Write(int_Exp);
        BW.Write(int_Gold);
        BW.Write(int_DropTID);
		BW.Write(float_AtkDistance);
		BW.Write(float_Atkheight_S);
		BW.Write(float_Atkheight_E);
        BW.Write(float_AtkRange);
        BW.Write(int_PhyAtk);
        BW.Write(int_PhyDef);
        BW.Write(int_PhyCri);
        BW.Write(int_Eva);
        BW.Write(int_MaxHp);
        BW.Write(int_MaxMp);
        BW.Write(float_MoveSpd);
        BW.Write(float_AtkSpd);
        BW.Write(float_CastSpd);
        BW.Write(int_PhyHit);
        BW.Write(float_CriRate);
        BW.Write(float_CounterAddDmgRate);
        BW.Write(int_BackAtkAddCri);
        BW.Write(int_Fire);
        BW.Write(int_Water);
        BW.Write(int_Light);
        BW.Write(int_Nature);
        BW.Write(int_Dark);
        BW.Write(int_FireRes);
        BW.Write(int_WaterRes);
        BW.Write(int_LightRes);
        BW.Write(int_NatureRes);
        BW.Write(int_DarkRes);
		BW.Write(int_NpcFunctionTID);
		BW.Write(int_SubStateHitTID);
		BW.Write(int_AIScriptID);
		BW.Write(int_Appear);
		BW.Write(int_Idle);
		BW.Write(int_Die);
		BW.Write(int_Move);
		BW.Write(int_Acting);
		BW.Write(int_Gesture);
		BW.Write(int_Jump);
		BW.Write(int_Hit);
		BW.Write(float_SlopeLimit);
		BW.Write(float_StepOffset);
		BW.Write(float_SkinWidth);
		// vec_Collider is stored as three consecutive floats in x, y, z order.
		BW.Write(vec_Collider.x);
		BW.Write(vec_Collider.y);
		BW.Write(vec_Collider.z);
		BW.Write(float_Collider_Down);
		BW.Write(float_ColliderRadius);
        BW.Write(float_ColliderHeight);
		BW.Write(float_ColliderRadius_Z);
		BW.Write(float_CharCtrlScaleFactor_X);
		BW.Write(float_CharCtrlScaleFactor_Y);
		BW.Write(float_CharCtrlScaleFactor_Z);
        BW.Write(int_MagAtk);
        BW.Write(int_MagDef);
        BW.Write(int_MagCri);
        BW.Write(int_MagHit);
        // The three mesh strings sit between the magic stats and the aggro values, at the same
        // positions LoadData expects.
        Util.WriteTemplateString(BW, text_MeshName);
        Util.WriteTemplateString(BW, text_MeshPath);
        Util.WriteTemplateString(BW, text_AssetBundleName);
		BW.Write(int_MobAggroLink);
		// The field's short type makes BinaryWriter choose its Int16 overload and write 2 bytes.
		// Changing the field to int would silently grow the record by 2 bytes and shift every
		// later value for LoadData.
		BW.Write(short_MobTendency);
        // Each range vector is stored as x then z, 8 bytes per vector and 24 for the three. y is
        // not part of the format.
        BW.Write(PatrolRange.x);
        BW.Write(PatrolRange.z);
        BW.Write(MobSightRange.x);
        BW.Write(MobSightRange.z);
        BW.Write(MobAggroRange.x);
        BW.Write(MobAggroRange.z);
		BW.Write(float_MobMaxChaseDistance);
		// The nine short fields take 18 bytes together, in the same order as SetDBData.
		BW.Write(short_Behavior_01);
		BW.Write(short_Behavior_02);
		BW.Write(short_Behavior_Probability);
		BW.Write(short_Patrol_Probability);
		BW.Write(short_Chase_Probability);
		BW.Write(short_SkillGroupTID_01);
		BW.Write(short_GroupProbability_01);
		BW.Write(short_SkillGroupTID_02);
		BW.Write(short_GroupProbability_02);
		// The two delay floats come just before the bone-mapping block.
		BW.Write(float_DelayTime);
		BW.Write(float_StandDelayTime);
		
		/* Bone mapping */
		BW.Write(int_Root);
		// Together with int_Root, these ten integers make the last eleven values, 44 bytes, of the
		// record.
		BW.Write(int_Dummy_Effect);
		BW.Write(int_Dummy_Catch);
		BW.Write(int_Dummy_Head);
		BW.Write(int_Dummy_Pelvis);
		BW.Write(int_Dummy_Left_Shoulder);
		BW.Write(int_Dummy_Right_Shoulder);
		BW.Write(int_Dummy_Left_Hand);
		BW.Write(int_Dummy_Right_Hand);
		BW.Write(int_Dummy_Left_Foot);
		BW.Write(int_Dummy_Right_Foot);
			
    }

    /// <summary>
    /// Reads back exactly what one SaveData call wrote, value for value and in the same order. BR
    /// is left just past that record, so repeated calls read records written by repeated SaveData
    /// calls. A stream that ends early throws EndOfStreamException, leaving the fields read so far
    /// already replaced.
    /// </summary>
    public void LoadData(BinaryReader BR)
    {
		// ReadInt32 takes 4 bytes to match the int written first by SaveData.
		int_MobTID                 = BR.ReadInt32();
		text_MobPrefabName        = Util.ReadTemplateString(BR );
		text_MobFaceAtlasName        = Util.ReadTemplateString(BR );
		text_AiPrefabName        = Util.ReadTemplateString(BR );
		text_ModePrefabName        = Util.ReadTemplateString(BR );
		int_MobLevel               = BR.ReadInt32();
		text_MobRaceName        = Util.ReadTemplateString(BR );
		int_MobRaceTID             = BR.ReadInt32();
		// The int read from the stream becomes the enum without a range check, as in SetDBData.
		int_MobType                = (MOB_TYPE_DEF)BR.ReadInt32();
		int_MobSubType             = (MOB_SUB_TYPE_DEF)BR.ReadInt32();
		int_MobKind                = (MOB_KIND_DEF)BR.ReadInt32();
		text_MobName               = Util.ReadTemplateString(BR );
		// ReadSingle mirrors the 4-byte float write, so the value read equals the value written.
		float_MobScale             = BR.ReadSingle();	       
		int_Exp                    = BR.ReadInt32();
		int_Gold                   = BR.ReadInt32();
		int_DropTID                = BR.ReadInt32();
		float_AtkDistance          = BR.ReadSingle();
		float_Atkheight_S          = BR.ReadSingle();
		float_Atkheight_E          = BR.ReadSingle();
		float_AtkRange             = BR.ReadSingle();
		int_PhyAtk                 = BR.ReadInt32();
		int_PhyDef                 = BR.ReadInt32();
		int_PhyCri                 = BR.ReadInt32();
		int_Eva                    = BR.ReadInt32();
		int_MaxHp                  = BR.ReadInt32();
		int_MaxMp                  = BR.ReadInt32();
		float_MoveSpd              = BR.ReadSingle();
		float_AtkSpd               = BR.ReadSingle();
		float_CastSpd              = BR.ReadSingle();
		int_PhyHit                 = BR.ReadInt32();
		float_CriRate              = BR.ReadSingle();
		float_CounterAddDmgRate    = BR.ReadSingle();
		int_BackAtkAddCri          = BR.ReadInt32();
		int_Fire                   = BR.ReadInt32();
		int_Water                  = BR.ReadInt32();
		int_Light                  = BR.ReadInt32();
		int_Nature                 = BR.ReadInt32();
		int_Dark                   = BR.ReadInt32();
		int_FireRes                = BR.ReadInt32();
		int_WaterRes               = BR.ReadInt32();
		int_LightRes               = BR.ReadInt32();
		int_NatureRes              = BR.ReadInt32();
		int_DarkRes                = BR.ReadInt32();
		int_NpcFunctionTID		   = BR.ReadInt32();
		int_SubStateHitTID         = BR.ReadInt32();
		int_AIScriptID             = BR.ReadInt32();
		int_Appear                 = BR.ReadInt32();
		int_Idle                   = BR.ReadInt32();
		int_Die                    = BR.ReadInt32();
		int_Move                   = BR.ReadInt32();
		int_Acting                 = BR.ReadInt32();
		int_Gesture                = BR.ReadInt32();
		int_Jump                   = BR.ReadInt32();
		int_Hit                    = BR.ReadInt32();
		float_SlopeLimit           = BR.ReadSingle();
		float_StepOffset           = BR.ReadSingle();
		float_SkinWidth            = BR.ReadSingle();//최적화를 위해 Vector3.zero는 생략
		// All three components are read, so vec_Collider no longer holds its (1,1,1) default after
		// a load.
		vec_Collider.x             = BR.ReadSingle();
		vec_Collider.y             = BR.ReadSingle();
		vec_Collider.z             = BR.ReadSingle();//최적화를 위해 Vector3.one은 생략
		float_Collider_Down        = BR.ReadSingle();
		float_ColliderRadius       = BR.ReadSingle();
		float_ColliderHeight       = BR.ReadSingle();
		float_ColliderRadius_Z     = BR.ReadSingle();
		float_CharCtrlScaleFactor_X= BR.ReadSingle();
		float_CharCtrlScaleFactor_Y= BR.ReadSingle();
		float_CharCtrlScaleFactor_Z= BR.ReadSingle();
		int_MagAtk                 = BR.ReadInt32();
		int_MagDef                 = BR.ReadInt32();
		int_MagCri                 = BR.ReadInt32();
		int_MagHit                 = BR.ReadInt32();
        // These strings must be read at the same place SaveData wrote them. A mismatch here throws
        // the following reads out of step.
        text_MeshName              = Util.ReadTemplateString(BR );
        text_MeshPath              = Util.ReadTemplateString(BR );
        text_AssetBundleName       = Util.ReadTemplateString(BR );
		int_MobAggroLink           = BR.ReadInt32();
		// ReadInt16 matches the 2-byte short that SaveData writes for this field. Reading 4 bytes
		// here would throw every later value out of step.
		short_MobTendency          = BR.ReadInt16();
        // Only x and z are read. On an instance used before, each vector's y keeps its earlier
        // value.
        PatrolRange.x              = BR.ReadSingle();
        PatrolRange.z              = BR.ReadSingle();
        MobSightRange.x            = BR.ReadSingle();
        MobSightRange.z            = BR.ReadSingle();
        MobAggroRange.x            = BR.ReadSingle();
        MobAggroRange.z            = BR.ReadSingle();
		float_MobMaxChaseDistance  = BR.ReadSingle();
		// The nine ReadInt16 calls mirror the nine 2-byte writes in SaveData.
		short_Behavior_01          = BR.ReadInt16();
		short_Behavior_02          = BR.ReadInt16();
		short_Behavior_Probability = BR.ReadInt16();
		short_Patrol_Probability   = BR.ReadInt16();
		short_Chase_Probability    = BR.ReadInt16();
		short_SkillGroupTID_01     = BR.ReadInt16();
		short_GroupProbability_01  = BR.ReadInt16();
		short_SkillGroupTID_02     = BR.ReadInt16();
		short_GroupProbability_02  = BR.ReadInt16();
		// The two delay floats are the last non-integer values in the record.
		float_DelayTime            = BR.ReadSingle();
		float_StandDelayTime       = BR.ReadSingle();
		// The final eleven ReadInt32 calls consume the bone-mapping block.
		int_Root                   = BR.ReadInt32();
		int_Dummy_Effect           = BR.ReadInt32();
		int_Dummy_Catch            = BR.ReadInt32();
		int_Dummy_Head             = BR.ReadInt32();
		int_Dummy_Pelvis           = BR.ReadInt32();
		int_Dummy_Left_Shoulder    = BR.ReadInt32();
		int_Dummy_Right_Shoulder   = BR.ReadInt32();
		int_Dummy_Left_Hand        = BR.ReadInt32();
		int_Dummy_Right_Hand       = BR.ReadInt32();
		int_Dummy_Left_Foot        = BR.ReadInt32();
		// After this read, BR points at the first byte after the record.
		int_Dummy_Right_Foot       = BR.ReadInt32();
    }

    public void Export()
    {

    }

}	

// Another numbering of the mob enums, used by no caller; the code uses the global MOB_TYPE_DEF,
// MOB_SUB_TYPE_DEF and MOB_KIND_DEF in CMacroDefine.Objects.cs, so these keep their own namespace.
namespace MobBaseDataTypes
{
/// <summary>
/// The members take implicit values counting from 0, so MOB_TYPE_NONE is 0 and MOB_TYPE_GUILD is 6.
/// This is a separate type from the global MOB_TYPE_DEF. Converting between them needs an explicit
/// cast that keeps the number, not the member name.
/// </summary>
public enum MOB_TYPE_DEF
{
	/// <summary>
	/// At 0, this member is the default value of this enum type.
	/// </summary>
	MOB_TYPE_NONE,
	MOB_TYPE_NORMAL,    //일반 몹 또는 이벤트
	MOB_TYPE_ELITE,     //필드 보스
	MOB_TYPE_BOSS,      //월드 보스 또는 던전 보스
	MOB_TYPE_NPC,       //NPC
	MOB_TYPE_ETC,       //치트로 만드는 몹
	MOB_TYPE_GUILD,     //마스터 보스, 기사단 보스
}

/// <summary>
/// The members take implicit values 0 through 4: NONE 0, NORMAL 1, CALL 2, ETC 3, GUILD 4.
/// </summary>
public enum MOB_SUB_TYPE_DEF
{
	MOB_SUB_TYPE_NONE,
	MOB_SUB_TYPE_NORMAL,//일반 몹
	MOB_SUB_TYPE_CALL,  //소환수 (소환형 스킬로 생성 O, 트리거 발동 조건으로 생성된 것 O)
	MOB_SUB_TYPE_ETC,   //기타 유저에게 협공 안함.
	MOB_SUB_TYPE_GUILD,
}

/// <summary>
/// The members take implicit values 0 through 4: NONE 0, AGGRO 1, NORMAL 2, PEACE 3, CALL 4.
/// MOB_KIND_NORMAL is therefore 2 here, not 1.
/// </summary>
public enum MOB_KIND_DEF
{
	MOB_KIND_NONE,
	MOB_KIND_AGGRO, //선공
	MOB_KIND_NORMAL,//비선공
	MOB_KIND_PEACE, //평화형
	MOB_KIND_CALL,  //소환수
}
}
