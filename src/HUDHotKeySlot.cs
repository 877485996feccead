/*
 * Manages the hotkey bar: an attack button, an avoid button, and three slots whose content depends
 * on the zone type and the current hotkey group. Init picks a group for the zone, and
 * InputChangeHotKeyGroup steps to the next one. SetHotKeyGroup then clears the three slots, wraps
 * the group into range, and fills the slots from the character's quick-slot list or with town
 * actions. It ends by calling SetInputBlock, which turns each button's press feedback on or off
 * from the zone, group, slot type and cooldowns. InputBlock reports whether a touch falls on the
 * left half of the screen.
 */
using UnityEngine;

public class HUDHotKeySlot : MonoBehaviour 
{
    /// <summary>
    /// Order matters. The group is advanced by adding 1 and wrapped with greater-than tests, so the
    /// values run None 0, Battle_One 1, Battle_Two 2, Town_Capability 3.
    /// </summary>
    public enum eHOTKEYGROUP
    {
        None = 0,
        Battle_One,
        Battle_Two,
        Town_Capability
    }

	/// <summary>
	/// Starts at Town_Capability, so the first Init in a dungeon switches to Battle_One.
	/// </summary>
	private eHOTKEYGROUP eCurrentHotKeyGroup = eHOTKEYGROUP.Town_Capability;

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
		if( MapManager.instance.m_CurrentZoneData == null )
		{
			return;
		}

        switch (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType) 
        {
			case Zone_BaseData.ZoneType.Town:
			{
				eCurrentHotKeyGroup = eHOTKEYGROUP.Town_Capability;
			}
			break;

			case Zone_BaseData.ZoneType.Dungeon:
			{
				// Entering a dungeon keeps a battle group already chosen; only the town group is
				// replaced.
				if( eCurrentHotKeyGroup == eHOTKEYGROUP.Town_Capability )
				{
					eCurrentHotKeyGroup = eHOTKEYGROUP.Battle_One;
				}
			}
			break;
        }

		SetHotKeyGroup();
	}

	void InputChangeHotKeyGroup( GameObject go )
	{
		SoundMgr.instance.UISoundPlay(2001);
		
		if (GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial)
		{
			GameObject checkObj = Util.FindChildObjectFromParent( go, "CheckTouchButton" );		
			
			if( checkObj == null )
				return;
		}
		
		// Can step past Town_Capability to 4; SetHotKeyGroup wraps it back.
		eCurrentHotKeyGroup = eCurrentHotKeyGroup + 1;

		SetHotKeyGroup();
	}

	public void SetHotKeyGroup()
	{
		if( MapManager.instance.m_CurrentZoneData == null )
		{
			return;
		}

		// Clearing first means any slot not refilled below keeps its cleared state, for example
		// slot 0 in the town group.
		ClearHotKeySlot();

		// Example: in a dungeon, Battle_Two plus 1 is 3, which is above Battle_Two, so it wraps to
		// Battle_One and the two battle groups alternate. In a town the cycle runs Battle_One,
		// Battle_Two, Town_Capability, then 4 wraps to Battle_One.
		switch (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType) 
		{
			case Zone_BaseData.ZoneType.Town:
			{
				if( eCurrentHotKeyGroup > eHOTKEYGROUP.Town_Capability )
				{
					eCurrentHotKeyGroup = eHOTKEYGROUP.Battle_One;
				}
			}
			break;
			
			case Zone_BaseData.ZoneType.Dungeon:
			{
				if( eCurrentHotKeyGroup > eHOTKEYGROUP.Battle_Two )
				{
					eCurrentHotKeyGroup = eHOTKEYGROUP.Battle_One;
				}
			}
			break;
		}

        // Without a selected character the method stops after clearing, so SetInputBlock is
        // skipped as well.
        CAvatar myData = RegistrationCharacterManager.instance.m_CurSelectCharData;
        if (myData == null)
        {
            Util.DebugLog("No Avatar!!!");
            return;
        }

        System.Collections.Generic.List<TQuickSlot> container = QuickSlotMgr.instance.FindQuickSlotContainer(myData.CharSN);
        GameObject slotBtn = null;
        HotKeySlot sSlot = null;

        //!< 던전에만 존재하는 버튼을 먼저 세팅
        if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Dungeon)
        {
            // A missing attack or avoid button, or a missing HotKeySlot on one, ends the method
            // early. In that case no numbered slot is filled and SetInputBlock is not called.
            slotBtn = Util.FindGameObject(gameObject, "AttackButton");

            if (slotBtn == null)
            {
                return;
            }

            sSlot = slotBtn.GetComponent<HotKeySlot>();
            if( sSlot == null )
            {
                Util.DebugLog( "Error! No HotKeySlot Component" );
                return;
            }

            TQuickSlot tempSlot = new TQuickSlot();

            tempSlot.m_cType  = (int)SLOT_ITEM_TYPE.SLOT_TYPE_ATTACK;
            tempSlot.m_llValue = -1;

            sSlot.SetCurSlotData(tempSlot);

            slotBtn = Util.FindGameObject(gameObject, "AvoidButton");

            if (slotBtn == null)
            {
                return;
            }

            sSlot = slotBtn.GetComponent<HotKeySlot>();
            if (sSlot == null)
            {
                Util.DebugLog("Error! No HotKeySlot Component");
                return;
            }

            tempSlot = new TQuickSlot();

            tempSlot.m_cType = (int)SLOT_ITEM_TYPE.SLOT_TYPE_AVOID;
            tempSlot.m_llValue = -1;

            sSlot.SetCurSlotData(tempSlot);
        }
        
        //!< QuickSlot이 있는 HotKeySlot 세팅
        if ( eCurrentHotKeyGroup == eHOTKEYGROUP.Battle_One)
        {
            //! Clear 시킬 때 Number 정보도 리셋시킨다
            for (int i = 0; i < 3; ++i)
            {
                slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);

                if (slotBtn == null)
                {
                    continue;
                }

                sSlot = slotBtn.GetComponent<HotKeySlot>();
                if (sSlot == null)
                {
                    continue;
                }

                // Battle_One shows numbers 0 to 2 on the three slots.
                sSlot.SetSlotNumber(i);
            }


            if (container != null)
            {
                for (int i = 0; i < container.Count; ++i)
                {
                    if (container[i].m_cIndex <= 3)
                    {
                        // For example, m_cIndex 1 lands on HotKeySlot_0 and m_cIndex 3 on
                        // HotKeySlot_2.
                        int index = container[i].m_cIndex - 1; //!< index는 0~2 사이의 값을 가짐
                        slotBtn = Util.FindGameObject( gameObject, "HotKeySlot_" + index.ToString() );
                        if( slotBtn == null )
                        {
                            continue;
                        }

                        sSlot = slotBtn.GetComponent<HotKeySlot>();
                        if( sSlot == null )
                        {
                            continue;
                        }

                        sSlot.SetCurSlotData(container[i]);                        
                    }
                }
            }
        }
        else if (eCurrentHotKeyGroup == eHOTKEYGROUP.Battle_Two)
        {
            //! Clear 시킬 때 Number 정보도 리셋시킨다
            for (int i = 0; i < 3; ++i)
            {
                slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);

                if (slotBtn == null)
                {
                    continue;
                }

                sSlot = slotBtn.GetComponent<HotKeySlot>();
                if (sSlot == null)
                {
                    continue;
                }

                // Battle_Two numbers the same three buttons 3 to 5.
                sSlot.SetSlotNumber(i + 3);
            }

            if (container != null)
            {
                for (int i = 0; i < container.Count; ++i)
                {
                    if (container[i].m_cIndex > 3)
                    {
                        // Subtracts 4 in total, so m_cIndex 4 lands on HotKeySlot_0 and 6 on
                        // HotKeySlot_2.
                        int index = container[i].m_cIndex - 3 - 1; //!< index는 0~2 사이의 값을 가짐
                        slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + index.ToString());
                        if (slotBtn == null)
                        {
                            continue;
                        }

                        sSlot = slotBtn.GetComponent<HotKeySlot>();
                        if (sSlot == null)
                        {
                            continue;
                        }

                        sSlot.SetCurSlotData(container[i]);
                    }
                }
            }
        }
		else if( eCurrentHotKeyGroup == eHOTKEYGROUP.Town_Capability )
		{
			for( int i = 0 ; i < 3; ++i )
			{
				slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);
				
				if (slotBtn == null)
				{
					continue;
				}
				
				sSlot = slotBtn.GetComponent<HotKeySlot>();
				if (sSlot == null)
				{
					continue;
				}
				
				// In the town group, slot 0 keeps its cleared content, slot 1 becomes town return,
				// and slot 2 becomes channel change.
				if( i == 1 )
				{
					TQuickSlot tempSlot = new TQuickSlot();
					
					tempSlot.m_cType  = (int)SLOT_ITEM_TYPE.SLOT_TYPE_TOWN_RETURN;
					tempSlot.m_llValue = -1;
					
					sSlot.SetCurSlotData(tempSlot);
				}
				else if( i == 2 )
				{
					TQuickSlot tempSlot = new TQuickSlot();
					
					tempSlot.m_cType  = (int)SLOT_ITEM_TYPE.SLOT_TYPE_CHANGE_CHANNEL;
					tempSlot.m_llValue = -1;
					
					sSlot.SetCurSlotData(tempSlot);
				}

				// number 안쓰겠다.
				sSlot.SetSlotNumber(-1);
				sSlot.HideSlotNumber();
			}
		}

		// Runs after the slots are filled because it reads each slot's m_eItemType.
		SetInputBlock();
	}

    //!< 퀵슬롯에서 슬롯을 비우기(설정창으로의 접근을 위해서)
    private void ClearHotKeySlot()
    {
        for (int i = 0; i < 3; ++i)
        {
            GameObject slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i.ToString());

            if (slotBtn == null)
            {
                continue;
            }

            HotKeySlot sSlot = slotBtn.GetComponent<HotKeySlot>();
            if (sSlot == null)
            {
                continue;
            }

			sSlot.ClearSkillData();
        }
    }

	/// <summary>
	/// Turns only the scale, offset and sound feedback components on or off; a missing one is
	/// skipped.
	/// </summary>
	public void SetButtonEvent( GameObject objButton, bool bEnable )
	{
		UIButtonScale buttonScale = objButton.GetComponent(typeof(UIButtonScale)) as UIButtonScale;
		
		if( buttonScale != null )
		{
			buttonScale.enabled = bEnable;
		}
		
		UIButtonOffset buttonOffset = objButton.GetComponent(typeof(UIButtonOffset)) as UIButtonOffset;
		
		if( buttonOffset != null )
		{
			buttonOffset.enabled = bEnable;
		}
		
		UIButtonSound buttonSound = objButton.GetComponent(typeof(UIButtonSound)) as UIButtonSound;
		
		if( buttonSound != null )
		{
			buttonSound.enabled = bEnable;
		}
	}

	/// <summary>
	/// Expects zone data to be present; SetHotKeyGroup calls it only after checking that.
	/// </summary>
	public void SetInputBlock()
	{
		HotKeySlot sSlot  = null;

		// In a town, attack and avoid are switched off. The three slots respond only in the town
		// group, and only when their type is not SLOT_TYPE_NONE.
		if( MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType == Zone_BaseData.ZoneType.Town )
		{
			GameObject slotBtn = Util.FindGameObject(gameObject, "AttackButton");
			
			if (slotBtn == null)
			{
				return;
			}

			SetButtonEvent( slotBtn, false );

			slotBtn = Util.FindGameObject(gameObject, "AvoidButton");
			
			if (slotBtn == null)
			{
				return;
			}
			
			SetButtonEvent( slotBtn, false );

			if( eCurrentHotKeyGroup == eHOTKEYGROUP.Town_Capability )
			{
				for( int i = 0 ; i < 3 ; ++i )
				{
					slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);
						
					if (slotBtn == null)
					{
						continue;
					}
						
					sSlot = slotBtn.GetComponent(typeof(HotKeySlot)) as HotKeySlot;
					
					if( sSlot.m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_NONE )
					{
						SetButtonEvent( slotBtn, false );
					}
					else
					{
						SetButtonEvent( slotBtn, true );
					}
				}
			}
			else
			{
				for( int i = 0 ; i < 3 ; ++i )
				{
					slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);
						
					if (slotBtn == null)
					{
						continue;
					}
						
					sSlot = slotBtn.GetComponent(typeof(HotKeySlot)) as HotKeySlot;
					
					SetButtonEvent( slotBtn, false );
				}
			}
		}
		else
		{
			// Any non-town zone enables attack and avoid and sets each slot by its type. Empty
			// slots are off, items and skills are off while their cooldown runs, and anything else
			// is on.
			GameObject slotBtn = Util.FindGameObject(gameObject, "AttackButton");
			
			if (slotBtn == null)
			{
				return;
			}
			
			SetButtonEvent( slotBtn, true );
			
			slotBtn = Util.FindGameObject(gameObject, "AvoidButton");
			
			if (slotBtn == null)
			{
				return;
			}
									
			SetButtonEvent( slotBtn, true );

			for( int i = 0 ; i < 3 ; ++i )
			{
				slotBtn = Util.FindGameObject(gameObject, "HotKeySlot_" + i);
					
				if (slotBtn == null)
				{
					continue;
				}
					
				sSlot = slotBtn.GetComponent(typeof(HotKeySlot)) as HotKeySlot;
				

				// 버튼 블럭 체크
				if( sSlot.m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_NONE )
				{
					SetButtonEvent( slotBtn, false );
				}
				else if( sSlot.m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_ITEM )
				{
					// If a slot's item or skill cannot be found, the method logs an error and
					// returns, leaving later slots in their previous state.
					CItem texItem = ItemProcessManager.instance.FindInventoryItem( sSlot.m_llValue );

					if( texItem == null ) {	Debug.LogError( "Not Found Item" ); return; }
					if( texItem.m_bEnableCoolTime )
					{
						SetButtonEvent( slotBtn, false );
					}
					else
					{
						SetButtonEvent( slotBtn, true );
					}
				}
				else if( sSlot.m_eItemType == SLOT_ITEM_TYPE.SLOT_TYPE_SKILL )
				{
					CSkill texSkill = SkillDataMgr.instance.FindLearnSkillByKeyID( RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (int)sSlot.m_llValue );

					if( texSkill == null ) {	Debug.LogError( "Not Found Skill" );	return;	}

					if( texSkill.m_bEnableCoolTime )
					{
						SetButtonEvent( slotBtn, false );
					}
					else
					{
						SetButtonEvent( slotBtn, true );
					}
				}
				else
				{
					SetButtonEvent( slotBtn, true );
				}
			}
		}
	}

	/// <summary>
	/// Returns true for touches on the left half. The half is computed in integers, so with a width
	/// of 1281 the split is at 640, and x = 640 already counts as the right side.
	/// </summary>
	bool InputBlock( int fingerIndex, Vector2 position )
	{
		if( position.x >= Screen.width / 2 )
		{
			return false;
		}
		
		return true;
	}

	void OnApplicationQuit()
	{
	}
}
