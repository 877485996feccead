/*
 * Holds the stat row for one character level: ids, job and class, level, five base attributes,
 * combat stats, element attack and resistance values, experience and skill point numbers, target
 * radius, animation scale and weight. SetDBData fills the row from a data reader, SaveData writes
 * it to a binary stream, and LoadData reads it back. All three methods walk the same 34 fields in
 * the same order: 29 ints, then 4 floats, then a final int. Changing any field means updating all
 * three methods in step.
 */
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Data.Sql;
using System.Data.Common;

public class CharacterLevelTemplateData
{
	/// <summary>
	/// These fields have no initializers, so a fresh instance holds 0 everywhere, unlike the -1
	/// defaults in CharacterBaseTemplateData.
	/// </summary>
	public int int_LevelTID;
	public int int_JobID;
	public int int_ClassID;
	public int int_CharLevel;
	public int int_Str;
	public int int_Dex;
	public int int_Con;
	public int int_Wis;
	public int int_Int;
	public int int_PhyAtk;
	public int int_PhyDef;
	public int int_PhyCri;
	public int int_Eva;
	public int int_PhyHit;
	public int int_MaxHp;
	public int int_MaxMp;
	/// <summary>
	/// The element attack values and the resistance values below them use the same element order
	/// (Fire, Water, Light, Nature, Dark) in the reader and in the stream.
	/// </summary>
	public int int_FireAtk;
	public int int_WaterAtk;
	public int int_LightAtk;
	public int int_NatureAtk;
	public int int_DarkAtk;
	public int int_FireRes;
	public int int_WaterRes;
	public int int_LightRes;
	public int int_NatureRes;
	public int int_DarkRes;
	public int int_NeedExp;
	public int int_GiveSkillPoint;
	public int int_DamageForces;
	public float float_TargetRadius;
	public float float_AniScale_X;
	public float float_AniScale_Y;
	public float float_AniScale_Z;
	public int int_Weight;

    #region SQL DATA

	/// <summary>
	/// FieldType maps the i-th field to a reader column ordinal and needs at least 34 entries. For
	/// example, FieldType {0, 1, 2, ...} reads the columns in table order, while a list starting
	/// {3, 0, ...} puts column 3 into int_LevelTID. Integer columns must be exactly Int32, or the
	/// cast throws InvalidCastException, and a failure midway leaves the earlier fields
	/// overwritten.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int iReadKeyCount = 0;
		
		int_LevelTID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_JobID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_ClassID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_CharLevel = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Str = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Dex = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Con = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Wis = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Int = (int)readData[FieldType[iReadKeyCount++]];
		
		int_PhyAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_PhyDef = (int)readData[FieldType[iReadKeyCount++]];
		
		int_PhyCri = (int)readData[FieldType[iReadKeyCount++]];
		
		int_Eva = (int)readData[FieldType[iReadKeyCount++]];
		
		int_PhyHit = (int)readData[FieldType[iReadKeyCount++]];
		
		int_MaxHp = (int)readData[FieldType[iReadKeyCount++]];
		
		int_MaxMp = (int)readData[FieldType[iReadKeyCount++]];
		
		int_FireAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_WaterAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_LightAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_NatureAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_DarkAtk = (int)readData[FieldType[iReadKeyCount++]];
		
		int_FireRes = (int)readData[FieldType[iReadKeyCount++]];
		
		int_WaterRes = (int)readData[FieldType[iReadKeyCount++]];
		
		int_LightRes = (int)readData[FieldType[iReadKeyCount++]];
		
		int_NatureRes = (int)readData[FieldType[iReadKeyCount++]];
		
		int_DarkRes = (int)readData[FieldType[iReadKeyCount++]];
		
		int_NeedExp = (int)readData[FieldType[iReadKeyCount++]];
		
		int_GiveSkillPoint = (int)readData[FieldType[iReadKeyCount++]];
		
		int_DamageForces = (int)readData[FieldType[iReadKeyCount++]];
		
		// The column value is unboxed as double and then narrowed to float, so the column must
		// arrive boxed as a double; a value boxed as Single would throw on the (double) cast.
		float_TargetRadius = (float)(double)readData[FieldType[iReadKeyCount++]];
		
		float_AniScale_X = (float)(double)readData[FieldType[iReadKeyCount++]];
		
		float_AniScale_Y = (float)(double)readData[FieldType[iReadKeyCount++]];
		
		float_AniScale_Z = (float)(double)readData[FieldType[iReadKeyCount++]];
		
		int_Weight = (int)readData[FieldType[iReadKeyCount++]];

    }

    #endregion

    #region SETGET Function

    #endregion

    /// <summary>
    /// Writes 29 ints, 4 floats and a final int, each 4 bytes little-endian, for a 136-byte record
    /// in the order LoadData reads.
    /// </summary>
    public  void  SaveData(System.IO.BinaryWriter BW)
    {
       	BW.Write(int_LevelTID);
		 
		BW.Write(int_JobID);
		 
		BW.Write(int_ClassID);
		 
		BW.Write(int_CharLevel);
		 
		BW.Write(int_Str);
		 
		BW.Write(int_Dex);
		 
		BW.Write(int_Con);
		 
		BW.Write(int_Wis);
		 
		BW.Write(int_Int);
		 
		BW.Write(int_PhyAtk);
		 
		BW.Write(int_PhyDef);
		 
		BW.Write(int_PhyCri);
		 
		BW.Write(int_Eva);
		 
		BW.Write(int_PhyHit);
		 
		BW.Write(int_MaxHp);
		 
		BW.Write(int_MaxMp);
		 
		BW.Write(int_FireAtk);
		 
		BW.Write(int_WaterAtk);
		 
		BW.Write(int_LightAtk);
		 
		BW.Write(int_NatureAtk);
		 
		BW.Write(int_DarkAtk);
		 
		BW.Write(int_FireRes);
		 
		BW.Write(int_WaterRes);
		 
		BW.Write(int_LightRes);
		 
		BW.Write(int_NatureRes);
		 
		BW.Write(int_DarkRes);
		 
		BW.Write(int_NeedExp);
		 
		BW.Write(int_GiveSkillPoint);
		 
		BW.Write(int_DamageForces);
		 
		BW.Write(float_TargetRadius);
		 
		BW.Write(float_AniScale_X);
		 
		BW.Write(float_AniScale_Y);
		 
		BW.Write(float_AniScale_Z);
		 
		BW.Write(int_Weight);
	}
	
	/// <summary>
	/// Reads the values in SaveData's order. The stream has no markers, so any mismatch shifts
	/// every later field, and a truncated stream throws EndOfStreamException with the earlier
	/// fields already overwritten.
	/// </summary>
	public  void  LoadData(System.IO.BinaryReader BR)
	{
		int_LevelTID = BR.ReadInt32();
		
		int_JobID = BR.ReadInt32();
		
		int_ClassID = BR.ReadInt32();
		
		int_CharLevel = BR.ReadInt32();
		
		int_Str = BR.ReadInt32();
		
		int_Dex = BR.ReadInt32();
		
		int_Con = BR.ReadInt32();
		
		int_Wis = BR.ReadInt32();
		
		int_Int = BR.ReadInt32();
		
		int_PhyAtk = BR.ReadInt32();
		
		int_PhyDef = BR.ReadInt32();
		
		int_PhyCri = BR.ReadInt32();
		
		int_Eva = BR.ReadInt32();
		
		int_PhyHit = BR.ReadInt32();
		
		int_MaxHp = BR.ReadInt32();
		
		int_MaxMp = BR.ReadInt32();
		
		int_FireAtk = BR.ReadInt32();
		
		int_WaterAtk = BR.ReadInt32();
		
		int_LightAtk = BR.ReadInt32();
		
		int_NatureAtk = BR.ReadInt32();
		
		int_DarkAtk = BR.ReadInt32();
		
		int_FireRes = BR.ReadInt32();
		
		int_WaterRes = BR.ReadInt32();
		
		int_LightRes = BR.ReadInt32();
		
		int_NatureRes = BR.ReadInt32();
		
		int_DarkRes = BR.ReadInt32();
		
		int_NeedExp = BR.ReadInt32();
		
		int_GiveSkillPoint = BR.ReadInt32();
		
		int_DamageForces = BR.ReadInt32();
		
		float_TargetRadius = BR.ReadSingle();
		
		float_AniScale_X = BR.ReadSingle();
		
		float_AniScale_Y = BR.ReadSingle();
		
		float_AniScale_Z = BR.ReadSingle();
		
		int_Weight = BR.ReadInt32();
	}
}
