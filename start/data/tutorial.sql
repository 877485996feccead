-- Template rows: the stage tutorial, a new player's first play (GameTutorialManager, from 10029, each step
-- naming the next; -1 ends it and the client tells the server, ReqTutorialEnd 10000). The tutorial tables
-- are read from the patched Design folder when the tutorial starts (Tutorial_Stage.gd, Tutorial_Talk.gd).
-- A step waits for its section (int_SectionType: 1 world map, 2 stage list, 3 party window, 5 the result,
-- 6 the lobby; the stage map reports the first three while it is open, the last it saw stays on in the
-- dungeon: the party window's, as the lobby's reset closes the map with it) and then for what it asks: int_ActionCommand 1 a talk
-- (count: its Tutorial_Talk row), 3 a tap on the marked button (int_SelectButtonType: 12 the lobby's
-- dungeon button, 1 the world, 2 the stage, 3 play alone), 4 with count 1 every monster beaten.
CREATE TABLE Tutorial_Stage (
  int_TemplateTID int DEFAULT -1, int_SectionType int DEFAULT -1, int_SelectButtonType int DEFAULT -1,
  int_OpenWindow int DEFAULT -1, int_UseActionDescription int DEFAULT -1, text_ActionDescription text DEFAULT 'none',
  int_ActionCommand int DEFAULT -1, int_ActionCommandCount int DEFAULT -1, int_NextTemplateTID int DEFAULT -1);
INSERT INTO Tutorial_Stage (int_TemplateTID, int_SectionType, int_SelectButtonType, int_UseActionDescription, text_ActionDescription,
  int_ActionCommand, int_ActionCommandCount, int_NextTemplateTID) VALUES
  (10029, 6, -1, -1, 'none', 1, 1, 10030),
  (10030, 6, 12, 1, 'Tap the dungeon button.', 3, -1, 10031),
  (10031, 1, 1, 1, 'Choose the forest.', 3, -1, 10032),
  (10032, 2, 2, 1, 'Choose the Forest Path.', 3, -1, 10033),
  (10033, 3, 3, 1, 'Play alone.', 3, -1, 10034),
  (10034, 3, -1, -1, 'none', 1, 3, 10035),
  (10035, 3, -1, 1, 'Beat the ogre.', 4, 1, 10036),
  (10036, 5, -1, -1, 'none', 1, 4, -1);

-- The guide's lines: each row a box, int_NextTemplateTID the next box of the same talk (-1: the talk ends).
-- float_TalkTime: seconds before the box shows.
CREATE TABLE Tutorial_Talk (
  int_TemplateTID int DEFAULT -1, text_TalkName text DEFAULT '', text_TalkerImageAtalsName text DEFAULT '',
  text_TalkerImageName text DEFAULT '', text_DialogString text DEFAULT '', float_TalkTime float DEFAULT 0,
  int_NextTemplateTID int DEFAULT -1);
INSERT INTO Tutorial_Talk (int_TemplateTID, text_TalkName, text_DialogString, float_TalkTime, int_NextTemplateTID) VALUES
  (1, 'Guide', 'Welcome to the town!', 0.5, 2),
  (2, 'Guide', 'An ogre troubles the forest. Let us go there.', 0.5, -1),
  (3, 'Guide', 'The ogre is near. Attack it until it falls.', 0.5, -1),
  (4, 'Guide', 'Well done! Your first play is over.', 0.5, -1);

-- The first play's skill: the stage tutorial puts skill key 16 on quick slot 1 and gives the character that key at
-- level 1 (QuickSlotMgr, SkillDataMgr: its Character_Skill row 1601000, key * 100000 + level * 1000), which the
-- skill window finds among job 1's weapon skills (listed after the other eight). Whirlwind's blow, without its buff.
CREATE TEMP TABLE first_skill AS SELECT * FROM Character_Skill WHERE int_SkillTID = 10000101;
UPDATE first_skill SET int_SequenceNum = 10000016, int_KeyTID = 16, int_SkillTID = 1601000, int_BuffTID = -1, short_BuffTarget = -1;
INSERT INTO Character_Skill SELECT * FROM first_skill;
DROP TABLE first_skill;
INSERT INTO Character_SkillLearn (int_SkillLearnTID, int_KeyTID, text_SkillName, int_JobID, int_SkillWeaponCondition, int_SkillLevel,
  int_LearnLevel, int_SkillTapTID, int_NeedGold, text_IconAtlasesBaseName, text_IconAtlasesName, int_PriorType, int_SkillIconPoz_X, int_SkillIconPoz_Y) VALUES
  (161, 16, 'Spin Slash', 1, 1, 1, 1, 1, 0, 'SkillAtlas', 'skill_101', 1, -1, -1);
