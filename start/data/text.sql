-- Template rows: the strings: messages, terms, chat words, credits.
-- Each table is read by its template manager's LoadTemplateFullLoad from Export/<table>.db, which the start's
-- TemplateConvertTool scene builds from these files (start/Converter.cs); columns an INSERT leaves out keep
-- their DEFAULT (-1 where the code reads -1 as "none").

-- The screens' strings by MessageTID; type -1: plain text, no notice (Message_Rule stays empty).
-- Patch and login (GateClient, GameClient, GUILogin, DataMgr)
CREATE TABLE Message (
  int_MessageTID int DEFAULT 0, int_MessageType int DEFAULT 0, text_String text DEFAULT '');
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (134008, -1, 'The connection will close: the server does not answer.'),
  (210001, -1, 'The connection to the server was lost. The game will close.'),
  (119020, -1, 'Reconnecting to the server...'),
  (199148, -1, 'Connecting to the server.'),
  (134009, -1, 'Play as a guest? Guest progress is kept on this phone only.'),
  (110162, -1, 'will be your nickname. Create it?'),
  (110014, -1, 'Nickname'),
  (110015, -1, 'Enter a nickname.'),
  (199126, -1, 'Enter a nickname first.'),
  (199127, -1, 'recommended you? Send the recommendation?'),
  (199128, -1, 'A nickname needs at least 2 letters.'),
  (199129, -1, 'A nickname cannot contain spaces.'),
  (199130, -1, 'A nickname cannot contain special characters.'),
  (198002, -1, 'The nickname of the friend who invited you'),
  (198003, -1, 'Enter a referral'),
  (198004, -1, 'Were you invited by a friend?'),
  (198005, -1, 'You both get a gift.'),
  (116010, -1, ' invites you to a party. Join?'),
  (9151, -1, 'No player has that nickname.'),
  (9152, -1, 'That nickname is already taken.'),
  (9154, -1, 'That nickname is too long or too short.'),
  (9155, -1, 'That nickname has characters that are not allowed.'),
  (9156, -1, 'That nickname is not allowed.');

-- Lobby, party and settings (GUILobbyBase, HUDMenuPopup, GUILobbySettingPopup, message box titles)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199120, -1, 'Party leader'),
  (199121, -1, 'Party member'),
  (128008, -1, 'You have a gift in your mailbox.'),
  (128009, -1, 'You have a new heart.'),
  (128010, -1, 'You have a new message.'),
  (103143, -1, 'Only {0} bag slots are left. Enter the dungeon anyway?'),
  (198129, -1, 'You received {0} x{1}.'),
  (198128, -1, '{0} x{1} went to your mailbox.'),
  (120005, -1, 'Leave the dungeon and go back to the menu?'),
  (199111, -1, 'Leave'),
  (199122, -1, 'Settings'),
  (132001, -1, 'Credits'),
  (133001, -1, 'Coupon'),
  (133002, -1, 'Enter a coupon number'),
  (133003, -1, 'to receive its gift.'),
  (133004, -1, 'Each coupon can be used once.'),
  (133005, -1, 'Coupon'),
  (133006, -1, ' went to your mailbox.'),
  (134003, -1, 'Log out'),
  (134004, -1, 'Log out now?'),
  (134005, -1, 'Quit'),
  (134006, -1, 'Quit the game?'),
  (134011, -1, 'Log in'),
  (134012, -1, 'Log in with your account?'),
  (134013, -1, 'Your account was linked.'),
  (134014, -1, 'Your profile picture is now hidden.'),
  (134015, -1, 'Your profile picture is now shown.'),
  (134016, -1, 'Profile picture: shown'),
  (134017, -1, 'Profile picture: hidden'),
  (134018, -1, 'You cannot send to this player now.'),
  (103140, -1, 'Notice'),
  (103142, -1, 'Equipment'),
  (116014, -1, 'Party'),
  (116015, -1, 'Party'),
  (116016, -1, 'Dungeon'),
  (116017, -1, 'Dungeon'),
  (116018, -1, 'This stage is not open yet.'),
  (116019, -1, 'Clear the stage before it first.'),
  (110156, -1, 'Use an item to enter?'),
  (110157, -1, 'Go to the store?'),
  (116009, -1, 'The invitation was declined.'),
  (116011, -1, ' was invited. Waiting for an answer.'),
  (116012, -1, 'The party leader left.'),
  (116013, -1, 'Join the party?'),
  (119007, -1, 'Party'),
  (119008, -1, 'Invite a player to the party?'),
  (119021, -1, 'The invitation was sent.'),
  (120002, -1, 'Notice'),
  (120022, -1, 'Do not show again today'),
  (198121, -1, 'Purchase'),
  (198126, -1, 'Notice'),
  (198127, -1, 'Notice'),
  (198212, -1, 'Notice');

-- Inventory, character info and item cards (NewInvenMenu, InvenItemData, InvenItemSlot, ItemCard, ItemCardManager,
-- CharInfo, EquipItem, ItemTypeTab: 199064-199069 are the tabs' sprite names)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (103141, -1, 'Take this item off?'),
  (104012, -1, 'ATK'),
  (104013, -1, 'DEF'),
  (104014, -1, 'EVA'),
  (104016, -1, 'CRI'),
  (112034, -1, 'Equip'),
  (112035, -1, 'Take off'),
  (112055, -1, 'Sell the selected items?'),
  (112056, -1, 'This item is upgraded. Sell it anyway?'),
  (117018, -1, ': sell this item?'),
  (198131, -1, 'Accessories'),
  (199032, -1, 'Equip'),
  (199033, -1, 'Bag '),
  (199034, -1, 'Weight '),
  (199035, -1, 'No item'),
  (199036, -1, 'Weight '),
  (199037, -1, 'Upgrade '),
  (199038, -1, 'Awakening '),
  (199039, -1, 'Lasts '),
  (199040, -1, ' s'),
  (199041, -1, 'Used at once'),
  (199042, -1, 'Cooldown '),
  (199043, -1, 'No cooldown'),
  (199044, -1, 'Lv. '),
  (199045, -1, ''),
  (199046, -1, 'Effect: '),
  (199047, -1, 'Registered'),
  (199048, -1, 'Select an item'),
  (199049, -1, 'Can equip'),
  (199050, -1, 'Other job'),
  (199051, -1, 'Equipped'),
  (199052, -1, 'Ability'),
  (199053, -1, 'ATK'),
  (199054, -1, 'DEF'),
  (199057, -1, 'HP'),
  (199058, -1, 'MP'),
  (199059, -1, 'No skill'),
  (199060, -1, 'MP'),
  (199061, -1, 'HP'),
  (199062, -1, 'Equipped'),
  (199063, -1, 'New'),
  (199064, -1, 'Tab_Weapon'),
  (199065, -1, 'Tab_Armor'),
  (199066, -1, 'Tab_Accessory'),
  (199067, -1, 'Tab_Costume'),
  (199068, -1, 'Tab_Consumable'),
  (199069, -1, 'Tab_All'),
  (199077, -1, 'Newest'),
  (199078, -1, 'Newest'),
  (199079, -1, 'By job'),
  (199080, -1, 'By grade'),
  (199081, -1, 'By weight'),
  (199082, -1, 'By upgrade'),
  (199083, -1, 'By kind'),
  (199085, -1, 'Weapons'),
  (199086, -1, 'Armor'),
  (199088, -1, 'Consumables'),
  (199089, -1, 'Costumes'),
  (199090, -1, 'All items'),
  (199095, -1, 'is still cooling down.'),
  (199145, -1, 'is already on the quick slot.');

-- Item upgrade (GUIItemUpgrade)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (117011, -1, 'Not enough gold. Go to the store?'),
  (126001, -1, ': upgrade with the selected materials?'),
  (126002, -1, ': the materials hold upgraded items. Upgrade anyway?'),
  (126003, -1, 'This item cannot be awakened any further.'),
  (126004, -1, 'Upgrade the item to its limit before awakening it.'),
  (126008, -1, 'Upgrade'),
  (126009, -1, 'Awakening'),
  (126010, -1, 'Awaken {0}?');

-- Store and gacha (GUIStore, AndroidManager, PurchaseManager, MessageGenerator)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199001, -1, 'Character'),
  (199002, -1, 'Home'),
  (117001, -1, ': buy it?'),
  (117003, -1, 'Buy armor'),
  (117004, -1, 'Buy an accessory'),
  (117005, -1, 'Buy an item'),
  (117006, -1, 'Buy a costume'),
  (117007, -1, 'Buy a weapon'),
  (117008, -1, 'Buy gems'),
  (117009, -1, 'Buy gold'),
  (117010, -1, 'Buy hearts'),
  (117012, -1, 'Not enough gems. Buy gems?'),
  (117013, -1, 'Not enough hearts. Get more hearts?'),
  (117017, -1, 'Store'),
  (117019, -1, 'Open a box'),
  (117020, -1, 'Buying...'),
  (117021, -1, 'The purchase failed.'),
  (117022, -1, 'You bought'),
  (117023, -1, '. Thank you.'),
  (128025, -1, ' sent you a gift:'),
  (128026, -1, '. Check your mailbox.'),
  (129000, -1, 'Store'),
  (129001, -1, 'Your bag is full.'),
  (199139, -1, 'Send as a gift'),
  (199140, -1, 'Buy'),
  (199150, -1, 'Use a coupon');

-- Skills (Skill_Window_UI, SkillDataSlot, SkillDataMgr; 300101-300108 and 300201-300208 are the skills' names
-- and descriptions, Character_Skill.int_SkillNameMsgTID / int_SkillDescMsgTID)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199003, -1, 'Cooldown '),
  (199004, -1, ' s'),
  (199005, -1, 'MP '),
  (199006, -1, 'Empty'),
  (210005, -1, 'Not enough MP.'),
  (210007, -1, 'The skill is cooling down.'),
  (300101, -1, 'Whirlwind'), (300102, -1, 'Ground Smash'), (300103, -1, 'Rising Slash'), (300104, -1, 'Charge'),
  (300105, -1, 'War Cry'), (300106, -1, 'Cleave'), (300107, -1, 'Shoulder Bash'), (300108, -1, 'Earthquake'),
  (300201, -1, 'Spins with the sword, hitting all around, and raises attack for a while.'),
  (300202, -1, 'Smashes the ground in front.'), (300203, -1, 'Slashes upward.'), (300204, -1, 'Charges forward.'),
  (300205, -1, 'A shout that shakes the enemy.'), (300206, -1, 'A wide sweeping blow.'), (300207, -1, 'Rams the enemy.'),
  (300208, -1, 'Shakes the ground around.');

-- Chat (HUDChatWindow, GUIHUDChatWindow, NewHUDChatWindow, NGUIMgr) and the bad-word error
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199105, -1, 'World'),
  (199106, -1, 'Channel'),
  (199107, -1, 'Normal'),
  (199108, -1, 'Channel {0}'),
  (199109, -1, 'World'),
  (199110, -1, 'Enter a message.'),
  (9223, -1, 'Your message has a forbidden word.'),
  (128021, -1, 'Notice'),
  (130000, -1, 'Notice: ');

-- Achievements (AchieveList, AchieveInfo, AchievePopupInfo)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199012, -1, '/'),
  (199013, -1, ' ends'),
  (199014, -1, 'Achievements'),
  (199015, -1, ' '),
  (199016, -1, ' new'),
  (199017, -1, 'Daily and event'),
  (199018, -1, 'Adventure'),
  (199019, -1, 'Monsters'),
  (199020, -1, 'Items'),
  (199021, -1, 'Challenges'),
  (199022, -1, 'Social'),
  (199023, -1, 'New achievement'),
  (199024, -1, 'A new achievement is open.'),
  (199025, -1, 'New daily achievement'),
  (199026, -1, 'A daily achievement is open.'),
  (199027, -1, 'New event achievement'),
  (199028, -1, 'An event achievement is open.'),
  (199029, -1, 'Achievement complete'),
  (199030, -1, 'Daily achievement complete'),
  (199031, -1, 'Event achievement complete');

-- Attendance (ChulCheck, ChulCheckInfo)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199101, -1, 'Attendance: '),
  (199102, -1, ' days'),
  (199103, -1, 'was given to you.'),
  (128024, -1, '');

-- Mail, hearts and notes (Note, NoteInfo, Post, PostInfo, CharInfo_Friend)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (128001, -1, 'Write'),
  (128002, -1, 'Back'),
  (128004, -1, 'Reply'),
  (128005, -1, 'Receive'),
  (128006, -1, 'Send'),
  (128011, -1, 'Monday'), (128012, -1, 'Tuesday'), (128013, -1, 'Wednesday'), (128014, -1, 'Thursday'),
  (128015, -1, 'Friday'), (128016, -1, 'Saturday'), (128017, -1, 'Sunday'), (128018, -1, 'Yesterday'),
  (128019, -1, 'Messages'),
  (128020, -1, ': delete this message?'),
  (128022, -1, ': the message was sent.'),
  (128023, -1, ' was put in your bag.'),
  (128027, -1, 'Receive the gift?'),
  (128028, -1, 'Receive all gifts?'),
  (128030, -1, 'There is no gift to receive.'),
  (199131, -1, 'Mailbox'),
  (199132, -1, 'Received'),
  (199133, -1, 'Wait'),
  (199134, -1, 'Send back'),
  (114001, -1, 'Send a heart?'),
  (114002, -1, ' sent you a heart. Receive it?'),
  (114003, -1, 'Receive all {0} hearts?'),
  (114024, -1, 'The heart was sent.'),
  (127001, -1, 'Friend'),
  (127002, -1, ': remove from your friends?'),
  (127005, -1, 'Friend'),
  (127006, -1, ' was asked to be your friend.'),
  (127011, -1, 'Friend'),
  (127012, -1, ' asks to be your friend.');

-- Friends and ranking (FriendJoin, FriendJoinInfo, NGUI_Friend, RankInfo, RankList, PartyInvite)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (104028, -1, 'Online'), (104029, -1, 'Offline'), (104030, -1, 'Idle'), (104031, -1, 'Not playing'),
  (114004, -1, ': invite this friend?'),
  (114009, -1, 'Invite friends and get gifts.'),
  (114019, -1, 'No record'),
  (114020, -1, 'Invite'), (114021, -1, 'Heart'), (114022, -1, 'Ranking'), (114023, -1, 'Ranking'),
  (114027, -1, 'Friends invited: {0}'),
  (114034, -1, 'Invitations left today:'),
  (114035, -1, ''),
  (114042, -1, 'Notice'),
  (114063, -1, 'This player cannot get hearts now.'),
  (114064, -1, ' is offline.'),
  (119009, -1, 'Play alone'), (119010, -1, 'Quick party'), (119011, -1, 'Friends'), (119012, -1, 'Players'),
  (119013, -1, 'Guide'), (119014, -1, 'Invite players to your party.'),
  (119015, -1, 'Waiting'), (119016, -1, 'Wait'), (119017, -1, 'Friend'), (119018, -1, 'Player');

-- Buffs (GUIBuffTooltip)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (120014, -1, 'Item buff'), (120015, -1, 'Event buff'), (120016, -1, 'Status'), (120017, -1, 'Skill buff'),
  (120018, -1, 'EXP bonus '), (120019, -1, 'Monster drop bonus '), (120020, -1, 'Stage drop bonus '),
  (120021, -1, 'Upgrade EXP bonus ');

-- The dungeon: stage map, pick-ups, death, results (StageInfo, StageSign, StagePickUpItem, SubState_DIE,
-- GUIGameResult, GUIResultEffect, ResultScore, ResultScore_Popup, Util, MapEventManager)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (199135, -1, 'Closed'), (199136, -1, 'Enter'), (199137, -1, 'Locked'), (199138, -1, 'Enter'),
  (199099, -1, 'Picked up'), (199100, -1, 'Sell'),
  (103144, -1, 'Sold for {0} gold.'),
  (135001, -1, 'Sell'), (135002, -1, 'Sell the picked up items?'),
  (131001, -1, 'You cannot revive any more in this stage.'),
  (131002, -1, ' to revive. Revivals left: '),
  (131003, -1, 'is not enough to revive.'),
  (131004, -1, 'Revive'),
  (131005, -1, 'Hearts'),
  (131006, -1, 'Gems'),
  (102007, -1, 'Easy'), (102008, -1, 'Normal'), (102009, -1, 'Hard'), (102010, -1, 'Very hard'),
  (102017, -1, 'Random'), (102018, -1, 'In turn'),
  (102020, -1, 'Reward'),
  (111000, -1, 'Combo'), (111001, -1, 'Combo rank'), (111002, -1, 'Hit rank'), (111003, -1, 'Reward'),
  (111004, -1, ' EXP'), (111005, -1, ' Gold'),
  (111006, -1, 'C'), (111007, -1, 'B'), (111008, -1, 'A'), (111009, -1, 'S'), (111010, -1, 'SS'), (111011, -1, 'SSS'),
  (111012, -1, 'Pick a card'),
  (111015, -1, 'Pick one card for your reward.'),
  (111016, -1, '{0} s'),
  (111017, -1, 'Random reward'),
  (111018, -1, '[-] was put in your bag.'),
  (111020, -1, 'Best score'), (111021, -1, 'Kills'), (111022, -1, 'Clear'), (111023, -1, 'Score'),
  (111026, -1, 'passed your score!'), (111027, -1, 'Result'), (111028, -1, 'New best!'), (111029, -1, 'Ranking'),
  (123003, -1, 'Gold bonus!');

-- Server error codes the jobs may answer with (PK_RESULT)
INSERT INTO Message (int_MessageTID, int_MessageType, text_String) VALUES
  (9037, -1, 'The room was not found.'),
  (9044, -1, 'Your character cannot do that now.'),
  (9082, -1, 'Not enough gold to upgrade.'),
  (9315, -1, 'The party is full.'),
  (10003, -1, 'Not enough gold.'),
  (10004, -1, 'Not enough gems.');

-- The terms screen's two texts (service terms, privacy).
CREATE TABLE TermsData (
  text_ValvotoMobile text DEFAULT '', text_PrivateInfo text DEFAULT '');
INSERT INTO TermsData (text_ValvotoMobile, text_PrivateInfo) VALUES
  ('Terms of service. By playing you agree to play fairly, not to cheat or harm other players, and that game items have no cash value.',
   'Privacy. The game keeps your nickname, your progress and your phone''s device id to run your account, and nothing else.');

-- Words the chat masks.
CREATE TABLE BadChat (
  text_BadChat text DEFAULT '');
INSERT INTO BadChat (text_BadChat) VALUES ('idiot'), ('stupid'), ('dumb');

-- The credits screen shows one row (the last): its title and the parts, positions and names, a line each.
CREATE TABLE CreditData (
  text_Title text DEFAULT '', text_Part text DEFAULT '', text_Position text DEFAULT '',
  text_Name text DEFAULT '');
INSERT INTO CreditData (text_Title, text_Part, text_Position, text_Name) VALUES
  ('Credits',
   'Development' || char(10) || 'Development' || char(10) || 'Art' || char(10) || 'Sound',
   'Programming' || char(10) || 'Design' || char(10) || 'Art' || char(10) || 'Sound',
   'The development team' || char(10) || 'The design team' || char(10) || 'The art team' || char(10) || 'The sound team');

-- Tables no job reads: empty.
CREATE TABLE Message_Rule (
  int_MessageTID int DEFAULT 0, int_MessageType int DEFAULT 0, text_MessagetypeName text DEFAULT '',
  int_PopupWindows int DEFAULT 0, int_hudWindows int DEFAULT 0, int_chattingWindows int DEFAULT 0,
  int_displayTime int DEFAULT 0, int_chekSameMessage int DEFAULT 0, text_MessageColor text DEFAULT '',
  int_fontsize int DEFAULT 0, int_soundTid int DEFAULT 0, int_usechattinghud int DEFAULT 0,
  int_ViewChattingMessage int DEFAULT 0);

CREATE TABLE Request_String (
  int_Index int DEFAULT 0, int_RequestTID int DEFAULT 0, text_RequestNPCAtlasImg text DEFAULT '',
  text_RequestNPCAtlasName text DEFAULT '', text_RequestNPCName text DEFAULT '',
  int_ShowNPCPosition int DEFAULT 0, text_String text DEFAULT '');
