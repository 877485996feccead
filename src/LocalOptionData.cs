/*
 * Holds one int, int_IsAgree, taken from the first column named in FieldType and stored in the
 * binary stream as exactly 4 bytes.
 */
using System.Data;
using System.Collections.Generic;
using System.IO;

public class LocalOptionData
{
	public int int_IsAgree = 0;

	public LocalOptionData()
	{

	}

	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_IsAgree = (int)readData[FieldType[index++]];

	}

	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_IsAgree);
	}

	public void LoadData(BinaryReader BR)
	{
		int_IsAgree = BR.ReadInt32();
	}
}
