/*
 * Holds a narrower store entry of 29 public fields. SetDBData loads it from a database row,
 * SaveData writes it to a binary stream and LoadData reads it back, all three walking the fields
 * in one fixed order. It has no base, slot or reward ids and prices items in int_PriceRealMoney
 * and int_PriceGem. Its third field is a string where Store_AosCashData and Store_BaseData have an
 * int, so its stream layout differs from theirs from that point on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;
public class Store_CashData
{
	/// <summary>
	/// An instance that has not been loaded shows -1 in each of its 19 int fields and string.Empty
	/// in each of its 10 string fields.
	/// </summary>
	public int int_StoreTid = -1;
	public int int_StoreTapID = -1;
	public string text_StoreTapName = string.Empty;
	public int int_ItemTID = -1;
	public int int_UseClassID = -1;
	public int int_UseJopID = -1;
	public int int_ShowReachStageLv = -1;
	public int int_ShowAccountLv = -1;
	public int int_SellStack = -1;
	public int int_PriceRealMoney = -1;
	public int int_PriceGem = -1;
	public string text_StartSellingDay = string.Empty;
	public string text_EndSellingDay = string.Empty;
	public string text_StartSellingTime = string.Empty;
	public string text_EndSellingTime = string.Empty;
	public int int_SalePriceRealMoney = -1;
	public int int_SalePriceGem = -1;
	public string text_SaleStartSellingDay = string.Empty;
	public string text_SaleEndSellingDay = string.Empty;
	public string text_SaleStartSellingTime = string.Empty;
	public string text_SaleEndSellingTime = string.Empty;
	public int int_SundaySell = -1;
	public int int_MondaySell = -1;
	public int int_TuesdaySell = -1;
	public int int_WednesdaySell = -1;
	public int int_ThursdaySell = -1;
	public int int_FridaySell = -1;
	public int int_SaturdaySell = -1;
	public string text_PatchDay = string.Empty;

	/// <summary>
	/// Entry i of FieldType gives the reader column ordinal for the i-th field in declaration
	/// order, so at least 29 entries are needed, or indexing throws ArgumentOutOfRangeException. A
	/// direct (int) cast throws InvalidCastException on DBNull or any non-int boxed value, while
	/// ToString turns a DBNull string column into an empty string. Fields assigned before a throw
	/// keep their new values.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int i = 0;
		// Example: if FieldType starts [2, 7], int_StoreTid reads column 2 and int_StoreTapID
		// column 7, and i is then 2.
		int_StoreTid = (int)(readData[FieldType[i++]]);
		int_StoreTapID = (int)(readData[FieldType[i++]]);
		text_StoreTapName = readData[FieldType[i++]].ToString();
		int_ItemTID = (int)(readData[FieldType[i++]]);
		int_UseClassID = (int)(readData[FieldType[i++]]);
		int_UseJopID = (int)(readData[FieldType[i++]]);
		int_ShowReachStageLv = (int)(readData[FieldType[i++]]);
		int_ShowAccountLv = (int)(readData[FieldType[i++]]);
		int_SellStack = (int)(readData[FieldType[i++]]);
		int_PriceRealMoney = (int)(readData[FieldType[i++]]);
		int_PriceGem = (int)(readData[FieldType[i++]]);
		text_StartSellingDay = readData[FieldType[i++]].ToString();
		text_EndSellingDay = readData[FieldType[i++]].ToString();
		text_StartSellingTime = readData[FieldType[i++]].ToString();
		text_EndSellingTime = readData[FieldType[i++]].ToString();
		int_SalePriceRealMoney = (int)(readData[FieldType[i++]]);
		int_SalePriceGem = (int)(readData[FieldType[i++]]);
		text_SaleStartSellingDay = readData[FieldType[i++]].ToString();
		text_SaleEndSellingDay = readData[FieldType[i++]].ToString();
		text_SaleStartSellingTime = readData[FieldType[i++]].ToString();
		text_SaleEndSellingTime = readData[FieldType[i++]].ToString();
		int_SundaySell = (int)(readData[FieldType[i++]]);
		int_MondaySell = (int)(readData[FieldType[i++]]);
		int_TuesdaySell = (int)(readData[FieldType[i++]]);
		int_WednesdaySell = (int)(readData[FieldType[i++]]);
		int_ThursdaySell = (int)(readData[FieldType[i++]]);
		int_FridaySell = (int)(readData[FieldType[i++]]);
		int_SaturdaySell = (int)(readData[FieldType[i++]]);
		// text_PatchDay is the last read, leaving i at 29.
		text_PatchDay = readData[FieldType[i++]].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order with no names or lengths. Each int takes 4
	/// little-endian bytes, 76 bytes for the 19 ints, and strings go through
	/// Util.WriteTemplateString, so only LoadData's exact mirror sequence can rebuild the record.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_StoreTid);
		BW.Write(int_StoreTapID);
		Util.WriteTemplateString(BW, text_StoreTapName);
		BW.Write(int_ItemTID);
		BW.Write(int_UseClassID);
		BW.Write(int_UseJopID);
		BW.Write(int_ShowReachStageLv);
		BW.Write(int_ShowAccountLv);
		BW.Write(int_SellStack);
		BW.Write(int_PriceRealMoney);
		BW.Write(int_PriceGem);
		Util.WriteTemplateString(BW, text_StartSellingDay);
		Util.WriteTemplateString(BW, text_EndSellingDay);
		Util.WriteTemplateString(BW, text_StartSellingTime);
		Util.WriteTemplateString(BW, text_EndSellingTime);
		BW.Write(int_SalePriceRealMoney);
		BW.Write(int_SalePriceGem);
		Util.WriteTemplateString(BW, text_SaleStartSellingDay);
		Util.WriteTemplateString(BW, text_SaleEndSellingDay);
		Util.WriteTemplateString(BW, text_SaleStartSellingTime);
		Util.WriteTemplateString(BW, text_SaleEndSellingTime);
		BW.Write(int_SundaySell);
		BW.Write(int_MondaySell);
		BW.Write(int_TuesdaySell);
		BW.Write(int_WednesdaySell);
		BW.Write(int_ThursdaySell);
		BW.Write(int_FridaySell);
		BW.Write(int_SaturdaySell);
		Util.WriteTemplateString(BW, text_PatchDay);
	}

	/// <summary>
	/// Reads in exactly SaveData's order, so changing the order in one method without the other
	/// shifts every later field. If the stream is short, ReadInt32 throws EndOfStreamException
	/// partway, leaving earlier fields overwritten.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_StoreTid = BR.ReadInt32();
		int_StoreTapID = BR.ReadInt32();
		text_StoreTapName = Util.ReadTemplateString(BR);
		int_ItemTID = BR.ReadInt32();
		int_UseClassID = BR.ReadInt32();
		int_UseJopID = BR.ReadInt32();
		int_ShowReachStageLv = BR.ReadInt32();
		int_ShowAccountLv = BR.ReadInt32();
		int_SellStack = BR.ReadInt32();
		int_PriceRealMoney = BR.ReadInt32();
		int_PriceGem = BR.ReadInt32();
		text_StartSellingDay = Util.ReadTemplateString(BR);
		text_EndSellingDay = Util.ReadTemplateString(BR);
		text_StartSellingTime = Util.ReadTemplateString(BR);
		text_EndSellingTime = Util.ReadTemplateString(BR);
		int_SalePriceRealMoney = BR.ReadInt32();
		int_SalePriceGem = BR.ReadInt32();
		text_SaleStartSellingDay = Util.ReadTemplateString(BR);
		text_SaleEndSellingDay = Util.ReadTemplateString(BR);
		text_SaleStartSellingTime = Util.ReadTemplateString(BR);
		text_SaleEndSellingTime = Util.ReadTemplateString(BR);
		int_SundaySell = BR.ReadInt32();
		int_MondaySell = BR.ReadInt32();
		int_TuesdaySell = BR.ReadInt32();
		int_WednesdaySell = BR.ReadInt32();
		int_ThursdaySell = BR.ReadInt32();
		int_FridaySell = BR.ReadInt32();
		int_SaturdaySell = BR.ReadInt32();
		// text_PatchDay is last in all three methods; a new field has to be appended after it in
		// each one.
		text_PatchDay = Util.ReadTemplateString(BR);
	}
}
