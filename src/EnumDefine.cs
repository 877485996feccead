/*
 * Declares shared enumerations for result codes, stage, room and slot states, skills, quests,
 * sound, rewards and UI steps. There are no methods or shared state, so the numbers themselves are
 * the contract. A member without an explicit value takes the previous value plus one, so inserting
 * a name inside an implicit run renumbers every later member. Enums are plain ints: casting an int
 * that matches no member still succeeds and yields an unnamed value. Where no member is 0,
 * default(T) and an unset field hold an unnamed 0.
 */
using UnityEngine;

/// <summary>
/// eNoting is 0, then eFire through eDark count up to 1–5, the same numbers as ATTRIBUTE_ID FIRE
/// through DARK. The two are distinct types, so moving between them needs a cast:
/// (ATTRIBUTE_ID)PropertiesType.eWater gives WATER, both 2.
/// </summary>
public enum PropertiesType
{
    eNoting = 0,
    eFire,
    eWater,
    eLight,
    eNature,
    eDark,
}

/// <summary>
/// SUCCESS is the only 0. Failures are both positive (EXCEPTION = 9001) and negative
/// (CLIENT_NOT_LOGINED = -9011), so a sign test cannot separate success from failure; only equality
/// with SUCCESS does.
/// </summary>
public enum PK_RESULT
{
    SUCCESS = 0,
    AUTH_SERVER_CONN_ERROR = 8001,
    AUTH_SERVER_EXCEPTION = 8002,
    AUTH_HTTP_QUERY_ERROR = 8003,
    EXCEPTION = 9001,
    DB_ERROR = 9002,
    DB_CANNOT_CONNECT = 9003,
    THREAD_ERROR = 9004,
    ATTACK_EXC = 9005,
    NOT_ENOUGH_MEMORY = 9006,
    INVALID_GAME_SERVER_INDEX = 9007,
    CANNOT_FIND_GAMESERVER = 9008,
    COM_ERROR = 9009,
    CLIENT_NOT_LOGINED = -9011,
    CLIENT_NOT_LOGIN_CHANNEL = -9012,
    CLIENT_NOT_IN_WORLD = -9013,
    CLIENT_NOT_FOUND = -9014,
    CLIENT_ALREADY_EXIST = -9015,
    CLIENT_STATUS_INVALID = -9016,
    CLIENT_INVALID_LOGINKEY = -9017,
    CLIENT_DATA_NOT_FOUND = -9018,
    STAGE_NOT_FOUND = -9021,
    STAGE_TEMPLATE_NOT_FOUND = -9022,
    INVALID_STAGE_STATE = 9023,
    STAGE_TYPE_INVALID = 9024,
    STAGE_REMAIN_COOLTIME = 9025,
    STAGE_REMAIN_COOLTIME_MASTER = 9026,
    STAGE_REMAIN_COOLTIME_OTHER = 9027,
    ZONE_NOT_FOUND = -9028,
    ZONE_TEMPLATE_NOT_FOUND = -9029,
    SPAWNER_NOT_FOUND = 9030,
    INVALID_THEME_TID = 9031,
    STAGE_NOT_OWNER = 9032,
    STAGE_CANNOT_ENTER_OTHER = 9033,
    WAITROOM_ALREADY_JOINED = 9034,
    INVALID_ZONE_STATE = 9035,
    INVALID_OBJECT_TYPE = 9036,
    WAITROOM_NOT_FOUND = 9037,
    NOT_WAITROOM_STATE = 9038,
    MEMBER_IS_NOT_WAITROOM_STATE = 9039,
    CHARACTER_NOT_FOUND = -9041,
    CHARACTER_STATUS_INVALID = 9044,
    CHARACTER_LEVEL_LOW = 9048,
    CHARACTER_HP_FULL = 9053,
    CHARACTER_MP_FULL = 9054,
    CHARACTER_HP_MP_FULL = 9055,
    CHARACTER_LEVEL_HIGH = 9057,
    CHARACTER_MODE_INVALID = 9058,
    ITEM_NOT_FOUND = 9061,
    ITEM_TEMPLATE_NOT_FOUND = 9062,
    ITEM_COUNT_INVALID = 9067,
    ITEM_NOT_SUPPLY = 9068,
    ITEM_SUPPLY_EFFECT_NOT = 9069,
    ITEM_NOT_PUTONITEM = 9071,
    ITEM_SLOT_INVALID = 9072,
    ITEM_SLOT_FIND = 9074,
    ITEM_SOCKET_FULL = 9077,
    INVALID_ITEM_TYPE = 9078,
    ITEM_GACHA_CREATE_ITEM_FAIL = 9079,
    ITEM_GACHA_REWARD_GROUP_TID_ERROR = 9080,
    ITEM_UPGRADE_ERROR_LEVEL_MAX = 9081,
    ITEM_UPGRADE_ERROR_NOT_ENOUGH_GOLD = 9082,
    ITEM_GACHA_COUPON_NOT_FOUND = 9083,
    ITEM_CANNOT_SELL_EQUIP_ITEM = 9084,
    ITEM_HEART_LIMIT_EXCESS_PROCESS = 9085,
    ITEM_HEART_LIMIT_EXCESS_CANNOT_RECEIVE = 9086,
    DROP_ITEM_NOT_FOUND = 9090,
    NPC_NOT_FOUND = 9111,
    NPC_TEMPLATE_NOT_FOUND = 9112,
    LOGIN_ERROR_ALREADY_LOGIN = 9141,
    LOGIN_ERROR_INVALID_ACCOUNT = 9142,
    LOGIN_ERROR_INVALID_PASSWORD = 9143,
    LOGIN_ERROR_DUPLICATED_ACCOUNT = -9144,
    LOGIN_ERROR_ACCOUNT_BLOCK = 9145,
    NICKNAME_ERROR_NOT_FOUND = 9151,
    NICKNAME_ERROR_ALREADY_EXIST = 9152,
    NICKNAME_ERROR_SIZE_INVALID = 9154,
    NICKNAME_ERROR_CHAR_INVALID = 9155,
    NICKNAME_ERROR_PROHIBITED = 9156,
    NICKNAME_ERROR_THE_ACCOUNT_USE_NICK = 9157,
    ZONE_INVALID_OBJECT_ID = 9176,
    ATTACK_ERROR_WEAPON_NOT_FOUND = 9201,
    SKILL_ERROR_SKILL_NOT_FOUND = 9211,
    SKILL_ERROR_SKILL_TEMPLATE_NOT_FOUND = 9212,
    SKILL_ERROR_SKILL_LEVEL_INVALID = 9218,
    CHAT_ERROR_SEND_FORBIDDEN_WORD = 9223,
    CHAT_ERROR_SEND_NOT_FOUND_STAGE = 9224,
    CHAT_ERROR_CANNOT_SEND_IN_DUNGEON = 9226,
    CHAT_ERROR_CHAT_FORBID_TIME = 9227,
    CHAT_ERROR_CANNOT_FIND_CHANNEL = 9228,
    CHAT_ERROR_CANNOT_CHANGE_CHANNEL = 9229,
    QUICK_SLOT_ERROR_INVALID_TYPE = 9231,
    QUICK_SLOT_ERROR_INVALID_INDEX = 9232,
    QUICK_SLOT_ERROR_ITEM_NOT_FOUND = 9233,
    QUICK_SLOT_ERROR_SKILL_NOT_FOUND = 9234,
    QUICK_SLOT_ERROR_WAITING_UPDATE = 9235,
    EQUIP_ERROR_DB_UPDATE_ERROR = 9270,
    EQUIP_ERROR_CHARACTER_EQUIP = 9271,
    PARTY_ERROR_PARTY_IS_FULL = 9315,
    PARTY_ERROR_PARTY_PLAYING_OTHER = 9316,
    ITEM_USELEVEL_NOT = 9406,
    ITEM_CANNOT_USE_IN_LOBBY = 9407,
    ITEM_CANNOT_USE_IN_DIE = 9419,
    CASH_ERROR_CRYPT_CHECK = 9812,
    CASH_ERROR_JSON_CHECK = 9813,
    CASH_ERROR_TIME_WAIT = 9816,
    CASH_ERROR_ALREADY_GIVE_ITEM = 9817,
    CASH_ERROR_DB = 9818,
    BUY_ERROR_NOT_FOR_SALE = 10001,
    BUY_ERROR_NOT_ENOUGH_GOLD = 10003,
    BUY_ERROR_NOT_ENOUGH_GEM = 10004,
    BUY_ERROR_NOT_ENOUGH_FRIEND_POINT = 10005,
    STORE_TEMPLATE_NOT_FOUND = 10006,
    SELL_ERROR_TRY_AGAIN_LATER = 10011,
    ERROR_CREATE_REWARD_ITEM = 10021,
    DB_ERROR_CLIENT_NOT_EXIST = 20000,
    DB_ERROR_UPDATE_SKILL = 20003,
    DB_ERROR_INIT_SKILL = 20006,
    DB_ERROR_LOAD_HEARTPOST = 20007,
    DB_ERROR_LOAD_INVALID_FRIEND = 20008,
    DB_ERROR_UPDATE_MESSAGEBLOCK = 20009,
    DB_ERROR_UPDATE_TOPSCORE = 20010,
    DB_ERROR_UPDATE_WEEKSCORE = 20011,
    DB_ERROR_LOAD_MYBUDDYLIST = 20012,
    DB_ERROR_LOAD_BUDDYINFORMLIST = 20013,
    DB_ERROR_DELETE_BUDDY = 20014,
    DB_ERROR_UPDATE_BUDDY = 20015,
    DB_ERROR_INSERT_BUDDY = 20016,
    DB_ERROR_LOAD_BUDDY = 20017,
    DB_ERROR_LOAD_STAGE_COOLTIME = 20018,
    DB_ERROR_DELETE_STAGE_COOLTIME = 20019,
    DB_ERROR_INSERT_GIFT = 20020,
    DB_ERROR_LOAD_GIFT = 20021,
    DB_ERROR_LOAD_RECOMMENDER = 20022,
    DB_ERROR_UPDATE_PROFILEPICTURE = 20023,
    DB_ERROR_UPDATE_PRESENTBLOCK = 20024,
    ERROR_ITEM_CREATE = 20100,
    ERROR_ITEM_INSERT = 20101,
    ERROR_ITEM_UPDATE = 20102,
    ERROR_ITEM_DELETE = 20103,
    ERROR_ITEM_MOVE = 20106,
    ERROR_ITEM_WEIGHT_OVER = 20107,
    ITEM_COOLTIME_INSERT_FAILED = 20120,
    REWARD_ITEM_ERROR_ALREADY_ACQUIRED = 20150,
    ITEM_OPTION_ERROR_INVALID_TYPE = 20160,
    ITEM_OPTION_ERROR_CONVERT = 20161,
    SKILL_ERROR_SKILL_LEARN_TEMPLATE_NOT_FOUND = 20401,
    SKILL_ERROR_CHARACTER_JOBID_INVALID = 20402,
    SKILL_ERROR_CHARACTER_HP_LOW = 20403,
    SKILL_ERROR_CHARACTER_MP_LOW = 20404,
    SKILL_ERROR_DONT_LEARN_PRIOR_SKILL = 20406,
    SKILL_ERROR_CANT_LEARN_IN_DUNGEON = 20407,
    SKILL_ERROR_MOBTID_INVALID = 20409,
    SKILL_ERROR_COOLTIME = 20410,
    SKILL_ERROR_HIDESKILL = 20411,
    SKILL_ERROR_NOT_PASSIVE = 20412,
    /// <summary>
    /// Starting at 20500, the ten implicit names after this one count up to
    /// BUFF_ERROR_INVALID_MANAGER = 20510. The next block restarts at an explicit 20600.
    /// </summary>
    BUFF_ERROR_CANNOT_CREATE = 20500,
    BUFF_ERROR_CANNOT_DELETE,
    BUFF_ERROR_ALREADY_EXIST,
    BUFF_ERROR_NOT_EXIST,
    BUFF_ERROR_OVERLAP,
    BUFF_ERROR_TARGET_NOT_FOUND,
    BUFF_ERROR_INVALID_TARGET,
    BUFF_ERROR_INVALID_TYPE,
    BUFF_ERROR_TEMPLATE_NOT_FOUND,
    BUFF_ERROR_INVALID_STATUSTID,
    BUFF_ERROR_INVALID_MANAGER,
    /// <summary>
    /// This run counts from 20600 to HEART_ERROR_OVER_INVITE_NUM = 20611, below the explicit 20620
    /// that follows. Adding more than eight names here would collide with
    /// WAITROOM_WAIT_INVITE_ANSWER.
    /// </summary>
    HEART_ERROR_CANNOT_SEND_BY_TIME = 20600,
    HEART_ERROR_CANNOT_INVITE_BY_TIME,
    HEART_ERROR_NO_HEART_IN_POST,
    HEART_ERROR_CANNOT_GET_HEART,
    HEART_ERROR_CANNOT_GET_ALL_HEART,
    HEART_ERROR_INVALID_HEARTUUID,
    HEART_ERROR_INVALID_HEART_IN_POST,
    HEART_ERROR_NO_MY_HEART,
    HEART_ERROR_NO_OTHERS_HEART,
    HEART_ERROR_NO_MASTER_HEART,
    HEART_ERROR_GET_NO_MORE,
    HEART_ERROR_OVER_INVITE_NUM,
    WAITROOM_WAIT_INVITE_ANSWER = 20620,
    WAITROOM_WAIT_INVITE_LOCKED = 20621,
    ATTEND_NOT_FIRST_CONNECT = 20631,
    ATTEND_ERROR_TEMPLATE_NOT_FOUND = 20632,
    MISSION_CODE_FAIL = 20700,
    BUDDY_ERROR_TEMPLATE_NOT_FOUND = 20800,
    BUDDY_ERROR_CANNOT_GET_BUDDY,
    BUDDY_ERROR_CANNOT_CANCEL_REQUEST_BUDDY,
    BUDDY_ERROR_CANNOT_FIND_ME,
    BUDDY_ERROR_NO_USER,
    BUDDY_ERROR_CANNOT_CANCEL_FRIEND,
    BUDDY_ERROR_CANNOT_GET_BUDDY_OTHER,
    PARTY_ERROR_FAIL_INSERT_WAITLIST = 20900,
    PARTY_ERROR_FAIL_DELETE_WAITLIST,
    PARTY_ERROR_CANNOT_FIND_QUICK_PARTY,
    PARTY_ERROR_DIFFERENT_JOBID,
    PARTY_ERROR_CANNOT_CHANGE_CHARACTER,
    PARTY_ERROR_CANNOT_FOUND_USER,
    NOTE_ERROR_INVALID_USER = 21000,
    NOTE_ERROR_INSERT_FAIL,
    NOTE_ERROR_DELETE_FAIL,
    NOTE_ERROR_DELETE_FAIL_REMAIN_ITEM,
    NOTE_ERROR_INVALID_NOTEINDEX,
    NOTE_ERROR_INVALID_USER_TYPE,
    NOTE_ERROR_ALREADY_RECEIVE_NOTE_ITEM,
    NOTE_ERROR_INVALID_NOTE_ITEM,
    NOTE_ERROR_INVALID_NOTE_ITEM_COUNT,
    /// <summary>
    /// TUTORIAL_ERROR_INVALID_TID becomes 21011 and REVIEW_ALREADY_PROVIDED becomes 21012. The next
    /// block is explicitly 21020.
    /// </summary>
    TUTORIAL_ERROR_ALEADY_SUCCESS = 21010,
    TUTORIAL_ERROR_INVALID_TID,
    REVIEW_ALREADY_PROVIDED,
    PUSH_ALARM_ERROR_SERVER_CANNOT_FOUND = 21020,
    PUSH_ALARM_SEND_TO_ALL_USER_COMPLATE,
    PUSH_ALARM_ERROR_SEND_MESSAGE_TOO_BIG,
    PUSH_ALARM_ERROR_GCM_SERVER_UNAVAILABLE,
    NMT_ERROR_LOGIN_FAIL_INVALID_ID = 21030,
    NMT_ERROR_LOGIN_FAIL_INVALID_PASSWORD,
    NMT_ERROR_LOGIN_FAIL_INVALID_IP,
    NMT_ERROR_MASTER_SERVER_CANNOT_FOUND,
    NMT_ERROR_GAME_SERVER_CANNOT_FOUND,
    NMT_ERROR_ALREADY_EXIST_NMT_ID,
    NMT_ERROR_NO_DB_DATA,
    NMT_ERROR_NO_GEM,
    RESTORE_ERROR_ALREADY_GIVE_ITEM = 21085,
    RESTORE_ERROR_DB_INSERT_FAIL,
    RESTORE_ERROR_INVALID_STOREBASE_TID,
    RESTORE_ERROR_GIVE_ITEM_FAIL,
    RESTORE_ERROR_USER_CANCEL,
    /// <summary>
    /// Counts implicitly from 21100, so HTTP_ERROR_2001_KEY_NULL is 21106 and
    /// HTTP_ERROR_INVALID_PRODUCT_ID is 21111. The digits inside a name are not its value.
    /// </summary>
    HTTP_ERROR_1000_DAY_COUNT_LIMIT = 21100,
    HTTP_ERROR_1001_EXPIRATION_DATE,
    HTTP_ERROR_1002_DELETE_COUPON,
    HTTP_ERROR_1003_ALREADY_USE,
    HTTP_ERROR_1004_USAGE_COUNT,
    HTTP_ERROR_1005_INVALID_COUPON_SN,
    HTTP_ERROR_2001_KEY_NULL,
    HTTP_ERROR_2002_WRONG_ORDER_KEY,
    HTTP_ERROR_2003_REGISTRATION,
    HTTP_ERROR_UNKNOWN_REASON,
    HTTP_ERROR_PARSING_DOC,
    HTTP_ERROR_INVALID_PRODUCT_ID,
    /// <summary>
    /// SERVER_ERROR and ENCODING_ERROR are pinned to 21113 and 21114. COUPON_ERROR_GIVE_ITEM,
    /// declared after them, takes 21112, the number right after 21111, so declaration order here
    /// differs from numeric order.
    /// </summary>
    HTTP_ERROR_SERVER_ERROR = 21113,
    HTTP_ERROR_ENCODING_ERROR = 21114,
    COUPON_ERROR_GIVE_ITEM = 21112,
    RECOMMEND_CANNOT_ME = 110188,
    STAGE_CLEAR_REWARD_NOT_FOUND = 111014,
    FRIEND_DENY_PRESENT = 128029,
    REVIVAL_ERROR_NO_REVIVAL_NUM = 131001,
    REVIVAL_ERROR_NO_HEART = 131002,
    REVIVAL_ERROR_NO_GEM = 131003,
    WARNNING_DELETE_GAME_USER_INFO = 134002,
    WARNNING_DUPLICATE_KATOK_FREIND = 134007,
    FAIL_CONNECT_TO_GATE_SERVER = 134008,
}

/// <summary>
/// The values are explicit and non-contiguous: 2, 3, 4 and 6 carry no name.
/// </summary>
public enum Platform_Code
{
    NONE = 0,
    DEV = 1,
    OLD_CYRONEX = 5,
    KATOK = 7,
    GUEST = 8,
    NEW_CYRONEX = 9,
    FACE_BOOK = 10,
}

/// <summary>
/// Counting starts at 1, so a default or zeroed STAGE_STATE is the unnamed 0, not STAGE_STATE_INIT.
/// </summary>
public enum STAGE_STATE
{
    STAGE_STATE_INIT = 1,
    STAGE_STATE_WAITING,
    STAGE_STATE_RUN,
    STAGE_STATE_WAIT_RECONNECT,
    STAGE_STATE_ENDING,
    STAGE_STATE_END,
}

/// <summary>
/// ENTER, UPDATE and END take 1–3, and ENTER2 and UPDATE2 continue at 4 and 5 after END.
/// </summary>
public enum STATE_STEP
{
    STATE_STEP_ENTER = 1,
    STATE_STEP_UPDATE,
    STATE_STEP_END,
    STATE_STEP_ENTER2,
    STATE_STEP_UPDATE2,
}

/// <summary>
/// Each member is a standalone integer constant. Using it as a number needs a cast, e.g.
/// (int)RECONNECT_VAR.RECONNECT_WAIT_MAX_SEC_SINGLE gives 600.
/// </summary>
public enum RECONNECT_VAR
{
    RECONNECT_WAIT_SEC = 10,
    RECONNECT_WAIT_MAX_SEC_PARTY = 25,
    RECONNECT_WAIT_MAX_SEC_SINGLE = 600,
}

/// <summary>
/// LOSE 0, WIN 1, COUNT 2, DRAW 3. DRAW is declared after COUNT and takes the higher number.
/// </summary>
public enum BATTLE_RESULT
{
    LOSE = 0,
    WIN,
    COUNT,
    DRAW,
}

/// <summary>
/// The values jump from 1 to 11 to 31. Numbers in between have no name.
/// </summary>
public enum ROOM_STATUS
{
    NONE = 0,
    WAITROOM = 1,
    STAGE = 11,
    TUTORIALSPOT = 31,
}

public enum STAGE_PLAYTYPE
{
    NONE = 0,
    SINGLE = 1,
    MULTI = 2,
    RESERVED = 3,
}

/// <summary>
/// Counts from NONE 0 to END 6 in declaration order.
/// </summary>
public enum ROOMUSER_STATUS
{
    NONE = 0,
    NORMAL,
    READY,
    LOADING,
    LOADCOMPLETE,
    PLAYING,
    END,
}
public enum STAGE_STARTTYPE
{
    NONE = 0,
    WAITFRIENDS,
    SCREEN,
}
public enum STAGE_TYPE
{
    STAGE_TYPE_NONE = 0,
    STAGE_TYPE_TOWN = 1,
    STAGE_TYPE_DUNGEON,
    STAGE_TYPE_MYROOM,
    /// <summary>
    /// 100000 lies far outside the 0–3 range of the other stage types, so it cannot be produced by
    /// continuing that run.
    /// </summary>
    STAGE_TYPE_CHARACTERSELECT = 100000, //스테이지타입 검색용으로 잠시 넣어둠
}
/// <summary>
/// The two members are the bounds 1 and 10, not stage kinds.
/// </summary>
public enum STAGE_NUMBER
{
    STAGE_NO_MIN = 1,
    STAGE_NO_MAX = 10,
}
public enum STAGE_DISTRIBUTE_TYPE
{
    STAGE_DISTRIBUTE_TYPE_RANDOM = 1,
    STAGE_DISTRIBUTE_TYPE_ORDER,
}
public enum STAGE_CREATE_TYPE
{
    STAGE_REQUEST_FROM_MASTER_TOWN           = 1,
    STAGE_REQUEST_FROM_USER_TOWN             = 2,    
    STAGE_REQUEST_FROM_USER_DUNGEON          = 3,  
}
public enum STAGE_LIST_SORT_TYPE
{
    STAGE_LIST_SORT_BY_NUMBER = 1,
    STAGE_LIST_SORT_BY_TITLE,
    STAGE_LIST_SORT_BY_PASSWORD
}

// Another numbering of ITEM_TYPE, used by no caller; the code uses the global ITEM_TYPE in
// CMacroDefine.cs (ITEM_TYPE_WEAPON and so on), so this one keeps its own namespace.
namespace EnumDefineTypes
{
public enum ITEM_TYPE
{
    ARMOR = 1,
    WEAPON = 2,
    ACCESSORY = 3,
    POTION = 4,
    COUPON = 5,
    MATERIAL = 6,
    MONEY = 7,
}
}

public enum BUTTONSTATUS
{
    BUTTON_NORMAL,
    BUTTON_PRESSED,
}

public enum ROW_WHERE_TYPE
{
	TID,
	GROUP,
}

public enum POPUP_BUTTON
{
	ONE_BUTTON,
	TWO_BUTTON,
}

/// <summary>
/// Without explicit values, POPUP_STATUS_PREPARE is 0 and the default. The others follow through
/// POPUP_STATUS_TEMPORARY_MAINTENANCE = 9.
/// </summary>
public enum POPUP_STATUS
{
    POPUP_STATUS_PREPARE,                                           // 점검예정
    POPUP_STATUS_TEST,                                              // TEST 서버 접속
    POPUP_STATUS_SERVICE,                                           // 서비스서버 접속    
    POPUP_STATUS_UPGRADECOMMEND,                                    // 업그레이드 권장
    POPUP_STATUS_UPGRADENEED,                                       // 업그레이드 필요
    POPUP_STATUS_FINISH,                                               // 만기됨
    POPUP_STATUS_NOTICE_DETAILVIEW,                                    // 공지사항 상세보기
    POPUP_STATUS_NOTICE_NO_DETAILVIEW,                                 // 팝업 수정 전 View 버튼이 없는 공지사항 보기.
    POPUP_STATUS_REGULAR_MAINTENANCE,                               // 정기점검
    POPUP_STATUS_TEMPORARY_MAINTENANCE,                             // 긴급점검
}

public enum SELECT_WEAPON_TYPE
{
    NONE = 0,
    FIRST,
    SECOND,
    THIRD,
}

/// <summary>
/// NOT_USE is -1, and NORMAL through ITEM are 1–6. 0 has no name.
/// </summary>
public enum SKILL_TYPE
{
    NOT_USE = -1,
    NORMAL = 1,
    ACTIVE,
    PASSIVE,
    MASTERY,
    BULLET,
    ITEM,
}

/// <summary>
/// The tens digit of each value equals a SKILL_TYPE number: 31/10 = 3 = PASSIVE, 41/10 = 4 =
/// MASTERY, 51 gives BULLET 5 and 61 gives ITEM 6. The units digit follows the weapon order in the
/// comments, so in 41–43 it is one more than MASTERY_WEAPON_TYPE (Sword is 1, SUB_TYPE_42 is
/// Sword).
/// </summary>
public enum SKILL_SUB_TYPE
{
    NOT_USE = -1,
    SUB_TYPE_11 = 11,   // 속성 All Weapon 스킬
    SUB_TYPE_12 = 12,   // 속성 Sword 스킬
    SUB_TYPE_13 = 13,   // 속성 Hammer 스킬
    SUB_TYPE_14 = 14,   // 속성 Spear 스킬
    SUB_TYPE_15 = 15,   // 속성 Bow 스킬 
    SUB_TYPE_21 = 21,   // 강화 All Weapon 스킬
    SUB_TYPE_22 = 22,   // 강화 Sword 스킬
    SUB_TYPE_23 = 23,   // 강화 Hammer 스킬
    SUB_TYPE_24 = 24,   // 강화 Spear 스킬
    SUB_TYPE_25 = 25,   // 강화 Bow 스킬 
    SUB_TYPE_26 = 26,   // 강화 방어 스킬
    SUB_TYPE_31 = 31,   // 패시브 공격스탯증가 
    SUB_TYPE_32 = 32,   // 패시브 방어스탯증가
    SUB_TYPE_41 = 41,   // Mastery All Weapon
    SUB_TYPE_42 = 42,   // Mastery Sword
    SUB_TYPE_43 = 43,   // Mastery Hammer
    SUB_TYPE_51 = 51,   // 탄환단일
    SUB_TYPE_52 = 52,   // 탄환범위
    SUB_TYPE_61 = 61,   // item
}

public enum SKILL_WEAPONCONTION_TYPE
{
    NOT_USE = 0,    // 무조건 사용 가능
    ALL_USE = 1,    // 모든 무기
    SUB_USE = 2,    // 세부 무기
}

public enum SKILL_PRIOR_TYPE
{
    PRIOR_TYPE_ALL = 1, // 선행스킬 1개 모두 배웠야함
    PRIOR_TYPE_ONE = 2  // 선행스킬 1개 중 1개만 있으면 배울 수 있음
}

/// <summary>
/// NONE = -1 is the only member, a sentinel for the absence of a prior skill id.
/// </summary>
public enum PRIORSKILL_TID
{
    NONE = -1,
}

/// <summary>
/// NONE 0, then ABLE_LEARN 1 through NOT_PRIOR 6.
/// </summary>
public enum SKILL_LEARN_STATE
{
    NONE = 0,
    ABLE_LEARN,
    FIRST_LEARN,    // 아직 배우지 않았지만 첫번째 누르면 배울 수 있음(최초 1회만 진입함)
    LEARNED,
    NOT_LEVEL,
    NOT_SP,
    NOT_PRIOR,
}

 public enum SKILL_NEXT_LINK_TYPE
{
    NOT_USE = -1,		// 연결스킬 없음
    NEXTDELAY = 1,		// 스킬발동중 다음스킬 받을 수 있음
    HITANDNEXT = 2,		// 스킬적중씨에만 이펙트 적용, 다음스킬로 받을 수 있음
    Sky_Attack = 3,		// 연속공중기
}

public enum SKILL_MENU_INDEX
{
    Skill_Max_Select = 8,       // ui는 1부터 8까지, 8을 배우면 nextSkill에 인덱스 0을 세팅함
}

public enum STATUS_BASE
{
    NOT_USE = -1,
    PARAM_COUNT = 5,    // 능력치 갯수
}

/// <summary>
/// PLAY_ONES is pinned to 1, so the following three take 2, 3 and 4, and 0 has no name.
/// </summary>
public enum STATUS_EFFECT_SOUND_TYPE
{
    NOT_USE = -1,
    PLAY_ONES = 1,      // 한번만 플레이 한다.
    PLAY_AND_TICK,      // 한번 플레이 하고 주기적으로 플레이 한다.
    PLAY_AND_LOOP_COUNT,// 한번 플레이 하고 반복 횟수만큼 플레이 한다.
    PLAY_AND_LOOP_TIME, // 한번 플레이하고 반복 시간 동안만 플레이 한다.
}

/// <summary>
/// NOT_USE (-1) and None (0) are separate values. Stand through JumpAttack take 1–9.
/// </summary>
public enum POSTURE_TYPE
{
    NOT_USE = -1,
    None = 0,
    Stand,
    Fly,
    Down,
    Back,
    Stun,
    Bound,
    Caughted,
    DashAttack,
    JumpAttack,
}

public enum POTION_TYPE
{
    HP_POTION = 1,
    MP_POTION = 2,
}

public enum SERVER_INDEX
{
    INVALID_SERVER_INDEX = 0,
}

public enum SLOT_STATE
{
    NOT_OPEN = 1,
    NOT_CREATE_CHAR,
    CREATED_CHAR,
}

public enum SERVER_MODE
{
    SERVER_MODE_RUN = 0,
    SERVER_MODE_CHK,
}

public enum SEND_ACTION_TYPE
{
    NONE = 0,
    USE_SKILL,
    QUICK_SLOT,
}

public enum SKILL_COOLTIME_TYPE
{
    CHARACTER = -1,
}

public enum QUICK_SLOT_STATE
{
    NORMAL = 0,
    REGISTER,
}

public enum QUICKSLOTPAGE
{
    NONE = 0,
    TAP,
    BUTTON,
}

public enum SLOT_ITEM_TYPE
{
    SLOT_TYPE_NONE = 0,
    SLOT_TYPE_SKILL,
    SLOT_TYPE_ITEM,
    SLOT_TYPE_ATTACK,
    SLOT_TYPE_STAGE,
    SLOT_TYPE_DUNGEON,
    SLOT_TYPE_AVOID,
    SLOT_TYPE_HPPOTION,
    SLOT_TYPE_MPPOTION,
    SLOT_TYPE_TOWN_RETURN,
    SLOT_TYPE_CHANGE_CHANNEL,
}

/// <summary>
/// NONE is 1, not 0, so a zeroed SLOT_TYPE matches neither NONE nor NOT_USE.
/// </summary>
public enum SLOT_TYPE
{
    NOT_USE = -1,
    NONE = 1,
    MASTER_AND_ME,
    MASTER_AND_OTHER,
    MEMBER_AND_ME,
    MEMBER_AND_OTHER,
}

/// <summary>
/// Skill slots are 1–6 and the item slot is 14. Indexes 7–13 have no name.
/// </summary>
public enum QUICK_SLOT_INDEX
{
    NONE = 0,
    SKILL_INDEX_MIN = 1,        // and skill
    SKILL_INDEX_MAX = 6,
    ITEM_INDEX_MIN = 14,        // only item
    /// <summary>
    /// MAX is computed at compile time as 14 + 1 = 15, so moving ITEM_INDEX_MIN moves MAX with it.
    /// </summary>
    MAX = ITEM_INDEX_MIN + 1,
}

public enum QUEST_KIND
{
    INVALID = -1,
    NORMAL = 0,
    DAILY,
    EVENT,
}

public enum QUEST_STATE
{
    NONE = 0,
    RUN,
    DONE,
    CLOSE,
}

/// <summary>
/// INVALID is -1 and the real types run from MOB_KILL 0 to SEND_NOTE 15.
/// </summary>
public enum QUEST_TYPE
{
    INVALID = -1,
    MOB_KILL = 0,
    STAGE_CLEAR,
    GETTING_ITEM,
    UPGRADE_ITEM,
    MAX_UPGRADE_ITEM,
    AWAKEN_ITEM,
    EQUIP_ITEM,
    USE_ITEM,
    SELL_ITEM,
    CHARACTER_LEVEL,
    ENABLE_SKILL,
    INVITATION_KATOK,
    JOIN_BUDDY,
    PARTY_STAGE_CLEAR,
    SEND_HEART,
    SEND_NOTE,
    /// <summary>
    /// MAX is 16, the number of types from 0 to 15. A new type declared before MAX keeps MAX equal
    /// to that count.
    /// </summary>
    MAX,
}

public enum QUEST_UI_TYPE
{
    DailyEvent = 1,
    Advanture,
    Monster,
    Item,
    Challenge,
    Social,
}

public enum MASTERY_WEAPON_TYPE
{
    NOT_USE = -1,
    ALL = 0,
    Sword = 1,
    Hammer = 2,
    Spear = 3,
    Bow = 4,
}

/// <summary>
/// SELF follows -1 implicitly and so is 0.
/// </summary>
public enum SKILL_EFFECT_SYNC_TYPE
{
    NOT_USED = -1,
    SELF,
}

public enum NETWORK_STATE
{
    NONE = 0,
    WIFI,
    WWAN,
    ROAMING,
}

public enum MAT_ID
{
    SilverStone = 1,
    Crystal
}

public enum SCORE_ID
{
    PARRY = 1,
    AIRBORNE_RATE
}

/// <summary>
/// FIRE to DARK are 1–5, and 0 has no name.
/// </summary>
public enum ATTRIBUTE_ID
{
    FIRE = 1,
    WATER,
    LIGHT,
    NATURE,
    DARK
}

public enum SOUND_TYPE
{
    SOUND_SFX,
    SOUND_SFX_3D,
    SOUND_BGM
}

/// <summary>
/// NOW_STOP_2D, 3D and BGM are 1–3, and the DELAY_STOP forms are 4–6 in the same order. Each delay
/// value is its immediate value plus 3.
/// </summary>
public enum SOUND_STOP_TYPE
{
    NO_STOP = 0,
    NOW_STOP_2D,
    NOW_STOP_3D,
    NOW_STOP_BGM,
    DELAY_STOP_2D,
    DELAY_STOP_3D,
    DELAY_STOP_BGM,
}
/// <summary>
/// SUCCESS_FAIL is 0, and therefore the default, and SUCCESS_SUCCESS is 1.
/// </summary>
public enum SUCCESS_RESULT
{
    SUCCESS_FAIL,
    SUCCESS_SUCCESS,
}

public enum HORIZON
{
    LEFT = 1,
    RIGHT
}

public enum WALLTOUCH
{
    STAND = 1,
    PRESSED,
    CANCEL
}

/// <summary>
/// INVALID (0) is the default and is distinct from NONE (1). EXP through ITEM_POINT take 2–6.
/// </summary>
public enum REWARD_TYPE
{
    INVALID = 0,
    NONE,           // display type
    EXP,
    GOLD,           // Money
    ITEM,           // Item template
    ITEM_GROUP,     // Group number
    ITEM_POINT      // custom item II
}

public enum ACTION_POINT
{
    ACTION_POINT_STANDBY = 1,
    ACTION_POINT_HIT,
}

//한국 10019 , 중국 10020 , 일본 10021 
public enum LANGUAGE_TABLE_ID
{
	/// <summary>
	/// The language ids 10018–10020 are contiguous. The non-language members below use unrelated
	/// explicit numbers.
	/// </summary>
	ENGLISH		        = 10018,
	KOREAN		        = 10019,
	CHINESE		        = 10020,

	SELECTMODE_PRACTICE = 106001,
	WAITROOM_READY      = 107010,
    /// <summary>
    /// WAITROOM_START (100095) and WAITROOM_QUIT (100026) are lower than WAITROOM_READY (107010)
    /// above them, so the order of members says nothing about size.
    /// </summary>
    WAITROOM_START      = 100095,
    WAITROOM_QUIT       = 100026,
}

/// <summary>
/// RESULTEFFECT and REWARDEFFECT below have the same names and values, but they are separate types,
/// so passing one where the other is expected needs a cast.
/// </summary>
public enum RESULTEFFECT
{
	NONE = 0,
	GOTYA,
	UPGRADE,
}

public enum ADVANTURETYPE
{
	ADVANTURE_NONE,
	ADVANTURE_CHARACTER,
	ADVANTURE_SKILL,
	ADVANTURE_ACTIVE_SKILL,
	ADVANTURE_PASSIVE_SKILL,
}

public enum REWARDEFFECT
{
	NONE = 0,
	GOTYA,
	UPGRADE,
}

public enum INFOICONTYPE
{
	BG,
	ICON,
	BUTTON,
}

public enum BUTTONSTATE
{
	RELEASE,
	PRESSED,
	DISABLE,
}

public enum ICONSTATE
{
	DISABLE,
	NOMAL,
	EMPTY,
	OVER,
	KEEP,
	NEW,
	CASH,
	NOTUSE
}

public enum SELL_STATE   // D3 세일상품 뉴상품
{
    NONE = 0,
    SALE,    // 세일이미지 그리기
    NEW,    // 뉴이미지 그리기
 }
public enum PRESENT_TYPE
{
    HEART = 1,
    REDUCE_COOLTIME = 2,
}

public enum RESULT_POPUP_TYPE
{
    NONE = 0,
    RESULTSCORE,
    RANKCHANGE,
}

/// <summary>
/// These steps are numbered by declaration from SCREEN_FADE_OUT 1 to RESULT_SCORE_SKIP 28, with
/// SCREEN_FADE_IN 26 and FINISH 27. Inserting a step changes the numbers of every step after it.
/// </summary>
public enum RESULT_VIEW_STATE
{
    SCREEN_FADE_OUT = 1,                                // 화면 FadeOut 대기
    DRAW_BACK,                                          // 배경 그리기 대기                                             
    RENDER_TEXT,                                        // UTF-16 다국어 텍스트 초기화 완료 대기                    
    EXIT_LOADING_SCREEN,                                // 진입용 로딩 화면 끄기 대기
    SET_TIMER_STATE,                                    // 타이머 상태 확인 대기
    SET_ACTION_POINT,																		// 액션 포인트 그래프 그리기 및 보상 보너스 포인트, 이펙트 그리기 대기
    MY_TOTAL_SCORE,                                     // 최종 점수 그려지는 시간 대기
    REWARD,                                             // 점수 차이 보상과 획득 보상 차이점 그리기 대기
    ACTION_COUNTER,                                     // 결과 카운터 그려지는 시간 대기
    FINAL_SCORE,                                        // 나의 최종 점수 숫자 그려지는 시간 대기
    FINAL_BONUS,                                        // 총 획득 보너스 숫자 그려지는 시간 대기
    SET_LEVEL_UP_STATE,																	// 레벨 업 갱신 시간 대기
    EXP_COLLECT,                                        // 액션 포인트 경험치로 환산 자료 전송 대기
    RESULTSCORE,                                        // 최종 점수 확인
    RANK_CHANGE,													                        // 계급 찾기   
    LEVEL_UP,                                           // 레벨업 확인
    EXP_GAUGE,                                          // 현재 경험치 상태 확인     
    SET_STORE_INFO,		                                  // 상점정보 갱신유무 설정
    GET_STORE_INFO,		                                  // 상점정보 갱신
    REWARD_POPUP,                                       // 보상 정보 확인(나의 점수 안의 초과 승리 이벤트)
    GET_DUNGEON_INFO,		                                // 현재 던전 정보 확인(갱신)
    DRAW_WAITROOM_USERS,                                // 대기실 정보 확인(갱신)
    UPDATE_QUEST_UI,                                     // UI 갱신되는 시간 대기
    LOCK_BUTTON,                                        // 결과에서 돌아가기 직전 버튼 누르지 못하게 막기
    EXIT_BUTTON_WAIT,                                   // 버튼 누르면 FadeOut
    SCREEN_FADE_IN,                                     // 화면 FadeIn 대기
    FINISH,
    RESULT_SCORE_SKIP,
}

public enum RESULT_SCORE_STEP
{
    RESULT_SCORE_READY = 1,
    RESULT_SCORE_OPEN,
    RESULT_SCORE_MOVE,
}

/// <summary>
/// All five values are explicit, 10000–10004.
/// </summary>
public enum SERVER_MESSAGE
{
    SERVER_NOTE_SENDER_NICK = 10000,
    RECOMMEND_NOTE_RECOMMENDER_MESSAGE = 10001,
    RECOMMEND_NOTE_MY_MESSAGE = 10002,
    HEART_LIMIT_EXCESS_PROCESS = 10003, // 하트 제한수를 넘어 초과된 하트를 처리 (선물함에서 받기 버튼 누를 때 머리하나 소비하기)
    PRESENT_NOTE_MESSAGE = 10004,
}

public enum GIFT_TYPE
{
	NONE,
	HEART,
	GEM
}

public enum REQUESTNPC_OPENTYPE
{
    NONE = 0,
    NEW,
    REPLAY,
}

/// <summary>
/// HEART 1 and GEM 2 share their numbers with GIFT_TYPE, but NONE is -1 here and 0 in GIFT_TYPE.
/// </summary>
public enum REVIVAL_TYPE
{
    NONE = -1,
    HEART = 1,
    GEM = 2,
}

/// <summary>
/// The bounds are 0 and 32000, and 32000 also fits in a signed 16-bit short (maximum 32767).
/// </summary>
public enum RAID_TICKET_VALUE
{
    MIN = 0,
    MAX = 32000,
}

/// <summary>
/// NOT_USE is -1, and the six states take 1–6 in declaration order.
/// </summary>
public enum RANKINFO_MESSAGE_STATE
{
    NOT_USE = -1,
    ME_CAN_RECEIVE_MESSAGE = 1,
    ME_CANT_RECEIVE_MESSAGE_IN_KATOK,
    ME_CANT_RECEIVE_MESSAGE_IN_GAME,
    FRIEND_CAN_RECEIVE_MESSAGE,
    FRIEND_CANT_RECEIVE_MESSAGE,
    FRIEND_SEND_MESSAGE,
}

/// <summary>
/// NONE 0, then RECEIVE 1, RECEIVEANDSEND 2 and RECEIVED 3.
/// </summary>
public enum POSTSTATE
{
    NONE = 0,
    RECEIVE,                // Am I the receiver in this post?
    RECEIVEANDSEND,         // Am I the sender in this post?
    RECEIVED,               // Was I received this post?
}
