/*
 * Holds the party slot widgets and places characters into them. Slot 0 always gets the local room
 * character; other characters go to slot 1 on a single update or fill slots from 1 upward on a
 * full update.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSlot : MonoBehaviour 
{
	public List<CharacterSlotElement> m_SlotList = new List<CharacterSlotElement>(4);
	
	void OnDestroy()
	{
		m_SlotList.Clear();
		m_SlotList = null;
	}
	
	public void Open(bool flg)
	{	
		gameObject.SetActiveRecursively(flg);
		
		if(flg == true)
		{
			foreach(CharacterSlotElement slots in m_SlotList)
			{
				// Re-applies each slot's stored data so its visuals are right after the object is
				// shown again; no effect is played.
				slots.Set(slots.m_Data, false); 				
			}
		}
	}
	
	public void ClearAllSlot()
	{
		foreach(CharacterSlotElement slots in m_SlotList)
		{
			slots.Set(null, false);
		}
	}
	
	public void ClearSlot(string NickName)
	{
		foreach(CharacterSlotElement slots in m_SlotList)
		{
			if(slots.m_Data != null && slots.m_Data.m_strNickname.Equals(NickName))
			{
				slots.Set(null, false);
			}
		}
	}
	
	public void Set(TCharacterElement data, bool bEffectPlay)
	{	
		if (PartyMgr.instance.IsMyRoomCharacter(data.m_strNickname))
		{
			m_SlotList[0].Set(data, bEffectPlay);
		}
		else
			m_SlotList[1].Set(data, bEffectPlay);
	}
	
	public void Set(List<TCharacterElement> dataList)
	{	
		ClearAllSlot();
		
		// Starts at 1 because slot 0 is reserved: for [A other, B mine, C other], A goes to slot
		// 1, B to slot 0 and C to slot 2.
		int index = 1;
		foreach(TCharacterElement list in dataList)
		{
			if (PartyMgr.instance.IsMyRoomCharacter(list.m_strNickname))
			{
				m_SlotList[0].Set(list, false);
			}
			else
			{
				m_SlotList[index].Set(list, false);
				index++;
			}
		}
	}
	
	
	void Awake()
	{	
		gameObject.SetActiveRecursively(false);	
	}	
}
