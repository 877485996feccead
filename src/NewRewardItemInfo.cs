/*
 * Holds display data for one reward item (name, atlas and sprite names) plus a slot index
 * defaulting to -1; Init restores these defaults.
 */
using UnityEngine;

public class NewRewardItemInfo
{
	public string ItemName = string.Empty;
	public string ItemAtlasName = string.Empty;
	public string ItemSpriteName = string.Empty;
	
	public int SlotIndex = -1;
	
	public NewRewardItemInfo()
	{
	}
	
	public void Init()
	{
		ItemName = string.Empty;
		ItemAtlasName = string.Empty;
		ItemSpriteName = string.Empty;
		
		SlotIndex = -1;
	}
}
