/*
 * Drives the HP and MP potion hotkey slots. Opening the object runs Init, which hides both slots
 * in a town zone and shows them in a dungeon, then fills them from the selected character's
 * quick-slot list. Other zone types leave visibility as it was. Filling happens in every zone type
 * once zone data exists.
 */
using UnityEngine;

public class HUDHotKeyPotionSlot : MonoBehaviour 
{
    public HotKeySlot   sHotKeySlot_HP = null;
    public HotKeySlot   sHotKeySlot_MP = null;

	public void Open( bool flag )
	{
		gameObject.SetActiveRecursively(flag);
		
		if( flag )
		{
			Init();
		}
	}
	
	public void Init()
	{
		// Without zone data, nothing is shown, hidden or filled.
		if( MapManager.instance.m_CurrentZoneData == null )
		{
			return;
		}

        switch (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType) 
        {
            case Zone_BaseData.ZoneType.Town:
            {
                if( sHotKeySlot_HP != null )
                {
                    sHotKeySlot_HP.gameObject.SetActiveRecursively(false);
                }
                if( sHotKeySlot_MP != null )
                {
                    sHotKeySlot_MP.gameObject.SetActiveRecursively(false);
                }
            }
            break;
        case Zone_BaseData.ZoneType.Dungeon:
            {
                if( sHotKeySlot_HP != null )
                {
                    sHotKeySlot_HP.gameObject.SetActiveRecursively(true);
                }
                if( sHotKeySlot_MP != null )
                {
                    sHotKeySlot_MP.gameObject.SetActiveRecursively(true);
                }
            }
            break;
        }

        SetPotionData();
    }


    void SetPotionData()
    {
        TQuickSlot tempSlot;
        CItem item;

        // Quick-slot entry 14 feeds the HP slot and entry 15 the MP slot. Each slot gets a fresh
        // item-type entry holding the found item's UUID, not the quick-slot entry itself.
        System.Collections.Generic.List<TQuickSlot> container = QuickSlotMgr.instance.FindQuickSlotContainer( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN );
        item = null;

        foreach (TQuickSlot slot in container)
        {
            if (slot.m_cIndex == 14)
            {
                item = ItemProcessManager.instance.FindItem(slot.m_llValue);

                if (sHotKeySlot_HP != null && item != null)
                {
                    tempSlot = new TQuickSlot();
                    tempSlot.m_cType = (int)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
                    tempSlot.m_llValue = item.m_llItemUUID;
                    sHotKeySlot_HP.SetCurSlotData(tempSlot);
                    sHotKeySlot_HP.HPItemCount(item);
                    // Stops at the first entry 14 whose item is found. An entry whose item lookup
                    // fails is skipped, and the scan goes on.
                    break;
                }
            }
        }

        container = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
        item = null;
        foreach (TQuickSlot slot in container)
        {
            if (slot.m_cIndex == 15)
            {
                item = ItemProcessManager.instance.FindItem(slot.m_llValue);
                // sHotKeySlot_MP is tested through UnityEngine.Object's bool conversion, which is
                // also false for a destroyed object.
                if (sHotKeySlot_MP && item != null)
                {
                    tempSlot = new TQuickSlot();
                    tempSlot.m_cType = (int)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
                    tempSlot.m_llValue = item.m_llItemUUID;
                    sHotKeySlot_MP.SetCurSlotData(tempSlot);
                    sHotKeySlot_MP.MPItemCount(item);
                    break;
                }
            }
        }
    
    }
}
