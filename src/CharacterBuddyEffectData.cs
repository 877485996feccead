/*
 * Holds a three-integer record keyed by int_CharLevelTID. SetDBData fills it from a data reader
 * and LoadData from a binary stream, and SaveData writes it as 12 bytes in the same field order
 * that LoadData expects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Data.Sql;
using System.Data.Common;

public class CharacterBuddyEffectData
{
	/// <summary>
	/// Because this flag is static, turning it on makes every instance log its three values after
	/// each SetDBData or LoadData call.
	/// </summary>
	public static bool DebugMessage = false;
	public int int_CharLevelTID = 0;
	public int int_MaxBuddyCount = 0;
	public int int_MaxPlusWeight = 0;

	private void Init()
	{
		int_CharLevelTID = 0;
		int_MaxBuddyCount = 0;
		int_MaxPlusWeight = 0;
	}

    #region SQL DATA

	/// <summary>
	/// FieldType needs at least three column ordinals, and each of those columns must hold exactly
	/// an Int32, because the (int) cast unboxes.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int iReadKeyCount = 0;
		
		int_CharLevelTID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_MaxBuddyCount = (int)readData[FieldType[iReadKeyCount++]];
		
		int_MaxPlusWeight = (int)readData[FieldType[iReadKeyCount++]];

		if(DebugMessage)
		{
			Util.DebugLog(int_CharLevelTID);
			Util.DebugLog(int_MaxBuddyCount);
			Util.DebugLog(int_MaxPlusWeight);
		}
    }
    #endregion

    #region SETGET Function
    #endregion

    public  void  SaveData(System.IO.BinaryWriter BW)
    {
       	BW.Write(int_CharLevelTID);
		 
		BW.Write(int_MaxBuddyCount);
		 
		BW.Write(int_MaxPlusWeight);
	}
	
	public  void  LoadData(System.IO.BinaryReader BR)
	{
		int_CharLevelTID = BR.ReadInt32();
		
		int_MaxBuddyCount = BR.ReadInt32();
		
		int_MaxPlusWeight = BR.ReadInt32();

		if(DebugMessage)
		{
			Util.DebugLog(int_CharLevelTID);
			Util.DebugLog(int_MaxBuddyCount);
			Util.DebugLog(int_MaxPlusWeight);
		}
	}
}
