/*
 * Holds one request text row: an index, a request ID, three NPC strings, a display position and
 * the text itself. SetDBData fills it from a database row through a column-ordinal list, LoadData
 * from a binary stream in the order SaveData writes, and a shared static flag can log every value
 * after either fill.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class RequestString_Data
{
	
	/// <summary>
	/// Integer fields have no initializer and so start at 0, while the strings start at "none".
	/// </summary>
	public int int_Index;
	public int int_RequestTID;
	public string text_RequestNPCAtlasImg = "none";
	public string text_RequestNPCAtlasName = "none";
	public string text_RequestNPCName = "none";
	public int int_ShowNPCPosition;
	public string text_String = "none";

	/// <summary>
	/// Static, so one switch controls logging for every instance at once.
	/// </summary>
	public static bool DebugMessage = false;

	/// <summary>
	/// Resets each field to the same starting values the declarations give.
	/// </summary>
	void Init()
	{
		
		int_Index=0;
		int_RequestTID=0;
		text_RequestNPCAtlasImg = "none";
		text_RequestNPCAtlasName = "none";
		text_RequestNPCName = "none";
		int_ShowNPCPosition=0;
		text_String = "none";
	}


	/// <summary>
	/// Needs at least seven FieldType entries, read in field order; integer columns must hold a
	/// boxed Int32 or the cast throws.
	/// </summary>
	public void SetDBData(IDataReader readData,List<int> FieldType)
	{
		int Index = 0;
		int_Index = (int)readData[FieldType[Index++]];
		int_RequestTID = (int)readData[FieldType[Index++]];
		text_RequestNPCAtlasImg = readData[FieldType[Index++]].ToString();
		text_RequestNPCAtlasName = readData[FieldType[Index++]].ToString();
		text_RequestNPCName = readData[FieldType[Index++]].ToString();
		int_ShowNPCPosition = (int)readData[FieldType[Index++]];
		text_String = readData[FieldType[Index++]].ToString();

		if (DebugMessage)
		{
			Util.DebugLog(int_Index);
			Util.DebugLog(int_RequestTID);
			Util.DebugLog(text_RequestNPCAtlasImg);
			Util.DebugLog(text_RequestNPCAtlasName);
			Util.DebugLog(text_RequestNPCName);
			Util.DebugLog(int_ShowNPCPosition);
			Util.DebugLog(text_String);
		}
	}



	//저장할때 해당 데이터를 현재  파일시스템에 구조에 맞게 바이너리로 저장하는 부분입니다..
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_Index);
		BW.Write(int_RequestTID);
		Util.WriteTemplateString(BW,text_RequestNPCAtlasImg);
		Util.WriteTemplateString(BW,text_RequestNPCAtlasName);
		Util.WriteTemplateString(BW,text_RequestNPCName);
		BW.Write(int_ShowNPCPosition);
		Util.WriteTemplateString(BW,text_String);
	}

	//로딩할때 내부적으로 쓰는 부분입니다.
	public void LoadData(BinaryReader BR)
	{
		int_Index = BR.ReadInt32();
		int_RequestTID = BR.ReadInt32();
		text_RequestNPCAtlasImg = Util.ReadTemplateString(BR);
		text_RequestNPCAtlasName = Util.ReadTemplateString(BR);
		text_RequestNPCName = Util.ReadTemplateString(BR);
		int_ShowNPCPosition = BR.ReadInt32();
		text_String = Util.ReadTemplateString(BR);


		if (DebugMessage)
		{
			Util.DebugLog(int_Index);
			Util.DebugLog(int_RequestTID);
			Util.DebugLog(text_RequestNPCAtlasImg);
			Util.DebugLog(text_RequestNPCAtlasName);
			Util.DebugLog(text_RequestNPCName);
			Util.DebugLog(int_ShowNPCPosition);
			Util.DebugLog(text_String);
		}
	}

}
