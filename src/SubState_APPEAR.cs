/*
 * State entered when an object first appears. It sets the object's speed to its maximum and, for a
 * command at or below zero, queues an IDLE message so that a later Refresh moves the object out of
 * this state.
 */
using UnityEngine;

public class SubState_APPEAR : SubState_BASE
{
    public override bool Enter(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("Enter_SubState_APPEAR");
        }

        data.tObject.speed = data.tObject.maxMoveSpd;

        if (msg.m_CommandType <= 0)
        {
            UpdateState(data, manager, msg);
        }

        return true;
    }

    public override bool UpdateState(RuntimeObjectData data, ClientFsmManager manager, ClientFsmMessage msg)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("UpdateState_SubState_APPEAR");
        }

        if (msg.m_CommandType <= 0)
        {
            ClientFsmMessage clientFsmMessage = new ClientFsmMessage();
            // The new object is replaced by msg itself, so the incoming message is changed to IDLE
            // and re-queued. It is pushed late, so it is handled on a later Refresh, not during
            // the current Enter.
            clientFsmMessage = msg;
            clientFsmMessage.m_CommandType = COMMAND_TYPE.IDLE;
            manager.PushLateFsmMessage(data, clientFsmMessage);
        }
        return true;
    }
}
