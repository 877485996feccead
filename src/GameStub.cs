/*
 * Holds the one reply ID the client waits for. UpdateWaitRmiID sets it only when none is pending,
 * and ClearWaitRmiID resets it on a match and empties GameProxy's request list.
 */
using UnityEngine;

public class GameStub : Game2Client.Stub
{
    public int m_nWaitRmiID;
	    
    public GameStub()
    {
        
    }

    public void UpdateWaitRmiID(int nRmiID)
    {
        if (m_nWaitRmiID == 0)
            m_nWaitRmiID = nRmiID;
    }

    public void ClearWaitRmiID(int nRmiID)
    {
        if(m_nWaitRmiID == nRmiID)
        {
            m_nWaitRmiID = 0;

            NetworkMng.instance.GameCon.c2sProxy.ClearFirstProxyRmi();
        }

        Debug.Log("[Stub Test] WaitRmiID" + m_nWaitRmiID);
        Debug.Log("[Stub Test] StbuRmiID" + nRmiID);

    }
}
