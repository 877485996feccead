/*
 * Game-wide integer codes for events, items, equipment, currencies, purchases, missions, notes,
 * notices and the monster state machine, as plain enums with no behavior. Several enums only hold
 * named caps and limits rather than choices. Some members rely on implicit numbering, so inserting
 * or reordering a member changes the value of every member after it.
 */
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// The members after NONE take implicit values 1 to 4, so inserting one in the middle renumbers the
/// members after it.
/// </summary>
public enum EVENT_TYPE
{
	NONE = 0,
	ITEM_UPGRADE_EXP, // 강화 경험치 이벤트
	LEVELUP_EXP, // 레벨업 경험치 이벤트
	NPC_DROP_RATIO, // NPC 드랍률 이벤트
	STAGE_DROP_RATIO, // 스테이지 드랍률 이벤트
}

public enum TRADING_OPTION
{
	NONE = 0,
	/// <summary>
	/// MAX_ITEM_SELECT takes the implicit value 1.
	/// </summary>
	MAX_ITEM_SELECT // IAP8975 구매 시 보상 중 아이템 고를 수 있음
}

public enum LEVEL
{
	NONE = -1,
	MAX_LEVEL = 30,
}

public enum GAMERESULT_POINT_TYPE
{
	NORMAL = 0,
	BEST = 1,
}

public enum IMPACT_BOX_TYPE
{
	NOT_USE = -1,
	TYPE_ONE = 1,
	TYPE_TWO = 2,
}

public enum ITEM_TYPE
{
	ITEM_TYPE_NONE = 0,
	ITEM_TYPE_WEAPON = 1,
	ITEM_TYPE_ARMOR = 2,
	ITEM_TYPE_ACCESSORY = 3,
	ITEM_TYPE_CONSUMPTION = 4,
	ITEM_TYPE_MATERIAL = 5,
	ITEM_TYPE_QUEST = 6,
	ITEM_TYPE_SUB_WEAPON = 7,
	ITEM_TYPE_COSTUME_WEAPON = 8,
	ITEM_TYPE_COSTUME_ARMOR = 9,
	ITEM_TYPE_BOX = 10,
	ITEM_TYPE_BUFF = 11,
	ITEM_TYPE_GOLD = 99,
}

public enum ITEM_PERIOD_TYPE
{
	NONE = 0,
	END_DATE = 1,
	REMAIN_TIME = 2,
	LOGIN_TIME = 3,
}

/// <summary>
/// Each value is the negation of the ITEM_LOG member with the same name, from BUY 2 becoming -2
/// through REVIEW 14 becoming -14; ITEM_LOG's OBTAIN has no counterpart here.
/// </summary>
public enum ITEM_PICKUP_TYPE
{
	BUY = -2,
	GACHA = -3,
	ATTENDANCE = -4,
	CASH_BUY = -5,
	EVENT = -6,
	TUTORIAL = -7,
	QUEST = -8,
	MISSION = -9,
	INVITE = -10,
	STAGE_CLEAR = -11,
	COUPON = -12,
	NOTE = -13,
	REVIEW = -14,
}

/// <summary>
/// These have the same numbers as the enums nested in CItemDef, but they are separate types, so
/// editing one leaves the other unchanged.
/// </summary>
public enum INVEN_SLOT_COUNT
{
	INVEN_PAGE_PER_COUNT = 16,
	MAX_COUNT = 80,
}

public enum INVEN_SLOT_INDEX
{
	/// <summary>
	/// 101 to 180 inclusive is 80 slots, which matches MAX_COUNT, or five pages of 16.
	/// </summary>
	INVEN_SLOT_MIN = 101,
	INVEN_SLOT_MAX = 180,
	EVENT_INVEN_SLOT_MIN = 500,
	EVENT_INVEN_SLOT_MAX = 550,
	WARE_HOUSE_MIN = 1001,//창고는 아제붙여가는방식
	WARE_HOUSE_MAX = 2001,
	INVEN_SLOT_SPARE = 9999,
}

public enum ITEM_SKILL_TID
{
        NOT_USE = -1,
}

public enum NOTIFY_MESSAGE_TYPE
{
	NONE = 0,
	GENERAL_MESSAGE = 1,
	ACQUIRE_HIGH_GRADE_ITEM = 2,
}

// Sound
public enum E_SOUND_TYPE
{
	/// <summary>
	/// The values are implicit: SOUND_2D 0, SOUND_3D 1, SOUND_BGM 2.
	/// </summary>
	SOUND_2D = 0,
	SOUND_3D,
	SOUND_BGM,
}



public enum EQUIP_STATE
{
	EQUIP = 0, // 장착 함
	RELEASE = 1, // 장착 헤제
}

public enum EQUIP_SLOT_COUNT
{
	MAX_COUNT = 8,
}

/// <summary>
/// EQUIP_SLOT_MAX is one past the last slot, 18.
/// </summary>
public enum EQUIP_SLOT_ID
{
    EQUIP_SLOT_NONE = 0,
	EQUIP_SLOT_HAIR = 1,
	EQUIP_SLOT_SHOULDER = 2,
	EQUIP_SLOT_CHEST = 3,
	EQUIP_SLOT_ARMS = 4,
	EQUIP_SLOT_WAIST = 5,
	EQUIP_SLOT_REGS = 6,
	EQUIP_SLOT_FOOT = 7,
	EQUIP_SLOT_NECKLACE = 8,
	EQUIP_SLOT_RING = 9,
	EQUIP_SLOT_EARRING = 10,
	EQUIP_SLOT_BADGE = 11,
	EQUIP_SLOT_JEWEL = 12,
	EQUIP_SLOT_WEAPON = 13,
	EQUIP_SLOT_COSTUME = 14,
	EQUIP_SLOT_WEAPON_COSTUME = 15,
	EQUIP_SLOT_SUB_WEAPON = 16,
	EQUIP_SLOT_FACE = 17,
    EQUIP_SLOT_SCROLL = 18,
	EQUIP_SLOT_MAX = 19,
}

public enum EVENT_INVEN
{
            MAX_COUNT = 20,
}

public enum FEVER_TID
{
	NONE = -1,
	SOLO = 1,//솔로 대전
	PARTY = 2,//파티 대전
};

public enum ITEM_UPGRADE_TYPE
{
	// 강화 횟수에 따른 타입
	NONE = 0,
	NORMAL = 1,
	GOOD = 2,
	BEST = 3,
}

public enum HEART_VALUE
{
	MIN = 0,
    MAX = 999,
}

public enum LOGIN_TYPE
{
	LOGIN_TYPE_NONE = 0,
	LOGIN_TYPE_NORMAL = 1,
	LOGIN_TYPE_RECONNECT = 2,
}

public enum ENTER_MODE
{
	SINGLE = 1,
	QUICK_PARTY = 2,
	PARTY = 3,
}

public enum ITEM_SUB_TYPE_GOLD
{
	GOLD = 1,
	GEM = 2,
	HEART = 3,
	RAID_TICKET = 4,
    FRIEND_POINT = 5,
}

public enum GOLD_VALUE
{
	MIN = 0,
    /// <summary>
    /// 2100000000 stays under int.MaxValue (2147483647), so the cap fits in the enum's 32-bit int.
    /// </summary>
    MAX = 2100000000,
}

public enum GEM_VALUE
{
	MIN = 0,
    MAX = 2100000000,
}

public enum FRIENDPOINT_VALUE
{
	MIN = 0,
    MAX = 30000,
}

public enum LIST_MAX_NUM
{
    RECOMMEND_FRIEND_LIST = 20,
    PARTY_WAIT_LIST = 30,
}

public enum INVITE_NUM
{
	MAX = 20,
}

/// <summary>
/// Three separate integer constants are grouped in one enum, and reading one as a number needs a
/// cast to int.
/// </summary>
public enum GLOBAL_CONST_INT_VALUE
{
	MaxChargeCount = 5,
	MaxReadyRemainTime = 5,
	MaxWaitRoomInviteRemainTime = 10,
}

/// <summary>
/// The result codes take 0 to 6 and the type codes continue at 7 to 9, so both groups share one
/// value space without overlap.
/// </summary>
public enum GOOGLE_PURCHASE
{
	RESULT_OK = 0,
	RESULT_USER_CANCELED = 1,
	RESULT_SERVICE_UNAVAILABLE = 2,
	RESULT_BILLING_UNAVAILABLE = 3,
	RESULT_ITEM_UNAVAILABLE = 4,
	RESULT_DEVELOPER_ERROR = 5,
	RESULT_ERROR = 6,
	TYPE_NOMAL = 7,
	TYPE_RESTORE = 8,
	TYPE_USER_CANCEL = 9,
}

public enum MESSAGE_TYPE
{
	SYSTEM = 1,
	NOTICE = 2,
	WARNING = 3,
	ERROR = 4,
}

public enum MAP_EVENT_MISSION
{
	NONE = -1,
	TIME_ATTACK = 1,
	KEEP_HP = 2,
	NO_SKILL = 3,
	NO_AVOID = 4,
	NO_ATTACKED = 5,
	COMBO = 6,
}

public enum MISSION_REWARD_TYPE
{
	NONE = -1,
	ITEM = 1,
	BUF = 2,
}

public enum MISSION_STATE
{
	NONE = -1,
	RUN = 1,
	SUCCESS = 2,
	FAIL = 3,
}

public enum MISSION_VALUE2
{
	NONE = -1,
	MORE_THAN = 1,
	BELOW = 2,
}

public enum NOTETYPE
{
	NONE = 0,
	MAIN = 1,
	SEND_NEW = 2,
	SEND_ANSWER = 3,
	DETAIL = 4,
	SEND_LOOKUSER = 5,
}

public enum NOTE_GM_SEND_TYPE
{
	NONE = 0,
	ITEM = 1,
	UI_LINK = 2,
	URL_LINK = 3,
	BASIC = 4,
}

/// <summary>
/// Holds two unrelated constants: 0 as the invalid note index and 20 under NUM_OF_NOTE_LIST.
/// </summary>
public enum NOTE_INFO
{
	INVALID_NOTE_INDEX = 0,
	NUM_OF_NOTE_LIST = 20,
}

public enum NOTE_LINK_TYPE
{
	NONE = 0,
	STORE_MAIN = 1,
	BUDDY = 2,
	STAGE_SELECT = 3,
	STORE_GEM = 4,
	STORE_GOLD = 5,
	STORE_HEART = 6,
	STORE_HP = 7,
	STORE_MP = 8,
}

public enum NOTE_NEW_NTCTYPE
{
	NOTE_NEW_NONE = 0,
	NOTE_NEW_LOGIN = 1,
	NOTE_NEW_LOBBY = 2,
	NOTE_NEW_DUNGEON = 3,
}

public enum NOTICE_TYPE
{
	INTRO_URL = 1,
	INTRO_TEXT = 2,
	PERIOD_TEXT = 3,
	INTRO_BANNDER = 4,
}

// fsm
public enum FSM_STATE
{
	// 공통
	FSM_STATE_ID_APPEAR = 1, // 등장
	FSM_STATE_ID_IDLE = 2, // 대기

	// 몬스터
	FSM_STATE_ID_ALERT = 3, // 경계
	FSM_STATE_ID_CHASE = 4, // 추적
	FSM_STATE_ID_ATTACK = 5, // 공격
	FSM_STATE_ID_DAMAGE = 6, // 데미지
	FSM_STATE_ID_DIE = 7, // 죽음
}

/// <summary>
/// The input values skip 3 and 11, so they do not form a dense range.
/// </summary>
public enum FSM_INPUT
{
	// 공통
	FSM_INPUT_ID_TIMEOUT = 1, // 등장, 대기 등...
	FSM_INPUT_ID_TARGET_IN_SIGHT = 2, // 타겟이 시야에 들어옴 (시야 내)
	FSM_INPUT_ID_TARGET_DISAPPEAR = 4, // 타겟이 사라짐 (시야 밖)
	FSM_INPUT_ID_TARGET_AWAY_TO_ATTACK = 5, // 타겟이 공격 거리 벗어남
	FSM_INPUT_ID_TARGET_NEAR_TO_ATTACK = 6, // 타겟이 공격 거리 내로 진입함

	// 몬스터 공통
	FSM_INPUT_ID_DAMAGE = 7, // 데미지
	FSM_INPUT_ID_DIE = 8, // 죽음

	// AI 전용
	FSM_INPUT_ID_DECIDE_ALERT = 9, // 경계 결정
	FSM_INPUT_ID_DECIDE_CHASE = 10, // 추적 결정
    FSM_INPUT_ID_TARGET_CHANGE = 12, // 타겟 변경
	FSM_INPUT_ID_ATTACK_SUCCESS = 13, // 공격 성공
	FSM_INPUT_ID_STATE_END = 14, // 상태 종료
	FSM_INPUT_ID_TARGET_OUT_OF_AGRRO = 15, // 타겟이 영역 밖을 벗어남

	FSM_INPUT_ID_COLLIDE_PROB = 16, // 터레인 먼지 이펙트 표시
	FSM_INPUT_ID_COLLIDE_WALL = 17, // 벽 먼지 이펙트 표시

	FSM_INPUT_ID_ATTACK_FAILED = 18, // 공격 실패
}
