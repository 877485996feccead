/*
 * Turns item template data into what an item card shows: the main stat value, its icon sprite and
 * its localized label, plus option stat values and labels. GetItemPhyData picks a base stat by
 * item type and subtype and adds GetGradeBonus, which rereads the raw stat through
 * GetItemTypeVelue. It then sets the icon and scales the sum with GetUpgradePhyAbility. That
 * scaling comes from GetUpgradeTypeData, which picks a table row by upgrade level and a column by
 * the template's upgrade type. Apart from its single instance the class keeps no state; texts and
 * tables come from other manager singletons.
 */
using UnityEngine;

public class ItemCardManager : MonoBehaviour
{
	static ItemCardManager s_instance = null;
	
	public static ItemCardManager instance
	{
		get
		{
			// Looks for an existing component in the scene first and only creates a new GameObject
			// with one when none is found, logging an error in that case.
			if(null == s_instance)
			{
				s_instance = FindObjectOfType(typeof(ItemCardManager)) as ItemCardManager;
				
				if(null == s_instance)
				{
					Debug.LogError("ItemCardManager");
					GameObject obj = new GameObject();
					obj.name = "ItemCardManager";
					s_instance = obj.AddComponent(typeof(ItemCardManager)) as ItemCardManager;
				}
			}

			return s_instance;
		}
	}



	/// <summary>
	/// Returns the raw template stat for the item's type with no grade or upgrade applied;
	/// GetGradeBonus takes its percentage of this value, and item types outside the cases return 0.
	/// </summary>
	public float GetItemTypeVelue( CItem Item )
	{

		float Temp = 0;
	
		switch((ITEM_TYPE)Item.pItemTemplateData.int_ItemType)
		{
		case ITEM_TYPE.ITEM_TYPE_WEAPON:
			Temp = Item.pItemTemplateData.int_PhyAtk;
			break;
		case ITEM_TYPE.ITEM_TYPE_ARMOR:
			if((ITEM_SUB_TYPE_ARMOR)Item.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.MP)
			{
				Temp = Item.pItemTemplateData.int_MaxMP;
			}
			else if((ITEM_SUB_TYPE_ARMOR)Item.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.HP)
			{
				Temp = Item.pItemTemplateData.int_MaxHP;
			}
			else
			{
				Temp = Item.pItemTemplateData.int_PhyDef;
			}
			break;
		case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
			Temp = AccessoryData(Item);
			break;
		case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
		case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
			// Costume items show physical attack for the attack sub type and physical defence
			// otherwise, the stats GetItemPhyData shows.
			if( Item.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_COSTUME_ARMOR.ATTACK )
			{
				Temp = Item.pItemTemplateData.int_PhyAtk;
			}
			else
			{
				Temp = Item.pItemTemplateData.int_PhyDef;
			}			
			
			break;
		}
			
		return Temp;
	}
	
	

	
	
	/// <summary>
	/// Same accessory subtype to stat mapping as DataSubItemPhyData but without the grade bonus;
	/// unknown subtypes give 0.
	/// </summary>
	public float AccessoryData(CItem tempItem)
	{
		int Temp = 0;
		
		switch((ITEM_SUB_TYPE_ACCESSORY)tempItem.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ACCESSORY.NECKLACE:Temp = tempItem.pItemTemplateData.int_PhyAtk;	break;
		case ITEM_SUB_TYPE_ACCESSORY.RING:Temp = tempItem.pItemTemplateData.int_PhyDef;		break;
		case ITEM_SUB_TYPE_ACCESSORY.EARRING:Temp = tempItem.pItemTemplateData.int_PhyCri;	break;
		case ITEM_SUB_TYPE_ACCESSORY.BADGE:Temp = tempItem.pItemTemplateData.int_PhyHit;		break;
		case ITEM_SUB_TYPE_ACCESSORY.JEWEL:Temp = tempItem.pItemTemplateData.int_MaxHP;		break;
		case ITEM_SUB_TYPE_ACCESSORY.SCROLL:Temp = tempItem.pItemTemplateData.int_MaxMP;		break;

		}
		return Temp;
	}
	
	// Item Phy Data
	public int GetItemPhyData(CItem cItemData,UISprite abilityIcon_1)
	{
		// Example: a weapon with int_PhyAtk 100, template grade 2 and item grade RARE gets a bonus
		// of (int)(100*0.30)=30, so Temp is 130 before GetUpgradePhyAbility scales it.
		string spriteName = string.Empty;
		int Temp = 0;
		
		
		switch((ITEM_TYPE)cItemData.pItemTemplateData.int_ItemType)
		{
		case ITEM_TYPE.ITEM_TYPE_WEAPON://IconStatus_ATK
			Temp = cItemData.pItemTemplateData.int_PhyAtk + GetGradeBonus(cItemData);
			// Weapon, armor and costume icon names are fetched as message texts by ID, while
			// accessories use the fixed names from DataIconName.
			spriteName = MessageStringManager.instance.FindMessageText(199053);
			break;
			
		case ITEM_TYPE.ITEM_TYPE_ARMOR://IconStatus_DEF
			if((ITEM_SUB_TYPE_ARMOR)cItemData.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.MP)
			{
				Temp = cItemData.pItemTemplateData.int_MaxMP + GetGradeBonus(cItemData);
				spriteName = MessageStringManager.instance.FindMessageText(199058);
			}
			else if((ITEM_SUB_TYPE_ARMOR)cItemData.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.HP)
			{
				Temp = cItemData.pItemTemplateData.int_MaxHP + GetGradeBonus(cItemData);				
				spriteName = MessageStringManager.instance.FindMessageText(199057);
			}
			else
			{
				Temp = cItemData.pItemTemplateData.int_PhyDef + GetGradeBonus(cItemData);
				spriteName = MessageStringManager.instance.FindMessageText(199054);
			}
			break;
	
			
		case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
			Temp = DataSubItemPhyData(cItemData);
			spriteName = DataIconName(cItemData);
			break;
		case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
		case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
			if( cItemData.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_COSTUME_ARMOR.ATTACK )
			{
				Temp = cItemData.pItemTemplateData.int_PhyAtk + GetGradeBonus(cItemData);
				spriteName = MessageStringManager.instance.FindMessageText(199053);
			}else if( cItemData.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_COSTUME_ARMOR.DEFENCE )
			{
				Temp = cItemData.pItemTemplateData.int_PhyDef + GetGradeBonus(cItemData);
				spriteName = MessageStringManager.instance.FindMessageText(199054);
			}else
			{
				// For other costume subtypes Temp stays 0 and spriteName stays empty, so the icon
				// is hidden below and the upgrade step runs on 0.
				Debug.LogError("Costume Ablity is Not Atk/Def");
			}
			break;
		}

		// A null icon only skips the sprite update; the value is still computed and returned.
		if(abilityIcon_1 != null)
		{
			if(!string.IsNullOrEmpty(spriteName))
			{
				abilityIcon_1.enabled = true;
				abilityIcon_1.spriteName = spriteName;
				abilityIcon_1.MakePixelPerfect();
			}else
			{
				abilityIcon_1.enabled = false;
			}
		}		
		int value = GetUpgradePhyAbility(Temp, cItemData);
		
		return value;			
	}

	/// <summary>
	/// The bonus applies only when the template's int_ItemGrade is 2: ADVANCED adds 15% and RARE
	/// 30% of the raw stat, truncated, e.g. 47 at RARE gives (int)14.1 = 14; any other grade gives
	/// 0.
	/// </summary>
	public int GetGradeBonus(CItem tempItem)
	{
		int Temp = 0;

		if(tempItem.pItemTemplateData.int_ItemGrade == 2)
		{
			switch((ITEM_GRADE)tempItem.m_cItemGrade)
			{
			case ITEM_GRADE.ITEM_GRADE_ADVANCED:
				Temp = (int)(GetItemTypeVelue( tempItem ) * 0.15f);
				break;
			case ITEM_GRADE.ITEM_GRADE_RARE:
				Temp = (int)(GetItemTypeVelue( tempItem ) * 0.30f);
				break;
			}
		}
			
		return Temp;
	}
	
	/// <summary>
	/// Same rule as the one-argument overload, but the percentage is taken of the caller's value
	/// rather than the template stat.
	/// </summary>
	public int GetGradeBonus(CItem tempItem, int data)
	{
		int Temp = 0;

		if(tempItem.pItemTemplateData.int_ItemGrade == 2)
		{
			switch((ITEM_GRADE)tempItem.m_cItemGrade)
			{
			case ITEM_GRADE.ITEM_GRADE_ADVANCED:
				Temp = (int)(data * 0.15f);
				break;
			case ITEM_GRADE.ITEM_GRADE_RARE:
				Temp = (int)(data * 0.30f);
				break;
			}
		}
		
		return Temp;
	}
	
	public int DataSubItemPhyData(CItem cItemData)
	{
		int Temp = 0;
		
		
		// Accessory stat plus grade bonus; an unknown subtype returns 0 without any bonus.
		switch((ITEM_SUB_TYPE_ACCESSORY)cItemData.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ACCESSORY.NECKLACE://IconStatus_ATK
			Temp = cItemData.pItemTemplateData.int_PhyAtk + GetGradeBonus(cItemData);
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.RING://IconStatus_DEF
			Temp = cItemData.pItemTemplateData.int_PhyDef + GetGradeBonus(cItemData);
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.EARRING://IconStatus_CRI
			Temp = cItemData.pItemTemplateData.int_PhyCri + GetGradeBonus(cItemData);
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.BADGE://IconStatus_AVO
			Temp = cItemData.pItemTemplateData.int_PhyHit + GetGradeBonus(cItemData);
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.JEWEL://IconStatus_Hp
			Temp = cItemData.pItemTemplateData.int_MaxHP + GetGradeBonus(cItemData);
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.SCROLL://IconStatus_Mp
			Temp = cItemData.pItemTemplateData.int_MaxMP + GetGradeBonus(cItemData);
			break;		
			
		}
		return Temp;
	}
	
	public string DataIconName(CItem tempItem)
	{
		string spriteName = string.Empty;
		
		// Unknown subtypes leave the name empty, which makes GetItemPhyData hide the icon.
		switch((ITEM_SUB_TYPE_ACCESSORY)tempItem.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ACCESSORY.NECKLACE:
			spriteName = "Atk";
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.RING:
			spriteName = "Def";
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.EARRING:
			spriteName = "Cri";
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.BADGE:
			spriteName = "Hit";
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.JEWEL:
			spriteName = "MaxHp";
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.SCROLL://IconStatus_Mp
			spriteName = "MaxMp";
			break;		
		}
		
		return spriteName;
	}

	/// <summary>
	/// Returns the option template's text_OptionIconAtlasesName, or an empty string when
	/// Option_BaseDataManager has no entry for the ID.
	/// </summary>
	public string CheckOptionIconSpriteName(int OptionTid)
	{
		string strSpriteName = string.Empty;
		Option_BaseData basetemplateData = Option_BaseDataManager.instance.GetTemplateData(OptionTid);
		
		if(basetemplateData != null)
		{
			strSpriteName = basetemplateData.text_OptionIconAtlasesName;
		}

		return strSpriteName;
	}	
	
	
	public float GetUpgradeTypeData(CItem cItemData)
	{
		Item_UpgradeTypeEffectData ItemData = null; 
		// While the tutorial is in ready mode, row 1 is used whatever the item's level; the &&
		// order checks ActiveSingleton before touching GameTutorialManager.instance.
		if(GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_ReadyTutorial)
		{
			ItemData = Item_UpgradeTypeEffectDataMgr.instance.FindItemTemplate(1);			
		}else{
			ItemData = Item_UpgradeTypeEffectDataMgr.instance.FindItemTemplate(cItemData.UpgradeLevel);			
		}

		if(ItemData == null)
		{
			Debug.LogError("Item_UpgradeTypeEffectData == null");
			// -1 marks a missing table row; the callers here use the result directly as a
			// multiplier.
			return -1;
		}
		
		float data = 0;
		
		// Upgrade types 1 to 4 select the matching column of the row; any other type leaves the
		// multiplier at 0, so only the per-level floor in the callers adds anything.
		switch(cItemData.pItemTemplateData.int_UpgradeType)
		{
		case 1:
			data = ItemData.float_UpgradeType1;
			break;
		
		case 2:
			data = ItemData.float_UpgradeType2;
			break;
			
		case 3:
			data = ItemData.float_UpgradeType3;
			break;
			
		case 4:
			data = ItemData.float_UpgradeType4;
			break;
			
		default:
			
			break;
			
		}
		
		return data;
	}
	
	/// <summary>
	/// Normally returns (int)(base*(1+data)); when the level is above 1 and base*data is below the
	/// level, it returns the truncated base plus level-1 instead, so each level past 1 adds at
	/// least 1. E.g. base 10, data 0.05, level 4: 0.5 &lt; 4 gives 13; base 200 at the same level:
	/// 10 &gt;= 4 gives 210.
	/// </summary>
	public int GetUpgradePhyAbility(float ItemCount,CItem Item)
	{

		int value = 0;

		float data = GetUpgradeTypeData(Item);
		
		if(Item.UpgradeLevel > 1 && ItemCount*data < Item.UpgradeLevel)
		{
			value = (int)ItemCount +(Item.UpgradeLevel-1);
		}else{
			value = (int)(ItemCount + (ItemCount*data));
		}
		
		return value;
	}
	
	/// <summary>
	/// Applies the same multiplier as GetUpgradePhyAbility but keeps the float, with no truncation
	/// and no per-level floor.
	/// </summary>
	public float GetUpgradeOptionAbility(float ItemCount,CItem item)
	{
		float data = GetUpgradeTypeData(item);
		float value = ItemCount+(ItemCount*data);
		
		return value;
	}
	
	/// <summary>
	/// Creates the icon image on the given sprite from the named atlas.
	/// </summary>
	public void CreateIconImage(string ImageName,string AtlasName,UISprite tempUISprite)
	{
		// Each check logs and returns before anything on the sprite changes; the order is sprite,
		// image name, atlas name, then the prefab lookup in IconPrefabManager.
		if(tempUISprite == null)
		{
			Debug.LogError("tempUISprite is null");
			return;
		}
		
		if(string.IsNullOrEmpty(ImageName))
		{
			Debug.LogError("ImageName is null");
			return;
		}
		
		if(string.IsNullOrEmpty(AtlasName))
		{
			Debug.LogError("AtlasName is null");
			return;
		}
		
		GameObject game = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		UISprite Sprite = tempUISprite.gameObject.GetComponent<UISprite>();
		if(game == null)
		{
			Debug.LogError("IconPerfab is null AtlasName = "+AtlasName);
			return;
		}
			
		if(Sprite != null)
		{
			UIAtlas m_CreateAtlas = game.GetComponent<UIAtlas>();
			// The atlas is assigned before the sprite is looked up, so an image name missing from
			// the atlas leaves the new atlas set while spriteName and enabled stay as they were.
			Sprite.atlas = m_CreateAtlas;
			if(Sprite.atlas != null)
			{
				UIAtlas.Sprite pp = Sprite.atlas.GetSprite(ImageName);
				if(pp != null)
				{
					Sprite.spriteName = ImageName;
					Sprite.enabled = true;
					Sprite.MakePixelPerfect();
				}
			}
		}		
	}	
	
	/// <summary>
	/// Returns the label for the same stat GetItemPhyData shows, following its type and subtype
	/// branches; unknown types return an empty string, and other costume subtypes log an error and
	/// return an empty string too.
	/// </summary>
	public string GetPhyAbilityName(CItem cItem)
	{
		string TempData = string.Empty;
		MessageStringData tempData = null;
		
		switch((ITEM_TYPE)cItem.pItemTemplateData.int_ItemType)
		{
		case ITEM_TYPE.ITEM_TYPE_WEAPON:
			tempData = MessageStringManager.instance.FindMessageStringData(104012);			// Item Atk Name.,
			// FindMessageStringData must find the ID here, since text_String is read from its
			// result directly; the same holds for the other lookups that read text_String.
			TempData = tempData.text_String;
			break;
			
		case ITEM_TYPE.ITEM_TYPE_ARMOR:
			if((ITEM_SUB_TYPE_ARMOR)cItem.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.MP)
			{
				TempData = MessageStringManager.instance.FindMessageText(199060);	
			}
			else if((ITEM_SUB_TYPE_ARMOR)cItem.pItemTemplateData.int_ItemSubType == ITEM_SUB_TYPE_ARMOR.HP)
			{
				TempData = MessageStringManager.instance.FindMessageText(199061);	
			}
			else
			{
				TempData = MessageStringManager.instance.FindMessageText(104013);	
			}
			break;
			
		case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
			TempData = AbilitySubName(cItem);		// Ability Sub Type Name.,
			break;
		case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
		case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
			if( cItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_COSTUME_ARMOR.ATTACK )
			{
				tempData = MessageStringManager.instance.FindMessageStringData(104012);
				TempData = tempData.text_String;
			}else if( cItem.pItemTemplateData.int_ItemSubType == (int)ITEM_SUB_TYPE_COSTUME_ARMOR.DEFENCE )
			{
				tempData = MessageStringManager.instance.FindMessageStringData(104013);
				TempData = tempData.text_String;
			}else
			{
				Debug.LogError("Costume Ablity is Not Atk/Def");
			}
			break;
		}
		
		return TempData;
	}
	
	private string AbilitySubName(CItem cItem)	
	{
		string TempData = string.Empty;
		MessageStringData tempData = null;
		
		// Labels for HP and MP accessories reuse the same message IDs as HP and MP armor in
		// GetPhyAbilityName.
		switch((ITEM_SUB_TYPE_ACCESSORY)cItem.pItemTemplateData.int_ItemSubType)
		{
		case ITEM_SUB_TYPE_ACCESSORY.NECKLACE:
			tempData = MessageStringManager.instance.FindMessageStringData(104012);		// Ability Type Atk item.,
			TempData = tempData.text_String;
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.RING:
			tempData = MessageStringManager.instance.FindMessageStringData(104013);		// Ability Type Def item.,
			TempData = tempData.text_String;
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.EARRING:
			tempData = MessageStringManager.instance.FindMessageStringData(104016);		// Ability Type Cri item.,
			TempData = tempData.text_String;
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.BADGE:
			tempData = MessageStringManager.instance.FindMessageStringData(104014);		// Ability Type Avo item.,
			TempData = tempData.text_String;
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.JEWEL:
			tempData = MessageStringManager.instance.FindMessageStringData(199061);		// Ability Type Hp item.,
			TempData = tempData.text_String;
			break;
			
		case ITEM_SUB_TYPE_ACCESSORY.SCROLL:
			tempData = MessageStringManager.instance.FindMessageStringData(199060);		// Ability Type Mp item.,
			TempData = tempData.text_String;
			break;		
			
		}
		
		return TempData;
	}


	// Ability Option Name.,
	public string GetItemOptionAbilityName(CItem item)
	{
		string TempData = string.Empty;
		
		MessageStringData tempData = null;
		
		// Only the first entry of m_vecAddItemOptionData decides the label; an empty list or an
		// option ID outside the cases yields an empty string.
		if(item.m_vecAddItemOptionData.Count <= 0 )
		{
			Util.DebugLog("Item Option is null");
			return TempData;
		}
		
		switch(item.m_vecAddItemOptionData[0].m_nOptionID)
		{
		case 301:	// Item Atk Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(104012);		// Item Atk Name.,				
			TempData = tempData.text_String;
			break;
			
		case 801:	// Item Def Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(104013);		// Item Def Name.,				
			TempData = tempData.text_String;
			break;
			
		case 401:	// Item Cri Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(104016);		// Item Cri Name.,				
			TempData = tempData.text_String;
			break;
			
		case 405:	// Item Hit Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(104014);		// Item Hit Name.,				
			TempData = tempData.text_String;
			break;
			
		case 804:	// Item Hp Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(199061);		// Item Hp Name.,				
			TempData = tempData.text_String;
			break;
			
		case 806:	// Item Mp Option ID
			tempData = MessageStringManager.instance.FindMessageStringData(199060);		// Item Mp Name.,				
			TempData = tempData.text_String;
			break;
		}
		return TempData;
	}	
	
	public int Get_OptionAbility(CItem element)
	{
		// Requires at least one option with at least one parameter; the first parameter's
		// m_fStatusValue is truncated to int before scaling.
		int value = (int)element.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue;
		
		float data = GetUpgradeTypeData(element);
		int returnData = value + (int)(value*data);

		
		// Same per-level floor as GetUpgradePhyAbility: e.g. value 5, data 0.1, level 3 gives
		// 5+(int)0.5=5 by default, but 3 > 0.5 so the result becomes 5+2=7.
		if(element.UpgradeLevel > 1 && element.UpgradeLevel > value*data)
		{
			returnData = value + (element.UpgradeLevel-1);
		}
		
		return returnData;
	}
	
}
