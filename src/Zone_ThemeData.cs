/*
 * Pairs a zone ID with a theme ID read from two reader columns in order, and logs both through
 * Debug.Log when the static DebugMessage flag is on.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;


public class Zone_ThemeData
{
	public int  int_ZoneTID = 0;
	public int	int_ThemeTID = 0;

	public static bool DebugMessage = false;
	
	private void Init() 
	{
		int_ZoneTID			= 0;
		int_ThemeTID		= 0;
	}
	
	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;

		// Both columns must box an Int32 for the unboxing cast, and FieldType needs at least two
		// entries.
		int_ZoneTID = (int)readData[FieldType[s32FieldIndex++]];
		int_ThemeTID = (int)readData[FieldType[s32FieldIndex++]];

		if(DebugMessage)
		{
			Debug.Log(int_ZoneTID);
			Debug.Log(int_ThemeTID);
		}
	}
}
