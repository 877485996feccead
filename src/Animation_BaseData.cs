/*
 * Holds one animation table row and moves it between three forms: a database reader row, a binary
 * stream, and these public fields. SetDBData reads the columns in a fixed order, using the indices
 * listed in FieldType, and then derives AnimationUseClipName from the clip text. SaveData and
 * LoadData write and read the same fields as fixed-size numbers and template strings. All three
 * methods must list the fields in the same order, or every later field in a record is read from
 * the wrong bytes or column.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using System.Globalization;

public class Animation_BaseData
{
	/// <summary>
	/// The -1 and empty defaults stay in place until SetDBData or LoadData overwrites them.
	/// </summary>
	public int      int_AnimationTID 	     = -1;
	public int      int_KeyTID 			 = -1;
	public int      int_AniGroupTID          = -1;
	public float    float_Speed 			 = -1.0f;
 	public Vector3  vec_ScaleFactor          = Vector3.zero;
 	public float    float_AnimationWeight    = -1.0f;
 	public WrapMode int_AniPlayType 		 = 0;
 	public int      int_AnimationLayer 	     = -1;
 	public BLEDING_MODE int_BlendingMode 	 = BLEDING_MODE.BLENDING;
 	public float    float_TotalTime 		 = -1.0f;
 	public string   text_AnimationClip 	     = string.Empty;
 	public string   text_AnimationPath 	     = string.Empty;
 	public string   text_AssetBundleName 	 = string.Empty;
 	public int      int_SoundTID_01 		 = -1;
 	public float    float_SoundPlayTime_01   = 0.0f;
 	public int      int_SoundTID_02 		 = -1;
 	public float    float_SoundPlayTime_02   = 0.0f;
 	public int      int_SoundTID_03 		 = -1;
 	public float    float_SoundPlayTime_03   = 0.0f;
 	public int      int_EffectTID_01 		 = -1;
 	public float    float_EffectPlayTime_01  = 0.0f;
 	public int      int_EffectTID_02 		 = -1;
 	public float    float_EffectPlayTime_02  = 0.0f;
 	public int      int_EffectTID_03 		 = -1;
 	public float    float_EffectPlayTime_03  = 0.0f;   
 	public short    short_AnimationLoad 	 = -1;
 	public string   AnimationUseClipName     = string.Empty;

	public Animation_BaseData ()
	{
	}
	
	private void MakeClipName()
	{
		string[]	chr	=	text_AnimationClip.Split(new char[]{'@', '.'});
		if(chr.GetLength(0) == 3)
		{
			AnimationUseClipName = chr[1];
		}		
	}

	/// <summary>
	/// FieldType[i] is the reader column index for the i-th value read, so the list needs at least
	/// 28 entries in this exact order. Each (int) cast unboxes, so it succeeds only when the column
	/// value is a boxed Int32; any other boxed type, or DBNull, throws InvalidCastException.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int nCount = 0;

		int_AnimationTID 		= (int)readData[FieldType[nCount++]];
		int_KeyTID 				= (int)readData[FieldType[nCount++]];
		int_AniGroupTID 		= (int)readData[FieldType[nCount++]];
		// Floats go through a string and Parse so any numeric column type is accepted; both use
		// the invariant culture, so the device's decimal separator does not matter.
		float_Speed 			= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_ScaleFactor.x 		= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_ScaleFactor.y 		= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		vec_ScaleFactor.z 		= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AnimationWeight 	= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The stored int is cast straight to WrapMode, and the code does not check that it matches
		// a defined member.
		int_AniPlayType 		= (WrapMode)(int)readData[FieldType[nCount++]];
		int_AnimationLayer 		= (int)readData[FieldType[nCount++]];
		int_BlendingMode 		= (BLEDING_MODE)(int)readData[FieldType[nCount++]];
		float_TotalTime 		= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// DBNull.ToString returns an empty string, so a null text column becomes "" here instead
		// of throwing.
		text_AnimationClip 		= readData[FieldType[nCount++]].ToString();
		text_AnimationPath 		= readData[FieldType[nCount++]].ToString();
		text_AssetBundleName 	= readData[FieldType[nCount++]].ToString();
		int_SoundTID_01 		= (int)readData[FieldType[nCount++]];
		float_SoundPlayTime_01 	= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_SoundTID_02 		= (int)readData[FieldType[nCount++]];
		float_SoundPlayTime_02 	= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_SoundTID_03 		= (int)readData[FieldType[nCount++]];
		float_SoundPlayTime_03 	= float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_EffectTID_01 		= (int)readData[FieldType[nCount++]];
		float_EffectPlayTime_01 = float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_EffectTID_02 		= (int)readData[FieldType[nCount++]];
		float_EffectPlayTime_02 = float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		int_EffectTID_03 		= (int)readData[FieldType[nCount++]];
		float_EffectPlayTime_03 = float.Parse(Convert.ToString(readData[FieldType[nCount++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// The value is unboxed as int and then narrowed to short, which wraps silently for values
		// outside -32768..32767 in the default unchecked context.
		short_AnimationLoad 	= (short)(int)readData[FieldType[nCount++]];
		
		// This call must follow the assignment of text_AnimationClip, because it splits that
		// field.
		MakeClipName();
	}

	/// <summary>
	/// Enums are written as Int32 and short_AnimationLoad as two bytes, matching the reads in
	/// LoadData. The derived clip name is written last, so a reader of this stream gets it without
	/// splitting again.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_AnimationTID);
		BW.Write(int_KeyTID);
		BW.Write(int_AniGroupTID);
		BW.Write(float_Speed);
		BW.Write(vec_ScaleFactor.x);
		BW.Write(vec_ScaleFactor.y);
		BW.Write(vec_ScaleFactor.z);
		BW.Write(float_AnimationWeight);
		BW.Write((int)int_AniPlayType);
		BW.Write(int_AnimationLayer);
		BW.Write((int)int_BlendingMode);
		BW.Write(float_TotalTime);
		Util.WriteTemplateString(BW,text_AnimationClip);
		Util.WriteTemplateString(BW,text_AnimationPath);
		Util.WriteTemplateString(BW,text_AssetBundleName);
		BW.Write(int_SoundTID_01);
		BW.Write(float_SoundPlayTime_01);
		BW.Write(int_SoundTID_02);
		BW.Write(float_SoundPlayTime_02);
		BW.Write(int_SoundTID_03);
		BW.Write(float_SoundPlayTime_03);
		BW.Write(int_EffectTID_01);
		BW.Write(float_EffectPlayTime_01);
		BW.Write(int_EffectTID_02);
		BW.Write(float_EffectPlayTime_02);
		BW.Write(int_EffectTID_03);
		BW.Write(float_EffectPlayTime_03);
		BW.Write(short_AnimationLoad);
		Util.WriteTemplateString(BW,AnimationUseClipName);
	}

	/// <summary>
	/// Reads each value with the same type and in the same order that SaveData wrote it. A stream
	/// that ends partway through a record throws EndOfStreamException and leaves the earlier fields
	/// already overwritten.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_AnimationTID 		= BR.ReadInt32();
		int_KeyTID 				= BR.ReadInt32();
		int_AniGroupTID 		= BR.ReadInt32();
		float_Speed 			= BR.ReadSingle();
		vec_ScaleFactor.x		= BR.ReadSingle();
		vec_ScaleFactor.y		= BR.ReadSingle();
		vec_ScaleFactor.z		= BR.ReadSingle();
		float_AnimationWeight 	= BR.ReadSingle();
		int_AniPlayType 		= (WrapMode)BR.ReadInt32();
		int_AnimationLayer 		= BR.ReadInt32();
		int_BlendingMode 		= (BLEDING_MODE)BR.ReadInt32();
		float_TotalTime 		= BR.ReadSingle();
		text_AnimationClip 		= Util.ReadTemplateString(BR);
		text_AnimationPath 		= Util.ReadTemplateString(BR);
		text_AssetBundleName 	= Util.ReadTemplateString(BR);
		int_SoundTID_01 		= BR.ReadInt32();
		float_SoundPlayTime_01 	= BR.ReadSingle();
		int_SoundTID_02 		= BR.ReadInt32();
		float_SoundPlayTime_02 	= BR.ReadSingle();
		int_SoundTID_03 		= BR.ReadInt32();
		float_SoundPlayTime_03 	= BR.ReadSingle();
		int_EffectTID_01 		= BR.ReadInt32();
		float_EffectPlayTime_01 = BR.ReadSingle();
		int_EffectTID_02 		= BR.ReadInt32();
		float_EffectPlayTime_02 = BR.ReadSingle();
		int_EffectTID_03 		= BR.ReadInt32();
		float_EffectPlayTime_03 = BR.ReadSingle();
		short_AnimationLoad 	= BR.ReadInt16();
		// MakeClipName is not called here, so the name comes only from the stream.
		AnimationUseClipName 	= Util.ReadTemplateString(BR);
	}
}
