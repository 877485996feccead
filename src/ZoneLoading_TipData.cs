/*
 * Holds one loading tip (ID, group ID and message) and copies it from a database reader, or to and
 * from a binary stream, in one fixed field order.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;



public class ZoneLoading_TipData
{
	public int				int_TipTId = -1;

	public int 				int_TipGroupId = -1;
	public string 			text_TipMessage = string.Empty;

	public ZoneLoading_TipData() 
	{
	}


	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;

		int_TipTId = (int)readData[FieldType[s32FieldIndex++]];

		int_TipGroupId = (int)readData[FieldType[s32FieldIndex++]];
		
		text_TipMessage = readData[FieldType[s32FieldIndex++]].ToString();
	}
	
	public void SaveData(BinaryWriter BW) 
	{
	    // Writes 8 bytes of ints, then the message in Util's template string format; LoadData
	    // reads them back in that order.
	    BW.Write(int_TipTId);

		BW.Write(int_TipGroupId);

		Util.WriteTemplateString(BW, text_TipMessage);
	}
	
	public void LoadData(BinaryReader BR) 
	{
		int_TipTId = BR.ReadInt32();

		int_TipGroupId = BR.ReadInt32();

		text_TipMessage = Util.ReadTemplateString(BR);
	}
}
