/*
 * Integer codes for game objects: object categories, the ID band for each category, monster types,
 * kinds and sub-types, NPC AI choices, and sentinel values for invalid stage, zone, spawner,
 * object, team, parent and group IDs. The enums carry no behavior, so their numbers are what gets
 * stored and compared.
 */
using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// OBJECT_TYPE_MAX is one past the last category: six categories numbered 0 to 5 give 6.
/// </summary>
public enum OBJECT_TYPE_DEF
{
	OBJECT_TYPE_NONE                = -1,
	
	OBJECT_TYPE_CHAR                = 0,
	OBJECT_TYPE_PORTAL              = 1,
	OBJECT_TYPE_NPC                 = 2,
	OBJECT_TYPE_ZONE_ITEM           = 3,
	OBJECT_TYPE_BULLET              = 4,
	OBJECT_TYPE_SPAWNER             = 5,
	
	OBJECT_TYPE_MAX                 = 6,
}

/// <summary>
/// The ID bands are consecutive and do not overlap, because each MIN is the previous MAX plus one.
/// Characters run 1 to 50000, spawners 50001 to 100000, NPCs 100001 to 200000, bullets 200001 to
/// 500000 and zone items 500001 to 800001, with OBJECT_TYPE_ID_MAX at 800002. Raising a MAX moves
/// the next MIN with it, but the next MAX is a literal, so that band shrinks.
/// </summary>
public enum OBJECT_TYPE_ID_DEF
{
	OBJECT_TYPE_ID_CHAR_MIN                 = 1,
	OBJECT_TYPE_ID_CHAR_MAX                 = 50000,
	
	OBJECT_TYPE_ID_SPAWNER_MIN              = OBJECT_TYPE_ID_CHAR_MAX + 1,
	OBJECT_TYPE_ID_SPAWNER_MAX              = 100000,
	
	OBJECT_TYPE_ID_NPC_MIN                  = OBJECT_TYPE_ID_SPAWNER_MAX + 1,
	OBJECT_TYPE_ID_NPC_MAX                  = 200000,
	
	OBJECT_TYPE_ID_BULLET_MIN               = OBJECT_TYPE_ID_NPC_MAX + 1,
	OBJECT_TYPE_ID_BULLET_MAX               = 500000,
	
	OBJECT_TYPE_ID_ZONE_ITEM_MIN            = OBJECT_TYPE_ID_BULLET_MAX + 1,
	OBJECT_TYPE_ID_ZONE_ITEM_MAX            = 800001,
	
	OBJECT_TYPE_ID_MAX                      = OBJECT_TYPE_ID_ZONE_ITEM_MAX + 1
}

public enum ObjectTypes
{
	eNone = -1,

	ePC = 0,
	eNPC = 1,
	eObject = 2,

	eMax = 3,
}

public enum MOB_TYPE_DEF
{
	MOB_TYPE_NONE = -1,

	MOB_TYPE_MONSTER = 1,
	MOB_TYPE_PROP = 2,
	MOB_TYPE_NPC = 3,
	MOB_TYPE_PROJECTILE = 4,
	MOB_TYPE_PORTAL = 5,
	MOB_TYPE_BOSSZONE = 6,
}

public enum MOB_KIND_DEF
{
	MOB_KIND_NONE = -1,

	MOB_KIND_NORMAL = 1,
	MOB_KIND_ELITE = 2,
	MOB_KIND_NAMED = 3,
	MOB_KIND_BOSS = 4,

	MOB_KIND_MAX = 5,
}

/// <summary>
/// Sub-types are grouped by tens: the prop, NPC and portal sub-types start at ten times their
/// MOB_TYPE_DEF value, 2, 3 and 5.
/// </summary>
public enum MOB_SUB_TYPE_DEF
{
	MOB_SUB_TYPE_NONE = -1,

	MOB_SUB_TYPE_ZONE_CLEAR = 11,
	MOB_SUB_TYPE_ZONE_CLEAR_NOT = 12,
	MOB_SUB_TYPE_ZONE_CLEAR_COLLISION = 13,
	MOB_SUB_TYPE_ZONE_CLEAR_NOT_COLLISION = 14,

	MOB_SUB_TYPE_PROP_BREAKABLE = 21,
	MOB_SUB_TYPE_PROP_NON_TARGET = 22,
	MOB_SUB_TYPE_PROP_FUNCTIONAL = 23,
	MOB_SUB_TYPE_PROP_BREAKABLE_AND_COLLISION = 24,

	MOB_SUB_TYPE_NPC_SYNC = 31,
	MOB_SUB_TYPE_NPC_ASYNC = 32,

	/// <summary>
	/// There are four directions, right, left, up and down, for each destination: dungeon 51 to 54,
	/// boss 55 to 58, town 59 to 62.
	/// </summary>
	MOB_SUB_TYPE_PORTAL_RIGHT_DUNGEON = 51,
	MOB_SUB_TYPE_PORTAL_LEFT_DUNGEON = 52,
	MOB_SUB_TYPE_PORTAL_UP_DUNGEON = 53,
	MOB_SUB_TYPE_PORTAL_DOWN_DUNGEON = 54,
	MOB_SUB_TYPE_PORTAL_RIGHT_BOSS = 55,
	MOB_SUB_TYPE_PORTAL_LEFT_BOSS = 56,
	MOB_SUB_TYPE_PORTAL_UP_BOSS = 57,
	MOB_SUB_TYPE_PORTAL_DOWN_BOSS = 58,
	MOB_SUB_TYPE_PORTAL_RIGHT_TOWN = 59,
	MOB_SUB_TYPE_PORTAL_LEFT_TOWN = 60,
	MOB_SUB_TYPE_PORTAL_UP_TOWN = 61,
	MOB_SUB_TYPE_PORTAL_DOWN_TOWN = 62,
}

public enum NPC_BEHAVIOR_DECIDE_TYPE
{
	NPC_BEHAVIOR_DECIDE_TYPE_ALERT = 1,
	NPC_BEHAVIOR_DECIDE_TYPE_CHASE = 2,
}

public enum NPC_TENDENCY_TYPE
{
	NPC_TENDENCY_TYPE_NONE = -1,
	NPC_TENDENCY_TYPE_ATTACK = 1,
	NPC_TENDENCY_TYPE_ATTACK_LATE = 2,
}

public enum DEF_STAGE_TID
{
	NO_CLEAR  = 0,
	FIRST_STAGE = 1,
	
	TOWN_STAGE = 999,
}

public enum DEF_ZONE_TID
{
	INVALIND_ZONE_TID = -1,
	WAITROOM_ZONE_TID = 1,
}

public enum DEF_SPAWNER_TID
{
	INVALIND_SPAWNER_TID = 0,	// invalud spanwer
}

public enum DEF_OBJECT_ID
{
	MY_OBJECT_ID = -2,
	INVALID_OBJECT_ID = -1,
}

public enum DEF_TEAM_ID
{
	TEAM_ID_INVALID = -1,
	// protocol
	TEAM_ID_NEUTRAL = 0,
	TEAM_ID_ONE = 1,
	TEAM_ID_TWO = 2,

	// extension
	TEAM_ID_ATTACK_CHAR_ONLY = 71,
	TEAM_ID_BROKABLE_NPC = 72,
	TEAM_ID_UNBEAT = 99,
}

public enum DEF_PARENT_TYPE
{
	INVALID_PARENT_TYPE = -1,
	PARENT_TYPE = 1,
	CHILD_TYPE = 2,
}

public enum DEF_GROUP_TYPE
{
	INVALID_GROUP_TYPE = -1,
}
