/// <summary>
/// Quick slot indexes (TQuickSlot.m_cIndex) of the two potion hot keys: 14 holds the HP potion and
/// 15 the MP potion, as HUDHotKeyPotionSlot reads them.
/// </summary>
public enum eSLOT_NUMBER : int
{
	QUICKSLOT_11 = 14,
	QUICKSLOT_12 = 15,
}
