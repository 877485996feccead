/*
 * Holds one skill-tree layout row: a key, a job, a target key and eight X/Y coordinate pairs.
 * Every field defaults to -1 until SetDBData fills it from a data reader in a fixed column order.
 */
using System.Collections.Generic;
using System.Data;

public class Character_SkillTreeData
{
	public int int_KeyTID = -1;
	public short short_JobID = -1;
	public int int_LearnLineTargetKeyTID = -1;
	public int int_BaseLine_X_01 = -1;
	public int int_BaseLine_Y_01 = -1;
	public int int_BaseLine_X_02 = -1;
	public int int_BaseLine_Y_02 = -1;
	public int int_BaseLine_X_03 = -1;
	public int int_BaseLine_Y_03 = -1;
	public int int_BaseLine_X_04 = -1;
	public int int_BaseLine_Y_04 = -1;
	public int int_BaseLine_X_05 = -1;
	public int int_BaseLine_Y_05 = -1;
	public int int_BaseLine_X_06 = -1;
	public int int_BaseLine_Y_06 = -1;
	public int int_BaseLine_X_07 = -1;
	public int int_BaseLine_Y_07 = -1;
	public int int_BaseLine_X_08 = -1;
	public int int_BaseLine_Y_08 = -1;

	/// <summary>
	/// Consumes 19 ordinals from FieldType in field order. Every column must hold a boxed Int32, or
	/// the unboxing cast throws.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_KeyTID = (int)readData[FieldType[index++]];
		// The job value is unboxed as int and then narrowed to short. In the default unchecked
		// context only the low 16 bits are kept, so 70000 becomes 4464.
		short_JobID = (short)(int)readData[FieldType[index++]];
		int_LearnLineTargetKeyTID = (int)readData[FieldType[index++]];
		int_BaseLine_X_01 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_01 = (int)readData[FieldType[index++]];
		int_BaseLine_X_02 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_02 = (int)readData[FieldType[index++]];
		int_BaseLine_X_03 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_03 = (int)readData[FieldType[index++]];
		int_BaseLine_X_04 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_04 = (int)readData[FieldType[index++]];
		int_BaseLine_X_05 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_05 = (int)readData[FieldType[index++]];
		int_BaseLine_X_06 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_06 = (int)readData[FieldType[index++]];
		int_BaseLine_X_07 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_07 = (int)readData[FieldType[index++]];
		int_BaseLine_X_08 = (int)readData[FieldType[index++]];
		int_BaseLine_Y_08 = (int)readData[FieldType[index++]];

	}
}
