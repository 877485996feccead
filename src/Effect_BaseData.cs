/*
 * Holds one effect definition: asset bundle path and names, effect name, start time, three scale
 * factors, play speed and two short settings. SetDBData reads these from a data reader and derives
 * PlayEffectName from the effect name. SaveData and LoadData store every field, the derived name
 * included, in one shared order, so a loaded instance has PlayEffectName without deriving it
 * again.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using System;
using System.Globalization;

public class Effect_BaseData
{
	public int int_EffectTID;
	public string text_BundlePathName = string.Empty;
	public string text_BundleName = string.Empty;
	public string text_EffectName = string.Empty;
	public float float_EffectStartTime;
	public float float_EffectScaleFactor_X;
	public float float_EffectScaleFactor_Y;
	public float float_EffectScaleFactor_Z;
	/// <summary>
	/// Defaults to 1, while the other floats default to 0.
	/// </summary>
	public float float_EffectPlaySpeed = 1f;
	public short short_EffectLoad = -1;
	public short short_EffectDeleteType = -1;
	public string PlayEffectName = string.Empty;
	
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_EffectTID = (int)readData[FieldType[index++]];
		text_BundlePathName = readData[FieldType[index++]].ToString();
		text_BundleName = readData[FieldType[index++]].ToString();
		text_EffectName = readData[FieldType[index++]].ToString();
		// Float columns are turned into invariant text and parsed back, so any numeric column type
		// works: a decimal 1.5 gives "1.5" and then 1.5f. A DBNull becomes an empty string, and
		// float.Parse then throws FormatException.
		float_EffectStartTime = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_EffectScaleFactor_X = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_EffectScaleFactor_Y = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_EffectScaleFactor_Z = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_EffectPlaySpeed = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		// Unboxed as int and narrowed to short, keeping the low 16 bits. SaveData writes these two
		// as 2-byte values, which LoadData reads back with ReadInt16.
		short_EffectLoad = (short)(int)readData[FieldType[index++]];
		short_EffectDeleteType = (short)(int)readData[FieldType[index++]];

		// Split always returns at least one element, so the guard always passes. "Hit_01.prefab"
		// gives "Hit_01", and a name with no dot is used whole.
		string[] arrResult = text_EffectName.Split( new char[]{'.'});
		if( arrResult != null && arrResult.GetLength(0) > 0 )
		{
			PlayEffectName = arrResult[0];
		}

	}

	public void SaveData(BinaryWriter BW)
	{
		BW.Write( int_EffectTID );
		Util.WriteTemplateString(BW,text_BundlePathName);
		Util.WriteTemplateString(BW,text_BundleName);
		Util.WriteTemplateString(BW,text_EffectName);
		BW.Write( float_EffectStartTime );
		BW.Write( float_EffectScaleFactor_X );
		BW.Write( float_EffectScaleFactor_Y );
		BW.Write( float_EffectScaleFactor_Z );
		BW.Write( float_EffectPlaySpeed );
		BW.Write( short_EffectLoad );
		BW.Write( short_EffectDeleteType );
		Util.WriteTemplateString(BW,PlayEffectName);

	}

	public void LoadData( BinaryReader BR )
	{
		int_EffectTID = BR.ReadInt32();
		text_BundlePathName = Util.ReadTemplateString(BR);
		text_BundleName = Util.ReadTemplateString(BR);
		text_EffectName = Util.ReadTemplateString(BR);
		float_EffectStartTime = BR.ReadSingle();
		float_EffectScaleFactor_X = BR.ReadSingle();
		float_EffectScaleFactor_Y = BR.ReadSingle();
		float_EffectScaleFactor_Z = BR.ReadSingle();
		float_EffectPlaySpeed = BR.ReadSingle();        
		short_EffectLoad = BR.ReadInt16();
		short_EffectDeleteType = BR.ReadInt16();
		PlayEffectName = Util.ReadTemplateString(BR);
	}
}
