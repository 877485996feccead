/*
 * Holds one key id and ten group ids, filled from a reader through FieldType or copied as eleven
 * Int32 values to and from a binary stream. The load, save and read methods all share one field
 * order.
 */
using System.IO;
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Animation_GroupData 
{
	public int int_KeyTID;
 	public int int_AniGroupTID_01;
 	public int int_AniGroupTID_02;
 	public int int_AniGroupTID_03;
 	public int int_AniGroupTID_04;
 	public int int_AniGroupTID_05;
 	public int int_AniGroupTID_06;
 	public int int_AniGroupTID_07;
 	public int int_AniGroupTID_08;
 	public int int_AniGroupTID_09;
 	public int int_AniGroupTID_10;
 	
	public Animation_GroupData ()
	{
	}
	
	/// <summary>
	/// FieldType needs 11 column indices: the key first, then groups 01 through 10. Every column
	/// must hold a boxed Int32.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int nCount = 0;
		
		int_KeyTID 			= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_01 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_02 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_03 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_04 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_05 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_06 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_07 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_08 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_09 	= (int)readData[FieldType[nCount++]];
		int_AniGroupTID_10 	= (int)readData[FieldType[nCount++]];
	}

	/// <summary>
	/// Writes 44 bytes, which is eleven four-byte ints, with no length or version prefix. LoadData
	/// must read exactly these values in this order.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_KeyTID);
		BW.Write(int_AniGroupTID_01);
		BW.Write(int_AniGroupTID_02);
		BW.Write(int_AniGroupTID_03);
		BW.Write(int_AniGroupTID_04);
		BW.Write(int_AniGroupTID_05);
		BW.Write(int_AniGroupTID_06);
		BW.Write(int_AniGroupTID_07);
		BW.Write(int_AniGroupTID_08);
		BW.Write(int_AniGroupTID_09);
		BW.Write(int_AniGroupTID_10);
	}

	/// <summary>
	/// Reads the eleven ints back in the order SaveData wrote them.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_KeyTID = BR.ReadInt32();
		int_AniGroupTID_01 = BR.ReadInt32();
		int_AniGroupTID_02 = BR.ReadInt32();
		int_AniGroupTID_03 = BR.ReadInt32();
		int_AniGroupTID_04 = BR.ReadInt32();
		int_AniGroupTID_05 = BR.ReadInt32();
		int_AniGroupTID_06 = BR.ReadInt32();
		int_AniGroupTID_07 = BR.ReadInt32();
		int_AniGroupTID_08 = BR.ReadInt32();
		int_AniGroupTID_09 = BR.ReadInt32();
		int_AniGroupTID_10 = BR.ReadInt32();
	}
}
