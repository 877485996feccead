/*
 * Holds one tutorial talk row: an ID, four strings, a float time and a next ID. It converts that
 * row between a database reader and a binary template stream. SetDBData reads seven columns in a
 * fixed order through FieldType. SaveData and LoadData must keep one identical field order, or
 * every later field is misread.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;
using System;
using System.Globalization;



public class Tutorial_TalkData
{
	public int				int_TemplateTID = -1;

	public string 			text_TalkName = string.Empty;
	public string 			text_TalkerImageAtalsName = string.Empty;
	public string 			text_TalkerImageName = string.Empty;
	public string 			text_DialogString = string.Empty;

	
	public float			float_TalkTime = -1;
	
	public int              int_NextTemplateTID = -1;

	public Tutorial_TalkData() 
	{
	}

	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int s32FieldIndex = 0;

		// FieldType needs at least seven entries, and integer columns must box an Int32 for the
		// unboxing cast.
		int_TemplateTID = (int)readData[FieldType[s32FieldIndex++]];

		// A DBNull column becomes an empty string through ToString.
		text_TalkName = readData[FieldType[s32FieldIndex++]].ToString();
		text_TalkerImageAtalsName = readData[FieldType[s32FieldIndex++]].ToString();
		text_TalkerImageName = readData[FieldType[s32FieldIndex++]].ToString();
		text_DialogString = readData[FieldType[s32FieldIndex++]].ToString();
		
		// The time is parsed from the column's text form, so it accepts any numeric column type.
		// Both steps use the invariant culture, so a device with a decimal comma reads the same value.
		float_TalkTime = float.Parse(Convert.ToString(readData[FieldType[s32FieldIndex++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		int_NextTemplateTID = (int)readData[FieldType[s32FieldIndex++]];
	}

	public void SaveData(BinaryWriter BW) 
	{
		BW.Write(int_TemplateTID);

		Util.WriteTemplateString(BW, text_TalkName);
		Util.WriteTemplateString(BW, text_TalkerImageAtalsName);
		Util.WriteTemplateString(BW, text_TalkerImageName);
		Util.WriteTemplateString(BW, text_DialogString);

		// Written as a 4-byte float and read back with ReadSingle, so LoadData stays aligned only
		// if the two methods keep the same type.
		BW.Write(float_TalkTime);

		BW.Write(int_NextTemplateTID);
	}
	
	public void LoadData(BinaryReader BR) 
	{
		int_TemplateTID = BR.ReadInt32();

		text_TalkName = Util.ReadTemplateString(BR);
		text_TalkerImageAtalsName = Util.ReadTemplateString(BR);
		text_TalkerImageName = Util.ReadTemplateString(BR);
		text_DialogString = Util.ReadTemplateString(BR);

		float_TalkTime = BR.ReadSingle();

		int_NextTemplateTID = BR.ReadInt32();
	}
}
