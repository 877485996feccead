/*
 * Holds one credits entry of four texts, each "none" until set. SetDBData fills them from a data
 * reader, and SaveData and LoadData store them as four template strings in a fixed order. Values
 * are logged after reading when the shared static DebugMessage is on.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;

public class CreditData
{
	public string text_Title = "none";
	public string text_Part = "none";
	public string text_Position = "none";
	public string text_Name = "none";

	public static bool DebugMessage = false;

	private void Init()
	{
		text_Title = "none";
		text_Part = "none";
		text_Position = "none";
		text_Name = "none";
	}
	
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		// ToString turns a DBNull column into an empty string, which replaces the "none" default.
		text_Title = readData[FieldType[index++]].ToString();
		text_Part = readData[FieldType[index++]].ToString();
		text_Position = readData[FieldType[index++]].ToString();
		text_Name = readData[FieldType[index++]].ToString();
		if( DebugMessage )
		{
			Util.DebugLog( text_Title );
			Util.DebugLog( text_Part );
			Util.DebugLog( text_Position );
			Util.DebugLog( text_Name );
		}
	}

	public void SaveData(BinaryWriter BW)
	{
		Util.WriteTemplateString(BW,text_Title);
		Util.WriteTemplateString(BW,text_Part);
		Util.WriteTemplateString(BW,text_Position);
		Util.WriteTemplateString(BW,text_Name);
		
	}

	/// <summary>
	/// Reads title, part, position and name in the order SaveData writes them.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		text_Title =  Util.ReadTemplateString(BR);
		text_Part =  Util.ReadTemplateString(BR);
		text_Position =  Util.ReadTemplateString(BR);
		text_Name =  Util.ReadTemplateString(BR);
		if( DebugMessage )
		{
			Util.DebugLog( text_Title );
			Util.DebugLog( text_Part );
			Util.DebugLog( text_Position );
			Util.DebugLog( text_Name );
		}
	}

}
