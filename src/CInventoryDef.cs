/*
 * Party wait-list kinds, stage-level sort orders, and an option-ID sentinel of -1.
 */
using UnityEngine;
using Mono.Data.Sqlite;

public enum PARTY_WAIT_LIST_TYPE
{
	COMMON = 1,
	FRIEND = 2,
}

public enum SORT_TYPE
{
	SORT_NONE = 0,
	SORT_STAGE_LEVEL_HIGH = 1,
	SORT_STAGE_LEVEL_LOW = 2,
	SORT_TYPE_MAX = 3,
}

public enum OPTION_TID
{
    NONE = -1,
}
