using UnityEngine;

/// <summary>
/// Dash sub-state that leaves the timeline, next-skill and pause state untouched on enter and
/// update, and only logs when m_DebugMessage is set.
/// </summary>
public class SubState_DASH : SubState_BASE
{
	/// <summary>
	/// Dash 생성자
	/// </summary>
	public SubState_DASH ()
	{
	}
	
	/// <summary>
    /// 현재 상태 진입
    /// </summary>
    /// <param name="data">CSharpObject 런타임데이터</param>
    /// <param name="manager">State메신저관리</param>
	/// <param name="msg">State메시지</param>
    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("Enter_SubState_DASH");
        }
        // Entering never fails, so a switch into dash is always accepted.
        return true;
    }
	
    /// <summary>
    /// 상태 및 현재 상태 유지, 카운트 업데이트 
    /// </summary>
    /// <param name="data">CSharpObject 런타임데이터</param>
    /// <param name="manager">State메신저관리</param>
	/// <param name="msg">State메시지</param>
    /// <returns></returns>
    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("Update_SubState_DASH");
        }
        return true;
    }

    /// <summary>
    /// 상태 벗어날때 마무리 작업
    /// </summary>
    /// <param name="data">CSharpObject 런타임데이터</param>
    public override bool Exit(RuntimeObjectData data)
    {
        // This override does not call the base Exit, so timeline events, the pending next skill
        // and the hit pause are not reset here, and no end position is sent.
        if (m_DebugMessage)
        {
            Util.DebugLog("Exit_SubState_DASH");
        }
        return true;
    }
}
