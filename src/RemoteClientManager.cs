/*
 * Queues messages about remote clients and, on each Process call, hands them in queue order to a
 * per-message handler, then empties the queue. Messages pushed to the front are handled before
 * those already waiting.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fields default to -1 or NOT_USE when not set by the sender.
/// </summary>
public class RemoteClientMessage
{
    public int m_AniGroupTID = -1;
    public int m_SkillTID = -1;
    public MOVE_TYPE m_MoveType = MOVE_TYPE.NOT_USE;
}

public class RemoteClientManager : MonoBehaviour
{
    private List<RemoteClientMessage> m_AddMessageList = new List<RemoteClientMessage>();

    public bool m_DebugMessage = true;

    void OnDestroy()
    {
        m_AddMessageList.Clear();
        m_AddMessageList = null;
    }

    void Awake()
    {
        m_AddMessageList.Clear();
    }

    public void Create(RuntimeObjectData data)
    {
    }

    /// <summary>
    /// Every queued message is dispatched, then the whole queue is cleared. Null data leaves the
    /// queue untouched until a later call.
    /// </summary>
    public void Process(RuntimeObjectData data, AnimationController aniMgr)
    {
        if (data == null)
            return;

        if (m_AddMessageList.Count != 0)
        {
            foreach (RemoteClientMessage it in m_AddMessageList)
            {
                ProcessRemoteMessage(data, aniMgr, it);
            }
            PopFsmMessage();
        }
    }

    public void PushBackFsmMessage(RemoteClientMessage data)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PushBackMessage()");
        }

        if (data == null)
        {
            Debug.LogError("data == null");
            return;
        }
        m_AddMessageList.Add(data);
    }

    public void PushFrontFsmMessage(RemoteClientMessage data)
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PushFrontMessage()");
        }

        if (data == null)
        {
            Debug.LogError("data == null");
            return;
        }
        // Head insertion makes this message the first one handled by the next Process call.
        m_AddMessageList.Insert(0, data);
    }

    private void PopFsmMessage()
    {
        if (m_DebugMessage)
        {
            Util.DebugLog("PopMessage()");
        }

        m_AddMessageList.Clear();
    }

    private void ProcessRemoteMessage(RuntimeObjectData data, AnimationController aniMgr, RemoteClientMessage msg)
    {
    }
}
