-- Template rows: the town, the dungeon and its monster, the stage map, the loading page; the zones' spawner data.
-- Each table is read by its template manager's LoadTemplateFullLoad from Export/<table>.db, which the start's
-- TemplateConvertTool scene builds from these files (start/Converter.cs); columns an INSERT leaves out keep
-- their DEFAULT (-1 where the code reads -1 as "none").

-- Stage 1000: the town. Stages 1-4: theme 1 of the stage map, one stage group each (the map lists four
-- signs a theme and looks up the theme of the stage after the top one); stage 1 is the one-room dungeon
-- (zone 2001); stage 2 has two rooms joined by a portal (zones 2101 and 2102); stages 3-4 are listed on the map
-- and have no zones. Stage 100 (theme 0, in no group, so never on the map): the stage tutorial's first play, in
-- zone 2, with no reward cards (the result then goes on to the tutorial's last step).
CREATE TABLE Stage_base (
  int_ThemeTID int DEFAULT 0, text_ThemeName text DEFAULT '', int_StageTID int DEFAULT 0,
  int_StageGroupTID int DEFAULT 0, int_StartZoneTID int DEFAULT 0, int_NextStageTID int DEFAULT 0,
  int_OpenStageTID int DEFAULT 0, int_StageType int DEFAULT 0, text_StageName text DEFAULT '',
  text_UseStageName text DEFAULT '', text_StageEvnetLua text DEFAULT '', int_StageMinLevel int DEFAULT 0,
  int_StageMaxLevel int DEFAULT 0, int_CoolTime int DEFAULT 0, int_StageClearLimitTime int DEFAULT 0,
  int_BossClearLimitTime int DEFAULT 0, int_StageClearRewardGroupTID int DEFAULT 0,
  int_RankRewardTID int DEFAULT 0, int_StageClearExp int DEFAULT 0, int_StageClearGold int DEFAULT 0,
  text_ThemeTextureName text DEFAULT '', text_ThemeAtlasName text DEFAULT '',
  text_StageTextureName text DEFAULT '', text_StageAtlasName text DEFAULT '', int_FlagPosition_X int DEFAULT 0,
  int_FlagPosition_Y int DEFAULT 0, text_InfoTextureName text DEFAULT '', text_InfoAtlasName text DEFAULT '',
  text_StageInfo text DEFAULT '', text_BossAltasName text DEFAULT '', text_BossTexureName text DEFAULT '',
  text_StageExplain text DEFAULT '', int_RevivalUse int DEFAULT 0, int_UseCount int DEFAULT 0,
  int_RevivalCount int DEFAULT 0);
INSERT INTO Stage_base (int_ThemeTID, text_ThemeName, int_StageTID, int_StageGroupTID, int_StartZoneTID, int_NextStageTID, int_OpenStageTID,
  int_StageType, text_StageName, text_UseStageName, int_StageMinLevel, int_StageMaxLevel, int_CoolTime, int_StageClearLimitTime,
  int_BossClearLimitTime, int_StageClearRewardGroupTID, int_RankRewardTID, int_StageClearExp, int_StageClearGold,
  text_ThemeTextureName, text_ThemeAtlasName, text_StageTextureName, text_StageAtlasName, int_FlagPosition_X, int_FlagPosition_Y,
  text_InfoTextureName, text_InfoAtlasName, text_StageInfo, text_StageExplain, int_RevivalUse, int_UseCount, int_RevivalCount) VALUES
  (0, 'Town', 1000, 0, 1001, 0, -1, 1, 'Town', 'Town', 1, 99, 0, 0, 0, -1, -1, 0, 0, '', '', '', '', 0, 0, '', '', '', '', 0, 0, 0),
  (1, 'Green Forest', 1, 1, 2001, 2, -1, 2, 'Forest Path', 'Forest Path', 1, 99, 0, 600, 0, 1, -1, 50, 100,
   'theme_1', 'StageAtlas', 'stage_1', 'StageAtlas', 100, 100, 'info_1', 'StageAtlas', 'A ogre waits on the forest path.', 'Defeat the ogre.', 1, 0, 3),
  (1, 'Green Forest', 2, 2, 2101, 3, 1, 2, 'Old Bridge', 'Old Bridge', 1, 99, 0, 600, 0, 2, -1, 80, 150,
   'theme_1', 'StageAtlas', 'stage_2', 'StageAtlas', 200, 100, 'info_2', 'StageAtlas', 'The ogre chief guards the bridge.', 'Cross the bridge.', 1, 0, 3),
  (1, 'Green Forest', 3, 3, 0, 4, 2, 2, 'Dark Grove', 'Dark Grove', 3, 99, 0, 600, 0, -1, -1, 0, 0,
   'theme_1', 'StageAtlas', 'stage_3', 'StageAtlas', 300, 100, 'info_3', 'StageAtlas', '', '', 1, 0, 3),
  (1, 'Green Forest', 4, 4, 0, 0, 3, 2, 'Ogre Camp', 'Ogre Camp', 4, 99, 0, 600, 0, -1, -1, 0, 0,
   'theme_1', 'StageAtlas', 'stage_4', 'StageAtlas', 400, 100, 'info_4', 'StageAtlas', '', '', 1, 0, 3),
  (0, 'First Play', 100, -1, 2, 0, -1, 2, 'Forest Path', 'Forest Path', 1, 99, 0, 600, 0, -1, -1, 50, 100,
   '', '', '', '', 0, 0, '', '', '', '', 1, 0, 3);

-- The map's stage signs: group N holds stage N (open type 1, one difficulty).
CREATE TABLE Stage_Group (
  int_StageGroupTID int DEFAULT -1, int_StageTID_01 int DEFAULT -1, int_OpenType_01 int DEFAULT -1,
  int_OpenStageTID_01 int DEFAULT -1, text_DifficultyIconName_01 text DEFAULT '',
  int_StageTID_02 int DEFAULT -1, int_OpenType_02 int DEFAULT -1, int_OpenStageTID_02 int DEFAULT -1,
  text_DifficultyIconName_02 text DEFAULT '', int_StageTID_03 int DEFAULT -1, int_OpenType_03 int DEFAULT -1,
  int_OpenStageTID_03 int DEFAULT -1, text_DifficultyIconName_03 text DEFAULT '');
INSERT INTO Stage_Group (int_StageGroupTID, int_StageTID_01, int_OpenType_01, int_OpenStageTID_01, text_DifficultyIconName_01,
  int_StageTID_02, int_OpenType_02, int_OpenStageTID_02, int_StageTID_03, int_OpenType_03, int_OpenStageTID_03) VALUES
  (1, 1, 1, -1, 'Normal', -1, -1, -1, -1, -1, -1),
  (2, 2, 1, 1, 'Normal', -1, -1, -1, -1, -1, -1),
  (3, 3, 1, 2, 'Normal', -1, -1, -1, -1, -1, -1),
  (4, 4, 1, 3, 'Normal', -1, -1, -1, -1, -1, -1);

-- The result screen's reward cards for stages 1 and 2: the drop material and a potion.
CREATE TABLE Stage_Reward (
  int_StageRewardTID int DEFAULT 0, int_StageTID int DEFAULT 0, int_IndexTID_01 int DEFAULT 0,
  int_ItemTID_01 int DEFAULT 0, int_ItemCount_01 int DEFAULT 0, int_ItemProbability_01 int DEFAULT 0,
  text_RewardName_01 text DEFAULT '', text_RewardImgName_01 text DEFAULT '', int_IndexTID_02 int DEFAULT 0,
  int_ItemTID_02 int DEFAULT 0, int_ItemCount_02 int DEFAULT 0, int_ItemProbability_02 int DEFAULT 0,
  text_RewardName_02 text DEFAULT '', text_RewardImgName_02 text DEFAULT '', int_IndexTID_03 int DEFAULT 0,
  int_ItemTID_03 int DEFAULT 0, int_ItemCount_03 int DEFAULT 0, int_ItemProbability_03 int DEFAULT 0,
  text_RewardName_03 text DEFAULT '', text_RewardImgName_03 text DEFAULT '', int_IndexTID_04 int DEFAULT 0,
  int_ItemTID_04 int DEFAULT 0, int_ItemCount_04 int DEFAULT 0, int_ItemProbability_04 int DEFAULT 0,
  text_RewardName_04 text DEFAULT '', text_RewardImgName_04 text DEFAULT '', int_IndexTID_05 int DEFAULT 0,
  int_ItemTID_05 int DEFAULT 0, int_ItemCount_05 int DEFAULT 0, int_ItemProbability_05 int DEFAULT 0,
  text_RewardName_05 text DEFAULT '', text_RewardImgName_05 text DEFAULT '', int_IndexTID_06 int DEFAULT 0,
  int_ItemTID_06 int DEFAULT 0, int_ItemCount_06 int DEFAULT 0, int_ItemProbability_06 int DEFAULT 0,
  text_RewardName_06 text DEFAULT '', text_RewardImgName_06 text DEFAULT '', int_IndexTID_07 int DEFAULT 0,
  int_ItemTID_07 int DEFAULT 0, int_ItemCount_07 int DEFAULT 0, int_ItemProbability_07 int DEFAULT 0,
  text_RewardName_07 text DEFAULT '', text_RewardImgName_07 text DEFAULT '', int_IndexTID_08 int DEFAULT 0,
  int_ItemTID_08 int DEFAULT 0, int_ItemCount_08 int DEFAULT 0, int_ItemProbability_08 int DEFAULT 0,
  text_RewardName_08 text DEFAULT '', text_RewardImgName_08 text DEFAULT '');
INSERT INTO Stage_Reward (int_StageRewardTID, int_StageTID, int_IndexTID_01, int_ItemTID_01, int_ItemCount_01, int_ItemProbability_01,
  text_RewardName_01, text_RewardImgName_01, int_IndexTID_02, int_ItemTID_02, int_ItemCount_02, int_ItemProbability_02,
  text_RewardName_02, text_RewardImgName_02) VALUES
  (1, 1, 1, 30002, 1, 70, 'Ogre Fang', 'item_30002', 2, 20001, 1, 30, 'HP Potion', 'item_20001'),
  (2, 2, 1, 30002, 1, 70, 'Ogre Fang', 'item_30002', 2, 20001, 1, 30, 'HP Potion', 'item_20001');

-- Zone 1001: the town (type 1). Zone 2001: the dungeon room of stage 1 (type 2), cleared by killing its
-- monsters (condition 1), its next zone the town; zone 2 the same room, where the stage tutorial plays stage 100. StartSpawnerTID is the player's spawner in z_<zone>; the portals are the minimap
-- neighbours in the stage (0 for none). Stage 2's first room, 2101, is cleared by killing its named monster
-- (condition 3, which shows no result), and its portal then leads to its next zone, 2102, cleared by killing its monsters.
CREATE TABLE Zone_Base (
  int_ZoneTID int DEFAULT 0, int_StageTID int DEFAULT 0, text_ZonePath text DEFAULT '',
  text_AssetBundleName text DEFAULT '', text_ZonePrefabName text DEFAULT '', text_ZoneName text DEFAULT '',
  text_ZoneEvnetLua text DEFAULT '', int_ReturnZoneTID int DEFAULT 0, int_ZoneType int DEFAULT 0,
  int_ZoneClearCondition int DEFAULT 0, int_ZoneStart int DEFAULT 0, int_StartSpawnerTID int DEFAULT 0,
  int_ZoneSubBoss int DEFAULT 0, int_ZoneBoss int DEFAULT 0, int_NextZoneTID int DEFAULT 0,
  int_ZonePotalLeft int DEFAULT 0, int_ZonePotalRight int DEFAULT 0, int_ZonePotalUP int DEFAULT 0,
  int_ZonePotalDown int DEFAULT 0, short_ZoneLevel int DEFAULT 0, text_SoundName text DEFAULT '',
  text_SoundPath text DEFAULT '', text_SoundBundleName text DEFAULT '');
INSERT INTO Zone_Base (int_ZoneTID, int_StageTID, text_ZonePath, text_AssetBundleName, text_ZonePrefabName, text_ZoneName, text_ZoneEvnetLua,
  int_ReturnZoneTID, int_ZoneType, int_ZoneClearCondition, int_ZoneStart, int_StartSpawnerTID, int_ZoneSubBoss, int_ZoneBoss, int_NextZoneTID,
  int_ZonePotalLeft, int_ZonePotalRight, int_ZonePotalUP, int_ZonePotalDown, short_ZoneLevel, text_SoundName, text_SoundPath, text_SoundBundleName) VALUES
  (1001, 1000, 'Zone/Town', 'Zone_Town', 'Town', 'Town', '', 1001, 1, -1, 1, 1, 0, 0, -1, 0, 0, 0, 0, 1, 'bgm_town', 'Sound/BGM', 'Sound_Town'),
  (2001, 1, 'Zone/Dungeon', 'Zone_Dungeon', 'Dungeon01', 'Forest Path', '', 1001, 2, 1, 1, 1, 0, 0, 1001, 0, 0, 0, 0, 1, 'bgm_dungeon', 'Sound/BGM', 'Sound_Dungeon'),
  (2, 100, 'Zone/Dungeon', 'Zone_Dungeon', 'Dungeon01', 'Forest Path', '', 1001, 2, 1, 1, 1, 0, 0, 1001, 0, 0, 0, 0, 1, 'bgm_dungeon', 'Sound/BGM', 'Sound_Dungeon'),
  (2101, 2, 'Zone/Dungeon', 'Zone_Dungeon', 'Bridge01', 'Old Bridge', '', 1001, 2, 3, 1, 1, 0, 0, 2102, 0, 2102, 0, 0, 1, 'bgm_dungeon', 'Sound/BGM', 'Sound_Dungeon'),
  (2102, 2, 'Zone/Dungeon', 'Zone_Dungeon', 'Bridge02', 'Old Bridge', '', 1001, 2, 1, 1, 1, 0, 0, 1001, 2101, 0, 0, 0, 1, 'bgm_dungeon', 'Sound/BGM', 'Sound_Dungeon');

-- The loading page: the default row (zone 9999, clear count -1) shows image group 1.
CREATE TABLE ZoneLoading_Base (
  int_ZoneLoadingTId int DEFAULT -1, int_ZoneTId int DEFAULT -1, int_StageClearCount int DEFAULT -1,
  int_LoadingImageGroupId int DEFAULT -1);
INSERT INTO ZoneLoading_Base (int_ZoneLoadingTId, int_ZoneTId, int_StageClearCount, int_LoadingImageGroupId) VALUES (1, 9999, -1, 1);


CREATE TABLE ZoneLoading_Image (
  int_LoadingImageTId int DEFAULT -1, int_LoadingImageGroupId int DEFAULT -1, int_TipGroupId01 int DEFAULT -1,
  int_TipGroupId02 int DEFAULT -1, int_TipGroupId03 int DEFAULT -1, int_TipGroupId04 int DEFAULT -1,
  int_TipGroupId05 int DEFAULT -1, text_AtlasesBaseName text DEFAULT '', text_AtlasesName text DEFAULT '',
  text_DataPath text DEFAULT '', text_AssetBundleName text DEFAULT '');
INSERT INTO ZoneLoading_Image (int_LoadingImageTId, int_LoadingImageGroupId, int_TipGroupId01, int_TipGroupId02, int_TipGroupId03,
  int_TipGroupId04, int_TipGroupId05, text_AtlasesBaseName, text_AtlasesName, text_DataPath, text_AssetBundleName) VALUES
  (1, 1, 1, -1, -1, -1, -1, 'LoadingAtlas', 'loading_1', 'UI/Loading', 'ZoneLoading');


CREATE TABLE ZoneLoading_Tip (
  int_TipTId int DEFAULT -1, int_TipGroupId int DEFAULT -1, text_TipMessage text DEFAULT '');
INSERT INTO ZoneLoading_Tip (int_TipTId, int_TipGroupId, text_TipMessage) VALUES
  (1, 1, 'Tap attack again while a swing ends to chain the next one.'),
  (2, 1, 'Upgrade your gear with materials monsters drop.');

-- The dungeon's monster, MobTID 20001: AI 1001 (melee), its animation keys 5001-5003 (Animation_Group),
-- appear and hit groups (Animation_Base key 20001), hit reactions under SubState_Hit key 20001, skill group 1
-- (Character_Skill 900001), drops from Reward_Base group 2.
CREATE TABLE Mob_base (
  int_MobTID int DEFAULT -1, text_MobPrefabName text DEFAULT '', text_MobFaceAtlasName text DEFAULT '',
  text_AiPrefabName text DEFAULT '', text_ModePrefabName text DEFAULT '', int_MobLevel int DEFAULT -1,
  text_MobRaceName text DEFAULT '', int_MobRaceTID int DEFAULT -1, int_MobType int DEFAULT -1,
  int_MobSubType int DEFAULT -1, int_MobKind int DEFAULT -1, text_MobName text DEFAULT '',
  float_MobScale float DEFAULT -1, int_Exp int DEFAULT -1, int_Gold int DEFAULT -1, int_DropTID int DEFAULT -1,
  float_AtkDistance float DEFAULT -1, float_Atkheight_S float DEFAULT -1, float_Atkheight_E float DEFAULT -1,
  float_AtkRange float DEFAULT -1, int_PhyAtk int DEFAULT -1, int_PhyDef int DEFAULT -1,
  int_PhyCri int DEFAULT -1, int_Eva int DEFAULT -1, int_MaxHp int DEFAULT -1, int_MaxMp int DEFAULT -1,
  float_MoveSpd float DEFAULT -1, float_AtkSpd float DEFAULT -1, float_CastSpd float DEFAULT -1,
  int_PhyHit int DEFAULT -1, float_CriRate float DEFAULT -1, float_CounterAddDmgRate float DEFAULT -1,
  int_BackAtkAddCri int DEFAULT -1, int_Fire int DEFAULT -1, int_Water int DEFAULT -1,
  int_Light int DEFAULT -1, int_Nature int DEFAULT -1, int_Dark int DEFAULT -1, int_FireRes int DEFAULT -1,
  int_WaterRes int DEFAULT -1, int_LightRes int DEFAULT -1, int_NatureRes int DEFAULT -1,
  int_DarkRes int DEFAULT -1, int_NpcFunctionTID int DEFAULT -1, int_SubStateHitTID int DEFAULT -1,
  int_AIScriptID int DEFAULT -1, int_Appear int DEFAULT -1, int_Idle int DEFAULT -1, int_Die int DEFAULT -1,
  int_Move int DEFAULT -1, int_Acting int DEFAULT -1, int_Gesture int DEFAULT -1, int_Jump int DEFAULT -1,
  int_Hit int DEFAULT -1, float_SlopeLimit float DEFAULT -1, float_StepOffset float DEFAULT -1,
  float_SkinWidth float DEFAULT -1, float_Collider_X float DEFAULT -1, float_Collider_Y float DEFAULT -1,
  float_Collider_Z float DEFAULT -1, float_Collider_Down float DEFAULT -1,
  float_ColliderRadius float DEFAULT -1, float_ColliderHeight float DEFAULT -1,
  float_ColliderRadius_Z float DEFAULT -1, float_CharCtrlScaleFactor_X float DEFAULT -1,
  float_CharCtrlScaleFactor_Y float DEFAULT -1, float_CharCtrlScaleFactor_Z float DEFAULT -1,
  int_MagAtk int DEFAULT -1, int_MagDef int DEFAULT -1, int_MagCri int DEFAULT -1, int_MagHit int DEFAULT -1,
  text_MeshName text DEFAULT '', text_MeshPath text DEFAULT '', text_AssetBundleName text DEFAULT '',
  int_MobAggroLink int DEFAULT -1, short_MobTendency int DEFAULT -1, float_PatrolRange float DEFAULT -1,
  float_PatrolRange_Z float DEFAULT -1, float_MobSightRange float DEFAULT -1,
  float_MobSightRange_Z float DEFAULT -1, float_MobAggroRange float DEFAULT -1,
  float_MobAggroRange_Z float DEFAULT -1, float_MobMaxChaseDistance float DEFAULT -1,
  short_Behavior_01 int DEFAULT -1, short_Behavior_02 int DEFAULT -1,
  short_Behavior_Probability int DEFAULT -1, short_Patrol_Probability int DEFAULT -1,
  short_Chase_Probability int DEFAULT -1, short_SkillGroupTID_01 int DEFAULT -1,
  short_GroupProbability_01 int DEFAULT -1, short_SkillGroupTID_02 int DEFAULT -1,
  short_GroupProbability_02 int DEFAULT -1, float_DelayTime float DEFAULT -1,
  float_StandDelayTime float DEFAULT -1, int_Root int DEFAULT -1, int_Dummy_Effect int DEFAULT -1,
  int_Dummy_Catch int DEFAULT -1, int_Dummy_Head int DEFAULT -1, int_Dummy_Pelvis int DEFAULT -1,
  int_Dummy_Left_Shoulder int DEFAULT -1, int_Dummy_Right_Shoulder int DEFAULT -1,
  int_Dummy_Left_Hand int DEFAULT -1, int_Dummy_Right_Hand int DEFAULT -1, int_Dummy_Left_Foot int DEFAULT -1,
  int_Dummy_Right_Foot int DEFAULT -1);
INSERT INTO Mob_base (int_MobTID, text_MobPrefabName, text_MobFaceAtlasName, text_AiPrefabName, text_ModePrefabName, int_MobLevel,
  text_MobRaceName, int_MobRaceTID, int_MobType, int_MobSubType, int_MobKind, text_MobName, float_MobScale, int_Exp, int_Gold, int_DropTID,
  float_AtkDistance, float_Atkheight_S, float_Atkheight_E, float_AtkRange, int_PhyAtk, int_PhyDef, int_PhyCri, int_Eva, int_MaxHp, int_MaxMp,
  float_MoveSpd, float_AtkSpd, float_CastSpd, int_PhyHit, float_CriRate, float_CounterAddDmgRate, int_BackAtkAddCri,
  int_Fire, int_Water, int_Light, int_Nature, int_Dark, int_FireRes, int_WaterRes, int_LightRes, int_NatureRes, int_DarkRes,
  int_NpcFunctionTID, int_SubStateHitTID, int_AIScriptID, int_Appear, int_Idle, int_Die, int_Move, int_Hit,
  float_SlopeLimit, float_StepOffset, float_SkinWidth, float_Collider_X, float_Collider_Y, float_Collider_Z, float_Collider_Down,
  float_ColliderRadius, float_ColliderHeight, float_ColliderRadius_Z, float_CharCtrlScaleFactor_X, float_CharCtrlScaleFactor_Y,
  float_CharCtrlScaleFactor_Z, int_MagAtk, int_MagDef, int_MagCri, int_MagHit, text_MeshName, text_MeshPath, text_AssetBundleName,
  short_MobTendency, float_PatrolRange, float_PatrolRange_Z, float_MobSightRange, float_MobSightRange_Z, float_MobAggroRange,
  float_MobAggroRange_Z, float_MobMaxChaseDistance, short_Behavior_01, short_Behavior_02, short_Behavior_Probability,
  short_Patrol_Probability, short_Chase_Probability, short_SkillGroupTID_01, short_GroupProbability_01, short_SkillGroupTID_02,
  short_GroupProbability_02, float_DelayTime, float_StandDelayTime) VALUES
  (20001, 'Ogre', 'ogre_face', 'none', 'none', 1,
   'Ogre', 1, 1, 11, 1, 'Ogre', 1, 60, 50, 2,
   0.5, 0, 2, 0.5, 30, 5, 5, 5, 200, 0,
   3, 1, 1, 90, 0.05, 0, 0,
   0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
   -1, 20001, 1001, -1, 5001, 5003, 5002, 5004,
   45, 0.3, 0.08, 0, 1, 0, 0,
   0.5, 2, 0.5, 1, 1,
   1, 0, 0, 0, 0, 'Ogre', 'Monster/Ogre', 'Mob_Ogre',
   1, 3, 3, 10, 10, 10,
   10, 20, 2, 2, 100,
   50, 0, 1, 100, -1,
   0, 1, 0.5);

-- Stage 2's named ogre, MobTID 20002: the ogre of kind 3 (named), with the ogre's clips (Animation_Base) and
-- attack (Character_Skill), which are keyed by the MobTID. The portal, MobTID 50001 (type 5, sub type 51, to
-- the dungeon's zone on the right): ShowCase2's prefab "Portal"; no HP.
INSERT INTO Mob_base SELECT * FROM Mob_base WHERE int_MobTID = 20001;
UPDATE Mob_base SET int_MobTID = 20002, text_MobName = 'Ogre Chief', int_MobKind = 3 WHERE rowid = last_insert_rowid();
CREATE TEMP TABLE chief AS SELECT * FROM Animation_Base WHERE int_KeyTID = 20001;
UPDATE chief SET int_AnimationTID = int_AnimationTID + 100, int_KeyTID = 20002;
INSERT INTO Animation_Base SELECT * FROM chief;
DROP TABLE chief;
CREATE TEMP TABLE chief AS SELECT * FROM Character_Skill WHERE int_JobID = 20001;
UPDATE chief SET int_SequenceNum = 900002, int_SkillTID = 900002, int_JobID = 20002;
INSERT INTO Character_Skill SELECT * FROM chief;
DROP TABLE chief;
INSERT INTO Mob_base (int_MobTID, text_MobPrefabName, text_MobName, int_MobLevel, int_MobType, int_MobSubType, int_MobKind, int_MaxHp, int_MaxMp)
  VALUES (50001, 'Portal', 'Portal', 1, 5, 51, -1, 0, 0);

-- The zone spawner data (src/Zone_SpawnerDataManager.cs reads table z_<zone> from z_<zone>.db): spawner 1 is
-- the player's start (target 0, team 1). The town has no monsters. Each row's spawner object is made from the
-- prefab "Spawner" (SpawnerPrefabMgr, in the spawner tool's scene TestSpanwerLoad).
CREATE TABLE z_1001 (
  int_SpawnerTID int, text_MotherSpawnerPrefabName text, text_SpawnerPrefabName text, int_TeamID int, int_ZoneTID int,
  int_TargetTID int, int_RandSPTID int, int_GroupType int, int_ZoneDirectionType int, int_ZoneSpawnCount int,
  int_RespawnType int, int_RespawnDelay int, text_AddComponent text, float_Transform_X float, float_Transform_Y float,
  float_Transform_Z float, int_Direction int, int_TargetAppearCondition int, short_Disappear_Chk int, short_ParentType int,
  int_ParentTID int, int_SummonType int, float_SummonType_X float, float_SummonType_Z float, int_SummonRatio int);
INSERT INTO z_1001 VALUES (1, 'Spawner', 'Spawner', 1, 1001, 0, -1, -1, -1, 1, 0, 0, '', 0, 0, 0, 2, 0, -1, -1, -1, -1, -1, -1, -1);

-- The dungeon room: spawner 1 the player's start, spawner 2 the ogre (MobTID 20001, team 2), once.
CREATE TABLE z_2001 (
  int_SpawnerTID int, text_MotherSpawnerPrefabName text, text_SpawnerPrefabName text, int_TeamID int, int_ZoneTID int,
  int_TargetTID int, int_RandSPTID int, int_GroupType int, int_ZoneDirectionType int, int_ZoneSpawnCount int,
  int_RespawnType int, int_RespawnDelay int, text_AddComponent text, float_Transform_X float, float_Transform_Y float,
  float_Transform_Z float, int_Direction int, int_TargetAppearCondition int, short_Disappear_Chk int, short_ParentType int,
  int_ParentTID int, int_SummonType int, float_SummonType_X float, float_SummonType_Z float, int_SummonRatio int);
INSERT INTO z_2001 VALUES
  (1, 'Spawner', 'Spawner', 1, 2001, 0, -1, -1, -1, 1, 0, 0, '', 0, 0, 0, 2, 0, -1, -1, -1, -1, -1, -1, -1),
  (2, 'Spawner', 'Spawner', 2, 2001, 20001, -1, 1, -1, 1, 0, 0, '', 6, 0, 0, 1, 0, -1, -1, -1, -1, -1, -1, -1);

-- The first play's room (zone 2 of stage 1, which the stage tutorial starts instead of the stage's own
-- first zone): the same room and ogre.
CREATE TABLE z_2 AS SELECT * FROM z_2001;
UPDATE z_2 SET int_ZoneTID = 2;

-- Stage 2's rooms: in 2101 the named ogre (spawner 2) and the portal at x 10 (spawner 3); in 2102 an ogre.
CREATE TABLE z_2101 AS SELECT * FROM z_2001;
UPDATE z_2101 SET int_ZoneTID = 2101;
UPDATE z_2101 SET int_TargetTID = 20002 WHERE int_SpawnerTID = 2;
INSERT INTO z_2101 VALUES (3, 'Spawner', 'Spawner', 2, 2101, 50001, -1, -1, -1, 1, 0, 0, '', 10, 0, 0, 1, 0, -1, -1, -1, -1, -1, -1, -1);
CREATE TABLE z_2102 AS SELECT * FROM z_2001;
UPDATE z_2102 SET int_ZoneTID = 2102;

-- Tables no job reads: empty.
CREATE TABLE Boss_Encounter (
  int_ZoneTID int DEFAULT 0, text_BossImageAtlasPath text DEFAULT '', text_BossImageNamePath text DEFAULT '',
  text_BossNameAtlasPath text DEFAULT '', text_BossNamePath text DEFAULT '');

CREATE TABLE MapEvent_Base (
  int_MapEventTID int DEFAULT -1, int_MissionGroupTID int DEFAULT -1, int_TrapGroupTID int DEFAULT -1);

CREATE TABLE MapEvent_Mission (
  int_MissionTID int DEFAULT -1, int_MissionGroupTID int DEFAULT -1, short_MapEnvetType int DEFAULT -1,
  text_MissionTitle text DEFAULT '', int_LimitTime int DEFAULT -1, int_MissionValue_01 int DEFAULT -1,
  int_MissionValue_02 int DEFAULT -1, int_MissionValue_03 int DEFAULT -1, int_MissionValue_04 int DEFAULT -1,
  int_MapEventRewardGroupTID int DEFAULT -1);

CREATE TABLE MapEvent_Reward (
  int_MapEventRewardGroupTID int DEFAULT -1, int_RewardType_01 int DEFAULT -1, int_RewardTID_01 int DEFAULT -1,
  short_RewardCount_01 int DEFAULT -1, int_RewardType_02 int DEFAULT -1, int_RewardTID_02 int DEFAULT -1,
  short_RewardCount_02 int DEFAULT -1, int_RewardType_03 int DEFAULT -1, int_RewardTID_03 int DEFAULT -1,
  short_RewardCount_03 int DEFAULT -1, int_RewardType_04 int DEFAULT -1, int_RewardTID_04 int DEFAULT -1,
  short_RewardCount_04 int DEFAULT -1, int_RewardType_05 int DEFAULT -1, int_RewardTID_05 int DEFAULT -1,
  short_RewardCount_05 int DEFAULT -1);
