/// <summary>
/// Index of an appearance slot: an item's EQUIP_SLOT_ID minus one (RegistrationCharacterManager).
/// </summary>
public enum ITEM_EQUIP_SLOT_TYPE : int
{
	Head = EQUIP_SLOT_ID.EQUIP_SLOT_HAIR - 1,
	Shoulder = EQUIP_SLOT_ID.EQUIP_SLOT_SHOULDER - 1,
	Chest = EQUIP_SLOT_ID.EQUIP_SLOT_CHEST - 1,
	Arms = EQUIP_SLOT_ID.EQUIP_SLOT_ARMS - 1,
	Legs = EQUIP_SLOT_ID.EQUIP_SLOT_REGS - 1,
	Foot = EQUIP_SLOT_ID.EQUIP_SLOT_FOOT - 1,
	Weapon = EQUIP_SLOT_ID.EQUIP_SLOT_WEAPON - 1,
	Face = EQUIP_SLOT_ID.EQUIP_SLOT_FACE - 1,
	EQUIP_SLOT_TYPE_MAX = EQUIP_SLOT_ID.EQUIP_SLOT_MAX - 1,
}
