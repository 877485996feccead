using System;
using UnityEngine;

public class StageData : MonoBehaviour
{
	internal TStage					m_StageInfo			= new TStage();
	internal Stage_BaseData			m_StageBaseData		= null; // Stage 데이터


	
	// Stage 클리어 시간 기록용.
	internal UInt32 m_uTime;

	// Stage Clear 후 다음 SpawnerTID
	public int m_NextSpawnerTID;
		

	void OnDestroy()
	{
		m_StageInfo = null;
		m_StageBaseData = null;
	}
	
	/// <summary>
	/// Keeps the same TStage instance and resets it, unlike OnDestroy which drops it.
	/// </summary>
	public void Clear()
	{
		m_StageInfo.Init();
		m_StageBaseData = null;
	}
}
