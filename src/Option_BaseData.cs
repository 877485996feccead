/*
 * Defines three record types for option tables. Each is filled from a database row through
 * IDataReader or from a binary stream, and each can write itself back to a stream. The database
 * path reads columns in a fixed sequence, looking up each column ordinal in a list the caller
 * supplies, so that list must follow the order of the assignments in the setter. SaveData and
 * LoadData write and read the same fields in the same order, with no tags between the ints, so
 * only the same class with the same field order can read a stream back. Only Option_BaseData has
 * the static DebugMessage switch, which logs every field after a load.
 */
using UnityEngine ;
using System.Collections.Generic ;
using System.Data;
using System.Data.Common;
using System.IO;

public class Option_BaseData
{
	/// <summary>
	/// Static, so turning it on logs every field of every Option_BaseData loaded afterwards,
	/// whether from the database or from a stream; SaveData ignores it.
	/// </summary>
	public static bool DebugMessage	=	false;
	
	public Option_BaseData()			{}
	
	private void Init()
	{
		int_OptionTId					=	0;
		text_OptionTIdName01			=	string.Empty;
		text_OptionTIdName02			=	string.Empty;
		text_OptionTIdDescription01		=	string.Empty;
		int_StatusParamID01				=	0;
		int_StatusParamID02				=	0;
		int_StatusID01					=	0;
		int_StatusID02					=	0;
		text_OptionIconAtlasesBaseName	=	string.Empty;
		text_OptionIconAtlasesName		=	string.Empty;
	}
	
	/// <summary>
	/// Copies one row into the fields, taking each field's column ordinal from FieldType in turn:
	/// FieldType[0] gives the column of int_OptionTId, FieldType[1] that of text_OptionTIdName01,
	/// and so on to FieldType[9]. With FieldType = [4, 0, ...] the id comes from column 4 and the
	/// first name from column 0. A list shorter than ten entries throws partway, after the earlier
	/// fields have already been overwritten.
	/// </summary>
	public  void setDBData(IDataReader readData, List<int> FieldType) 
	{
		int Index	=	0;

		// The (System.Int32) cast unboxes, so the column must hold a boxed Int32; a long, a short
		// or DBNull throws InvalidCastException instead of converting.
		int_OptionTId					=	(System.Int32)readData[FieldType[Index++]];
		// ToString accepts any column type, and a DBNull cell becomes an empty string instead of
		// throwing.
		text_OptionTIdName01			=	readData[FieldType[Index++]].ToString();
		text_OptionTIdName02			=	readData[FieldType[Index++]].ToString();
		text_OptionTIdDescription01		=	readData[FieldType[Index++]].ToString();
		int_StatusParamID01				=	(System.Int32)readData[FieldType[Index++]];
		int_StatusParamID02				=	(System.Int32)readData[FieldType[Index++]];
		int_StatusID01					=	(System.Int32)readData[FieldType[Index++]];
		int_StatusID02					=	(System.Int32)readData[FieldType[Index++]];
		text_OptionIconAtlasesBaseName	=	readData[FieldType[Index++]].ToString();
		text_OptionIconAtlasesName		=	readData[FieldType[Index++]].ToString();

		if(DebugMessage)
		{
			Util.DebugLog(int_OptionTId);
			Util.DebugLog(text_OptionTIdName01);
			Util.DebugLog(text_OptionTIdName02);
			Util.DebugLog(text_OptionTIdDescription01);
			Util.DebugLog(int_StatusParamID01);
			Util.DebugLog(int_StatusParamID02);
			Util.DebugLog(int_StatusID01);
			Util.DebugLog(int_StatusID02);
			Util.DebugLog(text_OptionIconAtlasesBaseName);
			Util.DebugLog(text_OptionIconAtlasesName);
		}
	}
	
	/// <summary>
	/// Writes the fields as a flat sequence: BinaryWriter writes each int as four bytes, and each
	/// string goes through Util.WriteTemplateString. This order is the record layout and must match
	/// LoadData exactly; swapping two lines in only one of the methods shifts every later field
	/// when reading.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_OptionTId);
		Util.WriteTemplateString(BW, text_OptionTIdName01);
		Util.WriteTemplateString(BW, text_OptionTIdName02);
		Util.WriteTemplateString(BW, text_OptionTIdDescription01);
		BW.Write(int_StatusParamID01);
		BW.Write(int_StatusParamID02);
		BW.Write(int_StatusID01);
		BW.Write(int_StatusID02);
		Util.WriteTemplateString(BW, text_OptionIconAtlasesBaseName);
		Util.WriteTemplateString(BW, text_OptionIconAtlasesName);
	}
	
	/// <summary>
	/// Reads in exactly the order SaveData wrote. There is no record marker, so reading several
	/// records back to back depends on each call consuming exactly what one SaveData call produced.
	/// A short stream makes BinaryReader throw EndOfStreamException partway, after some fields have
	/// already been replaced.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_OptionTId					=	BR.ReadInt32();
		text_OptionTIdName01			=	Util.ReadTemplateString(BR);
		text_OptionTIdName02			=	Util.ReadTemplateString(BR);
		text_OptionTIdDescription01		=	Util.ReadTemplateString(BR);
		int_StatusParamID01				=	BR.ReadInt32();
		int_StatusParamID02				=	BR.ReadInt32();
		int_StatusID01					=	BR.ReadInt32();
		int_StatusID02					=	BR.ReadInt32();
		text_OptionIconAtlasesBaseName	=	Util.ReadTemplateString(BR);
		text_OptionIconAtlasesName		=	Util.ReadTemplateString(BR);
		
		if(DebugMessage)
		{
			Util.DebugLog(int_OptionTId);
			Util.DebugLog(text_OptionTIdName01);
			Util.DebugLog(text_OptionTIdName02);
			Util.DebugLog(text_OptionTIdDescription01);
			Util.DebugLog(int_StatusParamID01);
			Util.DebugLog(int_StatusParamID02);
			Util.DebugLog(int_StatusID01);
			Util.DebugLog(int_StatusID02);
			Util.DebugLog(text_OptionIconAtlasesBaseName);
			Util.DebugLog(text_OptionIconAtlasesName);
		}
	}	
	
	/// <summary>
	/// The ints start at zero and the strings at string.Empty, so an instance saved before any load
	/// writes those defaults.
	/// </summary>
	public int 			int_OptionTId;
	public int 			int_StatusParamID01;
	public int 			int_StatusParamID02;
	public int 			int_StatusID01;
	public int 			int_StatusID02;
	
	public string 		text_OptionTIdName01			=	string.Empty;
	public string 		text_OptionTIdName02			=	string.Empty;
	public string 		text_OptionTIdDescription01		=	string.Empty;
	public string 		text_OptionIconAtlasesBaseName	=	string.Empty;
	public string 		text_OptionIconAtlasesName		=	string.Empty;
}

/// <summary>
/// Holds an item id and six groups of three ints; each group is read, written and loaded in the
/// same order: the option value, then its min, then its max. This class has no debug logging.
/// </summary>
public class Option_FixOptionData
{
	public Option_FixOptionData(){}
	
	/// <summary>
	/// Named SetDBData here, unlike setDBData on the other two option classes. It reads nineteen
	/// columns through FieldType in order: FieldType[0] for int_itemTId, FieldType[1..3] for group
	/// 01, FieldType[4..6] for group 02, and so on to FieldType[16..18] for group 06. Every column
	/// must hold a boxed Int32.
	/// </summary>
	public void	SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int Index	=	0;

		int_itemTId			=	(System.Int32)readData[FieldType[Index++]];
		
		int_FixOption01		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue01=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue01=	(System.Int32)readData[FieldType[Index++]];

		int_FixOption02		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue02=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue02=	(System.Int32)readData[FieldType[Index++]];
		
		int_FixOption03		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue03=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue03=	(System.Int32)readData[FieldType[Index++]];
		
		int_FixOption04		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue04=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue04=	(System.Int32)readData[FieldType[Index++]];
		
		int_FixOption05		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue05=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue05=	(System.Int32)readData[FieldType[Index++]];
		
		int_FixOption06		=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinValue06=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxValue06=	(System.Int32)readData[FieldType[Index++]];
	}
	
	/// <summary>
	/// With no strings, this writes a fixed record of nineteen four-byte ints, 76 bytes in all,
	/// which LoadData reads back in the same order.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_itemTId);
		
		BW.Write(int_FixOption01);
		BW.Write(int_RandomMinValue01);
		BW.Write(int_RandomMaxValue01);

		BW.Write(int_FixOption02);
		BW.Write(int_RandomMinValue02);
		BW.Write(int_RandomMaxValue02);

		BW.Write(int_FixOption03);
		BW.Write(int_RandomMinValue03);
		BW.Write(int_RandomMaxValue03);

		BW.Write(int_FixOption04);
		BW.Write(int_RandomMinValue04);
		BW.Write(int_RandomMaxValue04);

		BW.Write(int_FixOption05);
		BW.Write(int_RandomMinValue05);
		BW.Write(int_RandomMaxValue05);

		BW.Write(int_FixOption06);
		BW.Write(int_RandomMinValue06);
		BW.Write(int_RandomMaxValue06);
	}
	
	public void LoadData(BinaryReader BR)
	{
		int_itemTId					=	BR.ReadInt32();
		
		int_FixOption01				=	BR.ReadInt32();
		int_RandomMinValue01		=	BR.ReadInt32();
		int_RandomMaxValue01		=	BR.ReadInt32();

		int_FixOption02				=	BR.ReadInt32();
		int_RandomMinValue02		=	BR.ReadInt32();
		int_RandomMaxValue02		=	BR.ReadInt32();

		int_FixOption03				=	BR.ReadInt32();
		int_RandomMinValue03		=	BR.ReadInt32();
		int_RandomMaxValue03		=	BR.ReadInt32();

		int_FixOption04				=	BR.ReadInt32();
		int_RandomMinValue04		=	BR.ReadInt32();
		int_RandomMaxValue04		=	BR.ReadInt32();

		int_FixOption05				=	BR.ReadInt32();
		int_RandomMinValue05		=	BR.ReadInt32();
		int_RandomMaxValue05		=	BR.ReadInt32();

		int_FixOption06				=	BR.ReadInt32();
		int_RandomMinValue06		=	BR.ReadInt32();
		int_RandomMaxValue06		=	BR.ReadInt32();
	}
	
	/// <summary>
	/// Every field starts at -1, unlike the zero defaults in the other classes, so an instance that
	/// was never filled is written as nineteen -1 values.
	/// </summary>
	public	int		int_itemTId				=	-1;

	public	int		int_FixOption01			=	-1;	
	public	int		int_RandomMinValue01	=	-1;		
	public	int		int_RandomMaxValue01	=	-1;	

	public	int		int_FixOption02			=	-1;
	public	int		int_RandomMinValue02	=	-1;	
	public	int		int_RandomMaxValue02	=	-1;		

	public	int		int_FixOption03			=	-1;		
	public	int		int_RandomMinValue03	=	-1;		
	public	int		int_RandomMaxValue03	=	-1;	

	public	int		int_FixOption04			=	-1;		
	public	int		int_RandomMinValue04	=	-1;		
	public	int		int_RandomMaxValue04	=	-1;	

	public	int		int_FixOption05			=	-1;		
	public	int		int_RandomMinValue05	=	-1;		
	public	int		int_RandomMaxValue05	=	-1;	

	public	int		int_FixOption06			=	-1;		
	public	int		int_RandomMinValue06	=	-1;		
	public	int		int_RandomMaxValue06	=	-1;	
}

/// <summary>
/// Holds one option's random range values, twelve per-level floats and twelve per-slot Apply ints.
/// The data comes from a single database row or a single fixed-size binary record.
/// </summary>
public class Option_OptionValueData
{
	public Option_OptionValueData(){}
	
	/// <summary>
	/// Reads thirty-one columns through FieldType: seven ints at FieldType[0..6], twelve floats at
	/// FieldType[7..18] and twelve ints at FieldType[19..30].
	/// </summary>
	public void setDBData(IDataReader readData, List<int> FieldType) 
	{
		int Index	=	0;

		int_OptionTId					=	(System.Int32)readData[FieldType[Index++]];
		int_RandomBaseValue				=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMinPercent			=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxPercent			=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxPlus01				=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxPlus02				=	(System.Int32)readData[FieldType[Index++]];
		int_RandomMaxPlus03				=	(System.Int32)readData[FieldType[Index++]];
		// The column must hold a boxed double. It is unboxed as double and then narrowed to float,
		// so a value such as 0.1 keeps only single precision, and a float or decimal column throws
		// InvalidCastException instead.
		float_Lv5Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv10Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv15Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv20Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv25Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv30Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv35Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv40Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv45Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv50Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv55Value					=	(float)( (double)readData[FieldType[Index++]]);
		float_Lv60Value					=	(float)( (double)readData[FieldType[Index++]]);
		int_WeaponApply					=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorHelmetApply			=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorShoulderApply			=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorJacketApply			=	(System.Int32)readData[FieldType[Index++]];
		int_ArmoGlovesApply				=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorBeltApply				=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorPantsApply				=	(System.Int32)readData[FieldType[Index++]];
		int_ArmorShoesApply				=	(System.Int32)readData[FieldType[Index++]];
		int_NecklaceApply				=	(System.Int32)readData[FieldType[Index++]];
		int_RingApply					=	(System.Int32)readData[FieldType[Index++]];
		int_DecorationApply				=	(System.Int32)readData[FieldType[Index++]];
		int_TokenApply					=	(System.Int32)readData[FieldType[Index++]];
	}

	/// <summary>
	/// Writes 7 ints, 12 floats and 12 ints, four bytes each, giving a fixed 124-byte record. The
	/// floats are written as singles, so anything beyond float precision in the database double is
	/// lost.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_OptionTId);
		BW.Write(int_RandomBaseValue);
		BW.Write(int_RandomMinPercent);
		BW.Write(int_RandomMaxPercent);
		BW.Write(int_RandomMaxPlus01);
		BW.Write(int_RandomMaxPlus02);
		BW.Write(int_RandomMaxPlus03);
		BW.Write(float_Lv5Value);
		BW.Write(float_Lv10Value);
		BW.Write(float_Lv15Value);
		BW.Write(float_Lv20Value);
		BW.Write(float_Lv25Value);
		BW.Write(float_Lv30Value);
		BW.Write(float_Lv35Value);
		BW.Write(float_Lv40Value);
		BW.Write(float_Lv45Value);
		BW.Write(float_Lv50Value);
		BW.Write(float_Lv55Value);
		BW.Write(float_Lv60Value);
		BW.Write(int_WeaponApply);
		BW.Write(int_ArmorHelmetApply);
		BW.Write(int_ArmorShoulderApply);
		BW.Write(int_ArmorJacketApply);
		BW.Write(int_ArmoGlovesApply);
		BW.Write(int_ArmorBeltApply);
		BW.Write(int_ArmorPantsApply);
		BW.Write(int_ArmorShoesApply);
		BW.Write(int_NecklaceApply);
		BW.Write(int_RingApply);
		BW.Write(int_DecorationApply);
		BW.Write(int_TokenApply);
	}

	/// <summary>
	/// Mirrors SaveData with ReadInt32 and ReadSingle in the same positions. Reading a float slot
	/// with ReadInt32, or the reverse, would not fail; it would silently reinterpret the four
	/// bytes.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_OptionTId					=	BR.ReadInt32();
		int_RandomBaseValue				=	BR.ReadInt32();
		int_RandomMinPercent			=	BR.ReadInt32();
		int_RandomMaxPercent			=	BR.ReadInt32();
		int_RandomMaxPlus01				=	BR.ReadInt32();
		int_RandomMaxPlus02				=	BR.ReadInt32();
		int_RandomMaxPlus03				=	BR.ReadInt32();
		float_Lv5Value					=	BR.ReadSingle();
		float_Lv10Value					=	BR.ReadSingle();
		float_Lv15Value					=	BR.ReadSingle();
		float_Lv20Value					=	BR.ReadSingle();
		float_Lv25Value					=	BR.ReadSingle();
		float_Lv30Value					=	BR.ReadSingle();
		float_Lv35Value					=	BR.ReadSingle();
		float_Lv40Value					=	BR.ReadSingle();
		float_Lv45Value					=	BR.ReadSingle();
		float_Lv50Value					=	BR.ReadSingle();
		float_Lv55Value					=	BR.ReadSingle();
		float_Lv60Value					=	BR.ReadSingle();
		int_WeaponApply					=	BR.ReadInt32();
		int_ArmorHelmetApply			=	BR.ReadInt32();
		int_ArmorShoulderApply			=	BR.ReadInt32();
		int_ArmorJacketApply			=	BR.ReadInt32();
		int_ArmoGlovesApply				=	BR.ReadInt32();
		int_ArmorBeltApply				=	BR.ReadInt32();
		int_ArmorPantsApply				=	BR.ReadInt32();
		int_ArmorShoesApply				=	BR.ReadInt32();
		int_NecklaceApply				=	BR.ReadInt32();
		int_RingApply					=	BR.ReadInt32();
		int_DecorationApply				=	BR.ReadInt32();
		int_TokenApply					=	BR.ReadInt32();
	}

	public int	int_OptionTId;
	
	public int	int_RandomBaseValue;
	public int	int_RandomMinPercent;		
	public int	int_RandomMaxPercent;
	
	public int	int_RandomMaxPlus01;
	public int	int_RandomMaxPlus02;		
	public int	int_RandomMaxPlus03;

	/// <summary>
	/// Level-keyed values in steps of five from 5 to 60. Each is a separate field, so adding a
	/// level means editing the declaration, setDBData, SaveData and LoadData together.
	/// </summary>
	public float	float_Lv5Value;
	public float	float_Lv10Value;
	public float	float_Lv15Value;
	public float	float_Lv20Value;
	public float	float_Lv25Value;
	public float	float_Lv30Value;
	public float	float_Lv35Value;
	public float	float_Lv40Value;
	public float	float_Lv45Value;
	public float	float_Lv50Value;
	public float	float_Lv55Value;
	public float	float_Lv60Value;

	public int	int_WeaponApply;
	public int	int_ArmorHelmetApply;		
	public int	int_ArmorShoulderApply;
	public int	int_ArmorJacketApply;
	public int	int_ArmoGlovesApply;
	public int	int_ArmorBeltApply;
	public int	int_ArmorPantsApply;
	public int	int_ArmorShoesApply;
	public int	int_NecklaceApply;
	public int	int_RingApply;
	public int	int_DecorationApply;
	public int	int_TokenApply;
}
