using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// 아이템 로그
/// </summary>

public enum ITEM_LOG
{
	NONE = 0,
	OBTAIN = 1,		// 획득
	BUY = 2,		// 구입
	GACHA = 3,		// 뽑기
	ATTENDANCE = 4,	// 출석
	CASH_BUY = 5,	// 유료 구입
	EVENT = 6,		// 이벤트
	TUTORIAL = 7,	// 튜토리얼
	QUEST = 8,		// 퀘스트
	MISSION = 9,	// 미션
	INVITE = 10,	// 초대
	STAGE_CLEAR = 11,	// 스테이지 클리어
	COUPON = 12,	// 쿠폰
	NOTE = 13,		// 공지사항
	REVIEW = 14,    //리뷰
}

public enum OSCODE
{
	OSCODE_NONE = 0,
	OSCODE_IOS = 10,
	OSCODE_AOS = 20,
    OSCODE_WIN = 30,
}
