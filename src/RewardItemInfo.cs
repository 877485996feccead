/*
 * Holds the display data for one dropped reward item. Init restores the same defaults as the field
 * initializers so that an instance can be reused.
 */
using UnityEngine;

public class RewardItemInfo
{
	public TDropedItem	Item			= new TDropedItem();
	/// <summary>
	/// -1 here and in SlotIndex marks a value not yet assigned.
	/// </summary>
	public int			ItemGrade		= -1;
	public string		ItemName		= string.Empty;
	public string		ItemAtlasName	= string.Empty;
	public string		ItemSpriteName	= string.Empty;
	/// <summary>
	/// new Color() has all components zero.
	/// </summary>
	public Color		ItemNameColor	= new Color();
	public string		ItemOwnerNickName = string.Empty;
	public int			SlotIndex		= -1;
	
	public void Init()
	{
		Item			= new TDropedItem();
		ItemGrade		= -1;
		ItemName		= string.Empty;
		ItemAtlasName	= string.Empty;
		ItemSpriteName	= string.Empty;
		ItemNameColor	= new Color();
		ItemOwnerNickName = string.Empty;
		SlotIndex		= -1;
	}
}
