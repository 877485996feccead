/*
 * Holds a single chat text filled from one reader column or from a binary stream, and logs it when
 * the static flag is set.
 */
using System.IO;
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class BadChat 
{
	/// <summary>
	/// Static, so one setting controls logging for every instance.
	/// </summary>
	public static bool DebugMessage = false;
 	
 	public string text_BadChat = "none";

  	private void Init()
 	{
		text_BadChat = "none";
	}

	public BadChat ()
	{
	}

	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int nCount = 0;
		
  		// FieldType needs one index, and a DBNull column becomes an empty string.
  		text_BadChat = readData[FieldType[nCount++]].ToString();

		if(DebugMessage)
		{
			Util.DebugLog(text_BadChat);
		}
	}

	public void SaveData(BinaryWriter BW)
	{
		Util.WriteTemplateString(BW,text_BadChat);
	}

	public void LoadData(BinaryReader BR)
	{
		text_BadChat = Util.ReadTemplateString(BR);

		if(DebugMessage)
		{
			Util.DebugLog(text_BadChat);
		}

	}
}
