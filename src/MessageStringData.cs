/*
 * Applies the same row pattern to message text: SetDBData fills the three fields from mapped
 * reader columns, and SaveData and LoadData write and read them in one matching order.
 */
using UnityEngine;
using System.Data;
using System.Collections.Generic;
using System.IO;

public class MessageStringData   // CreateAutoTableCode.pm : key(int_MessageTID),
{
	public int int_MessageTID = 0; //1
	public int int_MessageType = -1; //2
	public string text_String = string.Empty; //3
	
	
	public MessageStringData()
	{
	}
	
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int Column = 0;
		int_MessageTID = 	 (int)readData[FieldType[Column++]];
		int_MessageType = 	 (int)readData[FieldType[Column++]];
		// A direct string cast, so a DBNull value here throws InvalidCastException instead of
		// becoming an empty string.
		text_String = 	 (string)readData[FieldType[Column++]];
	}
	
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_MessageTID);
		BW.Write(int_MessageType);
		Util.WriteTemplateString(BW, text_String);
	}
	
	public void LoadData(BinaryReader BR)
	{
		int_MessageTID=BR.ReadInt32();
		int_MessageType=BR.ReadInt32();
		text_String=Util.ReadTemplateString(BR);
	}
}
