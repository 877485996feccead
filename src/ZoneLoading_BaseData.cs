/*
 * Holds one zone-loading row of four integers. It copies that row from a database reader, or to
 * and from a binary stream, each in the same fixed field order.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;



public class ZoneLoading_BaseData
{
	public int				int_ZoneLoadingTId = -1;

	public int 				int_ZoneTId = -1;
	public int 				int_StageClearCount = -1;
	public int 				int_LoadingImageGroupId = -1;

	public ZoneLoading_BaseData() 
	{
	}

	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int s32FieldIndex = 0;

		// Each column must box an Int32 for the unboxing cast, and FieldType needs at least four
		// entries.
		int_ZoneLoadingTId = (int)readData[FieldType[s32FieldIndex++]];

		int_ZoneTId = (int)readData[FieldType[s32FieldIndex++]];
		int_StageClearCount = (int)readData[FieldType[s32FieldIndex++]];
		int_LoadingImageGroupId = (int)readData[FieldType[s32FieldIndex++]];
	}

	public void SaveData(BinaryWriter BW) 
	{
    	// Each record is exactly 16 bytes: four little-endian Int32 values and no strings.
    	BW.Write(int_ZoneLoadingTId);

		BW.Write(int_ZoneTId);
		BW.Write(int_StageClearCount);
		BW.Write(int_LoadingImageGroupId);
	}
	
	public void LoadData(BinaryReader BR) 
	{
		int_ZoneLoadingTId = BR.ReadInt32();

		int_ZoneTId = BR.ReadInt32();
		int_StageClearCount = BR.ReadInt32();
		int_LoadingImageGroupId = BR.ReadInt32();
	}
}
