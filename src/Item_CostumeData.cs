/*
 * One costume row: an integer ID plus mesh name, data path and asset-bundle name strings, read
 * from a database row by column ordinal or moved to and from a binary stream.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

public class Item_CostumeData
{
	
	public int      int_CostumeTId                     = -1;
	public string   text_ItemMeshName                  = string.Empty;
	public string   text_DataPath                      = string.Empty;	
	public string   text_AssetBundleName               = string.Empty;
	
	public Item_CostumeData()
	{
		
	}
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{   
		int    Idx = 0;		
		int_CostumeTId             = (int)readData[FieldType[Idx++]];		
		text_ItemMeshName          = readData[FieldType[Idx++]].ToString();		
		text_DataPath              = readData[FieldType[Idx++]].ToString();		
		text_AssetBundleName       = readData[FieldType[Idx++]].ToString();		
	}
	
	public void SaveData(System.IO.BinaryWriter BW)
	{
		BW.Write(int_CostumeTId);
		Util.WriteTemplateString(BW, text_ItemMeshName);
		Util.WriteTemplateString(BW, text_DataPath);
		Util.WriteTemplateString(BW, text_AssetBundleName);
	}
	
	/// <summary>
	/// Strings go through Util.ReadTemplateString and WriteTemplateString, so rows vary in length
	/// and must be read in the order they were written.
	/// </summary>
	public void LoadData(System.IO.BinaryReader BR)
	{
		int_CostumeTId							= BR.ReadInt32(); 
		text_ItemMeshName						= Util.ReadTemplateString(BR);
		text_DataPath							= Util.ReadTemplateString(BR);
		text_AssetBundleName					= Util.ReadTemplateString(BR);
		
	}
}	
