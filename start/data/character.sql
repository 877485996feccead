-- Template rows: the playable job, its animations, skills, states and buffs; the menu sounds.
-- Each table is read by its template manager's LoadTemplateFullLoad from Export/<table>.db, which the start's
-- TemplateConvertTool scene builds from these files (start/Converter.cs); columns an INSERT leaves out keep
-- their DEFAULT (-1 where the code reads -1 as "none").

-- The playable job: CharTID 1 = job 1 (Berserker), class 1. The animation keys (int_Idle, int_Move,
-- int_Die, int_Attack, ...) are Animation_Group keys; int_Avoid_* are the avoid skills' KeyTIDs.
CREATE TABLE Character_Base (
  int_CharTID int DEFAULT 0, int_JobID int DEFAULT 0, int_ClassID int DEFAULT 0,
  text_CharPrefabName text DEFAULT '', text_CharClassName text DEFAULT '', text_JobName text DEFAULT '',
  float_AtkDistance float DEFAULT 0, float_Atkheight_S float DEFAULT 0, float_Atkheight_E float DEFAULT 0,
  float_AtkRange float DEFAULT 0, float_CriRate float DEFAULT 0, float_MoveSpd float DEFAULT 0,
  float_CounterAddDmgRate float DEFAULT 0, int_BackAtkAddCri int DEFAULT 0, float_AtkSpd float DEFAULT 0,
  float_CastSpd float DEFAULT 0, int_Appear int DEFAULT 0, int_Idle int DEFAULT 0, int_Die int DEFAULT 0,
  int_Move int DEFAULT 0, int_Gesture int DEFAULT 0, int_ItemGet int DEFAULT 0, int_Dialog int DEFAULT 0,
  int_Jump int DEFAULT 0, int_Attack int DEFAULT 0, int_JumpAttack int DEFAULT 0, int_DashAttack int DEFAULT 0,
  int_JumpAttackSkill int DEFAULT 0, int_DashAttackSkill int DEFAULT 0, float_SlopeLimit float DEFAULT 0,
  float_StepOffset float DEFAULT 0, float_SkinWidth float DEFAULT 0, float_Collider_X float DEFAULT 0,
  float_Collider_Y float DEFAULT 0, float_Collider_Z float DEFAULT 0, float_Collider_Down float DEFAULT 0,
  float_ColliderRadius float DEFAULT 0, float_ColliderHeight float DEFAULT 0,
  float_CharCtrlScaleFactor_X float DEFAULT 0, float_CharCtrlScaleFactor_Y float DEFAULT 0,
  float_CharCtrlScaleFactor_Z float DEFAULT 0, float_StandDelayTime float DEFAULT 0,
  int_Avoid_Up int DEFAULT 0, int_Avoid_Down int DEFAULT 0, int_Avoid_Front int DEFAULT 0,
  int_Weight int DEFAULT 0, int_Resurrection int DEFAULT 0);
INSERT INTO Character_Base (int_CharTID, int_JobID, int_ClassID, text_CharPrefabName, text_CharClassName, text_JobName,
  float_AtkDistance, float_Atkheight_S, float_Atkheight_E, float_AtkRange, float_CriRate, float_MoveSpd,
  float_CounterAddDmgRate, int_BackAtkAddCri, float_AtkSpd, float_CastSpd,
  int_Appear, int_Idle, int_Die, int_Move, int_Gesture, int_ItemGet, int_Dialog, int_Jump,
  int_Attack, int_JumpAttack, int_DashAttack, int_JumpAttackSkill, int_DashAttackSkill,
  float_SlopeLimit, float_StepOffset, float_SkinWidth, float_Collider_X, float_Collider_Y, float_Collider_Z,
  float_Collider_Down, float_ColliderRadius, float_ColliderHeight,
  float_CharCtrlScaleFactor_X, float_CharCtrlScaleFactor_Y, float_CharCtrlScaleFactor_Z, float_StandDelayTime,
  int_Avoid_Up, int_Avoid_Down, int_Avoid_Front, int_Weight, int_Resurrection)
VALUES (1, 1, 1, 'Berserker', 'Warrior', 'Berserker',
  0.5, 0, 2, 0.5, 0.05, 5,
  0, 0, 1, 1,
  -1, 1001, 1003, 1002, -1, -1, -1, 1005,
  2000, -1, -1, -1, -1,
  45, 0.3, 0.08, 0, 1, 0,
  0, 0.5, 2,
  1, 1, 1, 0.5,
  112, 111, 113, 100, 1);
-- The same job under CharTID 101001: the local play without a server (RegistrationCharacterManager.SetLocalPlayData,
-- which the developer scenes use) registers CharTIDs 101001, 404001 and 505001; only the first is held here.
INSERT INTO Character_Base SELECT 101001, int_JobID, int_ClassID, text_CharPrefabName, text_CharClassName, text_JobName,
  float_AtkDistance, float_Atkheight_S, float_Atkheight_E, float_AtkRange, float_CriRate, float_MoveSpd,
  float_CounterAddDmgRate, int_BackAtkAddCri, float_AtkSpd, float_CastSpd,
  int_Appear, int_Idle, int_Die, int_Move, int_Gesture, int_ItemGet, int_Dialog, int_Jump,
  int_Attack, int_JumpAttack, int_DashAttack, int_JumpAttackSkill, int_DashAttackSkill,
  float_SlopeLimit, float_StepOffset, float_SkinWidth, float_Collider_X, float_Collider_Y, float_Collider_Z,
  float_Collider_Down, float_ColliderRadius, float_ColliderHeight,
  float_CharCtrlScaleFactor_X, float_CharCtrlScaleFactor_Y, float_CharCtrlScaleFactor_Z, float_StandDelayTime,
  int_Avoid_Up, int_Avoid_Down, int_Avoid_Front, int_Weight, int_Resurrection FROM Character_Base WHERE int_CharTID = 1;

-- The second job, CharTID 4 = job 4 (SteamShooter), class 4: every account has one character of each job and
-- switches between them in the lobby (CharacterSlot); it moves and fights as job 1 does (same animation keys).
INSERT INTO Character_Base SELECT 4, 4, 4, 'SteamShooter', 'Gunner', 'SteamShooter',
  float_AtkDistance, float_Atkheight_S, float_Atkheight_E, float_AtkRange, float_CriRate, float_MoveSpd,
  float_CounterAddDmgRate, int_BackAtkAddCri, float_AtkSpd, float_CastSpd,
  int_Appear, int_Idle, int_Die, int_Move, int_Gesture, int_ItemGet, int_Dialog, int_Jump,
  int_Attack, int_JumpAttack, int_DashAttack, int_JumpAttackSkill, int_DashAttackSkill,
  float_SlopeLimit, float_StepOffset, float_SkinWidth, float_Collider_X, float_Collider_Y, float_Collider_Z,
  float_Collider_Down, float_ColliderRadius, float_ColliderHeight,
  float_CharCtrlScaleFactor_X, float_CharCtrlScaleFactor_Y, float_CharCtrlScaleFactor_Z, float_StandDelayTime,
  int_Avoid_Up, int_Avoid_Down, int_Avoid_Front, int_Weight, int_Resurrection FROM Character_Base WHERE int_CharTID = 1;

-- int_LevelTID = class * 100000 + job * 1000 + level: levels 1 and 2 of job 1, class 1, and of job 4, class 4.
CREATE TABLE Character_LevelUp (
  int_LevelTID int DEFAULT 0, int_JobID int DEFAULT 0, int_ClassID int DEFAULT 0, int_CharLevel int DEFAULT 0,
  int_Str int DEFAULT 0, int_Dex int DEFAULT 0, int_Con int DEFAULT 0, int_Wis int DEFAULT 0,
  int_Int int DEFAULT 0, int_PhyAtk int DEFAULT 0, int_PhyDef int DEFAULT 0, int_PhyCri int DEFAULT 0,
  int_Eva int DEFAULT 0, int_PhyHit int DEFAULT 0, int_MaxHp int DEFAULT 0, int_MaxMp int DEFAULT 0,
  int_FireAtk int DEFAULT 0, int_WaterAtk int DEFAULT 0, int_LightAtk int DEFAULT 0,
  int_NatureAtk int DEFAULT 0, int_DarkAtk int DEFAULT 0, int_FireRes int DEFAULT 0,
  int_WaterRes int DEFAULT 0, int_LightRes int DEFAULT 0, int_NatureRes int DEFAULT 0,
  int_DarkRes int DEFAULT 0, int_NeedExp int DEFAULT 0, int_GiveSkillPoint int DEFAULT 0,
  int_DamageForces int DEFAULT 0, float_TargetRadius float DEFAULT 0, float_AniScale_X float DEFAULT 0,
  float_AniScale_Y float DEFAULT 0, float_AniScale_Z float DEFAULT 0, int_Weight int DEFAULT 0);
INSERT INTO Character_LevelUp (int_LevelTID, int_JobID, int_ClassID, int_CharLevel, int_Str, int_Dex, int_Con, int_Wis, int_Int,
  int_PhyAtk, int_PhyDef, int_PhyCri, int_Eva, int_PhyHit, int_MaxHp, int_MaxMp, int_NeedExp, int_GiveSkillPoint,
  int_DamageForces, float_TargetRadius, float_AniScale_X, float_AniScale_Y, float_AniScale_Z, int_Weight) VALUES
  (101001, 1, 1, 1, 10, 10, 10, 10, 10, 20, 10, 5, 5, 90, 500, 100, 100, 1, 1, 0.5, 1, 1, 1, 100),
  (101002, 1, 1, 2, 12, 11, 12, 11, 10, 24, 12, 5, 5, 90, 600, 110, 300, 1, 1, 0.5, 1, 1, 1, 100),
  (404001, 4, 4, 1, 8, 12, 9, 10, 10, 18, 8, 6, 6, 92, 450, 120, 100, 1, 1, 0.5, 1, 1, 1, 100),
  (404002, 4, 4, 2, 9, 14, 10, 11, 10, 22, 10, 6, 6, 92, 540, 130, 300, 1, 1, 0.5, 1, 1, 1, 100);

-- The parts a character of CharTID 1 (and 101001) shows and starts with (Item_Base rows 10101-10117).
CREATE TABLE Character_EquipBase (
  int_CharTID int DEFAULT 0, int_HairItemID int DEFAULT 0, int_shoulderID int DEFAULT 0,
  int_ChestID int DEFAULT 0, int_armsID int DEFAULT 0, int_legsID int DEFAULT 0, int_footID int DEFAULT 0,
  int_WeaponID int DEFAULT 0, int_FaceID int DEFAULT 0);
INSERT INTO Character_EquipBase (int_CharTID, int_HairItemID, int_shoulderID, int_ChestID, int_armsID, int_legsID, int_footID, int_WeaponID, int_FaceID)
VALUES (1, 10101, 10102, 10103, 10104, 10106, 10107, 10113, 10117);
INSERT INTO Character_EquipBase SELECT 101001, int_HairItemID, int_shoulderID, int_ChestID, int_armsID, int_legsID, int_footID,
  int_WeaponID, int_FaceID FROM Character_EquipBase WHERE int_CharTID = 1;
-- Job 4 starts in the same parts (there is no art for either).
INSERT INTO Character_EquipBase SELECT 4, int_HairItemID, int_shoulderID, int_ChestID, int_armsID, int_legsID, int_footID,
  int_WeaponID, int_FaceID FROM Character_EquipBase WHERE int_CharTID = 1;

-- Party buddy bonus by character level.
CREATE TABLE Character_BuddyEffect (
  int_CharLevelTID int DEFAULT 0, int_MaxBuddyCount int DEFAULT 0, int_MaxPlusWeight int DEFAULT 0);
INSERT INTO Character_BuddyEffect (int_CharLevelTID, int_MaxBuddyCount, int_MaxPlusWeight) VALUES (1, 3, 10), (2, 3, 10);

-- Animation keys: for each key the animation group played (_01 the first weapon / standing, _02 and _03 the
-- others; a standing death plays _01 then _02, the character's die clip twice). Keys 1001-2000 are the
-- character's (Character_Base), 5001-5003 the monster's (Mob_base).
CREATE TABLE Animation_Group (
  int_KeyTID int DEFAULT -1, int_AniGroupTID_01 int DEFAULT -1, int_AniGroupTID_02 int DEFAULT -1,
  int_AniGroupTID_03 int DEFAULT -1, int_AniGroupTID_04 int DEFAULT -1, int_AniGroupTID_05 int DEFAULT -1,
  int_AniGroupTID_06 int DEFAULT -1, int_AniGroupTID_07 int DEFAULT -1, int_AniGroupTID_08 int DEFAULT -1,
  int_AniGroupTID_09 int DEFAULT -1, int_AniGroupTID_10 int DEFAULT -1);
INSERT INTO Animation_Group (int_KeyTID, int_AniGroupTID_01, int_AniGroupTID_02, int_AniGroupTID_03) VALUES
  (1001, 1001, 1001, 1001),
  (1002, 1002, 1002, 1002),
  (1003, 1003, 1003, -1),
  (1005, 1005, 1005, 1005),
  (2000, 2001, 2001, 2001),
  (5001, 5001, 5001, 5001),
  (5002, 5002, 5002, 5002),
  (5003, 5003, -1, -1);

-- The clips: int_KeyTID is the job id for the character (1, 4) and the MobTID for the monster (20001);
-- int_AniGroupTID is the group the states play. int_AniPlayType is the wrap mode (2 loop, 1 once).
CREATE TABLE Animation_Base (
  int_AnimationTID int DEFAULT -1, int_KeyTID int DEFAULT -1, int_AniGroupTID int DEFAULT -1,
  float_Speed float DEFAULT -1, float_ScaleFactor_X float DEFAULT -1, float_ScaleFactor_Y float DEFAULT -1,
  float_ScaleFactor_Z float DEFAULT -1, float_AnimationWeight float DEFAULT -1, int_AniPlayType int DEFAULT -1,
  int_AnimationLayer int DEFAULT -1, int_BlendingMode int DEFAULT -1, float_TotalTime float DEFAULT -1,
  text_AnimationClip text DEFAULT '', text_AnimationPath text DEFAULT '', text_AssetBundleName text DEFAULT '',
  int_SoundTID_01 int DEFAULT -1, float_SoundPlayTime_01 float DEFAULT -1, int_SoundTID_02 int DEFAULT -1,
  float_SoundPlayTime_02 float DEFAULT -1, int_SoundTID_03 int DEFAULT -1,
  float_SoundPlayTime_03 float DEFAULT -1, int_EffectTID_01 int DEFAULT -1,
  float_EffectPlayTime_01 float DEFAULT -1, int_EffectTID_02 int DEFAULT -1,
  float_EffectPlayTime_02 float DEFAULT -1, int_EffectTID_03 int DEFAULT -1,
  float_EffectPlayTime_03 float DEFAULT -1, short_AnimationLoad int DEFAULT -1);
INSERT INTO Animation_Base (int_AnimationTID, int_KeyTID, int_AniGroupTID, float_Speed, float_ScaleFactor_X, float_ScaleFactor_Y,
  float_ScaleFactor_Z, float_AnimationWeight, int_AniPlayType, int_AnimationLayer, int_BlendingMode, float_TotalTime,
  text_AnimationClip, text_AnimationPath, text_AssetBundleName, short_AnimationLoad) VALUES
  (1, 1, 1001, 1, 1, 1, 1, 1, 2, 0, 0, 1.0, 'Berserker@idle.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (2, 1, 1002, 1, 1, 1, 1, 1, 2, 0, 0, 0.8, 'Berserker@run.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (3, 1, 1003, 1, 1, 1, 1, 1, 1, 0, 0, 1.5, 'Berserker@die.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (4, 1, 1004, 1, 1, 1, 1, 1, 1, 0, 0, 0.5, 'Berserker@hit.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (5, 1, 1005, 1, 1, 1, 1, 1, 1, 0, 0, 0.8, 'Berserker@jump.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (6, 1, 2001, 1, 1, 1, 1, 1, 1, 0, 0, 0.6, 'Berserker@attack01.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (7, 1, 2002, 1, 1, 1, 1, 1, 1, 0, 0, 0.6, 'Berserker@attack02.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (8, 1, 2003, 1, 1, 1, 1, 1, 1, 0, 0, 0.8, 'Berserker@attack03.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (9, 1, 3001, 1, 1, 1, 1, 1, 1, 0, 0, 1.0, 'Berserker@skill01.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (10, 1, 3011, 1, 1, 1, 1, 1, 1, 0, 0, 0.5, 'Berserker@avoid.fbx', 'Animation/Berserker', 'Ani_Berserker', 1),
  (101, 20001, 5001, 1, 1, 1, 1, 1, 2, 0, 0, 1.0, 'Ogre@idle.fbx', 'Animation/Ogre', 'Ani_Ogre', 1),
  (102, 20001, 5002, 1, 1, 1, 1, 1, 2, 0, 0, 0.8, 'Ogre@run.fbx', 'Animation/Ogre', 'Ani_Ogre', 1),
  (103, 20001, 5003, 1, 1, 1, 1, 1, 1, 0, 0, 1.2, 'Ogre@die.fbx', 'Animation/Ogre', 'Ani_Ogre', 1),
  (104, 20001, 5004, 1, 1, 1, 1, 1, 1, 0, 0, 0.5, 'Ogre@hit.fbx', 'Animation/Ogre', 'Ani_Ogre', 1),
  (105, 20001, 5005, 1, 1, 1, 1, 1, 1, 0, 0, 1.0, 'Ogre@attack01.fbx', 'Animation/Ogre', 'Ani_Ogre', 1);
-- Job 4 plays job 1's clips (KeyTID 4, AnimationTID + 10).
INSERT INTO Animation_Base SELECT int_AnimationTID + 10, 4, int_AniGroupTID, float_Speed, float_ScaleFactor_X, float_ScaleFactor_Y,
  float_ScaleFactor_Z, float_AnimationWeight, int_AniPlayType, int_AnimationLayer, int_BlendingMode, float_TotalTime,
  text_AnimationClip, text_AnimationPath, text_AssetBundleName, int_SoundTID_01, float_SoundPlayTime_01, int_SoundTID_02,
  float_SoundPlayTime_02, int_SoundTID_03, float_SoundPlayTime_03, int_EffectTID_01, float_EffectPlayTime_01, int_EffectTID_02,
  float_EffectPlayTime_02, int_EffectTID_03, float_EffectPlayTime_03, short_AnimationLoad FROM Animation_Base WHERE int_KeyTID = 1;

-- Combo window and the HUD effect shown at each combo count, for job 1.
CREATE TABLE Combo_base (
  int_JobTID int DEFAULT 0, float_ComboTime float DEFAULT 0, int_ComboEffectValue_01 int DEFAULT 0,
  int_ComboEffectValue_02 int DEFAULT 0, int_ComboEffectValue_03 int DEFAULT 0,
  int_ComboEffectValue_04 int DEFAULT 0, int_ComboEffectValue_05 int DEFAULT 0,
  text_ComboEffect_01 text DEFAULT '', text_ComboEffect_02 text DEFAULT '',
  text_ComboEffect_03 text DEFAULT '', text_ComboEffect_04 text DEFAULT '',
  text_ComboEffect_05 text DEFAULT '');
INSERT INTO Combo_base (int_JobTID, float_ComboTime, int_ComboEffectValue_01, int_ComboEffectValue_02, int_ComboEffectValue_03,
  int_ComboEffectValue_04, int_ComboEffectValue_05, text_ComboEffect_01, text_ComboEffect_02, text_ComboEffect_03,
  text_ComboEffect_04, text_ComboEffect_05)
VALUES (1, 3, 5, 10, 20, 30, 50, 'Combo_5', 'Combo_10', 'Combo_20', 'Combo_30', 'Combo_50');

-- Job 1's normal attack chain (SkillType 1, two-hand sword: SubWeaponType 1, groups 2001-2003 chained by
-- InputNextSkillTID), the learnable skills (SkillType 2, the same weapon, SequenceNum = level * 10000000 +
-- KeyTID: keys 101-108 on the skill window, 111-113 the avoid skills of Character_Base), and the monster's
-- attack (JobID = MobTID 20001, skill group 1). All hit with damage force 1, which SubState_Hit answers, and
-- end in IDLE (PlayEvent_ChangeMode 1); 101 (Whirlwind)
-- buffs its user (BuffTarget 1, Status 2). Names and descriptions are
-- Message rows 300101-300108 and 300201-300208.
CREATE TABLE Character_Skill (
  int_SequenceNum int DEFAULT -1, int_KeyTID int DEFAULT -1, int_SkillTID int DEFAULT -1,
  int_SkillNameMsgTID int DEFAULT -1, int_SkillDescMsgTID int DEFAULT -1, int_SkillLevel int DEFAULT -1,
  int_BulletTID int DEFAULT -1, int_SkillParam int DEFAULT -1, int_SubWeaponType int DEFAULT -1,
  int_SkillType int DEFAULT -1, int_SkillSubType int DEFAULT -1, int_JobID int DEFAULT -1,
  int_AniGroupTID int DEFAULT -1, short_ComboType int DEFAULT -1, int_NeedHp int DEFAULT -1,
  int_NeedMP int DEFAULT -1, int_CoolDown int DEFAULT -1, int_CheckPosture int DEFAULT -1,
  int_CheckMoveType int DEFAULT -1, int_CheckDamageForce int DEFAULT 0, int_CheckCommand int DEFAULT -1,
  int_CheckParam int DEFAULT -1, int_StartEvent_ChangeMode int DEFAULT -1,
  int_StartEvent_ChangePosture int DEFAULT -1, int_StartEvent_ChangeMoveType int DEFAULT -1,
  int_StartEvent_ChangeRootDirection int DEFAULT -1, int_StartEvent_UseGravity int DEFAULT -1,
  int_StartEvent_ChangeCollisionFlags int DEFAULT -1, int_PlayEvent_ChangeMode int DEFAULT -1,
  int_PlayEvent_ChangePosture int DEFAULT -1, int_PlayEvent_ChangeMoveType int DEFAULT -1,
  int_PlayEvent_UseGravity int DEFAULT -1, int_PlayEvent_ChangeCollisionFlags int DEFAULT -1,
  float_NextDelayStart float DEFAULT -1, float_NextDelayEnd float DEFAULT -1, int_NextLinkType int DEFAULT -1,
  int_NextSkillTID int DEFAULT -1, int_InputNextSkillTID int DEFAULT -1, float_AnimationSpeed float DEFAULT -1,
  int_AttackDirection int DEFAULT -1, float_InputAbleTime_Start float DEFAULT -1,
  float_InputAbleTime_End float DEFAULT -1, short_ImpactBoxType int DEFAULT -1,
  float_ImpactTimeStart float DEFAULT -1, float_PauseTime float DEFAULT -1,
  float_PauseTimeValue float DEFAULT -1, int_AttackAngle int DEFAULT -1,
  float_AttackAngleDistance float DEFAULT -1, float_AttackDistance float DEFAULT -1,
  float_AttackHeight_S float DEFAULT -1, float_AttackHeight_E float DEFAULT -1,
  float_AttackRange float DEFAULT -1, float_TargetAniSpeedFactor float DEFAULT -1,
  float_TargetScaleFactor_X float DEFAULT -1, float_TargetScaleFactor_Y float DEFAULT -1,
  float_TargetScaleFactor_Z float DEFAULT -1, int_UseShake int DEFAULT -1, float_Shake_X float DEFAULT -1,
  float_Shake_Y float DEFAULT -1, float_Shake_Z float DEFAULT -1, float_ShakeTime float DEFAULT -1,
  int_UseShakeCamera int DEFAULT -1, float_ShakeCamera_X float DEFAULT -1,
  float_ShakeCamera_Y float DEFAULT -1, float_ShakeCamera_Z float DEFAULT -1,
  float_ShakeTimeCamera float DEFAULT -1, int_UseVibration int DEFAULT -1, int_HitEffectTID int DEFAULT -1,
  int_EffectTID_01 int DEFAULT -1, int_EffectTID_02 int DEFAULT -1, int_EffectTID_03 int DEFAULT -1,
  int_SoundTID_01 int DEFAULT -1, int_SoundTID_02 int DEFAULT -1, int_SoundTID_03 int DEFAULT -1,
  int_PosEffectTID_01 int DEFAULT -1, int_PosEffectTID_02 int DEFAULT -1, int_PosEffectTID_03 int DEFAULT -1,
  int_PosSoundTID_01 int DEFAULT -1, int_PosSoundTID_02 int DEFAULT -1, int_PosSoundTID_03 int DEFAULT -1,
  text_IconAtlasesBaseName text DEFAULT '', text_IconAtlasesName text DEFAULT '',
  int_DamageForces int DEFAULT -1, int_SkillPhyAtk int DEFAULT -1, float_AttRate float DEFAULT -1,
  int_BuffTID int DEFAULT -1, short_BuffTarget int DEFAULT -1, float_BuffRange float DEFAULT -1,
  short_SkillGroupTID int DEFAULT -1, short_UseProbability int DEFAULT -1,
  float_AnimationScaleFactor_X float DEFAULT -1, float_AnimationScaleFactor_Y float DEFAULT -1,
  float_AnimationScaleFactor_Z float DEFAULT -1);
INSERT INTO Character_Skill (int_SequenceNum, int_KeyTID, int_SkillTID, int_SkillNameMsgTID, int_SkillDescMsgTID, int_SkillLevel, int_SubWeaponType, int_SkillType, int_SkillSubType,
  int_JobID, int_AniGroupTID, short_ComboType, int_NeedHp, int_NeedMP, int_CoolDown, int_InputNextSkillTID, float_AnimationSpeed,
  int_AttackDirection, float_InputAbleTime_Start, float_InputAbleTime_End, short_ImpactBoxType, float_ImpactTimeStart,
  float_AttackDistance, float_AttackHeight_S, float_AttackHeight_E, float_AttackRange, float_TargetAniSpeedFactor,
  text_IconAtlasesBaseName, text_IconAtlasesName, int_DamageForces, int_SkillPhyAtk, float_AttRate, int_BuffTID,
  short_SkillGroupTID, short_UseProbability, float_AnimationScaleFactor_X, float_AnimationScaleFactor_Y, float_AnimationScaleFactor_Z, int_PlayEvent_ChangeMode, short_BuffTarget) VALUES
  (-1, -1, 101, -1, -1, 1, 1, 1, -1, 1, 2001, 1, 0, 0, 0, 102, 1, 0, 0.2, 0.6, 1, 0.3, 2, 0, 2, 2, 1, '', '', 1, 10, 1, -1, -1, -1, 1, 1, 1, 1, -1),
  (-1, -1, 102, -1, -1, 1, 1, 1, -1, 1, 2002, 1, 0, 0, 0, 103, 1, 0, 0.2, 0.6, 1, 0.3, 2, 0, 2, 2, 1, '', '', 1, 10, 1, -1, -1, -1, 1, 1, 1, 1, -1),
  (-1, -1, 103, -1, -1, 1, 1, 1, -1, 1, 2003, 1, 0, 0, 0, -1, 1, 0, -1, -1, 1, 0.4, 2.5, 0, 2, 2.5, 1, '', '', 1, 15, 1.2, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000101, 101, 10000101, 300101, 300201, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 2, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_101', 1, 30, 1.5, 2, -1, -1, 1, 1, 1, 1, 1),
  (10000102, 102, 10000102, 300102, 300202, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_102', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000103, 103, 10000103, 300103, 300203, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_103', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000104, 104, 10000104, 300104, 300204, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_104', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000105, 105, 10000105, 300105, 300205, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_105', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000106, 106, 10000106, 300106, 300206, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_106', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000107, 107, 10000107, 300107, 300207, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_107', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000108, 108, 10000108, 300108, 300208, 1, 1, 2, 21, 1, 3001, -1, 0, 10, 5, -1, 1, 0, -1, -1, 1, 0.4, 3, 0, 2, 3, 1, 'SkillAtlas', 'skill_108', 1, 30, 1.5, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000111, 111, 10000111, -1, -1, 1, 1, 2, 21, 1, 3011, -1, 0, 0, 3, -1, 1, 0, -1, -1, -1, -1, 0, 0, 0, 0, 1, 'SkillAtlas', 'avoid', -1, 0, -1, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000112, 112, 10000112, -1, -1, 1, 1, 2, 21, 1, 3011, -1, 0, 0, 3, -1, 1, 0, -1, -1, -1, -1, 0, 0, 0, 0, 1, 'SkillAtlas', 'avoid', -1, 0, -1, -1, -1, -1, 1, 1, 1, 1, -1),
  (10000113, 113, 10000113, -1, -1, 1, 1, 2, 21, 1, 3011, -1, 0, 0, 3, -1, 1, 0, -1, -1, -1, -1, 0, 0, 0, 0, 1, 'SkillAtlas', 'avoid', -1, 0, -1, -1, -1, -1, 1, 1, 1, 1, -1),
  (900001, -1, 900001, -1, -1, 1, -1, 1, -1, 20001, 5005, -1, 0, 0, 2, -1, 1, 0, -1, -1, 1, 0.5, 1.5, 0, 2, 1.5, 1, '', '', 1, 8, 1, -1, 1, 100, 1, 1, 1, 1, -1);

-- What the skill window lists for job 1 (tab 1, weapon) and the gold to learn it; keys 111-113 (tab 2) are the
-- avoid skills. Weapon condition 1: the skill's SequenceNum is level * 10000000 + KeyTID.
CREATE TABLE Character_SkillLearn (
  int_SkillLearnTID int DEFAULT -1, int_KeyTID int DEFAULT -1, text_SkillName text DEFAULT '',
  int_JobID int DEFAULT -1, int_SkillWeaponCondition int DEFAULT -1, int_SkillLevel int DEFAULT -1,
  int_LearnLevel int DEFAULT -1, int_SkillTapTID int DEFAULT -1, int_NeedGold int DEFAULT -1,
  text_IconAtlasesBaseName text DEFAULT '', text_IconAtlasesName text DEFAULT '',
  int_PriorKeyTID_01 int DEFAULT -1, int_PriorSkillLevel_01 int DEFAULT -1, int_PriorKeyTID_02 int DEFAULT -1,
  int_PriorSkillLevel_02 int DEFAULT -1, int_PriorKeyTID_03 int DEFAULT -1,
  int_PriorSkillLevel_03 int DEFAULT -1, int_PriorKeyTID_04 int DEFAULT -1,
  int_PriorSkillLevel_04 int DEFAULT -1, int_PriorType int DEFAULT -1, int_SkillIconPoz_X int DEFAULT -1,
  int_SkillIconPoz_Y int DEFAULT -1);
INSERT INTO Character_SkillLearn (int_SkillLearnTID, int_KeyTID, text_SkillName, int_JobID, int_SkillWeaponCondition, int_SkillLevel,
  int_LearnLevel, int_SkillTapTID, int_NeedGold, text_IconAtlasesBaseName, text_IconAtlasesName, int_PriorType, int_SkillIconPoz_X, int_SkillIconPoz_Y) VALUES
  (1011, 101, 'Whirlwind', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_101', 1, 0, 0),
  (1021, 102, 'Ground Smash', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_102', 1, 1, 0),
  (1031, 103, 'Rising Slash', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_103', 1, 2, 0),
  (1041, 104, 'Charge', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_104', 1, 3, 0),
  (1051, 105, 'War Cry', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_105', 1, 0, 1),
  (1061, 106, 'Cleave', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_106', 1, 1, 1),
  (1071, 107, 'Shoulder Bash', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_107', 1, 2, 1),
  (1081, 108, 'Earthquake', 1, 1, 1, 1, 1, 100, 'SkillAtlas', 'skill_108', 1, 3, 1),
  (1111, 111, 'Avoid Down', 1, 1, 1, 1, 2, 0, 'SkillAtlas', 'avoid', 1, -1, -1),
  (1121, 112, 'Avoid Up', 1, 1, 1, 1, 2, 0, 'SkillAtlas', 'avoid', 1, -1, -1),
  (1131, 113, 'Avoid Front', 1, 1, 1, 1, 2, 0, 'SkillAtlas', 'avoid', 1, -1, -1);

-- Status 1: the HP potion's heal (Item_Base 20001). Status 2: the buff of skill 101, attack up for 30 s, put on at
-- once (time type 1, rate 10000 of 10000, its parameter applied in advance).
CREATE TABLE Status_Base (
  int_StatusTID int DEFAULT -1, int_DBSaveType int DEFAULT -1, text_StatusDescription text DEFAULT '',
  short_StatusType int DEFAULT -1, text_BuffAtlasName text DEFAULT '', text_BuffTextureName text DEFAULT '',
  int_Rate int DEFAULT -1, int_TimeType int DEFAULT -1, int_Time int DEFAULT -1, int_Tic int DEFAULT -1,
  int_ParamTID_01 int DEFAULT -1, short_UsePreApply_01 int DEFAULT -1, int_ParamTID_02 int DEFAULT -1,
  short_UsePreApply_02 int DEFAULT -1, int_ParamTID_03 int DEFAULT -1, short_UsePreApply_03 int DEFAULT -1,
  int_ParamTID_04 int DEFAULT -1, short_UsePreApply_04 int DEFAULT -1, int_ParamTID_05 int DEFAULT -1,
  short_UsePreApply_05 int DEFAULT -1, short_EffectSoundType int DEFAULT -1, int_EffectTID_01 int DEFAULT -1,
  float_EffectStartTime_01 float DEFAULT -1, int_SoundTID_01 int DEFAULT -1,
  float_SoundStartTime_01 float DEFAULT -1, int_EffectTID_02 int DEFAULT -1,
  float_EffectStartTime_02 float DEFAULT -1, int_SoundTID_02 int DEFAULT -1,
  float_SoundStartTime_02 float DEFAULT -1, int_EffectTID_03 int DEFAULT -1,
  float_EffectStartTime_03 float DEFAULT -1, int_SoundTID_03 int DEFAULT -1,
  float_SoundStartTime_03 float DEFAULT -1);
INSERT INTO Status_Base (int_StatusTID, int_DBSaveType, text_StatusDescription, short_StatusType, text_BuffAtlasName, text_BuffTextureName,
  int_Rate, int_TimeType, int_Time, int_Tic, int_ParamTID_01, short_UsePreApply_01) VALUES
  (1, 0, 'Restores 100 HP.', 1, 'BuffAtlas', 'buff_hp', 100, 1, 0, -1, 1, -1),
  (2, 0, 'Attack up by 10 % for 30 seconds.', 1, 'BuffAtlas', 'buff_atk', 10000, 1, 30, -1, 2, 1);

-- Param 1: HP + 100 (param id 37). Param 2: physical attack + 10 % (param id 6).
CREATE TABLE Status_Param (
  int_ParamTID int DEFAULT -1, short_ParamID int DEFAULT -1, int_Value int DEFAULT -1,
  short_Percent int DEFAULT -1, short_TargetType int DEFAULT -1, int_KeyTID int DEFAULT -1,
  short_ParamEndType int DEFAULT -1);
INSERT INTO Status_Param (int_ParamTID, short_ParamID, int_Value, short_Percent, short_TargetType, int_KeyTID, short_ParamEndType) VALUES
  (1, 37, 100, 0, 1, -1, 0),
  (2, 6, 10, 1, 1, -1, 0);

-- One row per state type: the command that may leave it (1 idle, 3 attack, 4 gesture, 6 skill, 7 jump,
-- 8 die, 9 move, 10 hit, 12 appear, 16 disappear) and the state it goes to, any parameter (-1).
-- A dead object only appears again, goes idle (resurrection) or disappears.
CREATE TABLE SubState_Interaction (
  short_SubStateType int DEFAULT -1, short_CheckCommand_01 int DEFAULT -1, int_CheckParam_01 int DEFAULT -1,
  short_ChangeSubState_01 int DEFAULT -1, short_CheckCommand_02 int DEFAULT -1,
  int_CheckParam_02 int DEFAULT -1, short_ChangeSubState_02 int DEFAULT -1,
  short_CheckCommand_03 int DEFAULT -1, int_CheckParam_03 int DEFAULT -1,
  short_ChangeSubState_03 int DEFAULT -1, short_CheckCommand_04 int DEFAULT -1,
  int_CheckParam_04 int DEFAULT -1, short_ChangeSubState_04 int DEFAULT -1,
  short_CheckCommand_05 int DEFAULT -1, int_CheckParam_05 int DEFAULT -1,
  short_ChangeSubState_05 int DEFAULT -1, short_CheckCommand_06 int DEFAULT -1,
  int_CheckParam_06 int DEFAULT -1, short_ChangeSubState_06 int DEFAULT -1,
  short_CheckCommand_07 int DEFAULT -1, int_CheckParam_07 int DEFAULT -1,
  short_ChangeSubState_07 int DEFAULT -1, short_CheckCommand_08 int DEFAULT -1,
  int_CheckParam_08 int DEFAULT -1, short_ChangeSubState_08 int DEFAULT -1,
  short_CheckCommand_09 int DEFAULT -1, int_CheckParam_09 int DEFAULT -1,
  short_ChangeSubState_09 int DEFAULT -1, short_CheckCommand_10 int DEFAULT -1,
  int_CheckParam_10 int DEFAULT -1, short_ChangeSubState_10 int DEFAULT -1,
  short_CheckCommand_11 int DEFAULT -1, int_CheckParam_11 int DEFAULT -1,
  short_ChangeSubState_11 int DEFAULT -1, short_CheckCommand_12 int DEFAULT -1,
  int_CheckParam_12 int DEFAULT -1, short_ChangeSubState_12 int DEFAULT -1,
  short_CheckCommand_13 int DEFAULT -1, int_CheckParam_13 int DEFAULT -1,
  short_ChangeSubState_13 int DEFAULT -1, short_CheckCommand_14 int DEFAULT -1,
  int_CheckParam_14 int DEFAULT -1, short_ChangeSubState_14 int DEFAULT -1,
  short_CheckCommand_15 int DEFAULT -1, int_CheckParam_15 int DEFAULT -1,
  short_ChangeSubState_15 int DEFAULT -1);
INSERT INTO SubState_Interaction (short_SubStateType,
  short_CheckCommand_01, short_ChangeSubState_01, short_CheckCommand_02, short_ChangeSubState_02,
  short_CheckCommand_03, short_ChangeSubState_03, short_CheckCommand_04, short_ChangeSubState_04,
  short_CheckCommand_05, short_ChangeSubState_05, short_CheckCommand_06, short_ChangeSubState_06,
  short_CheckCommand_07, short_ChangeSubState_07, short_CheckCommand_08, short_ChangeSubState_08,
  short_CheckCommand_09, short_ChangeSubState_09, short_CheckCommand_10, short_ChangeSubState_10) VALUES
  (1, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (3, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (4, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (6, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (7, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (8, 1, 1, 12, 12, 16, 16, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1),
  (9, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (10, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (12, 1, 1, 3, 3, 4, 4, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12, 16, 16),
  (16, 1, 1, 12, 12, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);

-- The reaction to a hit, found by (KeyTID, SequenceTID): KeyTID is the job id for the character (1) and
-- Mob_base.int_SubStateHitTID for the monster (20001); SequenceTID = posture * 1000000 + damage force * 10000
-- + 1000 + side, here standing (1), force 1, left (1) or right (2). Hit animation type 2: stiff. The command a hit
-- gives the target's state machine: 10, HIT; when its clip ends, 1 (IDLE).
CREATE TABLE SubState_Hit (
  int_HitTID int DEFAULT -1, int_SequenceTID int DEFAULT -1, short_TargetType int DEFAULT -1,
  int_KeyTID int DEFAULT -1, short_CheckPosture int DEFAULT -1, short_CheckMoveType int DEFAULT -1,
  short_CheckDamageForce int DEFAULT -1, short_CheckCommand int DEFAULT -1, int_CheckParam int DEFAULT -1,
  int_AniGroupTID int DEFAULT -1, int_NextHitTID int DEFAULT -1, short_StartEvent_ChangeMode int DEFAULT -1,
  short_StartEvent_ChangePosture int DEFAULT -1, short_StartEvent_ChangeMoveType int DEFAULT -1,
  short_StartEvent_UseGravity int DEFAULT -1, short_StartEvent_ChangeCollisionFlags int DEFAULT -1,
  short_PlayEvent_ChangeMode int DEFAULT -1, short_PlayEvent_ChangePosture int DEFAULT -1,
  short_PlayEvent_ChangeMoveType int DEFAULT -1, short_PlayEvent_ChangeCollisionFlags int DEFAULT -1,
  short_PlayEvent_UseGravity int DEFAULT -1, int_HitAniType int DEFAULT -1,
  short_TargetAniSpeedFactorUse int DEFAULT -1, int_UseVibration int DEFAULT -1);
INSERT INTO SubState_Hit (int_HitTID, int_SequenceTID, short_TargetType, int_KeyTID, short_CheckCommand, int_AniGroupTID, int_HitAniType,
  short_PlayEvent_ChangeMode) VALUES
  (1, 1011001, 1, 1, 10, 1004, 2, 1),
  (2, 1011002, 1, 1, 10, 1004, 2, 1),
  (3, 1011001, 2, 20001, 10, 5004, 2, 1),
  (4, 1011002, 2, 20001, 10, 5004, 2, 1);

-- The menu sounds the screens play (UISoundPlay 2000-2011), in the "Sound2D" bundle; short_SoundLoad 5: loaded in
-- the town and the dungeon alike (GameSceneManager loads list 0 in the town, 1 in the dungeon, 5 in both).
CREATE TABLE Sound_Base (
  int_SoundTID int DEFAULT 0, text_BundlePathName text DEFAULT '', text_BundleName text DEFAULT '',
  text_SoundName text DEFAULT '', float_SoundStartTime float DEFAULT 0, float_SoundVolume float DEFAULT 0,
  short_SoundLoad int DEFAULT 0);
INSERT INTO Sound_Base (int_SoundTID, text_BundlePathName, text_BundleName, text_SoundName, float_SoundStartTime, float_SoundVolume, short_SoundLoad) VALUES
  (2000, 'Sound/UI', 'Sound2D', 'ui_click.ogg', 0, 1, 5),
  (2001, 'Sound/UI', 'Sound2D', 'ui_open.ogg', 0, 1, 5),
  (2002, 'Sound/UI', 'Sound2D', 'ui_tab.ogg', 0, 1, 5),
  (2003, 'Sound/UI', 'Sound2D', 'ui_close.ogg', 0, 1, 5),
  (2004, 'Sound/UI', 'Sound2D', 'ui_ok.ogg', 0, 1, 5),
  (2005, 'Sound/UI', 'Sound2D', 'ui_cancel.ogg', 0, 1, 5),
  (2006, 'Sound/UI', 'Sound2D', 'ui_buy.ogg', 0, 1, 5),
  (2007, 'Sound/UI', 'Sound2D', 'ui_equip.ogg', 0, 1, 5),
  (2008, 'Sound/UI', 'Sound2D', 'ui_upgrade.ogg', 0, 1, 5),
  (2009, 'Sound/UI', 'Sound2D', 'ui_reward.ogg', 0, 1, 5),
  (2010, 'Sound/UI', 'Sound2D', 'ui_gacha.ogg', 0, 1, 5),
  (2011, 'Sound/UI', 'Sound2D', 'ui_error.ogg', 0, 1, 5);

-- Tables no job reads: empty.
CREATE TABLE Character_Bullet (
  int_BulletTID int DEFAULT -1, short_BulletType int DEFAULT -1, short_BulletSubType int DEFAULT -1,
  short_MaxAttackCount int DEFAULT -1, short_TargetSelectType int DEFAULT -1, short_AniTime int DEFAULT -1,
  float_AniSpeed float DEFAULT -1, float_ImpactTime float DEFAULT -1, short_AttackEndType int DEFAULT -1,
  text_BulletEffectPrefabName text DEFAULT '', int_BulletNextTID int DEFAULT -1,
  float_BulletNextDelay float DEFAULT -1, float_MaxDistance float DEFAULT -1,
  float_MaxHeight_Start float DEFAULT -1, float_MaxHeight_End float DEFAULT -1,
  float_MaxRange float DEFAULT -1, float_BaseAttackBox_X float DEFAULT -1,
  float_BaseAttackBox_Y float DEFAULT -1, float_BaseAttackBox_Z float DEFAULT -1,
  int_BaseAttackSkillTID int DEFAULT -1, float_SecondAttackTime float DEFAULT -1,
  float_SecondAttackBox_X float DEFAULT -1, float_SecondAttackBox_Y float DEFAULT -1,
  float_SecondAttackBox_Z float DEFAULT -1, int_SecondAttackSkillTID int DEFAULT -1,
  short_DownAttackAble int DEFAULT -1, short_PropAttackAble int DEFAULT -1,
  float_ShadowSize_X float DEFAULT -1, float_ShadowSize_Y float DEFAULT -1,
  float_ShadowSize_Z float DEFAULT -1, int_SoundTID_01 int DEFAULT -1, int_SoundTID_02 int DEFAULT -1,
  int_SoundTID_03 int DEFAULT -1, short_Range int DEFAULT -1);

CREATE TABLE Effect_Base (
  int_EffectTID int DEFAULT -1, text_BundlePathName text DEFAULT '', text_BundleName text DEFAULT '',
  text_EffectName text DEFAULT '', float_EffectStartTime float DEFAULT -1,
  float_EffectScaleFactor_X float DEFAULT -1, float_EffectScaleFactor_Y float DEFAULT -1,
  float_EffectScaleFactor_Z float DEFAULT -1, float_EffectPlaySpeed float DEFAULT -1,
  short_EffectLoad int DEFAULT -1, short_EffectDeleteType int DEFAULT -1);

CREATE TABLE EffectSound_Hit (
  int_HitEffectTID int DEFAULT -1, short_EffectPlayType int DEFAULT -1, int_EffectTID_01 int DEFAULT -1,
  int_EffectTID_02 int DEFAULT -1, int_SoundTID_01 int DEFAULT -1, int_SoundTID_02 int DEFAULT -1);
