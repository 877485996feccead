/*
 * Holds an NPC's spawn and summon data. SetNPCData copies fields from a source into the existing
 * data object, and the getters, AddChildSpawnerList and SetSpawnPos then read and write that
 * object.
 */
using UnityEngine;
using System.Collections.Generic;

public class TNPC : TObject
{
    protected TNpcData m_NPCData = new TNpcData();

    public TNPC()
    {
    }

    public void SetNPCData(TNpcData data)
    {
        this.CopyNPCData(data);
    }

    public TNpcData GetNPCData()
    {
        return m_NPCData;
    }


    public sbyte GetChildGroupID()
    {
        return m_NPCData.m_cRespawnDelay;
    }

    public int GetParentSpawnerTID()
    {
        return m_NPCData.m_nParentSpawnerTID;
    }

    public sbyte GetSummonType()
    {
        return m_NPCData.m_cSummonType;
    }

    public TVector2 GetSummonPos()
    {
        return m_NPCData.m_SummonPos;
    }

    public List<int> GetChildSpawnerList()
    {
        return m_NPCData.m_ChildSpawnerList;
    }

    public void AddChildSpawnerList(int nSpawerTID)
    {
        m_NPCData.m_ChildSpawnerList.Add(nSpawerTID);
    }

    public TVector3 GetSpawnPos()
    {
        return m_NPCData.m_SpawnPos;
    }

    /// <summary>
    /// Writes each component into the current m_SpawnPos rather than replacing it.
    /// </summary>
    public void SetSpawnPos(Vector3 SpawnPos)
    {
        m_NPCData.m_SpawnPos.x = SpawnPos.x;
        m_NPCData.m_SpawnPos.y = SpawnPos.y;
        m_NPCData.m_SpawnPos.z = SpawnPos.z;
    }

    /// <summary>
    /// Copies field by field into the existing object. The child spawner list is a List and is
    /// assigned, not duplicated, so AddChildSpawnerList also changes the source's list.
    /// </summary>
    public void CopyNPCData(TNpcData data)
    {
        this.m_NPCData.m_cRespawnDelay = data.m_cRespawnDelay;
        this.m_NPCData.m_nParentSpawnerTID = data.m_nParentSpawnerTID;
        this.m_NPCData.m_cSummonType = data.m_cSummonType;
        this.m_NPCData.m_SummonPos = data.m_SummonPos;
        this.m_NPCData.m_SpawnPos = data.m_SpawnPos;
        this.m_NPCData.m_ChildSpawnerList = data.m_ChildSpawnerList;
    }
}
