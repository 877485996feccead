/*
 * Holds one status parameter row: an id, a parameter kind, a value, a percent, a target type, a
 * key id and an end type. SetDBData fills it from a database reader, SaveData writes a 20-byte
 * binary record, and LoadData reads the same seven fields back in the same order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Status_ParamData
{
	//##################################################
	//	< typeData >
	//##################################################
	public int int_ParamTID = -1;
	public STATUS_PARAM_ID short_ParamID = STATUS_PARAM_ID.STATUS_PARAM_NOT_USE;
	public int int_Value;
	public short short_Percent;
	public short short_TargetType = -1;
	public int int_KeyTID = -1;
	public BUFF_END_TYPE short_ParamEndType = BUFF_END_TYPE.NONE;



	//##################################################
	//	< public >
	//##################################################
	public void SetDBData( IDataReader readData, List<int> FieldType )
	{
		int iCount = 0;
		int_ParamTID			= (int)readData[FieldType[iCount++]];
		short_ParamID			= (STATUS_PARAM_ID)(int)readData[FieldType[iCount++]];
		int_Value				= (int)readData[FieldType[iCount++]];
		// These columns arrive as boxed ints and are narrowed to short in the default unchecked
		// context, so a value such as 40000 becomes -25536.
		short_Percent			= (short)(int)readData[FieldType[iCount++]];
		short_TargetType		= (short)(int)readData[FieldType[iCount++]];
		int_KeyTID				= (int)readData[FieldType[iCount++]];
		short_ParamEndType		= (BUFF_END_TYPE)(int)readData[FieldType[iCount++]];
	}
	
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_ParamTID);
		// Both enums are written as two-byte shorts and come back through ReadInt16 in LoadData.
		BW.Write((short)short_ParamID);
		BW.Write(int_Value);
		BW.Write(short_Percent);
		BW.Write(short_TargetType);
		BW.Write(int_KeyTID);
		BW.Write((short)short_ParamEndType);
	}
	
	public void LoadData( BinaryReader BR )
	{
		int_ParamTID						= BR.ReadInt32();
		short_ParamID						= (STATUS_PARAM_ID)BR.ReadInt16();
		int_Value							= BR.ReadInt32();
		short_Percent						= BR.ReadInt16();
		short_TargetType					= BR.ReadInt16();
		int_KeyTID							= BR.ReadInt32();
		short_ParamEndType					= (BUFF_END_TYPE)BR.ReadInt16();
	}
}
