using UnityEngine;
using Mono.Data.Sqlite;

/// <summary>
/// 인벤토리의 슬롯 관련 정의
/// </summary>
public partial class CItemDef : Singleton<CItemDef>
{
    #region 인벤토리 칸 관련
    /// <summary>
    /// These repeat the values of the global INVEN_SLOT_COUNT and INVEN_SLOT_INDEX, so both sets
    /// must be changed together.
    /// </summary>
    public enum INVEN_SLOT_COUNT
	{
		INVEN_PAGE_PER_COUNT = 16, // 인벤토리 최대 슬롯 (1개의 페이지)
		MAX_COUNT = 80, // 인벤토리 최대 슬롯 (총)
	}

	public enum INVEN_SLOT_INDEX
	{
		INVEN_SLOT_MIN = 101, // 인벤토리 기본 슬롯 첫번째 인덱스
		INVEN_SLOT_MAX = 180, // 인벤토리 기본 슬롯 마지막 인덱스
        EVENT_INVEN_SLOT_MIN = 500,
        EVENT_INVEN_SLOT_MAX = 550,
		WARE_HOUSE_MIN = 1001,//창고는 아제붙여가는방식
		WARE_HOUSE_MAX = 2001,
		INVEN_SLOT_SPARE = 9999, // 가방에 빈칸
	}
    #endregion
}
