/*
 * Fills an inventory item detail panel for the item passed to SetItemData, which stores it in
 * m_SelectData and also in ItemProcessManager. A consumable gets the consumable panel with
 * duration, cooldown and effect text. Any other item gets the equipment panel with skills, upgrade
 * and awaken progress, sell price and ability rows. Null clears the panel. For equipment,
 * SetItemAbility checks whether the item is already equipped or usable by the selected character's
 * class, then either compares it with the item equipped in the same slot (SetAbility) or shows its
 * raw stats (SetDisableAblity).
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Code assigns none of the public UI fields except to null them in OnDestroy, so their values come
/// from the Unity inspector.
/// </summary>
public class InvenItemData : MonoBehaviour
{
	/// <summary>
	/// Item currently shown; null means the panel is in its empty state. The helpers that read it,
	/// other than SetEquipStateIcon, do not check it for null, so they must run only after
	/// SetItemData has stored a non-null item.
	/// </summary>
	private CItem m_SelectData;
	/// <summary>
	/// The character's item in the equip slot the selection would use. SetAbility looks it up and
	/// uses it only for the comparison rows. It keeps its value from an earlier selection until
	/// SetAbility runs again.
	/// </summary>
	private CItem m_SelectEquipItem;
	public GameObject m_CommonObject;
	public UILabel m_Item_Name;
	public UILabel m_Item_Price;
	public GameObject m_Item_PriceObject;
	public GameObject m_Item;
	public UISprite m_Equip_StateIcon;
	public UILabel m_Equip_StateLabel;
	/// <summary>
	/// Three ability rows, each made of an icon, a value label, a name label and an arrow. Row 1
	/// holds the physical stat or the weight. Rows 2 and 3 hold option stats, or the physical stat
	/// in row 2 in the raw-stat view.
	/// </summary>
	public UISprite m_AbilityIcon_1;
	public UISprite m_AbilityIcon_2;
	public UISprite m_AbilityIcon_3;
	public UISprite m_Arrow_1;
	public UISprite m_Arrow_2;
	public UISprite m_Arrow_3;
	public UILabel m_Ability_Label_1;
	public UILabel m_Ability_Label_2;
	public UILabel m_Ability_Label_3;
	public UISlider m_ItemStrength_ProgressBar;
	public UILabel m_Item_Strength;
	public UISprite m_isFullSprite;
	public UILabel m_Item_Awaken;
	/// <summary>
	/// Two skill slots, fed from index 0 and index 1 of the item's linked skill-learn IDs.
	/// </summary>
	public GameObject SkillSlot_1;
	public UISprite m_Skill_Icon_1;
	public UILabel m_Skill_1_Name;
	public UILabel m_SKill_Level_1;
	public UISprite m_SKill_Level_Base_1;
	public UILabel m_Skill_1_Ablity_ATK;
	public UILabel m_Skill_1_Ablity_MP;
	public GameObject SkillSlot_2;
	public UISprite m_Skill_Icon_2;
	public UILabel m_Skill_2_Name;
	public UILabel m_SKill_Level_2;
	public UISprite m_SKill_Level_Base_2;
	public UILabel m_Skill_2_Ablity_ATK;
	public UILabel m_Skill_2_Ablity_MP;
	/// <summary>
	/// Consumable panel. CreateConsumption and CreateSelectItemData each show one of
	/// m_Consumable_Item and m_Item and hide the other.
	/// </summary>
	public GameObject m_Consumable_Item;
	public UILabel m_Item_Help;
	public UILabel m_Item_Ability;
	public UILabel m_Item_Lv;
	public UILabel m_Item_CoolTime;
	public UILabel m_Item_Use_Time;
	public UILabel m_Ability_NameText_1;
	public UILabel m_Ability_NameText_2;
	public UILabel m_Ability_NameText_3;
	/// <summary>
	/// Drops every held reference when the component is destroyed. Nothing else is released.
	/// </summary>
	private void OnDestroy()
	{
		this.m_SelectData = null;
		this.m_SelectEquipItem = null;
		this.m_CommonObject = null;
		this.m_Item_PriceObject = null;
		this.m_Item_Name = null;
		this.m_Item_Price = null;
		this.m_Item = null;
		this.m_Equip_StateIcon = null;
		this.m_Equip_StateLabel = null;
		this.m_AbilityIcon_1 = null;
		this.m_AbilityIcon_2 = null;
		this.m_AbilityIcon_3 = null;
		this.m_Arrow_1 = null;
		this.m_Arrow_2 = null;
		this.m_Arrow_3 = null;
		this.m_Ability_Label_1 = null;
		this.m_Ability_Label_2 = null;
		this.m_Ability_Label_3 = null;
		this.m_ItemStrength_ProgressBar = null;
		this.m_Item_Strength = null;
		this.m_isFullSprite = null;
		this.m_Item_Awaken = null;
		this.SkillSlot_1 = null;
		this.m_Skill_Icon_1 = null;
		this.m_Skill_1_Name = null;
		this.m_SKill_Level_1 = null;
		this.m_SKill_Level_Base_1 = null;
		this.m_Skill_1_Ablity_ATK = null;
		this.m_Skill_1_Ablity_MP = null;
		this.SkillSlot_2 = null;
		this.m_Skill_Icon_2 = null;
		this.m_Skill_2_Name = null;
		this.m_SKill_Level_2 = null;
		this.m_SKill_Level_Base_2 = null;
		this.m_Skill_2_Ablity_ATK = null;
		this.m_Skill_2_Ablity_MP = null;
		this.m_Consumable_Item = null;
		this.m_Item_Help = null;
		this.m_Item_Ability = null;
		this.m_Item_Lv = null;
		this.m_Item_CoolTime = null;
		this.m_Item_Use_Time = null;
		this.m_Ability_NameText_1 = null;
		this.m_Ability_NameText_2 = null;
		this.m_Ability_NameText_3 = null;
	}
	private void Start()
	{
	}
	/// <summary>
	/// Shows or hides the whole panel, children included. Closing forgets the local selection but
	/// leaves ItemProcessManager.SelectInvenItem as it was, so code reading that property still
	/// sees the last item.
	/// </summary>
	public void Open(bool flg)
	{
		base.gameObject.SetActiveRecursively(flg);
		if (!flg)
		{
			this.m_SelectData = null;
		}
	}
	/// <summary>
	/// Returns the same field as GetSelectItem. It is null after Open(false) or after an empty
	/// selection.
	/// </summary>
	public CItem GetSelectTutorialItem()
	{
		return this.m_SelectData;
	}
	/// <summary>
	/// Entry point for every refresh. The item, null included, is stored locally and in
	/// ItemProcessManager before anything is drawn.
	/// </summary>
	public void SetItemData(CItem SelectItem)
	{
		this.m_SelectData = SelectItem;
		ItemProcessManager.instance.SelectInvenItem = this.m_SelectData;
		// The selection sound plays only while Ready_For_Game exists, its inventory window is
		// open, and the tutorial manager is active with no tutorial mode running. Selections made
		// during a tutorial or with the window closed stay silent.
		Ready_For_Game ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if (ready_For_Game != null && ready_For_Game.InvenWindow.m_IsOpen && GameTutorialManager.ActiveSingleton() && GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_None)
		{
			SoundMgr.instance.UISoundPlay(2016);
		}
		// Consumables use the consumable panel, every other item type uses the equipment panel,
		// and null resets the panel.
		if (this.m_SelectData != null)
		{
			if (this.m_SelectData.pItemTemplateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_CONSUMPTION)
			{
				this.CreateConsumption();
			}
			else
			{
				this.CreateSelectItemData();
			}
		}
		else
		{
			this.DefultItemData();
		}
	}
	/// <summary>
	/// Switches to the equipment panel and fills it. Skills come first. SetItemAbility follows and
	/// also settles the equip-state mark and the equip button. Upgrade and awaken progress, name
	/// and price come last.
	/// </summary>
	private void CreateSelectItemData()
	{
		this.m_Item.SetActiveRecursively(true);
		this.m_Consumable_Item.SetActiveRecursively(false);
		if (this.m_SelectData != null)
		{
			this.SetSkill();
			this.SetItemAbility();
			this.SetItemLevel();
			this.SetItemName();
			this.SetItemPrice();
		}
	}
	/// <summary>
	/// Public reset path; it only forwards to SetDisableBase.
	/// </summary>
	public void DefultItemData()
	{
		this.SetDisableBase();
	}
	/// <summary>
	/// Fills the consumable panel from the item's template and from the status template named by
	/// int_StatusTID. If that status template is missing, the help, duration, cooldown, level and
	/// effect labels keep their earlier text. Name, price and the quick-slot mark are still
	/// refreshed.
	/// </summary>
	private void CreateConsumption()
	{
		this.m_Consumable_Item.SetActiveRecursively(true);
		this.m_Item.SetActiveRecursively(false);
		Status_BaseData templateData = Status_BaseDataManager.instance.GetTemplateData(this.m_SelectData.pItemTemplateData.int_StatusTID);
		if (templateData != null)
		{
			this.m_Item_Help.text = "[F8DEB9]" + this.m_SelectData.pItemTemplateData.text_Description;
			string text;
			// A positive int_Time is shown between two message texts; zero or less selects a
			// separate message with no number. The cooldown below follows the same rule and reuses
			// message 199040 as its closing text.
			if (templateData.int_Time > 0)
			{
				text = MessageStringManager.instance.FindMessageText(199039) + templateData.int_Time + MessageStringManager.instance.FindMessageText(199040);
			}
			else
			{
				text = MessageStringManager.instance.FindMessageText(199041);
			}
			this.m_Item_Use_Time.text = text;
			if (this.m_SelectData.pItemTemplateData.int_UseCoolDown > 0)
			{
				text = MessageStringManager.instance.FindMessageText(199042) + this.m_SelectData.pItemTemplateData.int_UseCoolDown + MessageStringManager.instance.FindMessageText(199040);
			}
			else
			{
				text = MessageStringManager.instance.FindMessageText(199043);
			}
			this.m_Item_CoolTime.text = text;
			// The item level is wrapped in two message texts looked up by id. The effect line puts
			// a message text before the status template's description.
			this.m_Item_Lv.text = MessageStringManager.instance.FindMessageText(199044) + this.m_SelectData.pItemTemplateData.int_ItemLevel + MessageStringManager.instance.FindMessageText(199045);
			this.m_Item_Ability.text = MessageStringManager.instance.FindMessageText(199046) + templateData.text_StatusDescription;
		}
		this.SetItemName();
		this.SetItemPrice();
		this.SetEquipStateIcon();
	}
	/// <summary>
	/// Marks a consumable as registered when its UUID sits in quick-slot index 14 or 15 of the
	/// selected character. A slot with another index hides the mark, but the walk ends at a
	/// match, so a later slot cannot hide it again.
	/// </summary>
	private void SetEquipStateIcon()
	{
		// With no selection the mark is hidden outright. SetDisableBase relies on this path when
		// it is reached from SetItemData.
		if (this.m_SelectData == null)
		{
			this.m_Equip_StateIcon.enabled = false;
			this.m_Equip_StateLabel.enabled = false;
			return;
		}
		// Quick slots are read for the currently selected character. An empty slot list leaves the
		// mark exactly as it was before the call.
		List<TQuickSlot> list = QuickSlotMgr.instance.FindQuickSlotContainer(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN);
		foreach (TQuickSlot current in list)
		{
			// Only indexes 14 and 15 are checked against the item. A matching slot turns the mark
			// on and ends the walk; every other index turns it off.
			if (current.m_cIndex == 14 || current.m_cIndex == 15)
			{
				if (this.m_SelectData.llItemUUID == current.m_llValue)
				{
					// Uses the same sprite as the equipped mark in CheckEquipItem, but at a
					// slightly different position (-85, 145 here, -88, 144 there).
					this.m_Equip_StateIcon.enabled = true;
					this.m_Equip_StateLabel.enabled = true;
					if (this.m_Equip_StateIcon != null)
					{
						this.m_Equip_StateIcon.spriteName = "Bag_Item_Use_1";
						this.m_Equip_StateIcon.MakePixelPerfect();
						this.m_Equip_StateIcon.transform.localPosition = new Vector3(-85f, 145f, 0f);
					}
					if (this.m_Equip_StateLabel != null)
					{
						this.m_Equip_StateLabel.text = MessageStringManager.instance.FindMessageText(199047);
						this.m_Equip_StateLabel.transform.localPosition = new Vector3(-85f, 145f, -30f);
					}
					break;
				}
			}
			else
			{
				this.m_Equip_StateIcon.enabled = false;
				this.m_Equip_StateLabel.enabled = false;
			}
		}
	}
	/// <summary>
	/// Empties the panel: both detail panels and the price row are hidden, and the name shows a
	/// placeholder message. SetEquipStateIcon runs before the field is cleared. When reached from
	/// SetItemData the field is already null, so the mark is hidden.
	/// </summary>
	private void SetDisableBase()
	{
		this.m_Item.SetActiveRecursively(false);
		this.m_Consumable_Item.SetActiveRecursively(false);
		this.m_Item_PriceObject.SetActiveRecursively(false);
		this.m_Item_Name.text = MessageStringManager.instance.FindMessageText(199048);
		this.SetEquipStateIcon();
		this.m_SelectData = null;
	}
	/// <summary>
	/// Builds a name with NGUI colour tags. Example: upgrade level 7 and template name Sword give
	/// "[F9EA72]Lv.7[-] [FFDDB7]Sword[-]", with the level and the name in two colours.
	/// </summary>
	private void SetItemName()
	{
		this.m_Item_Name.text = string.Concat(new object[]
		{
			"[F9EA72]Lv.",
			this.m_SelectData.UpgradeLevel,
			"[-] [FFDDB7]",
			this.m_SelectData.pItemTemplateData.text_ItemName,
			"[-]"
		});
	}
	/// <summary>
	/// Derives the caps shown in the progress rows. Each awakening adds 5 to the template's upgrade
	/// cap. A template of grade 2 whose item grade is 3 or 4 gets a further 5 or 10 upgrade levels
	/// and 1 or 2 awakenings. Example: template cap 10, two awakenings, template grade 2 and item
	/// grade 4 give 2*5+10+10 = 30 upgrade levels and the template awaken cap plus 2.
	/// </summary>
	private void SetItemLevel()
	{
		int maxAwakenLv = this.m_SelectData.pItemTemplateData.int_MaxAwakeningLv;
		int maxUpgradeLv = (int)this.m_SelectData.m_cAwakenCount * 5 + this.m_SelectData.pItemTemplateData.int_MaxUpgradeLv;
		if (this.m_SelectData.pItemTemplateData.int_ItemGrade == 2)
		{
			if (this.m_SelectData.ItemGrade == 3)
			{
				maxUpgradeLv += 5;
				maxAwakenLv++;
			}
			else if (this.m_SelectData.ItemGrade == 4)
			{
				maxUpgradeLv += 10;
				maxAwakenLv += 2;
			}
		}
		this.SetItemStrength(maxUpgradeLv);
		this.SetItemAwaken(maxAwakenLv);
	}
	/// <summary>
	/// Shows upgrade progress as a slider fraction and as a coloured "level/cap" text. Example:
	/// level 15 and cap 20 give 0.75 and "15/20".
	/// </summary>
	private void SetItemStrength(int MaxUpgradeLv)
	{
		this.m_ItemStrength_ProgressBar.gameObject.SetActiveRecursively(true);
		this.m_ItemStrength_ProgressBar.sliderValue = (float)this.m_SelectData.UpgradeLevel / (float)MaxUpgradeLv;
		this.m_Item_Strength.text = "[F5951B]" + this.m_SelectData.UpgradeLevel.ToString() + "/" + MaxUpgradeLv.ToString();
		this.m_isFullSprite.enabled = false;
		// This is integer division, so the full mark shows only when level/cap equals exactly 1,
		// that is when the level is at least the cap and below twice the cap. Example: 15/20 gives
		// 0 and hides the mark; 20/20 gives 1 and shows it.
		if (this.m_SelectData.UpgradeLevel / MaxUpgradeLv == 1 && this.m_isFullSprite != null)
		{
			this.m_isFullSprite.enabled = true;
		}
	}
	/// <summary>
	/// Shows current awakenings against the cap computed in SetItemLevel, for example "2/3".
	/// </summary>
	private void SetItemAwaken(int MaxAwakenLv)
	{
		this.m_Item_Awaken.text = "[63FE15]" + this.m_SelectData.AwakenCount.ToString() + "/" + MaxAwakenLv.ToString();
	}
	/// <summary>
	/// The unit price comes from the template. For item grades 3 and 4 it is scaled by a
	/// ClientGameDefine factor and truncated to int; other grades use the template price as is.
	/// </summary>
	private void SetItemPrice()
	{
		this.m_Item_PriceObject.SetActiveRecursively(true);
		int price = 0;
		if (this.m_SelectData.m_cItemGrade == 3)
		{
			price = (int)(this.m_SelectData.pItemTemplateData.int_SellingPrice * ClientGameDefine.ADVANCED_PRICE);
		}
		else if (this.m_SelectData.m_cItemGrade == 4)
		{
			price = (int)(this.m_SelectData.pItemTemplateData.int_SellingPrice * ClientGameDefine.RADE_PRICE);
		}
		else
		{
			price = this.m_SelectData.pItemTemplateData.int_SellingPrice;
		}
		// The truncated unit price is multiplied by the stack count, so scaling rounds per unit,
		// not per stack. Example: base grade, selling price 120 and count 5 show 600.
		this.m_Item_Price.text = "[FFD269]" + (price * this.m_SelectData.m_sItemCount).ToString() + "[-]";
	}
	/// <summary>
	/// Sets the equip state of a non-consumable and picks which ability view to fill. If the
	/// selected character already has it equipped, CheckEquipItem draws the mark and raw stats,
	/// true goes to the equip button, and nothing else runs. Otherwise false goes to the button. A
	/// class ID matching the character's class, or 0, gets the usable mark and the SetAbility
	/// comparison. Any other class gets the unusable mark and raw stats.
	/// </summary>
	private void SetItemAbility()
	{
		// Both parts of the mark are switched on first, because each branch below sets a sprite
		// and a text for them, even after SetEquipStateIcon or SetDisableBase has hidden them.
		this.m_Equip_StateIcon.enabled = true;
		this.m_Equip_StateLabel.enabled = true;
		Ready_For_Game ready_For_Game = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
		if (this.CheckEquipItem())
		{
			if (ready_For_Game != null)
			{
				ready_For_Game.InvenWindow.SetEquipItemButton(true);
			}
			return;
		}
		if (ready_For_Game != null)
		{
			ready_For_Game.InvenWindow.SetEquipItemButton(false);
		}
		if (this.m_SelectData.pItemTemplateData.int_UseClassID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetClassID() || this.m_SelectData.pItemTemplateData.int_UseClassID == 0)
		{
			if (this.m_Equip_StateIcon != null)
			{
				this.m_Equip_StateIcon.spriteName = "Bag_Item_Use";
				this.m_Equip_StateIcon.MakePixelPerfect();
				this.m_Equip_StateIcon.transform.localPosition = new Vector3(-88f, 144f, 0f);
			}
			if (this.m_Equip_StateLabel != null)
			{
				this.m_Equip_StateLabel.text = MessageStringManager.instance.FindMessageText(199049);
				this.m_Equip_StateLabel.transform.localPosition = new Vector3(-94f, 144f, -30f);
			}
			this.SetAbility();
		}
		else
		{
			if (this.m_Equip_StateIcon != null)
			{
				this.m_Equip_StateIcon.spriteName = "Bag_Item_Use_2";
				this.m_Equip_StateIcon.MakePixelPerfect();
				this.m_Equip_StateIcon.transform.localPosition = new Vector3(-80f, 144f, 0f);
			}
			if (this.m_Equip_StateLabel != null)
			{
				this.m_Equip_StateLabel.text = MessageStringManager.instance.FindMessageText(199050);
				this.m_Equip_StateLabel.transform.localPosition = new Vector3(-85f, 143.5f, -30f);
			}
			this.SetDisableAblity();
		}
	}
	/// <summary>
	/// Searches the selected character's equipped items for one with the same item UUID. On the
	/// first match it draws the equipped mark, fills raw stats through SetDisableAblity and returns
	/// true. With no match it changes nothing and returns false. These drawing side effects are why
	/// SetItemAbility returns at once on true.
	/// </summary>
	private bool CheckEquipItem()
	{
		bool result = false;
		foreach (CItem current in ItemProcessManager.instance.EquipItemContainer[RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN])
		{
			if (current.m_llItemUUID == this.m_SelectData.m_llItemUUID)
			{
				if (this.m_Equip_StateIcon != null)
				{
					this.m_Equip_StateIcon.spriteName = "Bag_Item_Use_1";
					this.m_Equip_StateIcon.MakePixelPerfect();
					this.m_Equip_StateIcon.transform.localPosition = new Vector3(-88f, 144f, 0f);
				}
				if (this.m_Equip_StateLabel != null)
				{
					this.m_Equip_StateLabel.text = MessageStringManager.instance.FindMessageText(199051);
					this.m_Equip_StateLabel.transform.localPosition = new Vector3(-94f, 143.5f, -30f);
				}
				this.SetDisableAblity();
				result = true;
				break;
			}
		}
		return result;
	}
	/// <summary>
	/// Raw-stat view with no comparison. Row 1 shows weight, row 2 the physical stat from
	/// GetItemDisablePhyData, and row 3 the first added option if the item has one. All three
	/// arrows are hidden. Label positions are not recalculated here, so they keep the layout from
	/// the last SetAbility run or from the scene.
	/// </summary>
	private void SetDisableAblity()
	{
		if (this.m_AbilityIcon_1 != null)
		{
			this.m_AbilityIcon_1.spriteName = "Weight_Icon";
			this.m_AbilityIcon_1.enabled = true;
			this.m_AbilityIcon_1.MakePixelPerfect();
		}
		if (this.m_Ability_Label_1 != null)
		{
			this.m_Ability_Label_1.text = this.m_SelectData.pItemTemplateData.int_Weigth.ToString();
		}
		if (this.m_Ability_NameText_1 != null)
		{
			this.m_Ability_NameText_1.text = MessageStringManager.instance.FindMessageText(199052);
		}
		if (this.m_Ability_Label_2 != null)
		{
			this.m_Ability_Label_2.text = this.GetItemDisablePhyData(this.m_SelectData).ToString();
		}
		this.m_Ability_NameText_2.text = ItemCardManager.instance.GetPhyAbilityName(this.m_SelectData);
		// Only the first entry of the added-option list is shown; any further options are not
		// displayed.
		if (this.m_SelectData.m_vecAddItemOptionData.Count > 0)
		{
			this.m_AbilityIcon_3.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID);
			this.m_AbilityIcon_3.enabled = true;
			this.m_AbilityIcon_3.MakePixelPerfect();
			this.m_Ability_Label_3.text = ItemCardManager.instance.Get_OptionAbility(this.m_SelectData).ToString();
			this.m_Ability_NameText_3.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectData);
		}
		else
		{
			this.m_Ability_Label_3.text = string.Empty;
			this.m_AbilityIcon_3.enabled = false;
			if (this.m_Ability_NameText_3 != null)
			{
				this.m_Ability_NameText_3.text = string.Empty;
			}
		}
		this.m_Arrow_1.enabled = false;
		this.m_Arrow_2.enabled = false;
		this.m_Arrow_3.enabled = false;
	}
	/// <summary>
	/// Picks the stat for row 2 by item type and sub-type and adds the grade bonus. Armor sub-type
	/// 1 uses max MP, sub-type 3 max HP, and other sub-types defence. Costume sub-type 1 uses
	/// attack and sub-type 2 defence. Accessories take value and icon text from ItemCardManager. A
	/// type with no case leaves the value 0 and the text empty, and that 0 still goes through the
	/// upgrade scaling.
	/// </summary>
	private int GetItemDisablePhyData(CItem item)
	{
		int value = 0;
		string iconName = string.Empty;
		switch (item.pItemTemplateData.int_ItemType)
		{
		case ITEM_TYPE.ITEM_TYPE_WEAPON:
			value = item.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(item);
			iconName = MessageStringManager.instance.FindMessageText(199053);
			break;
		case ITEM_TYPE.ITEM_TYPE_ARMOR:
			if (item.pItemTemplateData.int_ItemSubType == 1)
			{
				value = item.pItemTemplateData.int_MaxMP + ItemCardManager.instance.GetGradeBonus(item);
				iconName = MessageStringManager.instance.FindMessageText(199058);
			}
			else if (item.pItemTemplateData.int_ItemSubType == 3)
			{
				iconName = MessageStringManager.instance.FindMessageText(199057);
				value = item.pItemTemplateData.int_MaxHP + ItemCardManager.instance.GetGradeBonus(item);
			}
			else
			{
				iconName = MessageStringManager.instance.FindMessageText(199054);
				value = item.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(item);
			}
			break;
		case ITEM_TYPE.ITEM_TYPE_ACCESSORY:
			value = ItemCardManager.instance.DataSubItemPhyData(item);
			iconName = ItemCardManager.instance.DataIconName(item);
			break;
		case ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON:
		case ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR:
			if (item.pItemTemplateData.int_ItemSubType == 1)
			{
				value = item.pItemTemplateData.int_PhyAtk + ItemCardManager.instance.GetGradeBonus(item);
				iconName = MessageStringManager.instance.FindMessageText(199053);
			}
			else if (this.m_SelectData.pItemTemplateData.int_ItemSubType == 2)
			{
				value = item.pItemTemplateData.int_PhyDef + ItemCardManager.instance.GetGradeBonus(item);
				iconName = MessageStringManager.instance.FindMessageText(199054);
			}
			else
			{
				// A costume sub-type other than 1 or 2 only logs an error. The value stays 0 and
				// the empty text hides icon 2.
				Debug.LogError("Costume Ablity is Not Atk/Def");
			}
			break;
		}
		// The message text found above is used as the sprite name; an empty one hides icon 2
		// instead.
		if (!string.IsNullOrEmpty(iconName))
		{
			this.m_AbilityIcon_2.enabled = true;
			this.m_AbilityIcon_2.spriteName = iconName;
			this.m_AbilityIcon_2.MakePixelPerfect();
		}
		else
		{
			this.m_AbilityIcon_2.enabled = false;
		}
		value = ItemCardManager.instance.GetUpgradePhyAbility(value, item);
		return value;
	}
	/// <summary>
	/// Comparison view for an item the character could equip. It looks up the item in the
	/// template's equip slot. If one is found, row 1 shows the physical stat difference and rows 2
	/// and 3 compare the first added options. If none is found, the selection's own values are
	/// shown as gains. Labels and arrows are then laid out from the numbers kept in ability1 to
	/// ability3.
	/// </summary>
	private void SetAbility()
	{
		this.m_SelectEquipItem = ItemProcessManager.instance.FindEquipItemByIndex(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (short)this.m_SelectData.pItemTemplateData.int_EquipSlotID);
		int ability1 = 0;
		int ability2 = 0;
		int ability3 = 0;
		if (this.m_SelectEquipItem != null)
		{
			int equipPhy = ItemCardManager.instance.GetItemPhyData(this.m_SelectEquipItem, this.m_AbilityIcon_1);
			int selectPhy = ItemCardManager.instance.GetItemPhyData(this.m_SelectData, this.m_AbilityIcon_1);
			// Values are shown as magnitudes and the arrow carries the sign. Example: equipped 40
			// and selected 55 show 15 with an up arrow. Equipped 55 and selected 40 show 15 with a
			// down arrow, and ability1 becomes 15 so the arrow offset follows the shown digits.
			// Equal values show 0 with a flat line sprite scaled to 10 by 5.
			ability1 = selectPhy - equipPhy;
			if (ability1 > 0)
			{
				if (this.m_Arrow_1 != null)
				{
					this.m_Arrow_1.spriteName = "Bag_Item_Info_Up_Arrow";
					this.m_Arrow_1.enabled = true;
					this.m_Arrow_1.MakePixelPerfect();
				}
				if (this.m_Ability_Label_1 != null)
				{
					this.m_Ability_Label_1.text = ability1.ToString();
				}
			}
			else if (ability1 < 0)
			{
				if (this.m_Arrow_1 != null)
				{
					this.m_Arrow_1.spriteName = "Bag_Item_Info_Down_Arrow";
					this.m_Arrow_1.enabled = true;
					this.m_Arrow_1.MakePixelPerfect();
				}
				if (this.m_Ability_Label_1 != null)
				{
					this.m_Ability_Label_1.text = (equipPhy - selectPhy).ToString();
				}
				ability1 = equipPhy - selectPhy;
			}
			else
			{
				if (this.m_Ability_Label_1 != null)
				{
					this.m_Ability_Label_1.text = ability1.ToString();
				}
				if (this.m_Arrow_1 != null)
				{
					this.m_Arrow_1.spriteName = "LINE_W";
					this.m_Arrow_1.enabled = true;
					this.m_Arrow_1.MakePixelPerfect();
					this.m_Arrow_1.transform.localScale = new Vector3(10f, 5f, 1f);
				}
			}
			this.m_Ability_NameText_1.text = ItemCardManager.instance.GetPhyAbilityName(this.m_SelectEquipItem);
			// Five cases, depending on which item has a first added option: both with the same
			// option ID, both with different IDs, only the equipped item, only the selection, or
			// neither.
			if (this.m_SelectEquipItem.m_vecAddItemOptionData.Count > 0)
			{
				if (this.m_SelectData.m_vecAddItemOptionData.Count > 0)
				{
					// Same option on both items. Row 2 shows the size of the upgraded option
					// difference with an up, down or flat marker, and row 3 is cleared. The
					// difference is truncated to int, so a gap under 1 in either direction counts
					// as equal.
					if (this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID == this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_nOptionID)
					{
						if (this.m_AbilityIcon_2 != null)
						{
							this.m_AbilityIcon_2.enabled = true;
							this.m_AbilityIcon_2.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID);
							this.m_AbilityIcon_2.MakePixelPerfect();
						}
						float selectOption = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectData.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectData);
						float equipOption = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectEquipItem);
						int optionDiff = (int)(selectOption - equipOption);
						if (optionDiff > 0)
						{
							if (this.m_Arrow_2 != null)
							{
								this.m_Arrow_2.spriteName = "Bag_Item_Info_Up_Arrow";
								this.m_Arrow_2.enabled = true;
								this.m_Arrow_2.MakePixelPerfect();
							}
						}
						else if (optionDiff < 0)
						{
							if (this.m_Arrow_2 != null)
							{
								this.m_Arrow_2.spriteName = "Bag_Item_Info_Down_Arrow";
								this.m_Arrow_2.enabled = true;
								this.m_Arrow_2.MakePixelPerfect();
							}
							optionDiff = (int)(equipOption - selectOption);
						}
						else if (this.m_Arrow_2 != null)
						{
							this.m_Arrow_2.spriteName = "LINE_W";
							this.m_Arrow_2.enabled = true;
							this.m_Arrow_2.MakePixelPerfect();
							this.m_Arrow_2.transform.localScale = new Vector3(10f, 5f, 1f);
						}
						if (this.m_Ability_Label_2 != null)
						{
							ability2 = optionDiff;
							this.m_Ability_Label_2.text = ability2.ToString();
						}
						this.m_Ability_NameText_2.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectData);
						if (this.m_Ability_Label_3 != null)
						{
							this.m_Ability_Label_3.text = string.Empty;
						}
						if (this.m_Ability_NameText_3 != null)
						{
							this.m_Ability_NameText_3.text = string.Empty;
						}
						if (this.m_AbilityIcon_3 != null)
						{
							this.m_AbilityIcon_3.enabled = false;
						}
						if (this.m_Arrow_3 != null)
						{
							this.m_Arrow_3.enabled = false;
						}
					}
					else
					{
						// Different options. Row 2 shows the selection's option with an up arrow
						// as a gain. Row 3 shows the equipped item's option with a down arrow as a
						// loss. Each value is upgraded for its own item.
						if (this.m_AbilityIcon_2 != null)
						{
							this.m_AbilityIcon_2.enabled = true;
							this.m_AbilityIcon_2.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID);
							this.m_AbilityIcon_2.MakePixelPerfect();
						}
						if (this.m_AbilityIcon_3 != null)
						{
							this.m_AbilityIcon_3.enabled = true;
							this.m_AbilityIcon_3.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_nOptionID);
							this.m_AbilityIcon_3.MakePixelPerfect();
						}
						if (this.m_Ability_Label_2 != null)
						{
							float selectOptionValue = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectData.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectData);
							ability2 = (int)selectOptionValue;
							this.m_Ability_Label_2.text = ability2.ToString();
							this.m_Ability_NameText_2.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectData);
						}
						if (this.m_Ability_Label_3 != null)
						{
							float equipOptionValue = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectEquipItem);
							ability3 = (int)equipOptionValue;
							this.m_Ability_Label_3.text = ability3.ToString();
							this.m_Ability_NameText_3.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectEquipItem);
						}
						if (this.m_Arrow_2 != null)
						{
							this.m_Arrow_2.spriteName = "Bag_Item_Info_Up_Arrow";
							this.m_Arrow_2.enabled = true;
							this.m_Arrow_2.MakePixelPerfect();
						}
						if (this.m_Arrow_3 != null)
						{
							this.m_Arrow_3.spriteName = "Bag_Item_Info_Down_Arrow";
							this.m_Arrow_3.enabled = true;
							this.m_Arrow_3.MakePixelPerfect();
						}
					}
				}
				else
				{
					// Only the equipped item has an option. Row 2 shows that option's value with a
					// down arrow, and row 3 is cleared.
					if (this.m_AbilityIcon_2 != null)
					{
						this.m_AbilityIcon_2.enabled = true;
						this.m_AbilityIcon_2.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_nOptionID);
						this.m_AbilityIcon_2.MakePixelPerfect();
					}
					float equipOptionValue = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectEquipItem.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectEquipItem);
					if (this.m_Ability_Label_2 != null)
					{
						ability2 = (int)equipOptionValue;
						this.m_Ability_Label_2.text = ability2.ToString();
						this.m_Ability_NameText_2.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectEquipItem);
					}
					if (this.m_Arrow_2 != null)
					{
						this.m_Arrow_2.spriteName = "Bag_Item_Info_Down_Arrow";
						this.m_Arrow_2.enabled = true;
						this.m_Arrow_2.MakePixelPerfect();
					}
					if (this.m_Ability_Label_3 != null)
					{
						this.m_Ability_Label_3.text = string.Empty;
					}
					if (this.m_AbilityIcon_3 != null)
					{
						this.m_AbilityIcon_3.enabled = false;
					}
					if (this.m_Arrow_3 != null)
					{
						this.m_Arrow_3.enabled = false;
					}
					if (this.m_Ability_NameText_3 != null)
					{
						this.m_Ability_NameText_3.text = string.Empty;
					}
				}
			}
			else if (this.m_SelectData.m_vecAddItemOptionData.Count > 0)
			{
				// Only the selection has an option. Row 2 shows it with an up arrow, and row 3 is
				// cleared.
				if (this.m_AbilityIcon_2 != null)
				{
					this.m_AbilityIcon_2.enabled = true;
					this.m_AbilityIcon_2.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID);
					this.m_AbilityIcon_2.MakePixelPerfect();
				}
				float selectOptionValue = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectData.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectData);
				if (this.m_Ability_Label_2 != null)
				{
					ability2 = (int)selectOptionValue;
					this.m_Ability_Label_2.text = ability2.ToString();
					this.m_Ability_NameText_2.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectData);
				}
				if (this.m_Arrow_2 != null)
				{
					this.m_Arrow_2.spriteName = "Bag_Item_Info_Up_Arrow";
					this.m_Arrow_2.enabled = true;
					this.m_Arrow_2.MakePixelPerfect();
				}
				if (this.m_Ability_Label_3 != null)
				{
					this.m_Ability_Label_3.text = string.Empty;
				}
				if (this.m_AbilityIcon_3 != null)
				{
					this.m_AbilityIcon_3.enabled = false;
				}
				if (this.m_Arrow_3 != null)
				{
					this.m_Arrow_3.enabled = false;
				}
				if (this.m_Ability_NameText_3 != null)
				{
					this.m_Ability_NameText_3.text = string.Empty;
				}
			}
			else
			{
				// Neither item has an option. Rows 2 and 3 are cleared, their arrows are hidden,
				// and ability2 and ability3 stay 0.
				if (this.m_Ability_Label_2 != null)
				{
					this.m_Ability_Label_2.text = string.Empty;
				}
				if (this.m_AbilityIcon_2 != null)
				{
					this.m_AbilityIcon_2.enabled = false;
				}
				if (this.m_Arrow_2 != null)
				{
					this.m_Arrow_2.enabled = false;
				}
				if (this.m_Ability_NameText_2 != null)
				{
					this.m_Ability_NameText_2.text = string.Empty;
				}
				if (this.m_Ability_Label_3 != null)
				{
					this.m_Ability_Label_3.text = string.Empty;
				}
				if (this.m_AbilityIcon_3 != null)
				{
					this.m_AbilityIcon_3.enabled = false;
				}
				if (this.m_Arrow_3 != null)
				{
					this.m_Arrow_3.enabled = false;
				}
				if (this.m_Ability_NameText_3 != null)
				{
					this.m_Ability_NameText_3.text = string.Empty;
				}
			}
		}
		else
		{
			// Nothing is equipped in that slot. The selection's own physical stat counts as a gain
			// in row 1, and its first option, if any, as a gain in row 2.
			ability1 = ItemCardManager.instance.GetItemPhyData(this.m_SelectData, this.m_AbilityIcon_1);
			this.m_Ability_Label_1.text = ability1.ToString();
			this.m_Ability_NameText_1.text = ItemCardManager.instance.GetPhyAbilityName(this.m_SelectData);
			if (this.m_Arrow_1 != null)
			{
				this.m_Arrow_1.spriteName = "Bag_Item_Info_Up_Arrow";
				this.m_Arrow_1.enabled = true;
				this.m_Arrow_1.MakePixelPerfect();
			}
			if (this.m_SelectData.m_vecAddItemOptionData.Count > 0)
			{
				if (this.m_AbilityIcon_2 != null)
				{
					this.m_AbilityIcon_2.spriteName = ItemCardManager.instance.CheckOptionIconSpriteName(this.m_SelectData.m_vecAddItemOptionData[0].m_nOptionID);
					this.m_AbilityIcon_2.enabled = true;
					this.m_AbilityIcon_2.MakePixelPerfect();
				}
				if (this.m_Ability_Label_2 != null)
				{
					float selectOptionValue = ItemCardManager.instance.GetUpgradeOptionAbility(this.m_SelectData.m_vecAddItemOptionData[0].m_vecOptionParam[0].m_fStatusValue, this.m_SelectData);
					ability2 = (int)selectOptionValue;
					this.m_Ability_Label_2.text = ability2.ToString();
					this.m_Ability_NameText_2.text = ItemCardManager.instance.GetItemOptionAbilityName(this.m_SelectData);
				}
				if (this.m_Arrow_2 != null)
				{
					this.m_Arrow_2.spriteName = "Bag_Item_Info_Up_Arrow";
					this.m_Arrow_2.enabled = true;
					this.m_Arrow_2.MakePixelPerfect();
				}
				if (this.m_Arrow_3 != null)
				{
					this.m_Arrow_3.enabled = false;
				}
				if (this.m_Ability_Label_3 != null)
				{
					this.m_Ability_Label_3.text = string.Empty;
				}
				if (this.m_AbilityIcon_3 != null)
				{
					this.m_AbilityIcon_3.enabled = false;
				}
				if (this.m_Ability_NameText_3 != null)
				{
					this.m_Ability_NameText_3.text = string.Empty;
				}
			}
			else
			{
				if (this.m_Arrow_2 != null)
				{
					this.m_Arrow_2.enabled = false;
				}
				if (this.m_Arrow_3 != null)
				{
					this.m_Arrow_3.enabled = false;
				}
				if (this.m_Ability_Label_2 != null)
				{
					this.m_Ability_Label_2.text = string.Empty;
				}
				if (this.m_Ability_Label_3 != null)
				{
					this.m_Ability_Label_3.text = string.Empty;
				}
				if (this.m_Ability_NameText_2 != null)
				{
					this.m_Ability_NameText_2.text = string.Empty;
				}
				if (this.m_Ability_NameText_3 != null)
				{
					this.m_Ability_NameText_3.text = string.Empty;
				}
				if (this.m_AbilityIcon_2 != null)
				{
					this.m_AbilityIcon_2.enabled = false;
				}
				if (this.m_AbilityIcon_3 != null)
				{
					this.m_AbilityIcon_3.enabled = false;
				}
			}
		}
		// Labels are placed first because SetArrowPostion reads each label's new x. ability3 is
		// non-zero only in the different-options case, where it holds the equipped item's option
		// value.
		this.SetLabelPostion(this.m_Ability_NameText_1, this.m_Ability_Label_1);
		this.SetLabelPostion(this.m_Ability_NameText_2, this.m_Ability_Label_2);
		this.SetLabelPostion(this.m_Ability_NameText_3, this.m_Ability_Label_3);
		this.SetArrowPostion(this.m_Ability_Label_1, this.m_Arrow_1, ability1);
		this.SetArrowPostion(this.m_Ability_Label_2, this.m_Arrow_2, ability2);
		this.SetArrowPostion(this.m_Ability_Label_3, this.m_Arrow_3, ability3);
	}
	/// <summary>
	/// Left-aligns a value label and moves it 5 units right of its name label's x, keeping its own
	/// y and setting z to -30. Example: a name at x -60 puts the value at x -55.
	/// </summary>
	private void SetLabelPostion(UILabel NameText, UILabel Label)
	{
		Label.pivot = UIWidget.Pivot.Left;
		if (NameText != null && Label != null)
		{
			Label.transform.localPosition = new Vector3(NameText.transform.localPosition.x + 5f, Label.transform.localPosition.y, -30f);
		}
	}
	/// <summary>
	/// Places the arrow to the right of its value label. The step grows with the digits of count:
	/// below 10 gives 20, below 100 gives 32, below 1000 gives 44, and anything larger gives 54.
	/// Negative counts take the first step. Example: value 57 with the label at x -55 puts the
	/// arrow at x -23, half a unit below the label.
	/// </summary>
	private void SetArrowPostion(UILabel Label, UISprite Icon, int count)
	{
		if (count < 10)
		{
			count = 20;
		}
		else if (count < 100)
		{
			count = 32;
		}
		else if (count < 1000)
		{
			count = 44;
		}
		else
		{
			count = 54;
		}
		if (Icon != null && Label != null)
		{
			Icon.transform.localPosition = new Vector3(Label.transform.localPosition.x + count, Label.transform.localPosition.y - 0.5f, 0f);
		}
	}
	/// <summary>
	/// Fills the two skill slots from the item's linked skill-learn IDs. A missing ID shows a
	/// placeholder name and hides the icon, level badge and stats. Each slot resolves its skill
	/// data through a character serial number and SkillDataMgr's sequence number, so the result
	/// depends on which character is chosen.
	/// </summary>
	private void SetSkill()
	{
		if (this.SkillSlot_1 != null)
		{
			this.SkillSlot_1.gameObject.SetActiveRecursively(true);
		}
		if (this.SkillSlot_2 != null)
		{
			this.SkillSlot_2.gameObject.SetActiveRecursively(true);
		}
		Character_SkillLearnData skillLearn1 = null;
		Character_SkillLearnData skillLearn2 = null;
		if (this.m_SelectData.vecLinkSkillLearnTID.Count > 0)
		{
			skillLearn1 = Character_SkillLearnDataManager.instance.GetTemplateData(this.m_SelectData.vecLinkSkillLearnTID[0]);
		}
		if (this.m_SelectData.vecLinkSkillLearnTID.Count > 1)
		{
			skillLearn2 = Character_SkillLearnDataManager.instance.GetTemplateData(this.m_SelectData.vecLinkSkillLearnTID[1]);
		}
		long charSN = 0L;
		int sequenceNum = 0;
		// The loop has no break, so the last registered character whose job matches the item's use
		// job wins. If none matches, charSN stays 0.
		for (int i = 0; i < RegistrationCharacterManager.instance.m_RegCharContainer.Count; i++)
		{
			if (this.m_SelectData.pItemTemplateData.int_UseJobID == RegistrationCharacterManager.instance.m_RegCharContainer[i].GetJobID())
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[i].CharSN;
			}
		}
		if (skillLearn1 != null)
		{
			// Skill job IDs 1, 4 and 5 override that choice with the registered character at index
			// 0, 1 and 2. Any other job ID keeps the previous charSN, and slot 2 starts from
			// whatever slot 1 left.
			if (skillLearn1.int_JobID == 1)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[0].CharSN;
			}
			else if (skillLearn1.int_JobID == 4)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[1].CharSN;
			}
			else if (skillLearn1.int_JobID == 5)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[2].CharSN;
			}
			this.m_Skill_1_Name.text = skillLearn1.text_SkillName;
			this.m_Skill_1_Name.transform.localPosition = new Vector3(14f, -3f, -30f);
			// The skill name is already shown at this point. If no skill data is found, the icon,
			// level and stats keep their previous content.
			sequenceNum = SkillDataMgr.instance.GetSequenceNum(charSN, skillLearn1);
			Character_SkillData skillData1 = Character_SkillDataManager.instance.GetTemplateDatabySNum(sequenceNum);
			if (skillData1 != null)
			{
				// A skill whose job matches the selected character's job uses its atlas name as
				// is. Any other job uses the atlas name with "_u" appended. Both branches set the
				// same level and stats.
				if (skillLearn1.int_JobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID())
				{
					this.m_Skill_Icon_1.enabled = true;
					ItemCardManager.instance.CreateIconImage(skillData1.text_IconAtlasesName, skillData1.text_IconAtlasesBaseName + "_Q", this.m_Skill_Icon_1);
					this.m_Skill_Icon_1.transform.localScale = new Vector3(40f, 40f, 1f);
					this.m_SKill_Level_Base_1.enabled = true;
					this.m_SKill_Level_1.text = skillData1.int_SkillLevel.ToString();
					// ATK is the total summed by GetSkillAtk over the skill's chain, not only this
					// template's own attack.
					this.m_Skill_1_Ablity_ATK.text = "[c3a779]ATK [42d739]" + this.GetSkillAtk(skillData1);
					this.m_Skill_1_Ablity_MP.text = "[c3a779]MP [42d739]" + skillData1.int_NeedMP;
				}
				else
				{
					this.m_Skill_Icon_1.enabled = true;
					ItemCardManager.instance.CreateIconImage(skillData1.text_IconAtlasesName + "_u", skillData1.text_IconAtlasesBaseName + "_Q", this.m_Skill_Icon_1);
					this.m_Skill_Icon_1.transform.localScale = new Vector3(40f, 40f, 1f);
					this.m_SKill_Level_Base_1.enabled = true;
					this.m_SKill_Level_1.text = skillData1.int_SkillLevel.ToString();
					this.m_Skill_1_Ablity_ATK.text = "[c3a779]ATK [42d739]" + this.GetSkillAtk(skillData1);
					this.m_Skill_1_Ablity_MP.text = "[c3a779]MP [42d739]" + skillData1.int_NeedMP;
				}
			}
		}
		else
		{
			this.m_Skill_1_Name.text = MessageStringManager.instance.FindMessageText(199059);
			this.m_Skill_1_Name.transform.localPosition = new Vector3(-2f, -11.25f, -30f);
			this.m_Skill_1_Ablity_ATK.text = string.Empty;
			this.m_Skill_1_Ablity_MP.text = string.Empty;
			this.m_Skill_Icon_1.enabled = false;
			this.m_SKill_Level_Base_1.enabled = false;
			this.m_SKill_Level_1.text = string.Empty;
		}
		// Slot 2 follows the same steps as slot 1, with its own label positions and with the name
		// set after the data lookup.
		if (skillLearn2 != null)
		{
			if (skillLearn2.int_JobID == 1)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[0].CharSN;
			}
			else if (skillLearn2.int_JobID == 4)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[1].CharSN;
			}
			else if (skillLearn2.int_JobID == 5)
			{
				charSN = RegistrationCharacterManager.instance.m_RegCharContainer[2].CharSN;
			}
			sequenceNum = SkillDataMgr.instance.GetSequenceNum(charSN, skillLearn2);
			Character_SkillData skillData2 = Character_SkillDataManager.instance.GetTemplateDatabySNum(sequenceNum);
			this.m_Skill_2_Name.text = skillLearn2.text_SkillName;
			this.m_Skill_2_Name.transform.localPosition = new Vector3(14f, 4f, -30f);
			if (skillData2 != null)
			{
				if (skillLearn2.int_JobID == RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID())
				{
					this.m_Skill_Icon_2.enabled = true;
					ItemCardManager.instance.CreateIconImage(skillData2.text_IconAtlasesName, skillData2.text_IconAtlasesBaseName + "_Q", this.m_Skill_Icon_2);
					this.m_Skill_Icon_2.transform.localScale = new Vector3(40f, 40f, 1f);
					this.m_SKill_Level_Base_2.enabled = true;
					this.m_SKill_Level_2.text = skillData2.int_SkillLevel.ToString();
					this.m_Skill_2_Ablity_ATK.text = "[c3a779]ATK [42d739]" + this.GetSkillAtk(skillData2);
					this.m_Skill_2_Ablity_MP.text = "[c3a779]MP [42d739]" + skillData2.int_NeedMP;
				}
				else
				{
					this.m_Skill_Icon_2.enabled = true;
					ItemCardManager.instance.CreateIconImage(skillData2.text_IconAtlasesName + "_u", skillData2.text_IconAtlasesBaseName + "_Q", this.m_Skill_Icon_2);
					this.m_Skill_Icon_2.transform.localScale = new Vector3(40f, 40f, 1f);
					this.m_SKill_Level_Base_2.enabled = true;
					this.m_SKill_Level_2.text = skillData2.int_SkillLevel.ToString();
					this.m_Skill_2_Ablity_ATK.text = "[c3a779]ATK [42d739]" + this.GetSkillAtk(skillData2);
					this.m_Skill_2_Ablity_MP.text = "[c3a779]MP [42d739]" + skillData2.int_NeedMP;
				}
			}
		}
		else
		{
			this.m_Skill_2_Name.text = MessageStringManager.instance.FindMessageText(199059);
			this.m_Skill_2_Name.transform.localPosition = new Vector3(-2f, -4.5f, -30f);
			this.m_Skill_2_Ablity_ATK.text = string.Empty;
			this.m_Skill_2_Ablity_MP.text = string.Empty;
			this.m_Skill_Icon_2.enabled = false;
			this.m_SKill_Level_Base_2.enabled = false;
			this.m_SKill_Level_2.text = string.Empty;
		}
	}
	/// <summary>
	/// Sums physical attack over a chain of skill templates linked by int_NextSkillTID, stopping at
	/// -1 or a missing template. For each skill with a bullet, the base-attack skill of every
	/// bullet in its int_BulletNextTID chain is added before the skill's own attack. Example: a
	/// skill with attack 10 whose bullets have base skills giving 5 and 3, and no next skill,
	/// totals 18.
	/// </summary>
	private int GetSkillAtk(Character_SkillData SkillData)
	{
		int skillTID = SkillData.int_SkillTID;
		int totalAtk = 0;
		int bulletTID = -1;
		while (skillTID != -1)
		{
			Character_SkillData skillData = Character_SkillDataManager.instance.GetTemplateData(skillTID);
			if (skillData == null)
			{
				break;
			}
			Character_BulletData bulletData = null;
			Character_SkillData baseAttackSkill = null;
			bulletTID = -1;
			// If the first bullet's base-attack skill is missing, the whole walk ends before this
			// skill's own attack is added, and the total so far is returned.
			if (skillData.int_BulletTID > -1)
			{
				bulletData = Character_BulletDataManager.instance.GetTemplateData(skillData.int_BulletTID);
				baseAttackSkill = Character_SkillDataManager.instance.GetTemplateData(bulletData.int_BaseAttackSkillTID);
				if (baseAttackSkill == null)
				{
					break;
				}
				// The inner walk starts from the skill's first bullet, so the first bullet's own
				// base-attack skill is added inside the loop like every later one.
				bulletTID = skillData.int_BulletTID;
				while (bulletTID != -1)
				{
					bulletData = Character_BulletDataManager.instance.GetTemplateData(bulletTID);
					baseAttackSkill = (bulletData == null) ? null : Character_SkillDataManager.instance.GetTemplateData(bulletData.int_BaseAttackSkillTID);
					// A missing bullet or base-attack skill ends only this bullet chain; the
					// skill's own attack is still added below.
					if (baseAttackSkill == null)
					{
						break;
					}
					totalAtk += baseAttackSkill.int_SkillPhyAtk;
					bulletTID = bulletData.int_BulletNextTID;
				}
			}
			totalAtk += skillData.int_SkillPhyAtk;
			skillTID = skillData.int_NextSkillTID;
		}
		return totalAtk;
	}
	/// <summary>
	/// Returns the item currently shown; null when the panel is empty or closed.
	/// </summary>
	public CItem GetSelectItem()
	{
		return this.m_SelectData;
	}
}
