/*
 * Keeps one scene-wide CharacterPrefabMgr behind a static instance: the getter finds an existing
 * component or builds one on a new GameObject, Awake claims the slot and creates the inherited
 * object, create and delete lists if they are null, and OnApplicationQuit empties the slot.
 */
using UnityEngine;
using System.Collections;
using Nettention.Proud;

/// <summary>
/// 게임내 캐릭터 생성, 삭제를 생성하는 기능을 합니다.
/// </summary>
public class CharacterPrefabMgr : PrefabMgrBase
{
	//////////////////////////////////////////////////////
	// Instance

	private static CharacterPrefabMgr s_instance = null;
	
	public static CharacterPrefabMgr instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(CharacterPrefabMgr)) as CharacterPrefabMgr;
				if (null == s_instance) {
					Debug.LogError("CharacterPrefabMgr");
					
					GameObject container = new GameObject();
					container.name = "CharacterPrefabMgr";
					s_instance = container.AddComponent(typeof(CharacterPrefabMgr)) as CharacterPrefabMgr;
				}
			}
			
			return s_instance;
		}
	}

	public void OnApplicationQuit()
	{
		base.OnApplicationQuit();

		s_instance = null;
	}
	
	//////////////////////////////////////////////////////
	// Function

	public void Awake()
	{
		if(DebugMessage) Util.DebugLog(gameObject.name+"Awake");
		base.Awake ();
		
		// A copy that wakes after another has taken the slot skips list setup and stays
		// unregistered.
		if(null == s_instance || s_instance == this)
		{
			s_instance = this;
			
			if(null == m_ObjectList) m_ObjectList = new ArrayList();
			if(null == m_CreateList) m_CreateList = new ArrayList();
			if(null == m_DeleteList) m_DeleteList = new ArrayList();
		}
	}
}
