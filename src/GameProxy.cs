/*
 * Sends requests to the game server and keeps a record of each one, so that a pending batch can be
 * sent again later. Each *_s method stores the request's ID and arguments as a ProxyInfo in
 * m_listProxyInfo. It then registers a wait ID with the shared GameStub through UpdateWaitRmiID
 * and sends the request. CommandLastRmi walks the list in order and resends each recorded request,
 * then empties the list and zeroes the stub's wait ID. The list is also emptied through
 * ClearFirstProxyRmi when GameStub.ClearWaitRmiID finds that its wait ID matches.
 */
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;


public class GameProxy : Client2Game.Proxy
{
    /// <summary>
    /// One recorded request. m_nDoneRmiID picks the case in CommandLastRmi. Only the fields that
    /// request uses are filled; the rest keep their defaults of zero or null.
    /// </summary>
    public struct ProxyInfo
    {
        /// <summary>
        /// Request ID set by the matching *_s method, such as 11058 for ReqReadyDungeon. An ID with
        /// no case in CommandLastRmi makes the replay stop and return false.
        /// </summary>
        public int m_nDoneRmiID;

        public int m_nStageUID;
        public int m_nStageTID;
        public int m_nThemeTID;

        public int m_nNextZoneTID;
        public int m_nNextZoneSpawnerTID;

        public int m_nZoneTID;
        public int m_nSpawnerTID;

        public int m_nNewStageTID;
        public int m_nNewStageUID;

        public short m_sGameSvrIndex;

        /// <summary>
        /// Stored only for ReqMoveInGameSvr. The platform code and nickname sent with it are not
        /// stored here; they are read from NetworkMng each time the request is sent.
        /// </summary>
        public string m_strUserID;
        public long m_LoginKey;

    }

    /// <summary>
    /// Pending requests, in the order they were sent. Example: ReqLoadStage_s(5) then
    /// ReqLoadZone_s(7) leave two entries, 11020 with m_nStageUID 5 and 11025 with m_nZoneTID 7.
    /// Both are removed together by ClearFirstProxyRmi or by a successful CommandLastRmi.
    /// </summary>
    public List<ProxyInfo> m_listProxyInfo = new List<ProxyInfo>();

    public GameProxy()
    {
        
    }
    /// <summary>
    /// Empties the whole list, not just its first entry, and returns whether there was anything to
    /// remove. GameStub.ClearWaitRmiID calls it when its wait ID matches.
    /// </summary>
    public bool ClearFirstProxyRmi()
    {
        if (m_listProxyInfo.Count == 0)
            return false;

        m_listProxyInfo.Clear();

        return true;
    }

    /// <summary>
    /// A result of 0 means the list is empty, since no recorded request uses 0 as its ID.
    /// </summary>
    public int GetFirstRmiID()
    {
        if (m_listProxyInfo.Count == 0)
            return 0;

        return m_listProxyInfo[0].m_nDoneRmiID;
    }

    /// <summary>
    /// Resends every recorded request in list order, with the arguments stored for it. The sends
    /// mirror those in the *_s methods, but no entries are added and no wait ID is registered.
    /// </summary>
    public bool CommandLastRmi(int nDoneRmiID)
    {

        for(int i = 0; i < m_listProxyInfo.Count; ++i)
        {
            ProxyInfo stProxyInfo = m_listProxyInfo[i];

            // The ID picks both which request is sent and which stored fields become its
            // arguments. For example, 11024 reads m_nNextZoneTID and m_nNextZoneSpawnerTID.
            switch (stProxyInfo.m_nDoneRmiID)
            {
                //ReqReadyDungeon		    	    11058
                case 11058:
                    NetworkMng.instance.GameCon.c2sProxy.ReqReadyDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nStageTID);
                    break;
                //ReqStartDungeon		        11013	
                case 11013:
                    NetworkMng.instance.GameCon.c2sProxy.ReqStartDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nThemeTID, stProxyInfo.m_nStageUID, stProxyInfo.m_nNextZoneTID);
                    break;
                //ReqEndDungeon		            11014
                case 11014:
                    NetworkMng.instance.GameCon.c2sProxy.ReqEndDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nStageUID);
                    break;

                //ReqMoveOutZone		        11024	
                case 11024:
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nNextZoneTID, stProxyInfo.m_nNextZoneSpawnerTID);
                    break;

                //ReqMoveInZone		            11026	
                case 11026:
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveInZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nZoneTID, stProxyInfo.m_nSpawnerTID);
                    break;

                //ReqMoveOutStage		        11022
                case 11022:
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nNewStageTID);
                    break;
                //ReqMoveInStage		        11021	
                case 11021:
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveInStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nStageUID);
                    break;
                //ReqLoadStage		            11020	
                case 11020:
                    NetworkMng.instance.GameCon.c2sProxy.ReqLoadStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nStageUID);
                    break;
                //ReqLoadZone		            11025	
                case 11025:
                    NetworkMng.instance.GameCon.c2sProxy.ReqLoadZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_nZoneTID);
                    break;

                //ReqGetWaitroomJoinerState	    11060	
                case 11060:
                    NetworkMng.instance.GameCon.c2sProxy.ReqGetWaitroomJoinerState(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
                    break;
                //ReqMoveOutGameSvr		        11018
                case 11018:
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutGameSvr(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stProxyInfo.m_sGameSvrIndex, stProxyInfo.m_nNewStageUID);
                    break;
                //ReqMoveInGameSvr		        11019
                case 11019:
                    // Platform code and nickname come from NetworkMng at replay time, not from the
                    // entry, so they may differ from the first send. SecureReliableSend is kept to
                    // match ReqMoveInGameSvr_s.
                    NetworkMng.instance.GameCon.c2sProxy.ReqMoveInGameSvr(HostID.HostID_Server, Nettention.Proud.RmiContext.SecureReliableSend, stProxyInfo.m_strUserID, NetworkMng.instance.m_CyronexAuthInfo.m_nPlatformCode, NetworkMng.instance.m_strUserNickName, stProxyInfo.m_LoginKey);
                    break;
                //ReqForcedMove2Town		    11040
                case 11040:
                    NetworkMng.instance.GameCon.c2sProxy.ReqForcedMove2Town(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
                    break;

                        
                // An unknown ID ends the replay at once. Entries before it have already been
                // resent, while the list and the stub's wait ID stay unchanged, so a later call
                // resends those entries again.
                default:
                    Debug.Log("NetworkProcess_Recv_CommandLastRmi Invalid RmiID" + stProxyInfo.m_nDoneRmiID);
                    return false;
            }
        }

        // Reached only when every entry had a known ID. With an empty list the loop does nothing,
        // and the method still clears the list, zeroes the wait ID and returns true.
        m_listProxyInfo.Clear();

        // Set directly instead of through ClearWaitRmiID, so ClearFirstProxyRmi is not called a
        // second time. No wait ID is registered for the resent requests.
        NetworkMng.instance.GameCon.s2cStub.m_nWaitRmiID = 0;

        return true;
    }
	
    /// <summary>
    /// StageTID is stored with the entry, so a replay sends the same stage (see the 11058 case).
    /// </summary>
    public void ReqReadyDungeon_s(int StageTID)
    {
        Debug.Log("ReqReadyDungeon_s :: " + StageTID);
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11058;
        stProxyInfo.m_nStageTID = StageTID;

        m_listProxyInfo.Add(stProxyInfo);

        // UpdateWaitRmiID keeps this value only if no wait ID is set yet, so in a batch the first
        // request's value stays. For example, ReqLoadStage_s then ReqLoadZone_s leaves 2024, not
        // 2032.
        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2095);
        NetworkMng.instance.GameCon.c2sProxy.ReqReadyDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, StageTID);
    }

    /// <summary>
    /// The zone is stored in m_nNextZoneTID, the same field ReqMoveOutZone_s uses, and the 11013
    /// replay reads it from there.
    /// </summary>
    public void ReqStartDungeon_s(int themeTID, int stageUID, int zoneTID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11013;
        stProxyInfo.m_nThemeTID = themeTID;
        stProxyInfo.m_nStageUID = stageUID;
        stProxyInfo.m_nNextZoneTID = zoneTID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2015);
        NetworkMng.instance.GameCon.c2sProxy.ReqStartDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, themeTID, stageUID, zoneTID);
    }
    /// <summary>
    /// Records only the stage UID, which the 11014 replay passes to ReqEndDungeon.
    /// </summary>
    public void ReqEndDungeon_s(int stageUID)
    {
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11014;
        stProxyInfo.m_nStageUID = stageUID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2016);
        NetworkMng.instance.GameCon.c2sProxy.ReqEndDungeon(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, stageUID);
    }
    /// <summary>
    /// Both TIDs are kept so the 11024 replay can send the same target zone and spawner.
    /// </summary>
    public void ReqMoveOutZone_s(int nNextZoneTID, int nNextZoneSpawnerTID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11024;
        stProxyInfo.m_nNextZoneTID = nNextZoneTID;
        stProxyInfo.m_nNextZoneSpawnerTID = nNextZoneSpawnerTID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2031);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nNextZoneTID, nNextZoneSpawnerTID);
    }
    /// <summary>
    /// Uses m_nZoneTID and m_nSpawnerTID. ReqLoadZone_s shares m_nZoneTID, but each entry is a
    /// separate struct, so the two requests never overwrite each other.
    /// </summary>
    public void ReqMoveInZone_s(int nZoneTID, int nSpawnerTID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11026;
        stProxyInfo.m_nZoneTID = nZoneTID;
        stProxyInfo.m_nSpawnerTID = nSpawnerTID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2033);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveInZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nZoneTID, nSpawnerTID);
    }
    /// <summary>
    /// Stores the new stage TID in m_nNewStageTID, a field used only by the 11022 replay.
    /// </summary>
    public void ReqMoveOutStage_s(int nNewStageTID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11022;
        stProxyInfo.m_nNewStageTID = nNewStageTID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2012);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nNewStageTID);
    }
    /// <summary>
    /// Stores a stage UID in m_nStageUID, the field that the 11021, 11020, 11014 and 11013 replays
    /// all read.
    /// </summary>
    public void ReqMoveInStage_s(int nStageUID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11021;
        stProxyInfo.m_nStageUID = nStageUID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2025);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveInStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nStageUID);
    }
    public void ReqLoadStage_s(int nStageUID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11020;
        stProxyInfo.m_nStageUID = nStageUID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2024);
        NetworkMng.instance.GameCon.c2sProxy.ReqLoadStage(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nStageUID);
    }
    public void ReqLoadZone_s(int nZoneTID)
	{
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11025;
        stProxyInfo.m_nZoneTID = nZoneTID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2032);
        NetworkMng.instance.GameCon.c2sProxy.ReqLoadZone(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, nZoneTID);
    }

    /// <summary>
    /// The request takes no arguments, so the entry holds only its ID.
    /// </summary>
    public void ReqGetWaitroomJoinerState_s()
    {
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11060;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2098);
        NetworkMng.instance.GameCon.c2sProxy.ReqGetWaitroomJoinerState(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
    }
    /// <summary>
    /// Stores the server index and new stage UID; the 11018 replay sends them in the same order.
    /// </summary>
    public void ReqMoveOutGameSvr_s(short sGameSvrIndex, int nNewStageUID)
    {
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11018;
        stProxyInfo.m_sGameSvrIndex = sGameSvrIndex;
        stProxyInfo.m_nNewStageUID = nNewStageUID;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2022);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveOutGameSvr(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, sGameSvrIndex, nNewStageUID);
    }
    /// <summary>
    /// The only request sent with SecureReliableSend. The user ID and login key are kept in the
    /// entry so the replay can send them again.
    /// </summary>
    public void ReqMoveInGameSvr_s(string strUserID, long i64LoginKey)
    {
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11019;
        stProxyInfo.m_strUserID = strUserID;
        stProxyInfo.m_LoginKey = i64LoginKey;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2023);
        NetworkMng.instance.GameCon.c2sProxy.ReqMoveInGameSvr(HostID.HostID_Server, Nettention.Proud.RmiContext.SecureReliableSend, strUserID, NetworkMng.instance.m_CyronexAuthInfo.m_nPlatformCode, NetworkMng.instance.m_strUserNickName, i64LoginKey);
    }
    /// <summary>
    /// Like ReqGetWaitroomJoinerState_s, this request carries no arguments, so only the ID is
    /// recorded.
    /// </summary>
    public void ReqForcedMove2Town_s()
    {
        GameProxy.ProxyInfo stProxyInfo = new GameProxy.ProxyInfo();
        stProxyInfo.m_nDoneRmiID = 11040;

        m_listProxyInfo.Add(stProxyInfo);

        NetworkMng.instance.GameCon.s2cStub.UpdateWaitRmiID(2066);
        NetworkMng.instance.GameCon.c2sProxy.ReqForcedMove2Town(HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend);
    }

}
