/*
 * Holds one loading-image row: its ID, a group ID, five tip group IDs and four strings. SetDBData
 * reads eleven columns in a fixed order through FieldType. SaveData and LoadData write and read
 * the same order, so the three methods must change together.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;



public class ZoneLoading_ImageData
{
	public int				int_LoadingImageTId = -1;

	public int 				int_LoadingImageGroupId = -1;
	/// <summary>
	/// These are five fixed slots; a slot that is never filled keeps -1.
	/// </summary>
	public int 				int_TipGroupId01 = -1;
	public int 				int_TipGroupId02 = -1;
	public int 				int_TipGroupId03 = -1;
	public int 				int_TipGroupId04 = -1;
	public int 				int_TipGroupId05 = -1;
	
    public string 			text_AtlasesBaseName = string.Empty;
    public string 			text_AtlasesName = string.Empty;
    public string 			text_DataPath = string.Empty;
    public string 			text_AssetBundleName = string.Empty;

	public ZoneLoading_ImageData() 
	{
	}

	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;

		// Integer columns must box an Int32 exactly for these unboxing casts, and FieldType needs
		// at least eleven entries.
		int_LoadingImageTId = (int)readData[FieldType[s32FieldIndex++]];

		int_LoadingImageGroupId = (int)readData[FieldType[s32FieldIndex++]];
		int_TipGroupId01 = (int)readData[FieldType[s32FieldIndex++]];
		int_TipGroupId02 = (int)readData[FieldType[s32FieldIndex++]];
		int_TipGroupId03 = (int)readData[FieldType[s32FieldIndex++]];
		int_TipGroupId04 = (int)readData[FieldType[s32FieldIndex++]];
		int_TipGroupId05 = (int)readData[FieldType[s32FieldIndex++]];
		
		// ToString turns a DBNull column into an empty string instead of throwing.
		text_AtlasesBaseName = readData[FieldType[s32FieldIndex++]].ToString();
		text_AtlasesName = readData[FieldType[s32FieldIndex++]].ToString();
		text_DataPath = readData[FieldType[s32FieldIndex++]].ToString();
		text_AssetBundleName = readData[FieldType[s32FieldIndex++]].ToString();
	}

	public void SaveData(BinaryWriter BW) 
	{
		// The seven ints fill the first 28 bytes, and the four strings follow in Util's template
		// format.
		BW.Write(int_LoadingImageTId);

		BW.Write(int_LoadingImageGroupId);
		BW.Write(int_TipGroupId01);
		BW.Write(int_TipGroupId02);
		BW.Write(int_TipGroupId03);
		BW.Write(int_TipGroupId04);
		BW.Write(int_TipGroupId05);
		
		Util.WriteTemplateString(BW, text_AtlasesBaseName);
		Util.WriteTemplateString(BW, text_AtlasesName);
		Util.WriteTemplateString(BW, text_DataPath);
		Util.WriteTemplateString(BW, text_AssetBundleName);
	}

	public void LoadData(BinaryReader BR) 
	{
		int_LoadingImageTId = BR.ReadInt32();

		int_LoadingImageGroupId = BR.ReadInt32();
		int_TipGroupId01 = BR.ReadInt32();
		int_TipGroupId02 = BR.ReadInt32();
		int_TipGroupId03 = BR.ReadInt32();
		int_TipGroupId04 = BR.ReadInt32();
		int_TipGroupId05 = BR.ReadInt32();
		
		text_AtlasesBaseName = Util.ReadTemplateString(BR);
		text_AtlasesName = Util.ReadTemplateString(BR);
		text_DataPath = Util.ReadTemplateString(BR);
		text_AssetBundleName = Util.ReadTemplateString(BR);
	}
}
