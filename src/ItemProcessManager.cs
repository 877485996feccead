/*
 * Keeps the item state the client knows about: a list of equipped items for each character serial
 * number, one shared inventory list, and HP and MP potion lists, all on one component that
 * persists across scene loads. Server data comes in through AddEquipItemContainerList, which must
 * register a character's key first, and then AddEquipItem and AddInventoryItem. UpdateItem,
 * DeleteItem and MoveItem change that state. Equipping and unequipping also go through
 * UpdateAppearance, which changes the character's look, and through SkillDataMgr, which grants or
 * revokes the skills linked to an item. Cooldowns work in three steps: StartCoolTime arms them,
 * Update counts them down every frame, and EndCoolTime resets them. The refresh methods hand the
 * live lists to the Ready_For_Game window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemProcessManager : MonoBehaviour {
	/// <summary>
	/// Filled by SetCharInfoUIInterface through a scene lookup by name, and cleared in
	/// OnAppicationQuit.
	/// </summary>
	private GameObject UIInterface;

	//장비, 인벤토리에 있는 아이템 정보가 들어있다.
	//CAvatar 에 정보가 없다는 것은 귀찮아서이다.
	
	//장비한 아이템이 들어있다.
	public Dictionary<long,List<CItem>> EquipItemContainer = new Dictionary<long, List<CItem>>();
	
	//인벤토리에 있는 아이템이 들어있다.
	public List<CItem> InventoryItemContainer = new List<CItem>();
	
	/// <summary>
	/// Only setImageName and getImageName read or write this value.
	/// </summary>
	private string m_ImageName = string.Empty;
	
	/// <summary>
	/// Backing field for instance. It is set either by the first component to run Awake or by the
	/// lazy lookup in the getter.
	/// </summary>
	static private ItemProcessManager s_instance = null;
	
	/// <summary>
	/// Cleared together with SelectInvenItem by ReleaseAllItem and OnAppicationQuit.
	/// </summary>
	public CItem SelectEquipItem = null;
	public CItem SelectInvenItem = null;

	/// <summary>
	/// ReleaseAllItem sets this back to its starting value.
	/// </summary>
	public int InvenCurrentStartNumber = 101;

	public bool LockItemProcess = false;	// 장비관련 상호작용 차단

	/// <summary>
	/// Starts true. InvenRefresh sets it to false before it rebuilds the inventory window.
	/// </summary>
	public bool SlotReposition = true;

	/// <summary>
	/// DeleteInventoryItem removes an HP potion from this list when it leaves the inventory.
	/// FindPotionItem reads its first entry.
	/// </summary>
	public List<CItem> HPItemContainer = new List<CItem>();		//HP포션에 있는 아이템이 들어있다.
	public List<CItem> MPItemContainer = new List<CItem>();		//MP포션에 있는 아이템이 들어있다.
	
	/// <summary>
	/// Returns the existing instance or finds one in the scene. If there is none, it logs an error
	/// and creates a new GameObject with this component. AddComponent on an active object runs
	/// Awake at once, so the new component has already stored itself as s_instance and marked
	/// itself persistent before the assignment below.
	/// </summary>
	static public ItemProcessManager instance	{
		get {
			if (null == s_instance)	{
				s_instance = FindObjectOfType(typeof(ItemProcessManager)) as ItemProcessManager;	
				if (null == s_instance)	{
					Debug.LogError ("ItemProcessManager");
					s_instance = new GameObject("ItemProcessManager").AddComponent(typeof(ItemProcessManager)) as ItemProcessManager;
				}
			}
			
			return s_instance;
		}
	}
	
	/// <summary>
	/// Empties every container and then sets it to null, and clears the selections and the lock.
	/// After this, only AddEquipItemContainerList recreates a container, and only the equip
	/// dictionary.
	/// </summary>
	void OnAppicationQuit() {
		s_instance = null;
		
		// Each inner list is emptied before the dictionary is cleared, so any code still holding
		// one of those lists sees it empty.
		if(EquipItemContainer != null) {
			foreach(KeyValuePair<long, List<CItem>> kvp in EquipItemContainer) {
				if(kvp.Value != null) {
  					  kvp.Value.Clear();	
					}
						
			}
			EquipItemContainer.Clear();
			EquipItemContainer = null;
		}
		
		if(InventoryItemContainer != null) {
			InventoryItemContainer.Clear();
			InventoryItemContainer = null;
		}

		if(HPItemContainer != null) {
			HPItemContainer.Clear();
			HPItemContainer = null;
		}

		if(MPItemContainer != null) {
			MPItemContainer.Clear();
			MPItemContainer = null;
		}

		UIInterface = null;

		SelectEquipItem = null;
		SelectInvenItem = null;
		LockItemProcess = false;
	}
	
	/// <summary>
	/// Empties both containers, the per-character keys too, and the selections; SetTClientData
	/// registers the keys again. The start number goes back to 101.
	/// </summary>
	public void ReleaseAllItem()
	{
		// Inner lists are cleared first because FindEquipItemList and SetEquipItemContainer hand
		// out the live list objects. Clearing them makes any holder, such as the UI, see an empty
		// list. The HP and MP lists are left untouched. Until a key is registered again,
		// AddEquipItem logs an error and does not store the item.
		foreach(KeyValuePair<long, List<CItem>> kvp in EquipItemContainer) {
			if(kvp.Value != null) {
  					  kvp.Value.Clear();	
					}
						
		}
		EquipItemContainer.Clear();
		InventoryItemContainer.Clear();

		InvenCurrentStartNumber = 101;

		SelectEquipItem = null;
		SelectInvenItem = null;
		LockItemProcess = false;
	}
	
	/// <summary>
	/// Updates two views of a character's look. The first is the registered CAvatar data for
	/// charSN. The second is the CharacterBase of the currently loaded character object, which is
	/// updated whatever charSN is. The item's slotIndex selects the appearance entry. bIsEquip
	/// decides whether the item's template is applied or the slot goes back to a default.
	/// </summary>
	private void UpdateAppearance(long charSN, CItem pItem, bool bIsEquip) {
		//기간(시간) 경과후 sever가 보내준다.
		//소유 캐릭터 아이템 변경
		CAvatar pReg = RegistrationCharacterManager.instance.FindRegCharacterToCharSN(charSN);
		if(pReg != null) {
			// When an entry already exists for the slot, equipping overwrites its template ID and
			// unequipping removes both the entry and the equip item. When no entry matches, a new
			// entry and the item are added.
			TAppearenceData appearData = pReg.FIndAppearence(pItem.slotIndex);
			if(appearData != null) {
				if(bIsEquip) {
					appearData.m_nTemplateID = pItem.itemTemplateID;
				} else {
					pReg.DeleteAppearence(appearData.m_nTemplateID);
					pReg.DeleteEquipItem(pItem);
				}
			} else {
				TAppearenceData tAppearData = new TAppearenceData();
				tAppearData.m_nTemplateID = pItem.itemTemplateID;
				pReg.vecAppearance.Add(tAppearData);
				pReg.AddEquipItem(pItem);
			}
		}

		if(ObjectMgr.instance.m_MyCharObjectInfo != null) {		//현재 로드 캐릭터 인 경우
			CharacterBase pcharBase = ObjectMgr.instance.m_MyCharObjectInfo.GetComponentInChildren<CharacterBase>();
			ObjectInfo curInfo = ObjectMgr.instance.m_MyCharObjectInfo;
			
			int templateID = -1;
			if(curInfo != null) {
				templateID = curInfo.runtimeObjectData.tObject.templateID;
			}

			if(pcharBase != null) {
				// Slot indexes start at 1 and the enum starts at 0. For example, slotIndex 3
				// becomes enum value 2.
				CharacterBase.eCHARSLOTTYPE slotType = (CharacterBase.eCHARSLOTTYPE)(pItem.slotIndex -1);
				int oldCharAppIndex = pcharBase.GetAppearanceInfo(slotType);
				bool bAppCh = false;

				int nNewTemplateID = pItem.itemTemplateID;
				// Unequipping a costume clears the slot to 0. Unequipping any other slot falls
				// back to that character's default part from CharacterEquipTemplateData. If no
				// template is found, the slot becomes 0. If there is no template ID (-1), or the
				// slot is not one of the eight listed cases, the item's own template ID stays in
				// place.
				if(slotType == CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME) {
					if(!bIsEquip) {
						nNewTemplateID = 0; //기본을 지운다.
					}
				} else {
					if(!bIsEquip && templateID != -1) {
						
						CharacterEquipTemplateData templateData =
							CharacterEquipTemplateManager.instance.FindCharEquipTemplate(templateID);
						
						if(templateData != null) {
							switch(slotType) {
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_FACE:
								nNewTemplateID = templateData.int_FaceID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_HAIR:
								nNewTemplateID = templateData.int_HairItemID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_SHOULDER:
								nNewTemplateID = templateData.int_shoulderID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_JACKET:
								nNewTemplateID = templateData.int_ChestID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_HAND:
								nNewTemplateID = templateData.int_armsID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_PANTS:
								nNewTemplateID = templateData.int_legsID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_SHOES:
								nNewTemplateID = templateData.int_footID;
								break;
							case CharacterBase.eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON:
								nNewTemplateID = templateData.int_WeaponID;
								break;
							}
						} else {
							nNewTemplateID = 0; //설정없음 생김.
						}
					}
				}

				//장비 인덱스에 해당하는 번호 갱신
				bAppCh = pcharBase.SetAppearanceInfo(pcharBase.m_RuntimeObjectData, slotType,
				                                     nNewTemplateID, templateID);

				//갱신한 캐릭터 정보 보관
				if(bAppCh) {
					// SetAppearanceInfo reported a change, so the registered avatar whose id
					// matches the loaded object is found. Every appearance entry that still holds
					// the old template ID gets the new one.
					bool bFind = false;
					CAvatar pAvat = null;			
					foreach(CAvatar avatar in RegistrationCharacterManager.instance.m_RegCharContainer) {
						if(avatar.id == curInfo.runtimeObjectData.tObject.id) {
							bFind = true;
							pAvat = avatar;
							break;
						}
					}
					if(bFind && pAvat != null) {
						for(int c =0; c < pAvat.vecAppearance.Count; ++c) {
							if(pAvat.vecAppearance[c].m_nTemplateID == oldCharAppIndex) {
								pAvat.vecAppearance[c].m_nTemplateID = nNewTemplateID;	
							}
						}
					}
				}
			}
		}
	}
	
	//캐릭 등록
	public void AddEquipItemContainerList(long charSN) {
		if(EquipItemContainer == null) {
			EquipItemContainer = new Dictionary<long, List<CItem>>();	
		}
		
		if(EquipItemContainer.ContainsKey(charSN)) {
			Debug.LogError("An element with the same key already exists in the dictionary : " + charSN);
			return;	
		}
		
		EquipItemContainer.Add(charSN, new List<CItem>());
	}
	

	//서버정보로 장착 아이템 정보를 리스트에 추가함.
	public CItem AddEquipItem(long charSN, TItem pItem) {
		// Only templates whose equip slot is in 1..18 are accepted. For example, slot 0 returns
		// null and stores nothing. DeleteEquipItem uses 1..17 for its appearance check.
		int eSlotStart = 1;  //Equpment 시작 인덱스
		int eSlotEnd = 18;  //Equpment 끝 인덱스
		ItemTemplateData pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(pItem.m_nItemTemplateID);
		if(pItemTemplateData == null) {
			Debug.LogError("Not found ItemTemlateData ID : " + pItem.m_nItemTemplateID);
			return null;
		}

		//장비 번호의 유효성 판단
		if(eSlotStart <= pItemTemplateData.int_EquipSlotID && 
		   pItemTemplateData.int_EquipSlotID <= eSlotEnd) {
			
			ObjectInfo curInfo = ObjectMgr.instance.m_MyCharObjectInfo;

			// Stays -1 when no character is loaded or its base template is missing. It is passed
			// as the job key to both GameItemManager calls.
			int curjobId = -1;
			if(curInfo != null)  {
				int templateID = curInfo.runtimeObjectData.tObject.templateID;
				CharacterBaseTemplateData tempData = CharacterBaseTemplateManager.instance.GetTemplateData(templateID);
				if(tempData != null) {
					curjobId = tempData.int_JobID;
				}
			}

			CItem pNewItem = new CItem(pItem);
			
			GameItemManager.instance.InsertGameItem(pItem.m_nItemTemplateID, curjobId);
			GameObject pInstObj = GameItemManager.instance.FindGameItem(pItem.m_nItemTemplateID, curjobId);
			
			// When no game item object is found, the icon and template data are left as the CItem
			// constructor set them.
			if(pInstObj != null) {
				GameItemData pItemInst = pInstObj.GetComponent<GameItemData>();
				pNewItem.gameItemIcon = pItemInst.ItemIcon;
				pNewItem.pItemTemplateData = ItemTemplateManager.instance
					.FindItemTemplate(pNewItem.itemTemplateID);
			}
			

			//서버 처리 유효성 판단
			if(EquipItemContainer.ContainsKey(charSN)) {
				EquipItemContainer[charSN].Add(pNewItem);
			} else {
				Debug.LogError("Not found EquipItemContainer List : " + charSN);
			}

			UpdateAppearance(charSN, pNewItem, true);
			
			return pNewItem;
		}
		
		return null;
	}
	
	/// <summary>
	/// Looks up the item only in avt's equip list. The appearance is updated only for slot indexes
	/// 1..17, so an item in slot 18 is removed without any appearance change. Returns true whenever
	/// the item was found.
	/// </summary>
	public bool DeleteEquipItem(CAvatar avt, long llItemUUID){
		CItem pDelItem = FindEquipItem(avt.CharSN, llItemUUID);
		
		if(pDelItem != null){
			int eSlotStart = 1; //Equpment 시작 인덱스
			int eSlotEnd = 17; //Equpment 끝 인덱스
				
			//장비 번호의 유효성 판단
			if(eSlotStart <= pDelItem.slotIndex && pDelItem.slotIndex <= eSlotEnd) {
				UpdateAppearance(avt.CharSN, pDelItem, false);
			}
			
			//서버 처리 유효성 판단
			if(EquipItemContainer.ContainsKey(avt.CharSN)) {
				EquipItemContainer[avt.CharSN].Remove(pDelItem);
			} else {
				Debug.LogError("Not found EquipItemContainer List : " + avt.CharSN);
			}
			
			return true;
		}
		
		return false;
	}
	
	//여러개의 장비들이 동일 UUID를 사용할때 현재 선택한 캐릭의 UUID만 찾아가도록
	public CItem FindEquipItem(long charSN, long llItemUUID) {
		if(EquipItemContainer.ContainsKey(charSN)) {
			foreach(CItem pItem in EquipItemContainer[charSN]) {
				if(pItem.llItemUUID == llItemUUID) {
					return pItem;
				}
			}
		}

		return null;
	}
	
	/// <summary>
	/// Returns the first equipped item of the character in the given slot, or null if the character
	/// has none there or is not registered.
	/// </summary>
	public CItem FindEquipItemByIndex(long charSN, short sSlotIndex) {
		if(EquipItemContainer.ContainsKey(charSN)) {
			foreach(CItem pItem in EquipItemContainer[charSN]) {
				if(pItem.slotIndex == sSlotIndex) {
					return pItem;
				}
			}
		}

		return null;
	}
	/// <summary>
	/// Matches on llItemUUID in the same way as FindEquipItem.
	/// </summary>
	public CItem FindEquipItemBySNumber(long charSN, long EquipSN) {
		if(EquipItemContainer.ContainsKey(charSN)) {
			foreach(CItem pItem in EquipItemContainer[charSN]) {
				if(pItem.llItemUUID == EquipSN) {
					return pItem;
				}
			}
		}
		
		return null;
	}
	/// <summary>
	/// Returns the live list, not a copy, so changes made by the caller change the container.
	/// Returns null for an unregistered character.
	/// </summary>
	public List<CItem> FindEquipItemList(long charSN){
		if(EquipItemContainer.ContainsKey(charSN)) {
			return EquipItemContainer[charSN];
		}

		return null;
	}
	
	//**********************************************
	//인벤토리
	//**********************************************

	//서버정보로 인벤토리 아이템 정보를 리스트에 추가함.
	public CItem AddInventoryItem(TItem pItem) {
		// The check allows an add while Count is 80, so the list can reach 81 entries. Once it
		// holds 81, null is returned.
		if(InventoryItemContainer.Count <= 80) { //80은 인벤토리의 최대 개수
			CItem pNewItem = new CItem(pItem);
			// Inventory items get a new, empty GameItemIcon, unlike AddEquipItem, which copies the
			// icon from the game item object.
			pNewItem.gameItemIcon = new GameItemIcon();
			pNewItem.pItemTemplateData = ItemTemplateManager.instance.FindItemTemplate(pItem.m_nItemTemplateID);
			
			//아이템 쿨타임
			pNewItem.m_fCoolTime				= pNewItem.pItemTemplateData.int_UseCoolDown;
			pNewItem.m_fRemainCoolTime	= 0.0f;
			pNewItem.m_bEnableCoolTime	= false;
			pNewItem.m_UIFillAmount			= 1.0f;
			
			
			InventoryItemContainer.Add(pNewItem);
			
			return pNewItem;
		}
		
		return null;
	}
	
	//서버정보로 인벤토리 아이템 삭제 함.
	public bool DeleteInventoryItem(long llItemUUID){
		CItem pDelItem = FindInventoryItem(llItemUUID);
		if(pDelItem != null){

			InventoryItemContainer.Remove(pDelItem);
			
			if(pDelItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_HP) {
				HPItemContainer.Remove(pDelItem);
			} else if(pDelItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_MP) {
				MPItemContainer.Remove(pDelItem);
			}

			return true;
		}
		
		return false;
	}

	public CItem FindInventoryItem(long llItemUUID) {
		
		foreach(CItem pItem in InventoryItemContainer) {
			if(pItem.llItemUUID == llItemUUID) {
				return pItem;
			}
		}
		return null;
	}
	/// <summary>
	/// Returns the earliest inventory entry with the template, so with several entries of one
	/// template the first in list order wins.
	/// </summary>
	public CItem FindInventoryItemByTemplateID(int templateID) {
		
		foreach(CItem pItem in InventoryItemContainer) {
			if(pItem.itemTemplateID == templateID) {
				return pItem;
			}
		}
		return null;
	}
	
	public CItem FindInventoryItemByIndex(short sSlotIndex) {
		foreach(CItem pItem in InventoryItemContainer) {
			if(pItem.slotIndex == sSlotIndex) {
				return pItem;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Searches the equip list of every registered character in dictionary order and then the
	/// inventory. It returns the first match and skips lists that are null.
	/// </summary>
	public CItem FindItem(long llItemUUID) {

		CItem pItem = null;

		foreach(KeyValuePair<long, List<CItem>> kvp in EquipItemContainer) {						
			if(kvp.Value == null) {	continue; }	
			
			pItem = FindEquipItem(kvp.Key, llItemUUID);
			if(pItem != null) {
				return pItem;
			}
		}

		pItem = FindInventoryItem(llItemUUID);
		if(pItem != null) {
			return pItem;
		}
		
		return null;
	}

	/// <summary>
	/// Returns the list position, or -1. MoveItem uses this position to put an unequipped item back
	/// where the item it swaps with used to be.
	/// </summary>
	public int FindInventoryItemIndex(long llItemUUID) {
		for(int i=0; i<InventoryItemContainer.Count; ++i) {
			if(InventoryItemContainer[i] == null) { continue; }
			if(InventoryItemContainer[i].llItemUUID == llItemUUID) {
				return i;
			}
		}

		return -1;
	}

	//인벤토리 중첩된 아이템의 리스트를 얻어옴　
	public List<CItem> FindInventorySameItemListe(CItem pItem) {
		List<CItem> pTempContainer = new List<CItem>();
		for(int i=0; i<InventoryItemContainer.Count; ++i) {
			if(InventoryItemContainer[i] == null) { continue; }
			if(InventoryItemContainer[i] == pItem) { continue; }
			if(pItem.pItemTemplateData.int_ItemType == InventoryItemContainer[i].pItemTemplateData.int_ItemType) {
				pTempContainer.Add(InventoryItemContainer[i]);		
			}
		}

		return pTempContainer;
	}

	/// <summary>
	/// Tries every registered character's equip list and then the inventory. Each call returns
	/// false without any change where the UUID is absent.
	/// </summary>
	public void DeleteItem(long llItemUUID) {

		foreach(CAvatar avt in RegistrationCharacterManager.instance.m_RegCharContainer) {
			DeleteEquipItem(avt, llItemUUID);
		}
		
		DeleteInventoryItem(llItemUUID);
	}
	
	/// <summary>
	/// Copies the server's values into the existing CItem, wherever it is stored. The slot index is
	/// recalculated from the new template. The option and skill lists are assigned by reference.
	/// The selected character must have a registered equip list, or the dictionary indexer throws.
	/// </summary>
	public void UpdateItem(TItem item) {
		
		CItem pItem = FindItem(item.m_llItemUUID);
		if(pItem != null) {
			pItem.itemTemplateID = item.m_nItemTemplateID;
			pItem.slotIndex = pItem.GetEquipSlotIndex(item.m_nItemTemplateID);
			pItem.itemCount = item.m_sItemCount;
			pItem.ItemGrade = item.m_cItemGrade;
			
			pItem.PreFixID													= item.m_nPreFixID;
			pItem.vecAddItemOptionData							= item.m_vecAddItemOptionData;
			pItem.vecLinkSkillLearnTID							= item.m_vecLinkSkillLearnTID;
			pItem.AwakenCount											= item.m_cAwakenCount;       
			pItem.ItemExp														= item.m_nItemExp;
			pItem.UpgradeLevel											= item.m_cUpgradeLevel;
			
			bool bEquipItem = false;
			
			foreach(CItem pEquip in EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN]) {
				if(pEquip.m_llItemUUID == pItem.m_llItemUUID) {
					bEquipItem = true;
					break;
				}
			}
			
			// If the selected character is wearing the item, the skills linked to its new data are
			// inserted for that character.
			if(bEquipItem) {
				foreach(int nTID in pItem.vecLinkSkillLearnTID) {
					Character_SkillLearnData pLearnSkill = Character_SkillLearnDataManager.instance.GetTemplateData(nTID);
					TSkill tSkill = new TSkill();
					tSkill.m_nKeyID = pLearnSkill.int_KeyTID;
					tSkill.m_cSkillLevel = (SByte)pLearnSkill.int_SkillLevel;
					SkillDataMgr.instance.InsertLearnSkillData(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, tSkill);
				}
			}
			
			ItemTemplateData tempData = ItemTemplateManager.instance.FindItemTemplate(pItem.itemTemplateID);
			Util.DebugLog("UpdateItem Type:" + tempData.int_ItemType);            
			
			// A count below 1 removes the item only from the inventory. An equipped copy stays in
			// its list.
			if (item.m_sItemCount < 1) {
				DeleteInventoryItem(item.m_llItemUUID);
			}
			
			HUDHotKeySlot hotKeyui = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
			if(hotKeyui != null) {
				// Checks hotkey slots HotKeySlot_0 to HotKeySlot_4 and stops at the first one
				// holding this UUID. That slot is cleared and disabled when the count is below 1.
				// Otherwise it is rebuilt with the same slot number so that it shows the new data.
				for(int ihotSlotCnt = 0; ihotSlotCnt < 5; ihotSlotCnt++){
					GameObject hotkeyObj = Util.FindGameObject(hotKeyui.gameObject, "HotKeySlot_"+ihotSlotCnt);
					if(hotkeyObj == null)
						continue;
					
					HotKeySlot qKs = hotkeyObj.GetComponent<HotKeySlot>();
					if(qKs == null)
						continue;
					if (qKs.m_llValue == item.m_llItemUUID) {
						if (item.m_sItemCount < 1) {
							qKs.ClearSkillData();
							hotKeyui.SetButtonEvent(hotkeyObj, false);							
							break;
						} else {
							TQuickSlot pCurrentSlot = new TQuickSlot();
							pCurrentSlot.m_llValue = item.m_llItemUUID;
							pCurrentSlot.m_cType = (SByte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
							pCurrentSlot.m_cIndex = (SByte)qKs.m_nSlotNumber;
							qKs.ClearSkillData();
							qKs.SetCurSlotData(pCurrentSlot);
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Count is used as an index, not a number: for each item MyNum has equipped, only the linked
	/// skill at position Count is checked. Returns the highest level whose key equals KeyTID, or
	/// -1. For example, levels 2 and 5 for that key give 5. MyNum must be registered.
	/// </summary>
	public int Is_Get_Skill (long MyNum, long KeyTID, int Count) {
		Character_SkillLearnData data=null;
		
		int level = -1;
		foreach(CItem Citem in EquipItemContainer[MyNum])
		{
			if (Citem != null) {
				if (Citem.vecLinkSkillLearnTID.Count > Count)
					data = Character_SkillLearnDataManager.instance.GetTemplateData(Citem.vecLinkSkillLearnTID[Count]);
				else
					data = null;
				
				if (data != null && KeyTID == data.int_KeyTID && data.int_SkillLevel > level)
					level = data.int_SkillLevel;
			}
		}
		return level;
	}

	/// <summary>
	/// Handles both equipping and unequipping. When invenItemSN is found in the inventory, that
	/// item replaces whatever is in its template's slot. Otherwise the item equipItemSN names is
	/// unequipped. Equip lists are keyed by charSN, but skills are always added and removed for the
	/// currently selected character.
	/// </summary>
	public void MoveItem(long charSN, long invenItemSN, long equipItemSN) {

		CAvatar regAvt = RegistrationCharacterManager.instance.FindRegCharacterToCharSN(charSN);
		CItem newEquipItem = null;
		CItem oldEquipItem = null;
		Character_SkillLearnData pLearnSkillData = null;
		
		//스킬을 위해
		long lCharSN = RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN;
		
		if(regAvt == null) {
			Debug.LogError("Not found RegistrationCharacter : " + charSN);
			return;
		}
		
		//장착,분리 시키는 아이템
		newEquipItem = FindInventoryItem(invenItemSN);
			
		//기존에 있었떤 아이템  
		if(newEquipItem != null){
			oldEquipItem = FindEquipItemByIndex(charSN, (short)newEquipItem.pItemTemplateData.int_EquipSlotID);
		} else {
			oldEquipItem = FindEquipItemBySNumber(charSN, equipItemSN);
		}
		
		//제거
		if(equipItemSN == 0) {
			if(oldEquipItem != null)
				DeleteEquipItem(regAvt, oldEquipItem.llItemUUID);
		} else {
			DeleteEquipItem(regAvt, equipItemSN);
		}
			
		//인벤토리에서 제거
		int nPrevInvenItemIdx = -1;
		// The position is recorded before removal, so the swapped-out item can take the same
		// place. For example, a new item at index 4 puts the old item at index 4.
		if(newEquipItem != null){
			nPrevInvenItemIdx = FindInventoryItemIndex(newEquipItem.llItemUUID);
			DeleteInventoryItem(invenItemSN);
		}

		//장착에서 분리 시킨 아이템을 인벤토리 소유 아이템에 추가
		if(oldEquipItem != null) {
			
			//기본 아이템은 인벤토리로 분리하지 않는다
			CAvatar curAvatar = RegistrationCharacterManager.instance.m_CurSelectCharData;
			int curTemplateID = curAvatar.templateID;
			CharacterEquipTemplateData tempData = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(curTemplateID);
			// Default parts of the selected character's template are not returned to the
			// inventory. The template must exist, because IsBasicItme reads it directly.
			if(!IsBasicItme(tempData, oldEquipItem.itemTemplateID)) {
				if(nPrevInvenItemIdx == -1) {
					InventoryItemContainer.Add(oldEquipItem);
				} else {
					InventoryItemContainer.Insert(nPrevInvenItemIdx, oldEquipItem);
				}
			}
			
			//사용중인 스킬을 해제
			foreach(int nTID in oldEquipItem.vecLinkSkillLearnTID) {
				pLearnSkillData = Character_SkillLearnDataManager.instance.GetTemplateData(nTID);					
				CSkill removeSkill = SkillDataMgr.instance.FindLearnSkillByKeyID(lCharSN, pLearnSkillData.int_KeyTID);
				if(removeSkill != null) {
					SkillDataMgr.instance.EraseLearnSkillData(lCharSN, removeSkill);
				}
			}
			
			//장착중인 스킬을 재적용 :: 증폭(amplify)을 위해서임
			foreach(CItem equipItem in EquipItemContainer[lCharSN]) {
				if(equipItem != null) {
					for(int i=0; i<equipItem.vecLinkSkillLearnTID.Count; ++i) {
						pLearnSkillData = Character_SkillLearnDataManager.instance.
							GetTemplateData(equipItem.vecLinkSkillLearnTID[i]);					
						CSkill listSkill = SkillDataMgr.instance.FindLearnSkillByKeyID(charSN, pLearnSkillData.int_KeyTID);
						if(listSkill == null) {
							TSkill tSkill = new TSkill();
							tSkill.m_nKeyID = pLearnSkillData.int_KeyTID;
							tSkill.m_cSkillLevel = (SByte)pLearnSkillData.int_SkillLevel;
							SkillDataMgr.instance.InsertLearnSkillData(lCharSN, tSkill);
						}
					}
				}
			}
		}

		//인벤토리의 아이템을 소유 아이템 컨테이너에 분리실킴
		if(newEquipItem != null) {
			if(EquipItemContainer.ContainsKey(charSN)) {
				EquipItemContainer[charSN].Add(newEquipItem);
			}
			
			UpdateAppearance(charSN, newEquipItem, true);
			
			//장착 새로운 것을 적용
			foreach(int nTID in newEquipItem.vecLinkSkillLearnTID) {
				pLearnSkillData = Character_SkillLearnDataManager.instance.GetTemplateData(nTID);
				
				TSkill tSkill = new TSkill();
				tSkill.m_nKeyID = pLearnSkillData.int_KeyTID;
				tSkill.m_cSkillLevel = (SByte)pLearnSkillData.int_SkillLevel;
				SkillDataMgr.instance.InsertLearnSkillData(lCharSN, tSkill);
			}
		}

		//스킬장비 착용시 스킬리스트도 갱신
		Skill_Window_Ui skillWindowUi = NGUIMgr.instance.FindUIComponent("Skill_Window_Ui") as Skill_Window_Ui;
		// Without the skill window, the item changes above are kept but the skill list is not
		// redrawn.
		if(skillWindowUi == null) {
			Debug.LogError("Skill_Window_Ui == null");
			return;	
		}
		
		skillWindowUi.SetSkillList();
		skillWindowUi.SetSkillIcon();

	}

	/// <summary>
	/// Returns false when no object with that name is active in the scene.
	/// </summary>
	public bool SetCharInfoUIInterface() {
		UIInterface = GameObject.Find("NewCharacterMainMenu");
			
		if(UIInterface == null) {
			return false;	
		}
		
		return true;
	}

	/// <summary>
	/// Compares against seven default parts. int_WeaponID is not among them, so a default weapon
	/// counts as non-basic and MoveItem returns it to the inventory. pBasicEquipData must not be
	/// null.
	/// </summary>
	public bool IsBasicItme(CharacterEquipTemplateData pBasicEquipData, int TemplateID) {
		if(pBasicEquipData.int_armsID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_ChestID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_FaceID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_footID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_HairItemID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_legsID == TemplateID) {
			return true;
		}
		if(pBasicEquipData.int_shoulderID == TemplateID) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// Does nothing until a character is selected. The selected character must have a registered
	/// equip list.
	/// </summary>
	public void AllUIProcess() {
		if(RegistrationCharacterManager.instance.m_CurSelectCharData != null) {
			SetInvenItemContainer();	
			SetEquipItemContainer();	
		}
	}
	
	/// <summary>
	/// The first instance to wake keeps itself across scene loads. Later instances are left alive,
	/// but the getter keeps returning the first one.
	/// </summary>
	public void Awake() {
		
		if(null == s_instance) {
			DontDestroyOnLoad(this);
			s_instance = this;
		}
		
	}
	
	/// <summary>
	/// Starts the same cooldown on every inventory item of the subtype. nCoolTime counts in
	/// seconds, because Update subtracts Time.deltaTime. The HUD input block is refreshed once for
	/// each matching item.
	/// </summary>
	public void StartCoolTime(ITEM_SUB_TYPE_CONSUME eIteSubType, int nCoolTime) {
		for(int i = 0; i < InventoryItemContainer.Count; i++) {
			
			ItemTemplateData tempData = ItemTemplateManager.instance.FindItemTemplate(InventoryItemContainer[i].itemTemplateID);
			
			if(tempData == null) {
				Debug.LogError("Not Find ItemTemplate");
				continue;
			}
			
			if(tempData.int_ItemSubType == (int)eIteSubType) {
				InventoryItemContainer[i].m_bEnableCoolTime	= true;
				InventoryItemContainer[i].m_fRemainCoolTime	= nCoolTime;
				
				//Input Control
				HUDHotKeySlot hotKeyui = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
				if(hotKeyui != null) {
					hotKeyui.SetInputBlock();
				}
			}
		}
	}
	
	//쿨타임 체크
	public bool IsCheckConsumeItemCoolTime(ITEM_SUB_TYPE_CONSUME eType) {

		CAvatar curAvata = RegistrationCharacterManager.instance.m_CurSelectCharData;	
		if(curAvata == null) {
			Debug.LogError("Not found My CAvatar");
			return false;
		}

		for(int i = 0; i < InventoryItemContainer.Count; i++) {
			
			ItemTemplateData tempData = ItemTemplateManager.instance.FindItemTemplate(InventoryItemContainer[i].itemTemplateID);
			
			if(tempData == null) {
				Debug.LogError("Not Find ItemTemplate");
				continue;
			}
			
			if(tempData.int_ItemSubType == (int)eType) {
				if(InventoryItemContainer[i].m_bEnableCoolTime) {
					if(curAvata.GetJobID() == (int)JOB_ID.BERSERKER) {
						MessageStringManager.instance.FindMessageTemplate((int)eMsgTID.MSG_TYPE_SLOT_COOLTIME);
					} else if(curAvata.GetJobID() == (int)JOB_ID.STEAMSHOOTER){
						MessageStringManager.instance.FindMessageTemplate((int)eMsgTID.MSG_TYPE_SLOT_COOLTIME);
					} else if(curAvata.GetJobID() == (int)JOB_ID.BATTLESISTER){
						MessageStringManager.instance.FindMessageTemplate((int)eMsgTID.MSG_TYPE_SLOT_COOLTIME);
					}
					
					return false;
				} else {
					//HP&MP 회복 체크
					switch(eType) {
					case ITEM_SUB_TYPE_CONSUME.POTION_HP:
						if(curAvata.hp >= curAvata.maxHP) {
							return false;	
						} else {
						}
						break;
					case ITEM_SUB_TYPE_CONSUME.POTION_MP:
						if(curAvata.mp >= curAvata.maxMP) {
							return false;	
						} else {
						}
						break;
					}
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Resets every item of the subtype to its idle state. The remaining time becomes 0 and the
	/// fill becomes 1.
	/// </summary>
	public void EndCoolTime(ITEM_SUB_TYPE_CONSUME eIteSubType) {
		for(int i = 0; i < InventoryItemContainer.Count; i++) {

			ItemTemplateData tempData = ItemTemplateManager.instance.FindItemTemplate(InventoryItemContainer[i].itemTemplateID);
						
			if(tempData == null) {
				Debug.LogError("Not Find ItemTemplate");
				continue;
			}

			if(tempData.int_ItemSubType == (int)eIteSubType) {
				InventoryItemContainer[i].m_bEnableCoolTime	= false;
				InventoryItemContainer[i].m_fRemainCoolTime	= 0.0f;
				InventoryItemContainer[i].m_UIFillAmount	= 1.0f;
				
				//Input Control
				HUDHotKeySlot hotKeyui = NGUIMgr.instance.FindUIComponent("HUDHotKeySlot") as HUDHotKeySlot;
				if(hotKeyui != null) {
					hotKeyui.SetInputBlock();
				}
			}
		}
	}
	
	/// <summary>
	/// The countdown has no floor. The remaining time and the fill go below zero until EndCoolTime
	/// runs. For example, with a cooldown of 10, after 2.5 seconds the fill is 0.75. A cooldown of
	/// 0 gives a float infinity or NaN.
	/// </summary>
	void Update() {
		for(int i = 0; i < InventoryItemContainer.Count; i++) {
			if(InventoryItemContainer[i].m_bEnableCoolTime) {
				
				//시간차감
				InventoryItemContainer[i].m_fRemainCoolTime -= Time.deltaTime;
				InventoryItemContainer[i].m_UIFillAmount = InventoryItemContainer[i].m_fRemainCoolTime / InventoryItemContainer[i].m_fCoolTime;
			}
		}
	}

	/// <summary>
	/// Marks the inventory window for a reset, reopens the current tab with the given reposition
	/// flag, and then reapplies the selected item's data.
	/// </summary>
	public void InvenRefresh(bool bInitReposition) {
		Ready_For_Game pCharInfo = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		
		if(pCharInfo != null) {
			pCharInfo.InvenWindow.isResetInven = true;
			SlotReposition = false;
			pCharInfo.InvenWindow.m_bInitReposition = bInitReposition;
			pCharInfo.InvenWindow.SetOpenInvenItem(null,
				pCharInfo.InvenWindow.m_CurrentItemTab
				, false
				);
			
			
			//리포지션 시킨후 툴팁을 뿌려주도록함
			CItem pCurItem = pCharInfo.InvenWindow.m_ItemData.GetSelectItem();
			if(pCurItem != null) {
				pCharInfo.InvenWindow.m_ItemData.SetItemData(pCurItem);
			}
		}
	}
	
	/// <summary>
	/// Opens the character info window while the inventory is closed. Otherwise it refreshes the
	/// inventory without an initial reposition.
	/// </summary>
	public void InfoRefresh() {
		Ready_For_Game pCharInfo = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if(pCharInfo != null) {
			if(pCharInfo.InvenWindow.m_IsOpen == false) {
				pCharInfo.CharInfo.Open(true);
			} else {
				instance.InvenRefresh(false);
			}
		}
	}
	
	public void SkillRefresh() {
	}

	/// <summary>
	/// Passes the live list of the selected character, so later changes made here are seen by the
	/// window. The character must be registered.
	/// </summary>
	public void SetEquipItemContainer() {
		Ready_For_Game pCharInfo = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;

		if(pCharInfo != null) {
			
			pCharInfo.CharInfo.SetEquipItemContainer(
				EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN]);
		}
	}

	/// <summary>
	/// Hands over the live inventory list itself, not a copy.
	/// </summary>
	public void SetInvenItemContainer() {
		Ready_For_Game pCharInfo = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		
		if(pCharInfo != null) {
			pCharInfo.InvenWindow.SetItemContainer(InventoryItemContainer);
		}
	}
	
	//중복 사용시 알림
	public bool SetConsumptionItem(CItem tempItem, bool Flag=false) {
		
		bool bResult = false;

		if (tempItem.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_CONSUMPTION) {
			List<TQuickSlot> tempContainer = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
			foreach(TQuickSlot item in tempContainer) {
				if(item.m_cIndex == (int)eSLOT_NUMBER.QUICKSLOT_11 ||
				   item.m_cIndex == (int)eSLOT_NUMBER.QUICKSLOT_12) {
					if(tempItem.llItemUUID == item.m_llValue) {//인벤토리 아이템 하나씩 돌면서 HotKey에 셋돼있는 아이템인지 체크
						if(!Flag) {
							MessageStringData pTempStingData = MessageStringManager.instance.FindMessageTemplate((int)eMsgTID.MSG_TYPE_ALREADY_REGIST_ITEM);
							// A missing message template returns false before the item is marked
							// as found.
							if(pTempStingData == null) {
								Debug.LogError("MessageStringData is null : ID ==> " + (int)eMsgTID.MSG_TYPE_ALREADY_REGIST_ITEM);
								return false;
							}
							
							GUIMessageBoxElementAddMessageString pBoxElement = new GUIMessageBoxElementAddMessageString();
							pBoxElement.m_Type = GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
							pBoxElement.m_DelayTime = 0.0f;
							pBoxElement.m_TitleMessageID = (int)eMsgTID.MSG_TYPE_MESSAGEBOX_ANNONCE;
							pBoxElement.m_LeftFuncName = "OnNormal_CANCEL";
							pBoxElement.m_MessageString = pTempStingData.text_String;
							pBoxElement.m_DataObject = gameObject;
						}
						bResult = true;
						break;	
					}
				}
			}
			
			if(bResult || Flag) {//현재 인벤토리 아이템이 HotKeyCantainer _LIst에 있는지 체크
				return bResult;
			}
			
			//최초에 추가중에는 한번만 여기 들어옴
			if(tempItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_HP) {
				TQuickSlot pCurrentSlot 		= new TQuickSlot();
				pCurrentSlot.m_cType	= (SByte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
				pCurrentSlot.m_llValue	= tempItem.m_llItemUUID;
				pCurrentSlot.m_cIndex 	= (SByte)eSLOT_NUMBER.QUICKSLOT_11;
				
				MessageGenerator.instance.ReqQuickSlot(pCurrentSlot);
			} else if (tempItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_CONSUME.POTION_MP) {
				TQuickSlot pCurrentSlot 		= new TQuickSlot();
				pCurrentSlot.m_cType 	= (SByte)SLOT_ITEM_TYPE.SLOT_TYPE_ITEM;
				pCurrentSlot.m_llValue 	= tempItem.m_llItemUUID;
				pCurrentSlot.m_cIndex 	= (SByte)eSLOT_NUMBER.QUICKSLOT_12;
				
				MessageGenerator.instance.ReqQuickSlot(pCurrentSlot);
			}
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Reads the first entry, so the matching list must not be empty or the indexer throws. Any
	/// other POTION_TYPE returns null.
	/// </summary>
	public CItem FindPotionItem(POTION_TYPE type) {		
		CItem item = null;
		
		if (type == POTION_TYPE.HP_POTION) {
			item = HPItemContainer[0];
		}
		else if (type == POTION_TYPE.MP_POTION) {
			item = MPItemContainer[0];
		}
		
		return item;
	}
	
	public void setImageName(string name) {
		m_ImageName = name;
	}
	
	public string getImageName() {
		return m_ImageName;
	}
	
	public void SetItemMessage(int Messageid, string ItemName)
	{
		string resultStr = string.Empty;
		// The item name and the message text are joined with one space. For example, the name
		// "Potion" gives "Potion " followed by the text.
		resultStr = ItemName + " " + MessageStringManager.instance.FindMessageText(Messageid);
		
		HUDMessage hudMessage = NGUIMgr.instance.FindUIComponent("HUDMessage") as HUDMessage;
		// If no HUDMessage component is found, only an error is logged and no message is shown.
		if(hudMessage == null) {
			Debug.LogError("Not found HUDMessage");
			return;
		}
		
		// Default display time (-1), replacing the notice on screen (rule 3).
		hudMessage.AddMessage(resultStr, -1, 3, "-1", -1.0f);
	}
};
