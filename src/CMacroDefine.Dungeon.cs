using UnityEngine;
using Mono.Data.Sqlite;

public enum DUNGEONYTPE
{
	NONE = 0,
	PARTYREQ = 1, // Room Setting
	PARTYINFO = 2, // MultiPlay
	DOUNGEON = 3, // SinglePlay
}

/// <summary>
/// -1 and 0 are markers, not stage ids.
/// </summary>
public enum OPEN_STAGETID
{
    ALWAYS_OPEN = -1, // 항상 열려있음
    LAST_STAGE = 0 // 마지막 스테이지
}

public enum DUNGEON_LIST_SORT_TYPE
{
    SORT_BY_ROOM_NUMBER = 1,
    SORT_BY_STAGE_LEVEL_LOW = 2,
    SORT_BY_STAGE_LEVEL_HIGH = 3,
}

public enum DieSelectType
{
	eContinue = 0,
	eGiveUp = 1,
}

public enum GameClearTypes
{
	eToState = 0,
	eToTown = 1,
}

/// <summary>
/// Values run from 0 in declaration order, so inserting an entry renumbers every entry after it.
/// </summary>
public enum OPEN_DIALOG_TYPE
{
	RANK = 0,
	POST,
	CHARACTER,
	SHOP,
	WAITROOM,
	SETTING,
	FRIENDJOINSELECT,
	FRIENDKATOK,
	FRIENDINGAME,
	PRERANK,
	CHARINFO,
	INVENTROY,
	GAMEREADY,
	GAMESTART,
	ITEMUPGRADE,
	SKILLMENU,
	STAGESELECTMAP,
	CHARINFOFRIEND,
	NOTE,
	ACHIEVE,
	RESET,
}

/// <summary>
/// Ids 2 and 3 are unassigned; the values are fixed, not sequential.
/// </summary>
public enum JOB_ID
{
	NONE = 0,

	// ACTIVE
	BERSERKER = 1, // 버슬커
	STEAMSHOOTER = 4, // 스팀추터(터블)
	BATTLESISTER = 5, //배틀시스터
	SWORDMASTER = 6, //소드마스터
	SLAUGHTER = 7, //슬로터

	// PASSIVE
	AVENGER = 8, //어벤저
	ENFANTSPERDUS = 9, //앙팜페르두스
	HUNTRESS = 10, //헌트리스
	SIEGEWITCH = 11, //시지 윗치
	DARKDISCIPLE = 12, //다크디셉스
	EXORCIST = 13, //엑소시스트
	INQUISITOR = 14, //이퀴지터
}
