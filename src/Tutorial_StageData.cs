/*
 * Holds one tutorial stage row and moves it between a database reader and a binary template file.
 * SetDBData reads nine columns in a fixed order through FieldType. SaveData and LoadData write and
 * read the same fields in one shared order, so a new field must go in at the same position in all
 * three.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;



public class Tutorial_StageData
{
	/// <summary>
	/// -1 marks a field that no reader or stream has filled yet.
	/// </summary>
	public int				int_TemplateTID = -1;
	public int				int_SectionType = -1;
	public int				int_SelectButtonType = -1;
	public int				int_OpenWindow = -1;
	public int				int_UseActionDescription = -1;

	public string 			text_ActionDescription = string.Empty;

	public int              int_ActionCommand = -1;
    public int              int_ActionCommandCount = -1;
    public int              int_NextTemplateTID = -1;

	public Tutorial_StageData() 
	{
	}

	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;

		// FieldType maps each read position to a reader column ordinal and needs at least nine
		// entries. The (int) cast unboxes, so each such column must hold a 32-bit integer; any
		// other type throws InvalidCastException.
		int_TemplateTID = (int)readData[FieldType[s32FieldIndex++]];
		int_SectionType = (int)readData[FieldType[s32FieldIndex++]];
		int_SelectButtonType = (int)readData[FieldType[s32FieldIndex++]];
		int_OpenWindow = (int)readData[FieldType[s32FieldIndex++]];
		int_UseActionDescription = (int)readData[FieldType[s32FieldIndex++]];

		// ToString turns a DBNull column into an empty string instead of throwing.
		text_ActionDescription = readData[FieldType[s32FieldIndex++]].ToString();

		int_ActionCommand = (int)readData[FieldType[s32FieldIndex++]];
		int_ActionCommandCount = (int)readData[FieldType[s32FieldIndex++]];
		int_NextTemplateTID = (int)readData[FieldType[s32FieldIndex++]];
	}
	
	public void SaveData(BinaryWriter BW) 
	{
		// The five leading ints take 20 bytes, followed by the string in Util's template format
		// and three more ints.
		BW.Write(int_TemplateTID);
		BW.Write(int_SectionType);
		BW.Write(int_SelectButtonType);
		BW.Write(int_OpenWindow);
		BW.Write(int_UseActionDescription);

		Util.WriteTemplateString(BW, text_ActionDescription);

		BW.Write(int_ActionCommand);
		BW.Write(int_ActionCommandCount);
		BW.Write(int_NextTemplateTID);
	}
	
	public void LoadData(BinaryReader BR) 
	{
		int_TemplateTID = BR.ReadInt32();
		int_SectionType = BR.ReadInt32();
		int_SelectButtonType = BR.ReadInt32();
		int_OpenWindow = BR.ReadInt32();
		int_UseActionDescription = BR.ReadInt32();

		text_ActionDescription = Util.ReadTemplateString(BR);

		int_ActionCommand = BR.ReadInt32();
		int_ActionCommandCount = BR.ReadInt32();
		int_NextTemplateTID = BR.ReadInt32();
	}
}
