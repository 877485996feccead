/*
 * Keeps one NPC UI panel per object ID. AddUIInfo instantiates the prefab, parents it here at zero
 * local position and unit scale, and gives it the target position. The delete methods destroy
 * panels and drop their entries, and Release runs on destroy and on quit.
 */
using UnityEngine;
using System.Collections.Generic;

public class NpcInfo
{
	public GUINpcUIController uiController;
	public int ObjectID = -1;
	
}
public class GUINpcUIInfo : MonoBehaviour
{
	public GameObject UIInfoPrefab = null;
	
	Dictionary<int, NpcInfo> m_dicHeadInfo = new System.Collections.Generic.Dictionary<int, NpcInfo>();
	
	public void AddUIInfo(int nObjectID, Vector3 TargetPos, int nStoreTID, int nCashTID)
	{
		if (m_dicHeadInfo == null)
		{
			Debug.LogError("m_dicHeadInfo == null");
			return;
		}
		
		if(UIInfoPrefab == null) {
			Debug.LogError("NpcUIInfo null ");
			return;
		}
		
		NpcInfo newNpcUIInfo = new NpcInfo();
		
		GameObject newNpcUIInfoPanel	= Instantiate(UIInfoPrefab, Vector3.zero , Quaternion.identity) as GameObject;
		newNpcUIInfo.uiController		= newNpcUIInfoPanel.GetComponent<GUINpcUIController>();
		
		if(newNpcUIInfo.uiController == null) {
			Debug.LogError("GUINpcUIController == null");
			// Destroying the new instance keeps a prefab without the controller from leaving a
			// stray panel.
			Destroy(newNpcUIInfoPanel);
			return ;
		}
		
		newNpcUIInfo.uiController.SetActiveControl(true);
		
		newNpcUIInfoPanel.transform.parent			= transform;
		newNpcUIInfoPanel.transform.localPosition	= Vector3.zero;
		newNpcUIInfoPanel.transform.localScale		= new Vector3(1f, 1f, 1f);

		newNpcUIInfo.uiController.SetTargetPos(TargetPos);
		newNpcUIInfo.uiController.SetFunctionID(nStoreTID, nCashTID);

		// Add throws on an ID already present, after the panel has been created and parented.
		m_dicHeadInfo.Add(nObjectID, newNpcUIInfo);
	}
	
	public void DeleteUIInfo(int objectID)
	{
		if (m_dicHeadInfo == null)
		{
			Debug.LogError("[DeleteHeadInfo] m_dicHeadInfo == null");
			return;
		}
		if (m_dicHeadInfo.ContainsKey(objectID) == true)
		{
			Destroy(m_dicHeadInfo[objectID].uiController.gameObject);
			m_dicHeadInfo.Remove(objectID);
		}
	}
	
	public void DeleteAllUIInfo()
	{
		if (m_dicHeadInfo == null)
		{
			return;
		}
		foreach (KeyValuePair<int, NpcInfo> NpcUIInfo in m_dicHeadInfo)
		{
			if (NpcUIInfo.Value.uiController != null)
			{
				Destroy(NpcUIInfo.Value.uiController.gameObject);
			}
		}

		// Clearing after the loop avoids changing the dictionary while it is enumerated.
		m_dicHeadInfo.Clear();
	}
	
	void Release()
	{
		if (m_dicHeadInfo != null)
		{
			DeleteAllUIInfo();
			// Once the dictionary is null, AddUIInfo and DeleteUIInfo log an error and return, and
			// DeleteAllUIInfo just returns.
			m_dicHeadInfo = null;
		}
	}
	
	void OnDestroy()
	{
		Release();
	}
	void OnApplicationQuit()
	{
		Release();
	}
}
