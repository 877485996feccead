using System;
using System.Collections.Generic;
using UnityEngine;

//////////////////////////////////////////////////////////////////////////

public class CBuff : TBuff
{
	/// <summary>
	/// 키 타입
	/// 버프 아이템 등록시 필요
	/// </summary>
	public int m_KeyTID = -1;
	
	/// <summary>
	/// 버프 아이템 아틀라스
	/// </summary>
    public String m_AtlasName = String.Empty;
	
	/// <summary>
	/// 버프 아이템 스프라이트
	/// </summary>
    public String m_SpriteName = String.Empty;
	
	/// <summary>
	/// 관련 상태 등록
	/// </summary>
	public List<STATUS_PARAM_ID> m_ParamIDList = new List<STATUS_PARAM_ID>();
	
	/// <summary>
	/// 버프 해제 타입
	/// </summary>
	public BUFF_APPLY_TYPE m_PostBuff = BUFF_APPLY_TYPE.NOT_USE;
	
	
	/// <summary>
	/// 버프 선행 조건 타입
	/// </summary>
	public BUFF_APPLY_TYPE m_PreBuff = BUFF_APPLY_TYPE.NOT_USE;
	
	/// <summary>
	/// 버프 선행 조건 제한 시간
	/// </summary>
	public int m_RemainPreBuffTime = 0;
	
	/// <summary>
	/// true일 경우 이펙트 발생
	/// </summary>
	public bool m_PlayEffect = false;
	
	
	/// <summary>
	/// true일 경우 사운드 발생
	/// </summary>
	public bool m_PlaySound = false;
	
	//----------------------------
	
	/// <summary>
    /// 초기화
    /// </summary>
    public new void Init()
    {
        m_llBuffUUID = 0;						// 버프 UUID
        m_nStatusTID = 0;						// 유발 상태효과 TID
        m_nTransposerTID = 0;					// 서비스 트랜스포머 TID
        m_nRemainTime = 0;						// 유지시간
        m_cLevel = 0;							// 레벨
        m_cBuffType = 0;						// 버프 형태 (1:스킬버프, 2:패시브)

		
		m_KeyTID = -1;							// 키 타입
		m_AtlasName = String.Empty;				// 버프 아이템 아틀라스
		m_SpriteName = String.Empty;			// 버프 아이템 스프라이트
		// Clear keeps the same list instance, so callers holding the reference see it emptied.
		m_ParamIDList.Clear();					// 관련 스피드 상태 관련, 최소 1개 리스트는 가지고 있어야 한다.
		
		m_PostBuff = BUFF_APPLY_TYPE.NOT_USE;	// 버프 해제 타입
		m_PreBuff = BUFF_APPLY_TYPE.NOT_USE;	// 버프 선행 조건 타입
		
		m_RemainPreBuffTime = 0;				// 버프 선행 조건 제한 시간

		m_PlayEffect = false;					// true일 경우 이펙트 생성
		m_PlaySound = false;					// true일 경우 사운드 발생
    }
	
	/// <summary>
	/// The finalizer runs on the GC thread at an unpredictable time. Init here resets the base
	/// fields too, on top of clearing the list.
	/// </summary>
	~CBuff()
	{
		Init();
		m_ParamIDList = null;
	}
};
