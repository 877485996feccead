/*
 * Holds one tutorial row of ten integer values. SetDBData fills it from a table row, SaveData
 * writes it, and LoadData reads it back. All three touch the fields in the same order, and that
 * shared order is the record format, so adding or moving a field means changing all three
 * together.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class Tutorial_ReadyData
{
	public int int_TemplateTID = -1;
	public int int_SectionType = -1;
	public int int_SelectButtonType = -1;
	public int int_OpenWindow = -1;
	public int int_ActionCommand = -1;
	public int int_ActionCommandCount = -1;
	public int int_NeedItem_01 = -1;
	public int int_NeedItem_02 = -1;
	public int int_NeedItem_03 = -1;
	public int int_NextTemplateTID = -1;

	public Tutorial_ReadyData()
	{
	}

	#region FUNC : 테이블 데이타 설정
	/// <summary>
	/// FieldType maps each field, in declaration order, to a column index of readData; each column
	/// must hold a boxed int, since the direct (int) cast only unboxes and does not convert.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		int_TemplateTID = (int)readData[FieldType[int_Index++]];
		int_SectionType = (int)readData[FieldType[int_Index++]];
		int_SelectButtonType = (int)readData[FieldType[int_Index++]];
		int_OpenWindow = (int)readData[FieldType[int_Index++]];
		int_ActionCommand = (int)readData[FieldType[int_Index++]];
		int_ActionCommandCount = (int)readData[FieldType[int_Index++]];
		int_NeedItem_01 = (int)readData[FieldType[int_Index++]];
		int_NeedItem_02 = (int)readData[FieldType[int_Index++]];
		int_NeedItem_03 = (int)readData[FieldType[int_Index++]];
		int_NextTemplateTID = (int)readData[FieldType[int_Index++]];
	}
	#endregion

	#region FUNC : 데이타 저장
	/// <summary>
	/// Each record is ten 32-bit values, 40 bytes, with no count or header.
	/// </summary>
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_TemplateTID);
		BW.Write(int_SectionType);
		BW.Write(int_SelectButtonType);
		BW.Write(int_OpenWindow);
		BW.Write(int_ActionCommand);
		BW.Write(int_ActionCommandCount);
		BW.Write(int_NeedItem_01);
		BW.Write(int_NeedItem_02);
		BW.Write(int_NeedItem_03);
		BW.Write(int_NextTemplateTID);

	}
	#endregion
	
	#region FUNC : 데이타 로드
	public void LoadData( BinaryReader BR )
	{
		int_TemplateTID = BR.ReadInt32();
		int_SectionType = BR.ReadInt32();
		int_SelectButtonType = BR.ReadInt32();
		int_OpenWindow = BR.ReadInt32();
		int_ActionCommand = BR.ReadInt32();
		int_ActionCommandCount = BR.ReadInt32();
		int_NeedItem_01 = BR.ReadInt32();
		int_NeedItem_02 = BR.ReadInt32();
		int_NeedItem_03 = BR.ReadInt32();
		int_NextTemplateTID = BR.ReadInt32();
	}
	#endregion

}
