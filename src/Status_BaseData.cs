/*
 * Holds one status definition: descriptive text and texture names, rate and timing values, five
 * parameter links each with a pre-apply flag, and three effect and sound pairs with start times.
 * SetDBData fills it from a database reader, SaveData writes it to a binary stream and LoadData
 * reads it back, all three walking the fields in one fixed order. The binary form narrows most
 * enum fields to 16 bits but keeps the time type at 32, and LoadData must mirror each width, or
 * every later field is misread.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System;
using System.Globalization;

public class Status_BaseData
{
	//##################################################
	//	< typeData >
	//##################################################
	public int int_StatusTID = -1;
	/// <summary>
	/// The initializers mark unread values with -1, empty strings or NOT_USE; SetDBData and
	/// LoadData each overwrite every field.
	/// </summary>
	public int int_DBSaveType = -1;
	public string text_StatusDescription = string.Empty;
	/// <summary>
	/// short_StatusType has no initializer, so a fresh object holds the enum's zero value.
	/// </summary>
	public BUFF_TYPE short_StatusType;
	public string text_BuffAtlasName = string.Empty;
	public string text_BuffTextureName = string.Empty;
	public int int_Rate = -1;
	/// <summary>
	/// Despite the int_ prefix this is an enum, and it is the only enum that SaveData writes as a
	/// four-byte int.
	/// </summary>
	public BUFF_TIME_TYPE int_TimeType = BUFF_TIME_TYPE.NOT_USE;
	public int int_Time = -1;
	public int int_Tic = -1;
	/// <summary>
	/// The pre-apply flags are declared before their parameter ids, but every method reads and
	/// writes the id first and the flag second.
	/// </summary>
	public USE_PRE_BUFF_APPLY short_UsePreApply_01 = USE_PRE_BUFF_APPLY.NOT_USE;
	public int int_ParamTID_01 = -1;
	public USE_PRE_BUFF_APPLY short_UsePreApply_02 = USE_PRE_BUFF_APPLY.NOT_USE;
	public int int_ParamTID_02 = -1;
	public USE_PRE_BUFF_APPLY short_UsePreApply_03 = USE_PRE_BUFF_APPLY.NOT_USE;
	public int int_ParamTID_03 = -1;
	public USE_PRE_BUFF_APPLY short_UsePreApply_04 = USE_PRE_BUFF_APPLY.NOT_USE;
	public int int_ParamTID_04 = -1;
	public USE_PRE_BUFF_APPLY short_UsePreApply_05 = USE_PRE_BUFF_APPLY.NOT_USE;
	public int int_ParamTID_05 = -1;
	//Effect And Sound
	public STATUS_EFFECT_SOUND_TYPE short_EffectSoundType = STATUS_EFFECT_SOUND_TYPE.NOT_USE;
	public int				int_EffectTID_01			= -1;
	/// <summary>
	/// The start times are the only floats in the class. SetDBData parses them from text, and the
	/// binary form stores them as four-byte singles.
	/// </summary>
	public float			float_EffectStartTime_01	= -1f;
	public int				int_SoundTID_01				= -1;
	public float			float_SoundStartTime_01	= -1f;
	public int				int_EffectTID_02			= -1;
	public float			float_EffectStartTime_02	= -1f;
	public int				int_SoundTID_02				= -1;
	public float			float_SoundStartTime_02	= -1f;
	public int				int_EffectTID_03			= -1;
	public float			float_EffectStartTime_03	= 1f;
	public int				int_SoundTID_03				= -1;
	public float			float_SoundStartTime_03	= -1f;



	//##################################################
	//	< public >
	//##################################################
	public void SetDBData( IDataReader readData, List<int> FieldType )
	{
		// FieldType must hold at least 33 ordinals: 10 leading values, 5 id-and-flag pairs, 1
		// effect-sound type and 3 groups of 4.
		int iCount					= 0;
		int_StatusTID				= (int)readData[FieldType[iCount++]];
		int_DBSaveType				= (int)readData[FieldType[iCount++]];
		text_StatusDescription		= readData[FieldType[iCount++]].ToString();
		// Enum columns are unboxed to int first and then cast, so the column must be a boxed
		// Int32; any integer is accepted, even one that matches no enum member.
		short_StatusType			= (BUFF_TYPE)(int)readData[FieldType[iCount++]];
		text_BuffAtlasName			= readData[FieldType[iCount++]].ToString();
		text_BuffTextureName		= readData[FieldType[iCount++]].ToString();
		int_Rate					= (int)readData[FieldType[iCount++]];
		int_TimeType				= (BUFF_TIME_TYPE)(int)readData[FieldType[iCount++]];
		int_Time					= (int)readData[FieldType[iCount++]];
		int_Tic						= (int)readData[FieldType[iCount++]];
		int_ParamTID_01				= (int)readData[FieldType[iCount++]];
		short_UsePreApply_01		= (USE_PRE_BUFF_APPLY)(int)readData[FieldType[iCount++]];
		int_ParamTID_02				= (int)readData[FieldType[iCount++]];
		short_UsePreApply_02		= (USE_PRE_BUFF_APPLY)(int)readData[FieldType[iCount++]];
		int_ParamTID_03				= (int)readData[FieldType[iCount++]];
		short_UsePreApply_03		= (USE_PRE_BUFF_APPLY)(int)readData[FieldType[iCount++]];
		int_ParamTID_04				= (int)readData[FieldType[iCount++]];
		short_UsePreApply_04		= (USE_PRE_BUFF_APPLY)(int)readData[FieldType[iCount++]];
		int_ParamTID_05				= (int)readData[FieldType[iCount++]];
		short_UsePreApply_05		= (USE_PRE_BUFF_APPLY)(int)readData[FieldType[iCount++]];
		//------------------------------------------
		short_EffectSoundType		= (STATUS_EFFECT_SOUND_TYPE)(int)readData[FieldType[iCount++]];
		int_EffectTID_01			= (int)readData[FieldType[iCount++]];
		// Float columns are parsed from their text form, both in the invariant culture, so "0.5"
		// reads the same on any device. A NULL column becomes "" and throws FormatException.
		float_EffectStartTime_01	= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_SoundTID_01				= (int)readData[FieldType[iCount++]];
		float_SoundStartTime_01		= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_EffectTID_02			= (int)readData[FieldType[iCount++]];
		float_EffectStartTime_02	= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_SoundTID_02				= (int)readData[FieldType[iCount++]];
		float_SoundStartTime_02		= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_EffectTID_03			= (int)readData[FieldType[iCount++]];
		float_EffectStartTime_03	= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_SoundTID_03				= (int)readData[FieldType[iCount++]];
		float_SoundStartTime_03		= float.Parse(Convert.ToString(readData[FieldType[iCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
	}
	
	/// <summary>
	/// The fixed-size part of a record is 106 bytes. That is two 4-byte ids, a 2-byte type, rate
	/// and time type at 4 bytes each, time and tic at 8 together, 5 pairs of 6, a 2-byte
	/// effect-sound type and 3 groups of 16; the three strings are added on top.
	/// </summary>
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_StatusTID);
		BW.Write(int_DBSaveType);
		Util.WriteTemplateString(BW, text_StatusDescription);
		// Narrowing to short means the value must stay within -32768 to 32767 to survive a save
		// and load; in the default unchecked context, 40000 is written as -25536.
		BW.Write((short)short_StatusType);
		Util.WriteTemplateString(BW, text_BuffAtlasName);
		Util.WriteTemplateString(BW, text_BuffTextureName);
		BW.Write(int_Rate);
		// Written as a full int and read back with ReadInt32, so changing only one of the two
		// widths shifts every later field by two bytes.
		BW.Write((int)int_TimeType);
		BW.Write(int_Time);
		BW.Write(int_Tic);
		BW.Write(int_ParamTID_01);
		BW.Write((short)short_UsePreApply_01);
		BW.Write(int_ParamTID_02);
		BW.Write((short)short_UsePreApply_02);
		BW.Write(int_ParamTID_03);
		BW.Write((short)short_UsePreApply_03);
		BW.Write(int_ParamTID_04);
		BW.Write((short)short_UsePreApply_04);
		BW.Write(int_ParamTID_05);
		BW.Write((short)short_UsePreApply_05);
		//--------------------------------------------
		BW.Write((short)short_EffectSoundType);
		BW.Write(int_EffectTID_01);
		// BinaryWriter stores a float as its four raw bytes, so no culture or rounding applies on
		// this path, unlike the text parse in SetDBData.
		BW.Write(float_EffectStartTime_01);
		BW.Write(int_SoundTID_01);
		BW.Write(float_SoundStartTime_01);
		BW.Write(int_EffectTID_02);
		BW.Write(float_EffectStartTime_02);
		BW.Write(int_SoundTID_02);
		BW.Write(float_SoundStartTime_02);
		BW.Write(int_EffectTID_03);
		BW.Write(float_EffectStartTime_03);
		BW.Write(int_SoundTID_03);
		BW.Write(float_SoundStartTime_03);
	}
	
	/// <summary>
	/// Each field is read with the width SaveData used for it: ReadInt16 for the narrowed enums,
	/// ReadInt32 for the time type and every id, and ReadSingle for the start times.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_StatusTID						= BR.ReadInt32();
		int_DBSaveType						= BR.ReadInt32();
		text_StatusDescription				= Util.ReadTemplateString(BR);
		short_StatusType					= (BUFF_TYPE)BR.ReadInt16();
		text_BuffAtlasName					= Util.ReadTemplateString(BR);
		text_BuffTextureName				= Util.ReadTemplateString(BR);
		int_Rate							= BR.ReadInt32();
		int_TimeType						= (BUFF_TIME_TYPE)BR.ReadInt32();
		int_Time							= BR.ReadInt32();
		int_Tic								= BR.ReadInt32();
		int_ParamTID_01						= BR.ReadInt32();
		short_UsePreApply_01				= (USE_PRE_BUFF_APPLY)BR.ReadInt16();
		int_ParamTID_02						= BR.ReadInt32();
		short_UsePreApply_02				= (USE_PRE_BUFF_APPLY)BR.ReadInt16();
		int_ParamTID_03						= BR.ReadInt32();
		short_UsePreApply_03				= (USE_PRE_BUFF_APPLY)BR.ReadInt16();
		int_ParamTID_04						= BR.ReadInt32();
		short_UsePreApply_04				= (USE_PRE_BUFF_APPLY)BR.ReadInt16();
		int_ParamTID_05						= BR.ReadInt32();
		short_UsePreApply_05				= (USE_PRE_BUFF_APPLY)BR.ReadInt16();
		//------------------------------------------------------------------------
		short_EffectSoundType				= (STATUS_EFFECT_SOUND_TYPE)BR.ReadInt16();
		int_EffectTID_01					= BR.ReadInt32();
		float_EffectStartTime_01 = BR.ReadSingle();
		int_SoundTID_01 = BR.ReadInt32();
		float_SoundStartTime_01 = BR.ReadSingle();
		int_EffectTID_02					= BR.ReadInt32();
		float_EffectStartTime_02 = BR.ReadSingle();
		int_SoundTID_02 = BR.ReadInt32();
		float_SoundStartTime_02 = BR.ReadSingle();
		int_EffectTID_03					= BR.ReadInt32();
		float_EffectStartTime_03 = BR.ReadSingle();
		int_SoundTID_03 = BR.ReadInt32();
		float_SoundStartTime_03 = BR.ReadSingle();
	}
}
