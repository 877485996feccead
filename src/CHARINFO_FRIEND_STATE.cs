/// <summary>
/// The view shown in a friend's character info window.
/// </summary>
public enum CHARINFO_FRIEND_STATE : int
{
	DEFAULT_VIEW = 0,
	FRIEND_INFO_VIEW,
	ACCESSORY_INFO_VIEW,
	EQUIP_INFO_VIEW,
	CARD_INFO_VIEW,
}
