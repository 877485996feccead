/*
 * Jump sub-state whose enter, update and exit each only log an error naming the call and return
 * true, so entering it changes nothing else.
 */
using UnityEngine;

public class SubState_JUMP : SubState_BASE
{
    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        Debug.LogError("Enter_SubState_JUMP");

        return true;
    }

    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        Debug.LogError("Update_SubState_JUMP");

        return true;
    }


    public override bool Exit(RuntimeObjectData data)
    {
        Debug.LogError("Exit_SubState_JUMP");

        return true;
    }
}
