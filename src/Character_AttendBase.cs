/*
 * Holds one reward row: int_RewardTID plus seven numbered pairs of a key id and its value.
 * SetDBData loads the fifteen ints from reader columns given by FieldType, SaveData writes them as
 * 60 bytes, and LoadData reads them back. All three methods use the order RewardTID, then
 * KeyTID_01 and KeyTIDValue_01, and so on through pair 07, and that order must stay identical
 * across them.
 */
using UnityEngine;
using System.Collections.Generic;

using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Data.Sql;
using System.Data.Common;

public class Character_AttendBase 
{
	
	#region Field

	/// <summary>
	/// Every field starts at -1, and each load method overwrites all fifteen of them.
	/// </summary>
	public int int_RewardTID = -1;
	public int int_KeyTID_01 = -1;
	public int int_KeyTIDValue_01 = -1;
	public int int_KeyTID_02 = -1;
	public int int_KeyTIDValue_02 = -1;
	public int int_KeyTID_03 = -1;
	public int int_KeyTIDValue_03 = -1;
	public int int_KeyTID_04 = -1;
	public int int_KeyTIDValue_04 = -1;
	public int int_KeyTID_05 = -1;
	public int int_KeyTIDValue_05 = -1;
	public int int_KeyTID_06 = -1;
	public int int_KeyTIDValue_06 = -1;
	public int int_KeyTID_07 = -1;
	public int int_KeyTIDValue_07 = -1;
	#endregion

	#region SQL DATA
	
	/// <summary>
	/// FieldType needs at least 15 entries. Within each pair, the key is read before its value, so
	/// FieldType must list the key's column ordinal ahead of the value's. Each column must hold
	/// exactly an Int32, because the (int) cast unboxes.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int iReadKeyCount = 0;
		int_RewardTID = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_01 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_01 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_02 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_02 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_03 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_03 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_04 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_04 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_05 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_05 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_06 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_06 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTID_07 = (int)readData[FieldType[iReadKeyCount++]];
		int_KeyTIDValue_07 = (int)readData[FieldType[iReadKeyCount++]];
	}
	
	#endregion
	
	#region SETGET Function
	
	#endregion
	
	#region UpdateData
	
	/// <summary>
	/// Each pair is written key first, then value, matching the reads in SetDBData and LoadData.
	/// </summary>
	public void SaveData(System.IO.BinaryWriter BW)
	{
		BW.Write(int_RewardTID);
		BW.Write(int_KeyTID_01);
		BW.Write(int_KeyTIDValue_01);
		BW.Write(int_KeyTID_02);
		BW.Write(int_KeyTIDValue_02);
		BW.Write(int_KeyTID_03);
		BW.Write(int_KeyTIDValue_03);
		BW.Write(int_KeyTID_04);
		BW.Write(int_KeyTIDValue_04);
		BW.Write(int_KeyTID_05);
		BW.Write(int_KeyTIDValue_05);
		BW.Write(int_KeyTID_06);
		BW.Write(int_KeyTIDValue_06);
		BW.Write(int_KeyTID_07);
		BW.Write(int_KeyTIDValue_07);
	}

	/// <summary>
	/// Reads the pairs in the same key-then-value order as SaveData. A record written with a
	/// different number of pairs would misalign every field after the difference without raising an
	/// error.
	/// </summary>
	public  void  LoadData(System.IO.BinaryReader BR)
	{
		int_RewardTID = BR.ReadInt32();
		int_KeyTID_01 = BR.ReadInt32();
		int_KeyTIDValue_01 = BR.ReadInt32();
		int_KeyTID_02 = BR.ReadInt32();
		int_KeyTIDValue_02 = BR.ReadInt32();
		int_KeyTID_03 = BR.ReadInt32();
		int_KeyTIDValue_03 = BR.ReadInt32();
		int_KeyTID_04 = BR.ReadInt32();
		int_KeyTIDValue_04 = BR.ReadInt32();
		int_KeyTID_05 = BR.ReadInt32();
		int_KeyTIDValue_05 = BR.ReadInt32();
		int_KeyTID_06 = BR.ReadInt32();
		int_KeyTIDValue_06 = BR.ReadInt32();
		int_KeyTID_07 = BR.ReadInt32();
		int_KeyTIDValue_07 = BR.ReadInt32();
	}
	
	#endregion
}
