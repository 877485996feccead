-- Template rows: items and upgrades, the store and its gacha, rewards, achievements, attendance.
-- Each table is read by its template manager's LoadTemplateFullLoad from Export/<table>.db, which the start's
-- TemplateConvertTool scene builds from these files (start/Converter.cs); columns an INSERT leaves out keep
-- their DEFAULT (-1 where the code reads -1 as "none").

-- 10101-10117: job 1's starting parts and weapon (Character_EquipBase); 10213 a better weapon (the gacha's
-- prize); 20001 the HP potion (status 1); 30001 the upgrade stone; 30002 the ogre's drop; 40001 the
-- weapon box the gacha sells (reward group 1); 90001-90003 gold, gems and hearts as store goods.
-- Item types: 1 weapon, 2 armor, 4 consumable, 5 material, 10 box, 99 money. EquipSlotID is the part slot.
-- A weapon links up to two skills (LinkSkillLearnGroupTID: the Character_SkillLearn row), which its wearer uses:
-- the iron greatsword Whirlwind, the steel one Whirlwind and Ground Smash. UpgradeExp is what an item gives as
-- an upgrade's material: a steel greatsword lifts an iron one past 100 to level 1 (Item_NeedUpgradeExp).
CREATE TABLE Item_Base (
  int_ItemTID int DEFAULT 0, text_ItemName text DEFAULT '', text_Description text DEFAULT '',
  int_ItemNameType int DEFAULT 0, int_ItemBaseLevel int DEFAULT 0, int_ItemLevel int DEFAULT 0,
  int_ItemGrade int DEFAULT 0, text_ItemGradeName text DEFAULT '', int_UserTrade int DEFAULT 0,
  int_SellingType int DEFAULT 0, int_SellingAble int DEFAULT 0, int_BuyingPrice int DEFAULT 0,
  int_SellingPrice int DEFAULT 0, int_CashSellingAble int DEFAULT 0, int_BuyingCashPrice int DEFAULT 0,
  int_SellingCashPrice int DEFAULT 0, text_IconAtlasesBaseName text DEFAULT '',
  text_IconAtlasesName text DEFAULT '', int_ItemType int DEFAULT 0, text_ItemTypeName text DEFAULT '',
  int_ItemSubType int DEFAULT 0, text_ItemSubTypeName text DEFAULT '', int_UseClassID int DEFAULT 0,
  text_UseClassName text DEFAULT '', int_UseJobID int DEFAULT 0, text_UseJobName text DEFAULT '',
  int_EquipSlotID int DEFAULT 0, text_EquipSlotName text DEFAULT '', int_PeriodType int DEFAULT 0,
  text_PeriodDate text DEFAULT '', int_PeriodTime int DEFAULT 0, int_MaxStack int DEFAULT 0,
  text_ItemMeshName text DEFAULT '', int_FaceItemTID int DEFAULT 0, text_ItemMaterialName text DEFAULT '',
  int_AtkJudgment int DEFAULT 0, int_Durability int DEFAULT 0, int_Str int DEFAULT 0, int_Dex int DEFAULT 0,
  int_Con int DEFAULT 0, int_Wis int DEFAULT 0, int_Int int DEFAULT 0, int_PhyAtk int DEFAULT 0,
  int_PhyDef int DEFAULT 0, int_PhyCri int DEFAULT 0, int_PhyHit int DEFAULT 0, int_Eva int DEFAULT 0,
  int_MaxHP int DEFAULT 0, int_MaxMP int DEFAULT 0, int_HpRec int DEFAULT 0, int_MpRec int DEFAULT 0,
  int_FireAtk int DEFAULT 0, int_WaterAtk int DEFAULT 0, int_LightAtk int DEFAULT 0,
  int_NatureAtk int DEFAULT 0, int_DarkAtk int DEFAULT 0, int_FireRes int DEFAULT 0,
  int_WaterRes int DEFAULT 0, int_LightRes int DEFAULT 0, int_NatureRes int DEFAULT 0,
  int_DarkRes int DEFAULT 0, int_MagAtk int DEFAULT 0, int_MagDef int DEFAULT 0, int_MagCri int DEFAULT 0,
  int_MagHit int DEFAULT 0, float_MoveSpd float DEFAULT 0, float_AtkSpd float DEFAULT 0,
  float_AtkDistance float DEFAULT 0, float_AtkRange float DEFAULT 0, float_CastSpd float DEFAULT 0,
  int_BackAtkAddCri int DEFAULT 0, float_CriRate float DEFAULT 0, float_CounterAddDmgRate float DEFAULT 0,
  int_NeedItemTID int DEFAULT 0, int_UseCoolDown int DEFAULT 0, int_StatusTID int DEFAULT 0,
  int_SkillTID int DEFAULT -1, int_RandomOptionTID int DEFAULT 0, int_FixOption int DEFAULT 0,
  int_RandomOptionCount int DEFAULT 0, text_DataPath text DEFAULT '', text_AssetBundleName text DEFAULT '',
  int_CostumeTId int DEFAULT 0, int_Weight int DEFAULT 0, int_MaxUpgradeLv int DEFAULT 0,
  int_MaxAwakeningLv int DEFAULT 0, int_UpgradeExp int DEFAULT 0, int_UpgradeType int DEFAULT 0,
  int_LinkSkillLearnGroupTID01 int DEFAULT 0, int_LinkSkillLearnGroupTID02 int DEFAULT 0,
  int_RewardGroupTID int DEFAULT 0);
INSERT INTO Item_Base (int_ItemTID, text_ItemName, text_Description, int_ItemLevel, int_ItemGrade, text_ItemGradeName, int_SellingAble,
  int_BuyingPrice, int_SellingPrice, text_IconAtlasesBaseName, text_IconAtlasesName, int_ItemType, int_ItemSubType, int_UseClassID,
  int_UseJobID, int_EquipSlotID, int_MaxStack, text_ItemMeshName, int_PhyAtk, int_PhyDef, int_MaxHP, int_StatusTID, int_UseCoolDown,
  text_DataPath, text_AssetBundleName, int_MaxUpgradeLv, int_MaxAwakeningLv, int_UpgradeExp, int_UpgradeType, int_RewardGroupTID, text_ItemTypeName, text_ItemSubTypeName,
  int_LinkSkillLearnGroupTID01, int_LinkSkillLearnGroupTID02) VALUES
  (10101, 'Leather Cap', 'A plain leather cap.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10101', 2, 1, 1, 1, 1, 1, 'Hair01', 0, 2, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Hair', -1, -1),
  (10102, 'Leather Pauldron', 'A plain leather pauldron.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10102', 2, 2, 1, 1, 2, 1, 'Shoulder01', 0, 2, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Shoulder', -1, -1),
  (10103, 'Leather Vest', 'A plain leather vest.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10103', 2, 3, 1, 1, 3, 1, 'Chest01', 0, 4, 20, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Chest', -1, -1),
  (10104, 'Leather Gloves', 'Plain leather gloves.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10104', 2, 4, 1, 1, 4, 1, 'Arms01', 0, 2, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Arms', -1, -1),
  (10106, 'Leather Pants', 'Plain leather pants.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10106', 2, 6, 1, 1, 6, 1, 'Legs01', 0, 3, 10, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Legs', -1, -1),
  (10107, 'Leather Boots', 'Plain leather boots.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_10107', 2, 7, 1, 1, 7, 1, 'Foot01', 0, 2, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 10, 2, -1, 'Armor', 'Foot', -1, -1),
  (10113, 'Iron Greatsword', 'A heavy two-handed sword.', 1, 1, 'Normal', 1, 200, 20, 'ItemAtlas', 'item_10113', 1, 1, 1, 1, 13, 1, 'Weapon01', 15, 0, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 20, 1, -1, 'Weapon', 'Greatsword', 1011, -1),
  (10117, 'Face', 'The face.', 1, 1, 'Normal', 0, 0, 0, 'ItemAtlas', 'item_10117', 2, 8, 1, 1, 17, 1, 'Face01', 0, 0, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 0, 0, 0, 2, -1, 'Armor', 'Face', -1, -1),
  (10213, 'Steel Greatsword', 'A keen two-handed sword.', 1, 2, 'Advanced', 1, 500, 50, 'ItemAtlas', 'item_10213', 1, 1, 1, 1, 13, 1, 'Weapon02', 25, 0, 0, -1, 0, 'Item/Berserker', 'Item_Berserker', 10, 2, 120, 1, -1, 'Weapon', 'Greatsword', 1011, 1021),
  (20001, 'HP Potion', 'Restores 100 HP.', 1, 1, 'Normal', 1, 50, 5, 'ItemAtlas', 'item_20001', 4, 4, 0, 0, 0, 99, '', 0, 0, 0, 1, 5, '', '', 0, 0, 0, 0, -1, 'Consumable', 'HP Potion', -1, -1),
  (30001, 'Upgrade Stone', 'Feeds an item''s upgrade.', 1, 1, 'Normal', 1, 100, 10, 'ItemAtlas', 'item_30001', 5, 1, 0, 0, 0, 99, '', 0, 0, 0, -1, 0, '', '', 0, 0, 50, 0, -1, 'Material', 'Stone', -1, -1),
  (30002, 'Ogre Fang', 'A fang a ogre dropped.', 1, 1, 'Normal', 1, 20, 2, 'ItemAtlas', 'item_30002', 5, 2, 0, 0, 0, 99, 'DropItem', 0, 0, 0, -1, 0, '', '', 0, 0, 20, 0, -1, 'Material', 'Drop', -1, -1),
  (40001, 'Weapon Box', 'Holds a weapon.', 1, 1, 'Normal', 0, 0, 0, 'ItemAtlas', 'item_40001', 10, 1, 0, 0, 0, 1, '', 0, 0, 0, -1, 0, '', '', 0, 0, 0, 0, 1, 'Box', 'Weapon Box', -1, -1),
  (90001, 'Gold', 'Gold.', 1, 1, 'Normal', 0, 0, 0, 'ItemAtlas', 'gold', 99, 1, 0, 0, 0, 1, 'DropGold', 0, 0, 0, -1, 0, '', '', 0, 0, 0, 0, -1, 'Money', 'Gold', -1, -1),
  (90002, 'Gem', 'Gems.', 1, 1, 'Normal', 0, 0, 0, 'ItemAtlas', 'gem', 99, 2, 0, 0, 0, 1, '', 0, 0, 0, -1, 0, '', '', 0, 0, 0, 0, -1, 'Money', 'Gem', -1, -1),
  (90003, 'Heart', 'Hearts.', 1, 1, 'Normal', 0, 0, 0, 'ItemAtlas', 'heart', 99, 3, 0, 0, 0, 1, '', 0, 0, 0, -1, 0, '', '', 0, 0, 0, 0, -1, 'Money', 'Heart', -1, -1);

-- Gold for one upgrade step, by upgrade level (0-10), for item grades 1-6.
CREATE TABLE Item_UpgradeCost (
  int_UpgradeLevelTID int DEFAULT 0, int_ItemGrade1Cost int DEFAULT 0, int_ItemGrade2Cost int DEFAULT 0,
  int_ItemGrade3Cost int DEFAULT 0, int_ItemGrade4Cost int DEFAULT 0, int_ItemGrade5Cost int DEFAULT 0,
  int_ItemGrade6Cost int DEFAULT 0);
INSERT INTO Item_UpgradeCost (int_UpgradeLevelTID, int_ItemGrade1Cost, int_ItemGrade2Cost, int_ItemGrade3Cost, int_ItemGrade4Cost,
  int_ItemGrade5Cost, int_ItemGrade6Cost) VALUES
  (0, 100, 200, 300, 400, 500, 600), (1, 110, 220, 330, 440, 550, 660), (2, 120, 240, 360, 480, 600, 720),
  (3, 130, 260, 390, 520, 650, 780), (4, 140, 280, 420, 560, 700, 840), (5, 150, 300, 450, 600, 750, 900),
  (6, 160, 320, 480, 640, 800, 960), (7, 170, 340, 510, 680, 850, 1020), (8, 180, 360, 540, 720, 900, 1080),
  (9, 190, 380, 570, 760, 950, 1140), (10, 200, 400, 600, 800, 1000, 1200);

-- Upgrade experience an item needs to reach each level (row level + 1 is read for the current level).
CREATE TABLE Item_NeedUpgradeExp (
  int_UgradeLevelTID int DEFAULT 0, int_Grade1 int DEFAULT 0, int_Grade2 int DEFAULT 0,
  int_Grade3 int DEFAULT 0, int_Grade4 int DEFAULT 0, int_Grade5 int DEFAULT 0, int_Grade6 int DEFAULT 0);
INSERT INTO Item_NeedUpgradeExp (int_UgradeLevelTID, int_Grade1, int_Grade2, int_Grade3, int_Grade4, int_Grade5, int_Grade6) VALUES
  (1, 100, 150, 200, 250, 300, 350), (2, 200, 300, 400, 500, 600, 700), (3, 300, 450, 600, 750, 900, 1050),
  (4, 400, 600, 800, 1000, 1200, 1400), (5, 500, 750, 1000, 1250, 1500, 1750), (6, 600, 900, 1200, 1500, 1800, 2100),
  (7, 700, 1050, 1400, 1750, 2100, 2450), (8, 800, 1200, 1600, 2000, 2400, 2800), (9, 900, 1350, 1800, 2250, 2700, 3150),
  (10, 1000, 1500, 2000, 2500, 3000, 3500), (11, 1100, 1650, 2200, 2750, 3300, 3850);

-- The stat multiplier at each upgrade level, for upgrade types 1-5 (Item_Base.int_UpgradeType).
CREATE TABLE Item_UpgradeTypeEffect (
  int_UpgradeLevelTID int DEFAULT 0, float_UpgradeType1 float DEFAULT 0, float_UpgradeType2 float DEFAULT 0,
  float_UpgradeType3 float DEFAULT 0, float_UpgradeType4 float DEFAULT 0, float_UpgradeType5 float DEFAULT 0);
INSERT INTO Item_UpgradeTypeEffect (int_UpgradeLevelTID, float_UpgradeType1, float_UpgradeType2, float_UpgradeType3, float_UpgradeType4, float_UpgradeType5) VALUES
  (0, 1, 1, 1, 1, 1), (1, 1.1, 1.05, 1.05, 1.05, 1.05), (2, 1.2, 1.1, 1.1, 1.1, 1.1), (3, 1.3, 1.15, 1.15, 1.15, 1.15),
  (4, 1.4, 1.2, 1.2, 1.2, 1.2), (5, 1.5, 1.25, 1.25, 1.25, 1.25), (6, 1.6, 1.3, 1.3, 1.3, 1.3), (7, 1.7, 1.35, 1.35, 1.35, 1.35),
  (8, 1.8, 1.4, 1.4, 1.4, 1.4), (9, 1.9, 1.45, 1.45, 1.45, 1.45), (10, 2, 1.5, 1.5, 1.5, 1.5);

-- The store (StoreTID 1001): slot 1 HP potions, 7 gems (cash, Store_AosCash), 8 gold, 9 hearts, 101 the weapon box
-- (gacha; slots from 101 up are gacha types).
CREATE TABLE Store_Slot (
  int_StoreTID int DEFAULT 0, int_SlotTID int DEFAULT 0, text_SlotName text DEFAULT '',
  text_SlotIconAtlasesBaseName text DEFAULT '', text_SlotIconAtlasesName text DEFAULT '',
  text_Description text DEFAULT '');
INSERT INTO Store_Slot (int_StoreTID, int_SlotTID, text_SlotName, text_SlotIconAtlasesBaseName, text_SlotIconAtlasesName, text_Description) VALUES
  (1001, 1, 'HP Potion', 'StoreAtlas', 'slot_hppotion', 'Potions that restore HP.'),
  (1001, 7, 'Gem', 'StoreAtlas', 'slot_gem', 'Gems, bought with money.'),
  (1001, 8, 'Gold', 'StoreAtlas', 'slot_gold', 'Gold, bought with gems.'),
  (1001, 9, 'Heart', 'StoreAtlas', 'slot_heart', 'Hearts, bought with gems.'),
  (1001, 101, 'Weapon Box', 'StoreAtlas', 'slot_weaponbox', 'A box that holds a weapon.');

-- The goods of each slot: potions for gold, gold and hearts for gems, the weapon box (gacha) in the four grades
-- (int_ItemType 1-4) of the gacha's four box slots: one for gems, one for gold, ten and eleven for gems.
-- Prices of -1 are not asked; 'none' dates and times always sell, on every weekday (1).
CREATE TABLE Store_Base (
  int_StoreBaseTID int DEFAULT -1, int_StoreTID int DEFAULT -1, int_StoreTapID int DEFAULT -1,
  text_StoreTapName text DEFAULT 'none', int_SlotTID int DEFAULT -1, text_SlotName text DEFAULT 'none',
  text_SlotDescription text DEFAULT 'none', int_ItemTId int DEFAULT -1, int_RewardGroupTID int DEFAULT -1,
  text_Description text DEFAULT 'none', int_UseClassId int DEFAULT -1, int_UseJopId int DEFAULT -1,
  int_ItemType int DEFAULT -1, int_ShowReachStageLv int DEFAULT -1, int_ShowAccountLv int DEFAULT -1,
  int_SellStack int DEFAULT -1, int_PriceGold int DEFAULT -1, int_PriceGem int DEFAULT -1,
  int_RealMoney int DEFAULT -1, int_FriendPoint int DEFAULT -1, text_StartSellingDay text DEFAULT 'none',
  text_EndSellingDay text DEFAULT 'none', text_StartSellingTime text DEFAULT 'none',
  text_EndSellingTime text DEFAULT 'none', int_SalePriceGold int DEFAULT -1, int_SalePriceGem int DEFAULT -1,
  text_SaleStartSellingDay text DEFAULT 'none', text_SaleEndSellingDay text DEFAULT 'none',
  text_SaleStartSellingTime text DEFAULT 'none', text_SaleEndSellingTime text DEFAULT 'none',
  int_SundaySell int DEFAULT -1, int_MondaySell int DEFAULT -1, int_TuesdaySell int DEFAULT -1,
  int_WednesdaySell int DEFAULT -1, int_ThursdaySell int DEFAULT -1, int_FridaySell int DEFAULT -1,
  int_SaturdaySell int DEFAULT -1, text_PatchDay text DEFAULT 'none',
  text_IconAtlasesBaseName text DEFAULT 'none', text_IconAtlasesName text DEFAULT 'none',
  text_GotyaAD01 text DEFAULT 'none', text_GotyaAD02 text DEFAULT 'none', text_GotyaAD03 text DEFAULT 'none',
  text_GotyaAD04 text DEFAULT 'none', text_GotyaAD05 text DEFAULT 'none', text_ImgURL text DEFAULT 'none');
INSERT INTO Store_Base (int_StoreBaseTID, int_StoreTID, int_StoreTapID, text_StoreTapName, int_SlotTID, text_SlotName, text_SlotDescription,
  int_ItemTId, int_RewardGroupTID, text_Description, int_UseClassId, int_UseJopId, int_ItemType, int_ShowReachStageLv, int_ShowAccountLv,
  int_SellStack, int_PriceGold, int_PriceGem, int_RealMoney, int_FriendPoint, int_SundaySell, int_MondaySell, int_TuesdaySell,
  int_WednesdaySell, int_ThursdaySell, int_FridaySell, int_SaturdaySell, text_IconAtlasesBaseName, text_IconAtlasesName) VALUES
  (101, 1001, 1, 'Item', 1, 'HP Potion', 'Restores HP.', 20001, -1, '1 HP potion.', 0, 0, 4, 0, 0, 1, 50, -1, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_20001'),
  (102, 1001, 1, 'Item', 1, 'HP Potion', 'Restores HP.', 20001, -1, '10 HP potions.', 0, 0, 4, 0, 0, 10, 450, -1, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_20001'),
  (801, 1001, 1, 'Item', 8, 'Gold', 'Gold.', 90001, -1, '1000 gold.', 0, 0, 99, 0, 0, 1000, -1, 10, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'gold'),
  (802, 1001, 1, 'Item', 8, 'Gold', 'Gold.', 90001, -1, '5000 gold.', 0, 0, 99, 0, 0, 5000, -1, 45, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'gold'),
  (901, 1001, 1, 'Item', 9, 'Heart', 'Hearts.', 90003, -1, '5 hearts.', 0, 0, 99, 0, 0, 5, -1, 5, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'heart'),
  (1011, 1001, 2, 'Gacha', 101, 'Weapon Box', 'A box that holds a weapon.', 40001, 1, 'One weapon box.', 0, 0, 10, 0, 0, 1, -1, 30, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_40001'),
  (1012, 1001, 2, 'Gacha', 101, 'Weapon Box', 'A box that holds a weapon.', 40001, 1, 'One weapon box, for gold.', 0, 0, 2, 0, 0, 1, 3000, -1, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_40001'),
  (1013, 1001, 2, 'Gacha', 101, 'Weapon Box', 'A box that holds a weapon.', 40001, 1, 'Ten weapon boxes.', 0, 0, 3, 0, 0, 10, -1, 270, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_40001'),
  (1014, 1001, 2, 'Gacha', 101, 'Weapon Box', 'A box that holds a weapon.', 40001, 1, 'Eleven weapon boxes.', 0, 0, 4, 0, 0, 11, -1, 300, -1, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'item_40001');

-- The gem slot's goods, paid with money through in-app billing (product ids in text_CheckID).
CREATE TABLE Store_AosCash (
  int_StoreBaseTID int DEFAULT -1, int_StoreTID int DEFAULT -1, int_StoreTapID int DEFAULT -1,
  text_StoreTapName text DEFAULT 'none', int_SlotTID int DEFAULT -1, text_SlotName text DEFAULT 'none',
  int_ItemTId int DEFAULT -1, int_RewardGroupTID int DEFAULT -1, text_Description text DEFAULT 'none',
  int_UseClassId int DEFAULT -1, int_UseJopId int DEFAULT -1, int_ItemType int DEFAULT -1,
  int_ShowReachStageLv int DEFAULT -1, int_ShowAccountLv int DEFAULT -1, int_SellStack int DEFAULT -1,
  int_PriceGold int DEFAULT -1, int_PriceGem int DEFAULT -1, int_RealMoney int DEFAULT -1,
  int_IOSRealMoney int DEFAULT -1, int_FriendPoint int DEFAULT -1, text_StartSellingDay text DEFAULT 'none',
  text_EndSellingDay text DEFAULT 'none', text_StartSellingTime text DEFAULT 'none',
  text_EndSellingTime text DEFAULT 'none', int_SalePriceGold int DEFAULT -1, int_SalePriceGem int DEFAULT -1,
  text_SaleStartSellingDay text DEFAULT 'none', text_SaleEndSellingDay text DEFAULT 'none',
  text_SaleStartSellingTime text DEFAULT 'none', text_SaleEndSellingTime text DEFAULT 'none',
  int_SundaySell int DEFAULT -1, int_MondaySell int DEFAULT -1, int_TuesdaySell int DEFAULT -1,
  int_WednesdaySell int DEFAULT -1, int_ThursdaySell int DEFAULT -1, int_FridaySell int DEFAULT -1,
  int_SaturdaySell int DEFAULT -1, text_PatchDay text DEFAULT 'none',
  text_IconAtlasesBaseName text DEFAULT 'none', text_IconAtlasesName text DEFAULT 'none',
  text_GotyaAD01 text DEFAULT 'none', text_GotyaAD02 text DEFAULT 'none', text_GotyaAD03 text DEFAULT 'none',
  text_GotyaAD04 text DEFAULT 'none', text_GotyaAD05 text DEFAULT 'none', text_CheckID text DEFAULT 'none');
INSERT INTO Store_AosCash (int_StoreBaseTID, int_StoreTID, int_StoreTapID, text_StoreTapName, int_SlotTID, text_SlotName, int_ItemTId,
  int_RewardGroupTID, text_Description, int_UseClassId, int_UseJopId, int_ItemType, int_ShowReachStageLv, int_ShowAccountLv, int_SellStack,
  int_PriceGold, int_PriceGem, int_RealMoney, int_IOSRealMoney, int_FriendPoint, int_SundaySell, int_MondaySell, int_TuesdaySell,
  int_WednesdaySell, int_ThursdaySell, int_FridaySell, int_SaturdaySell, text_IconAtlasesBaseName, text_IconAtlasesName, text_CheckID) VALUES
  (701, 1001, 1, 'Item', 7, 'Gem', 90002, -1, '10 gems.', 0, 0, 99, 0, 0, 10, -1, -1, 1000, 1000, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'gem', 'gem_10'),
  (702, 1001, 1, 'Item', 7, 'Gem', 90002, -1, '60 gems.', 0, 0, 99, 0, 0, 60, -1, -1, 5000, 5000, -1, 1, 1, 1, 1, 1, 1, 1, 'ItemAtlas', 'gem', 'gem_60');

-- Reward groups: 1 the weapon box's prize, 2 the ogre's drop (Mob_base.int_DropTID).
CREATE TABLE Reward_Base (
  int_RewardGroupTID int DEFAULT -1, text_RewardGroupName text DEFAULT '', int_RewardLink int DEFAULT -1,
  int_DefaultRewardTID int DEFAULT -1, int_Reward01 int DEFAULT -1, int_RewardProbability01 int DEFAULT -1,
  int_Reward02 int DEFAULT -1, int_RewardProbability02 int DEFAULT -1, int_Reward03 int DEFAULT -1,
  int_RewardProbability03 int DEFAULT -1, int_Reward04 int DEFAULT -1, int_RewardProbability04 int DEFAULT -1,
  int_Reward05 int DEFAULT -1, int_RewardProbability05 int DEFAULT -1, int_Reward06 int DEFAULT -1,
  int_RewardProbability06 int DEFAULT -1, int_Reward07 int DEFAULT -1, int_RewardProbability07 int DEFAULT -1,
  int_Reward08 int DEFAULT -1, int_RewardProbability08 int DEFAULT -1, int_Reward09 int DEFAULT -1,
  int_RewardProbability09 int DEFAULT -1, int_Reward10 int DEFAULT -1, int_RewardProbability10 int DEFAULT -1,
  int_Reward11 int DEFAULT -1, int_RewardProbability11 int DEFAULT -1, int_Reward12 int DEFAULT -1,
  int_RewardProbability12 int DEFAULT -1, int_Reward13 int DEFAULT -1, int_RewardProbability13 int DEFAULT -1,
  int_Reward14 int DEFAULT -1, int_RewardProbability14 int DEFAULT -1, int_Reward15 int DEFAULT -1,
  int_RewardProbability15 int DEFAULT -1, int_Reward16 int DEFAULT -1, int_RewardProbability16 int DEFAULT -1,
  int_Reward17 int DEFAULT -1, int_RewardProbability17 int DEFAULT -1, int_Reward18 int DEFAULT -1,
  int_RewardProbability18 int DEFAULT -1, int_Reward19 int DEFAULT -1, int_RewardProbability19 int DEFAULT -1,
  int_Reward20 int DEFAULT -1, int_RewardProbability20 int DEFAULT -1);
INSERT INTO Reward_Base (int_RewardGroupTID, text_RewardGroupName, int_RewardLink, int_DefaultRewardTID, int_Reward01, int_RewardProbability01) VALUES
  (1, 'Weapon Box', -1, 1, 1, 100),
  (2, 'Ogre Drop', -1, 2, 2, 100);

-- The items a reward gives: 1 the steel greatsword (grade 2), 2 the ogre fang or a potion.
CREATE TABLE Reward_Item (
  int_RewardTID int DEFAULT -1, text_RewardGroupName text DEFAULT '', int_NormalProbability int DEFAULT -1,
  int_EliteProbability int DEFAULT -1, int_RareProbability int DEFAULT -1,
  int_DefaultRewardItem int DEFAULT -1, int_ItemTID01 int DEFAULT -1,
  int_ItemRewardProbability01 int DEFAULT -1, int_ItemTID02 int DEFAULT -1,
  int_ItemRewardProbability02 int DEFAULT -1, int_ItemTID03 int DEFAULT -1,
  int_ItemRewardProbability03 int DEFAULT -1, int_ItemTID04 int DEFAULT -1,
  int_ItemRewardProbability04 int DEFAULT -1, int_ItemTID05 int DEFAULT -1,
  int_ItemRewardProbability05 int DEFAULT -1, int_ItemTID06 int DEFAULT -1,
  int_ItemRewardProbability06 int DEFAULT -1, int_ItemTID07 int DEFAULT -1,
  int_ItemRewardProbability07 int DEFAULT -1, int_ItemTID08 int DEFAULT -1,
  int_ItemRewardProbability08 int DEFAULT -1, int_ItemTID09 int DEFAULT -1,
  int_ItemRewardProbability09 int DEFAULT -1, int_ItemTID10 int DEFAULT -1,
  int_ItemRewardProbability10 int DEFAULT -1, int_ItemTID11 int DEFAULT -1,
  int_ItemRewardProbability11 int DEFAULT -1, int_ItemTID12 int DEFAULT -1,
  int_ItemRewardProbability12 int DEFAULT -1, int_ItemTID13 int DEFAULT -1,
  int_ItemRewardProbability13 int DEFAULT -1, int_ItemTID14 int DEFAULT -1,
  int_ItemRewardProbability14 int DEFAULT -1, int_ItemTID15 int DEFAULT -1,
  int_ItemRewardProbability15 int DEFAULT -1, int_ItemTID16 int DEFAULT -1,
  int_ItemRewardProbability16 int DEFAULT -1, int_ItemTID17 int DEFAULT -1,
  int_ItemRewardProbability17 int DEFAULT -1, int_ItemTID18 int DEFAULT -1,
  int_ItemRewardProbability18 int DEFAULT -1, int_ItemTID19 int DEFAULT -1,
  int_ItemRewardProbability19 int DEFAULT -1, int_ItemTID20 int DEFAULT -1,
  int_ItemRewardProbability20 int DEFAULT -1, int_ItemTID21 int DEFAULT -1,
  int_ItemRewardProbability21 int DEFAULT -1, int_ItemTID22 int DEFAULT -1,
  int_ItemRewardProbability22 int DEFAULT -1, int_ItemTID23 int DEFAULT -1,
  int_ItemRewardProbability23 int DEFAULT -1, int_ItemTID24 int DEFAULT -1,
  int_ItemRewardProbability24 int DEFAULT -1, int_ItemTID25 int DEFAULT -1,
  int_ItemRewardProbability25 int DEFAULT -1, int_ItemTID26 int DEFAULT -1,
  int_ItemRewardProbability26 int DEFAULT -1, int_ItemTID27 int DEFAULT -1,
  int_ItemRewardProbability27 int DEFAULT -1, int_ItemTID28 int DEFAULT -1,
  int_ItemRewardProbability28 int DEFAULT -1, int_ItemTID29 int DEFAULT -1,
  int_ItemRewardProbability29 int DEFAULT -1, int_ItemTID30 int DEFAULT -1,
  int_ItemRewardProbability30 int DEFAULT -1);
INSERT INTO Reward_Item (int_RewardTID, text_RewardGroupName, int_NormalProbability, int_EliteProbability, int_RareProbability,
  int_DefaultRewardItem, int_ItemTID01, int_ItemRewardProbability01, int_ItemTID02, int_ItemRewardProbability02) VALUES
  (1, 'Weapon Box', 0, 100, 0, 10213, 10213, 100, -1, -1),
  (2, 'Ogre Drop', 100, 0, 0, 30002, 30002, 70, 20001, 30);

-- The box-opening scene by (reward group, item grade); group -1 is the upgrade's scene at grades 1-3.
CREATE TABLE Animation_Gotya (
  int_GotyaAniTID int DEFAULT 0, int_RewardGroupTID int DEFAULT 0, int_ItemGrade int DEFAULT 0,
  text_AssetBundleName text DEFAULT '', text_MeshPath text DEFAULT '', text_MeshName text DEFAULT '',
  text_AnimationPath text DEFAULT '', text_AnimationClip_01 text DEFAULT '',
  text_AnimationClip_02 text DEFAULT '', int_EffectTID_01 int DEFAULT 0, int_EffectTID_02 int DEFAULT 0,
  int_SoundTID_01 int DEFAULT 0, int_SoundTID_02 int DEFAULT 0);
INSERT INTO Animation_Gotya (int_GotyaAniTID, int_RewardGroupTID, int_ItemGrade, text_AssetBundleName, text_MeshPath, text_MeshName,
  text_AnimationPath, text_AnimationClip_01, text_AnimationClip_02, int_EffectTID_01, int_EffectTID_02, int_SoundTID_01, int_SoundTID_02) VALUES
  (1, 1, 1, 'Gotya', 'Gotya', 'GotyaBox', 'Gotya', 'GotyaBox@open.fbx', 'GotyaBox@idle.fbx', -1, -1, 2010, -1),
  (2, 1, 2, 'Gotya', 'Gotya', 'GotyaBox', 'Gotya', 'GotyaBox@open.fbx', 'GotyaBox@idle.fbx', -1, -1, 2010, -1),
  (3, -1, 1, 'Gotya', 'Gotya', 'GotyaBox', 'Gotya', 'GotyaBox@open.fbx', 'GotyaBox@idle.fbx', -1, -1, 2008, -1),
  (4, -1, 2, 'Gotya', 'Gotya', 'GotyaBox', 'Gotya', 'GotyaBox@open.fbx', 'GotyaBox@idle.fbx', -1, -1, 2008, -1),
  (5, -1, 3, 'Gotya', 'Gotya', 'GotyaBox', 'Gotya', 'GotyaBox@open.fbx', 'GotyaBox@idle.fbx', -1, -1, 2008, -1);

-- One achievement on each tab of the achievement screen (UI types 1 daily/event, 2 adventure, 3 monster,
-- 4 item, 5 challenge, 6 social); quest types: 0 kill, 1 stage clear, 2 get item, 3 upgrade, 9 level, 14 send heart.
CREATE TABLE Quest_Base (
  int_QuestTID int DEFAULT -1, int_QuestUIType int DEFAULT -1, int_QuestKind int DEFAULT -1,
  int_NextQuestTID01 int DEFAULT -1, int_NextQuestTID02 int DEFAULT -1, int_NextQuestTID03 int DEFAULT -1,
  text_QuestTitle text DEFAULT '', int_QuestType int DEFAULT -1, int_ItemGrade int DEFAULT -1,
  int_MobKind int DEFAULT -1, int_QuestStageTID int DEFAULT -1, int_StageGroupTID int DEFAULT -1,
  int_TaskTID int DEFAULT -1, int_TaskCount int DEFAULT -1, int_RewardItemTID int DEFAULT -1,
  int_RewardItemTIDCount int DEFAULT -1, int_RewardEXPCount int DEFAULT -1,
  text_QuestIconAtlas text DEFAULT '', text_SubIconAtlas text DEFAULT '',
  text_SuccessIconAtlas text DEFAULT '', text_QuestGiveAtlas text DEFAULT '',
  text_QuestRewardAtlas text DEFAULT '', int_RequestTID int DEFAULT -1);
INSERT INTO Quest_Base (int_QuestTID, int_QuestUIType, int_QuestKind, int_NextQuestTID01, int_NextQuestTID02, int_NextQuestTID03,
  text_QuestTitle, int_QuestType, int_ItemGrade, int_MobKind, int_QuestStageTID, int_StageGroupTID, int_TaskTID, int_TaskCount,
  int_RewardItemTID, int_RewardItemTIDCount, int_RewardEXPCount, text_QuestIconAtlas, text_SubIconAtlas, text_SuccessIconAtlas,
  text_QuestGiveAtlas, text_QuestRewardAtlas, int_RequestTID) VALUES
  (1, 1, 1, -1, -1, -1, 'Defeat a ogre today', 0, -1, 1, -1, -1, 20001, 1, 90001, 100, 10, 'AchieveAtlas', 'quest_daily', 'quest_done', 'quest_give', 'quest_reward', -1),
  (2, 2, 0, -1, -1, -1, 'Clear the Forest Path', 1, -1, -1, 1, 1, 1, 1, 90001, 200, 20, 'AchieveAtlas', 'quest_stage', 'quest_done', 'quest_give', 'quest_reward', -1),
  (3, 3, 0, -1, -1, -1, 'Defeat 3 ogres', 0, -1, 1, -1, -1, 20001, 3, 30001, 1, 20, 'AchieveAtlas', 'quest_monster', 'quest_done', 'quest_give', 'quest_reward', -1),
  (4, 4, 0, -1, -1, -1, 'Collect a ogre fang', 2, -1, -1, -1, -1, 30002, 1, 20001, 1, 10, 'AchieveAtlas', 'quest_item', 'quest_done', 'quest_give', 'quest_reward', -1),
  (5, 5, 0, -1, -1, -1, 'Upgrade an item', 3, -1, -1, -1, -1, -1, 1, 90002, 5, 10, 'AchieveAtlas', 'quest_challenge', 'quest_done', 'quest_give', 'quest_reward', -1),
  (6, 6, 0, -1, -1, -1, 'Send a heart to a friend', 14, -1, -1, -1, -1, -1, 1, 90003, 1, 10, 'AchieveAtlas', 'quest_social', 'quest_done', 'quest_give', 'quest_reward', -1);

-- The attendance reward (row 1): the item and count for each of the seven days.
CREATE TABLE Char_AttendBase (
  int_RewardTID int DEFAULT -1, int_KeyTID_01 int DEFAULT -1, int_KeyTIDValue_01 int DEFAULT -1,
  int_KeyTID_02 int DEFAULT -1, int_KeyTIDValue_02 int DEFAULT -1, int_KeyTID_03 int DEFAULT -1,
  int_KeyTIDValue_03 int DEFAULT -1, int_KeyTID_04 int DEFAULT -1, int_KeyTIDValue_04 int DEFAULT -1,
  int_KeyTID_05 int DEFAULT -1, int_KeyTIDValue_05 int DEFAULT -1, int_KeyTID_06 int DEFAULT -1,
  int_KeyTIDValue_06 int DEFAULT -1, int_KeyTID_07 int DEFAULT -1, int_KeyTIDValue_07 int DEFAULT -1);
INSERT INTO Char_AttendBase (int_RewardTID, int_KeyTID_01, int_KeyTIDValue_01, int_KeyTID_02, int_KeyTIDValue_02, int_KeyTID_03,
  int_KeyTIDValue_03, int_KeyTID_04, int_KeyTIDValue_04, int_KeyTID_05, int_KeyTIDValue_05, int_KeyTID_06, int_KeyTIDValue_06,
  int_KeyTID_07, int_KeyTIDValue_07) VALUES
  (1, 90001, 500, 20001, 3, 30001, 2, 90002, 5, 90001, 1000, 20001, 5, 40001, 1);

-- Tables no job reads: empty.
CREATE TABLE Item_Costume (
  int_CostumeTId int DEFAULT 0, text_ItemMeshName text DEFAULT '', text_DataPath text DEFAULT '',
  text_AssetBundleName text DEFAULT '');

CREATE TABLE Option_Base (
  int_OptionTId int DEFAULT 0, text_OptionTIdName01 text DEFAULT '', text_OptionTIdName02 text DEFAULT '',
  text_OptionTIDDescription01 text DEFAULT '', int_StatusParamID01 int DEFAULT 0,
  int_StatusParamID02 int DEFAULT 0, int_StatusID01 int DEFAULT 0, int_StatusID02 int DEFAULT 0,
  text_OptionIconAtlasesBaseName text DEFAULT '', text_OptionIconAtlasesName text DEFAULT '');

CREATE TABLE Option_FixOption (
  int_itemTId int DEFAULT -1, int_FixOption01 int DEFAULT -1, int_RandomMinValue01 int DEFAULT -1,
  int_RandomMaxValue01 int DEFAULT -1, int_FixOption02 int DEFAULT -1, int_RandomMinValue02 int DEFAULT -1,
  int_RandomMaxValue02 int DEFAULT -1, int_FixOption03 int DEFAULT -1, int_RandomMinValue03 int DEFAULT -1,
  int_RandomMaxValue03 int DEFAULT -1, int_FixOption04 int DEFAULT -1, int_RandomMinValue04 int DEFAULT -1,
  int_RandomMaxValue04 int DEFAULT -1, int_FixOption05 int DEFAULT -1, int_RandomMinValue05 int DEFAULT -1,
  int_RandomMaxValue05 int DEFAULT -1, int_FixOption06 int DEFAULT -1, int_RandomMinValue06 int DEFAULT -1,
  int_RandomMaxValue06 int DEFAULT -1);

CREATE TABLE Option_OptionValue (
  int_OptionTId int DEFAULT 0, int_RandomBaseValue int DEFAULT 0, int_RandomMinPercent int DEFAULT 0,
  int_RandomMaxPercent int DEFAULT 0, int_RandomMaxPlus01 int DEFAULT 0, int_RandomMaxPlus02 int DEFAULT 0,
  int_RandomMaxPlus03 int DEFAULT 0, float_Lv5Value float DEFAULT 0, float_Lv10Value float DEFAULT 0,
  float_Lv15Value float DEFAULT 0, float_Lv20Value float DEFAULT 0, float_Lv25Value float DEFAULT 0,
  float_Lv30Value float DEFAULT 0, float_Lv35Value float DEFAULT 0, float_Lv40Value float DEFAULT 0,
  float_Lv45Value float DEFAULT 0, float_Lv50Value float DEFAULT 0, float_Lv55Value float DEFAULT 0,
  float_Lv60Value float DEFAULT 0, int_WeaponApply int DEFAULT 0, int_ArmorHelmetApply int DEFAULT 0,
  int_ArmorShoulderApply int DEFAULT 0, int_ArmorJacketApply int DEFAULT 0, int_ArmoGlovesApply int DEFAULT 0,
  int_ArmorBeltApply int DEFAULT 0, int_ArmorPantsApply int DEFAULT 0, int_ArmorShoesApply int DEFAULT 0,
  int_NecklaceApply int DEFAULT 0, int_RingApply int DEFAULT 0, int_DecorationApply int DEFAULT 0,
  int_TokenApply int DEFAULT 0);

CREATE TABLE Store_Cash (
  int_StoreTid int DEFAULT -1, int_StoreTapID int DEFAULT -1, text_StoreTapName text DEFAULT 'none',
  int_ItemTID int DEFAULT -1, int_UseClassID int DEFAULT -1, int_UseJopID int DEFAULT -1,
  int_ShowReachStageLv int DEFAULT -1, int_ShowAccountLv int DEFAULT -1, int_SellStack int DEFAULT -1,
  int_PriceRealMoney int DEFAULT -1, int_PriceGem int DEFAULT -1, text_StartSellingDay text DEFAULT 'none',
  text_EndSellingDay text DEFAULT 'none', text_StartSellingTime text DEFAULT 'none',
  text_EndSellingTime text DEFAULT 'none', int_SalePriceRealMoney int DEFAULT -1,
  int_SalePriceGem int DEFAULT -1, text_SaleStartSellingDay text DEFAULT 'none',
  text_SaleEndSellingDay text DEFAULT 'none', text_SaleStartSellingTime text DEFAULT 'none',
  text_SaleEndSellingTime text DEFAULT 'none', int_SundaySell int DEFAULT -1, int_MondaySell int DEFAULT -1,
  int_TuesdaySell int DEFAULT -1, int_WednesdaySell int DEFAULT -1, int_ThursdaySell int DEFAULT -1,
  int_FridaySell int DEFAULT -1, int_SaturdaySell int DEFAULT -1, text_PatchDay text DEFAULT 'none');

CREATE TABLE Store_IosCash (
  int_StoreBaseTID int DEFAULT -1, int_StoreTID int DEFAULT -1, int_StoreTapID int DEFAULT -1,
  text_StoreTapName text DEFAULT 'none', int_SlotTID int DEFAULT -1, text_SlotName text DEFAULT 'none',
  int_ItemTId int DEFAULT -1, int_RewardGroupTID int DEFAULT -1, text_Description text DEFAULT 'none',
  int_UseClassId int DEFAULT -1, int_UseJopId int DEFAULT -1, int_ItemType int DEFAULT -1,
  int_ShowReachStageLv int DEFAULT -1, int_ShowAccountLv int DEFAULT -1, int_SellStack int DEFAULT -1,
  int_PriceGold int DEFAULT -1, int_PriceGem int DEFAULT -1, int_RealMoney int DEFAULT -1,
  int_IOSRealMoney int DEFAULT -1, int_FriendPoint int DEFAULT -1, text_StartSellingDay text DEFAULT 'none',
  text_EndSellingDay text DEFAULT 'none', text_StartSellingTime text DEFAULT 'none',
  text_EndSellingTime text DEFAULT 'none', int_SalePriceGold int DEFAULT -1, int_SalePriceGem int DEFAULT -1,
  text_SaleStartSellingDay text DEFAULT 'none', text_SaleEndSellingDay text DEFAULT 'none',
  text_SaleStartSellingTime text DEFAULT 'none', text_SaleEndSellingTime text DEFAULT 'none',
  int_SundaySell int DEFAULT -1, int_MondaySell int DEFAULT -1, int_TuesdaySell int DEFAULT -1,
  int_WednesdaySell int DEFAULT -1, int_ThursdaySell int DEFAULT -1, int_FridaySell int DEFAULT -1,
  int_SaturdaySell int DEFAULT -1, text_PatchDay text DEFAULT 'none',
  text_IconAtlasesBaseName text DEFAULT 'none', text_IconAtlasesName text DEFAULT 'none',
  text_GotyaAD01 text DEFAULT 'none', text_GotyaAD02 text DEFAULT 'none', text_GotyaAD03 text DEFAULT 'none',
  text_GotyaAD04 text DEFAULT 'none', text_GotyaAD05 text DEFAULT 'none', text_CheckID text DEFAULT 'none',
  int_AppleID int DEFAULT -1);

CREATE TABLE Store_Function (
  int_StoreButtonTID int DEFAULT -1, text_ButtonName text DEFAULT '', int_StoreButtonType int DEFAULT -1,
  int_MobTID int DEFAULT -1, int_StageTID int DEFAULT -1, int_StoreTID int DEFAULT -1,
  int_CashTID int DEFAULT -1, int_OpenSoundTID int DEFAULT -1);

CREATE TABLE Quest_Event (
  int_QuestTID int DEFAULT 0, text_QuestGiveStartDay text DEFAULT '', text_QuestGiveEndDay text DEFAULT '',
  text_StartQuestString text DEFAULT '', text_EndQuestString text DEFAULT '');
