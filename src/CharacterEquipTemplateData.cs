/*
 * Holds a character's nine equipment ids, keyed by int_CharTID. SetDBData fills them from reader
 * columns chosen by FieldType, and SaveData and LoadData write and read them as nine 4-byte
 * integers (36 bytes). All three methods share one field order, which must stay matched across
 * them.
 */
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data;
using System.Data.Sql;
using System.Data.Common;

public class CharacterEquipTemplateData
{
	public int int_CharTID = 0;
	public int int_HairItemID = 0;
	public int int_shoulderID = 0;
	public int int_ChestID = 0;
	public int int_armsID = 0;
	public int int_legsID = 0;
	public int int_footID = 0;
	public int int_WeaponID = 0;
	public int int_FaceID = 0;

    #region SQL DATA

	/// <summary>
	/// FieldType needs at least nine ordinals. Each column must hold exactly an Int32, since the
	/// (int) cast unboxes, so a null or a wider integer column throws InvalidCastException and
	/// leaves the fields read before it already overwritten.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int iReadKeyCount = 0;
		
		int_CharTID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_HairItemID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_shoulderID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_ChestID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_armsID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_legsID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_footID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_WeaponID = (int)readData[FieldType[iReadKeyCount++]];
		
		int_FaceID = (int)readData[FieldType[iReadKeyCount++]];

    }

    #endregion

    #region SETGET Function

    #endregion

    public  void  SaveData(System.IO.BinaryWriter BW)
    {
       	BW.Write(int_CharTID);
		 
		BW.Write(int_HairItemID);
		 
		BW.Write(int_shoulderID);
		 
		BW.Write(int_ChestID);
		 
		BW.Write(int_armsID);
		 
		BW.Write(int_legsID);
		 
		BW.Write(int_footID);
		 
		BW.Write(int_WeaponID);
		 
		BW.Write(int_FaceID);
	}
	
	/// <summary>
	/// Reads the ids in SaveData's order. Because every slot is the same 4-byte int, swapping two
	/// reads would not fail; it would silently put, for example, the shoulder id into the chest
	/// slot.
	/// </summary>
	public  void  LoadData(System.IO.BinaryReader BR)
	{
		int_CharTID = BR.ReadInt32();
		
		int_HairItemID = BR.ReadInt32();
		
		int_shoulderID = BR.ReadInt32();
		
		int_ChestID = BR.ReadInt32();
		
		int_armsID = BR.ReadInt32();
		
		int_legsID = BR.ReadInt32();
		
		int_footID = BR.ReadInt32();
		
		int_WeaponID = BR.ReadInt32();
		
		int_FaceID = BR.ReadInt32();
	}
}
