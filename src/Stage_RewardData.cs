/*
 * Carries one stage reward row: two leading keys and eight reward slots, each slot holding an
 * index, an item, a count, a probability, a display name and an image name. SetDBData fills the
 * object from a database reader, SaveData writes it to a binary stream and LoadData reads it back.
 * All three methods walk the fields in one identical order, and that shared order is the only
 * description of the binary layout, so a record written by SaveData reads back correctly only
 * while LoadData matches it field by field.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

/// <summary>
/// Fields are public and assigned directly, and the class checks nothing itself, so any value a
/// column or stream holds, including negative counts or probabilities, is kept as given.
/// </summary>
public class Stage_RewardData
{
	/// <summary>
	/// The two leading integers come first in every sequence the methods use, ahead of slot 01.
	/// </summary>
	public int		int_StageRewardTID;
	public int		int_StageTID;
	/// <summary>
	/// Slot 01 starts here; slots 01 through 08 repeat the same six fields in the same order, four
	/// integers then two strings, and every method below follows that pattern.
	/// </summary>
	public int		int_IndexTID_01;
	public int		int_ItemTID_01;
	public int		int_ItemCount_01;
	/// <summary>
	/// The probability is kept as a raw integer; nothing in this class scales it or sums it across
	/// slots.
	/// </summary>
	public int		int_ItemProbability_01;
	public string	text_RewardName_01;
	public string	text_RewardImgName_01;
	public int		int_IndexTID_02;
	public int		int_ItemTID_02;
	public int		int_ItemCount_02;
	public int		int_ItemProbability_02;
	public string	text_RewardName_02;
	public string	text_RewardImgName_02;
	public int		int_IndexTID_03;
	public int		int_ItemTID_03;
	public int		int_ItemCount_03;
	public int		int_ItemProbability_03;
	public string	text_RewardName_03;
	public string	text_RewardImgName_03;
	public int		int_IndexTID_04;
	public int		int_ItemTID_04;
	public int		int_ItemCount_04;
	public int		int_ItemProbability_04;
	public string	text_RewardName_04;
	public string	text_RewardImgName_04;
	public int		int_IndexTID_05;
	public int		int_ItemTID_05;
	public int		int_ItemCount_05;
	public int		int_ItemProbability_05;
	public string	text_RewardName_05;
	public string	text_RewardImgName_05;
	public int		int_IndexTID_06;
	public int		int_ItemTID_06;
	public int		int_ItemCount_06;
	public int		int_ItemProbability_06;
	public string	text_RewardName_06;
	public string	text_RewardImgName_06;
	public int		int_IndexTID_07;
	public int		int_ItemTID_07;
	public int		int_ItemCount_07;
	public int		int_ItemProbability_07;
	public string	text_RewardName_07;
	public string	text_RewardImgName_07;
	public int		int_IndexTID_08;
	public int		int_ItemTID_08;
	public int		int_ItemCount_08;
	public int		int_ItemProbability_08;
	public string	text_RewardName_08;
	public string	text_RewardImgName_08;

	
	/// <summary>
	/// Init resets every integer to -1 and every string to "none", unlike the defaults a fresh
	/// object gets from the runtime, which are 0 for the integers and null for the strings.
	/// </summary>
	void Init()
	{
		int_StageRewardTID						= -1;
		int_StageTID							= -1;
		int_IndexTID_01							= -1;
		int_ItemTID_01							= -1;
		int_ItemCount_01						= -1;
		int_ItemProbability_01					= -1;
		text_RewardName_01						= "none";
		text_RewardImgName_01					= "none";
		int_IndexTID_02							= -1;
		int_ItemTID_02							= -1;
		int_ItemCount_02						= -1;
		int_ItemProbability_02					= -1;
		text_RewardName_02						= "none";
		text_RewardImgName_02					= "none";
		int_IndexTID_03							= -1;
		int_ItemTID_03							= -1;
		int_ItemCount_03						= -1;
		int_ItemProbability_03					= -1;
		text_RewardName_03						= "none";
		text_RewardImgName_03					= "none";
		int_IndexTID_04							= -1;
		int_ItemTID_04							= -1;
		int_ItemCount_04						= -1;
		int_ItemProbability_04					= -1;
		text_RewardName_04						= "none";
		text_RewardImgName_04					= "none";
		int_IndexTID_05							= -1;
		int_ItemTID_05							= -1;
		int_ItemCount_05						= -1;
		int_ItemProbability_05					= -1;
		text_RewardName_05						= "none";
		text_RewardImgName_05					= "none";
		int_IndexTID_06							= -1;
		int_ItemTID_06							= -1;
		int_ItemCount_06						= -1;
		int_ItemProbability_06					= -1;
		text_RewardName_06						= "none";
		text_RewardImgName_06					= "none";
		int_IndexTID_07							= -1;
		int_ItemTID_07							= -1;
		int_ItemCount_07						= -1;
		int_ItemProbability_07					= -1;
		text_RewardName_07						= "none";
		text_RewardImgName_07					= "none";
		int_IndexTID_08							= -1;
		int_ItemTID_08							= -1;
		int_ItemCount_08						= -1;
		int_ItemProbability_08					= -1;
		text_RewardName_08						= "none";
		text_RewardImgName_08					= "none";
	}
	//##################################################
	//	< public >
	//##################################################
	public void SetDBData( IDataReader readData, List<int> FieldType )
	{
		// FieldType must hold at least 50 ordinals, 2 keys plus 8 slots of 6 values. The index
		// advances once per field, so moving one line shifts every later column onto the wrong
		// field.
		int iCount = 0;
		// Each integer is unboxed straight from the reader, so the column must arrive as a boxed
		// Int32. A long, short or DBNull value throws InvalidCastException, and the fields
		// assigned before that point keep their new values.
		int_StageRewardTID						= (int)readData[FieldType[iCount++]];
		int_StageTID							= (int)readData[FieldType[iCount++]];
		int_IndexTID_01							= (int)readData[FieldType[iCount++]];
		int_ItemTID_01							= (int)readData[FieldType[iCount++]];
		int_ItemCount_01						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_01					= (int)readData[FieldType[iCount++]];
		// Text columns go through ToString, so a DBNull value becomes an empty string rather than
		// throwing.
		text_RewardName_01						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_01					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_02							= (int)readData[FieldType[iCount++]];
		int_ItemTID_02							= (int)readData[FieldType[iCount++]];
		int_ItemCount_02						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_02					= (int)readData[FieldType[iCount++]];
		text_RewardName_02						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_02					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_03							= (int)readData[FieldType[iCount++]];
		int_ItemTID_03							= (int)readData[FieldType[iCount++]];
		int_ItemCount_03						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_03					= (int)readData[FieldType[iCount++]];
		text_RewardName_03						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_03					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_04							= (int)readData[FieldType[iCount++]];
		int_ItemTID_04							= (int)readData[FieldType[iCount++]];
		int_ItemCount_04						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_04					= (int)readData[FieldType[iCount++]];
		text_RewardName_04						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_04					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_05							= (int)readData[FieldType[iCount++]];
		int_ItemTID_05							= (int)readData[FieldType[iCount++]];
		int_ItemCount_05						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_05					= (int)readData[FieldType[iCount++]];
		text_RewardName_05						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_05					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_06							= (int)readData[FieldType[iCount++]];
		int_ItemTID_06							= (int)readData[FieldType[iCount++]];
		int_ItemCount_06						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_06					= (int)readData[FieldType[iCount++]];
		text_RewardName_06						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_06					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_07							= (int)readData[FieldType[iCount++]];
		int_ItemTID_07							= (int)readData[FieldType[iCount++]];
		int_ItemCount_07						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_07					= (int)readData[FieldType[iCount++]];
		text_RewardName_07						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_07					= readData[FieldType[iCount++]].ToString();
		int_IndexTID_08							= (int)readData[FieldType[iCount++]];
		int_ItemTID_08							= (int)readData[FieldType[iCount++]];
		int_ItemCount_08						= (int)readData[FieldType[iCount++]];
		int_ItemProbability_08					= (int)readData[FieldType[iCount++]];
		text_RewardName_08						= readData[FieldType[iCount++]].ToString();
		text_RewardImgName_08					= readData[FieldType[iCount++]].ToString();
	}
	
	/// <summary>
	/// SaveData writes the fields in exactly the order LoadData reads them. BinaryWriter stores
	/// each int as four little-endian bytes, so a record holds 34 integers, 136 bytes in all,
	/// interleaved with 16 strings whose encoding Util.WriteTemplateString decides.
	/// </summary>
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_StageRewardTID);
		BW.Write(int_StageTID);
		BW.Write(int_IndexTID_01);
		BW.Write(int_ItemTID_01);
		BW.Write(int_ItemCount_01);
		BW.Write(int_ItemProbability_01);
		// Strings go through Util.WriteTemplateString rather than BW.Write, so LoadData must use
		// the matching Util.ReadTemplateString, or every later read starts at the wrong byte.
		Util.WriteTemplateString(BW, text_RewardName_01);
		Util.WriteTemplateString(BW, text_RewardImgName_01);
		BW.Write(int_IndexTID_02);
		BW.Write(int_ItemTID_02);
		BW.Write(int_ItemCount_02);
		BW.Write(int_ItemProbability_02);
		Util.WriteTemplateString(BW, text_RewardName_02);
		Util.WriteTemplateString(BW, text_RewardImgName_02);
		BW.Write(int_IndexTID_03);
		BW.Write(int_ItemTID_03);
		BW.Write(int_ItemCount_03);
		BW.Write(int_ItemProbability_03);
		Util.WriteTemplateString(BW, text_RewardName_03);
		Util.WriteTemplateString(BW, text_RewardImgName_03);
		BW.Write(int_IndexTID_04);
		BW.Write(int_ItemTID_04);
		BW.Write(int_ItemCount_04);
		BW.Write(int_ItemProbability_04);
		Util.WriteTemplateString(BW, text_RewardName_04);
		Util.WriteTemplateString(BW, text_RewardImgName_04);
		BW.Write(int_IndexTID_05);
		BW.Write(int_ItemTID_05);
		BW.Write(int_ItemCount_05);
		BW.Write(int_ItemProbability_05);
		Util.WriteTemplateString(BW, text_RewardName_05);
		Util.WriteTemplateString(BW, text_RewardImgName_05);
		BW.Write(int_IndexTID_06);
		BW.Write(int_ItemTID_06);
		BW.Write(int_ItemCount_06);
		BW.Write(int_ItemProbability_06);
		Util.WriteTemplateString(BW, text_RewardName_06);
		Util.WriteTemplateString(BW, text_RewardImgName_06);
		BW.Write(int_IndexTID_07);
		BW.Write(int_ItemTID_07);
		BW.Write(int_ItemCount_07);
		BW.Write(int_ItemProbability_07);
		Util.WriteTemplateString(BW, text_RewardName_07);
		Util.WriteTemplateString(BW, text_RewardImgName_07);
		// Slot 08 is the last group. A new slot has to be added at the same point in SetDBData,
		// SaveData and LoadData to keep the three sequences aligned.
		BW.Write(int_IndexTID_08);
		BW.Write(int_ItemTID_08);
		BW.Write(int_ItemCount_08);
		BW.Write(int_ItemProbability_08);
		Util.WriteTemplateString(BW, text_RewardName_08);
		Util.WriteTemplateString(BW, text_RewardImgName_08);
	}
	
	/// <summary>
	/// LoadData consumes exactly what SaveData produced, starting at the stream's current position,
	/// so several records can be read back to back from one stream. A stream that ends early throws
	/// EndOfStreamException partway, with the earlier fields already overwritten.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		// Nothing is validated while reading, so a stream written in another field order can load
		// with values landing in the wrong fields.
		int_StageRewardTID						= BR.ReadInt32();
		int_StageTID							= BR.ReadInt32();
		int_IndexTID_01							= BR.ReadInt32();
		int_ItemTID_01							= BR.ReadInt32();
		int_ItemCount_01						= BR.ReadInt32();
		int_ItemProbability_01					= BR.ReadInt32();
		// Slot 01's name is read after 2 keys and 4 slot integers, so it begins 6 × 4 = 24 bytes
		// into the record.
		text_RewardName_01						= Util.ReadTemplateString(BR);
		text_RewardImgName_01					= Util.ReadTemplateString(BR);
		int_IndexTID_02							= BR.ReadInt32();
		int_ItemTID_02							= BR.ReadInt32();
		int_ItemCount_02						= BR.ReadInt32();
		int_ItemProbability_02					= BR.ReadInt32();
		// Slot 02's integers begin after slot 01's two strings, so their byte offset depends on
		// those strings' lengths and cannot be known without reading them.
		text_RewardName_02						= Util.ReadTemplateString(BR);
		text_RewardImgName_02					= Util.ReadTemplateString(BR);
		int_IndexTID_03							= BR.ReadInt32();
		int_ItemTID_03							= BR.ReadInt32();
		int_ItemCount_03						= BR.ReadInt32();
		int_ItemProbability_03					= BR.ReadInt32();
		text_RewardName_03						= Util.ReadTemplateString(BR);
		text_RewardImgName_03					= Util.ReadTemplateString(BR);
		int_IndexTID_04							= BR.ReadInt32();
		int_ItemTID_04							= BR.ReadInt32();
		int_ItemCount_04						= BR.ReadInt32();
		int_ItemProbability_04					= BR.ReadInt32();
		text_RewardName_04						= Util.ReadTemplateString(BR);
		text_RewardImgName_04					= Util.ReadTemplateString(BR);
		int_IndexTID_05							= BR.ReadInt32();
		int_ItemTID_05							= BR.ReadInt32();
		int_ItemCount_05						= BR.ReadInt32();
		int_ItemProbability_05					= BR.ReadInt32();
		text_RewardName_05						= Util.ReadTemplateString(BR);
		text_RewardImgName_05					= Util.ReadTemplateString(BR);
		int_IndexTID_06							= BR.ReadInt32();
		int_ItemTID_06							= BR.ReadInt32();
		int_ItemCount_06						= BR.ReadInt32();
		int_ItemProbability_06					= BR.ReadInt32();
		text_RewardName_06						= Util.ReadTemplateString(BR);
		text_RewardImgName_06					= Util.ReadTemplateString(BR);
		int_IndexTID_07							= BR.ReadInt32();
		int_ItemTID_07							= BR.ReadInt32();
		int_ItemCount_07						= BR.ReadInt32();
		int_ItemProbability_07					= BR.ReadInt32();
		text_RewardName_07						= Util.ReadTemplateString(BR);
		text_RewardImgName_07					= Util.ReadTemplateString(BR);
		int_IndexTID_08							= BR.ReadInt32();
		int_ItemTID_08							= BR.ReadInt32();
		int_ItemCount_08						= BR.ReadInt32();
		int_ItemProbability_08					= BR.ReadInt32();
		text_RewardName_08						= Util.ReadTemplateString(BR);
		text_RewardImgName_08					= Util.ReadTemplateString(BR);
	}
}
