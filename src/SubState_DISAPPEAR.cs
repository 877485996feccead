/*
 * A disappear sub-state with no behaviour of its own. Enter, UpdateState and Exit each log only
 * their name, through Debug.LogError when m_DebugMessage is set, and each returns true, so
 * entering never fails.
 */
using UnityEngine;

public class SubState_DISAPPEAR : SubState_BASE
{
    public override bool Enter( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Debug.LogError("Enter_SubState_DISAPPEAR");
        }

        return true;
    }

    public override bool UpdateState( RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg )
    {
        if( m_DebugMessage )
        {
            Debug.LogError("Update_SubState_DISAPPEAR");
        }

        return true;
    }
    public override bool Exit( RuntimeObjectData data )
    {
        if( m_DebugMessage )
        {
            Debug.LogError("Exit_SubState_DISAPPEAR");
        }

        return true;
    }
}
