/*
 * Holds one store entry row as 46 public fields. SetDBData fills it from a database row, SaveData
 * writes it to a binary stream and LoadData reads it back. All three methods share one fixed field
 * order, the only link between a FieldType position or a byte offset and a field. Compared with
 * Store_AosCashData, it adds text_SlotDescription after text_SlotName, ends with text_ImgURL, and
 * lacks int_IOSRealMoney and text_CheckID. The two stream layouts therefore diverge from the slot
 * description on, and neither class's LoadData can read the other's output.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.IO;

public class Store_BaseData
{
	/// <summary>
	/// An instance that has not been loaded shows -1 in each of its 25 int fields and string.Empty
	/// in each of its 21 string fields; nothing checks these values.
	/// </summary>
	public int int_StoreBaseTID = -1;
	public int int_StoreTID = -1;
	public int int_StoreTapID = -1;
	public string text_StoreTapName = string.Empty;
	public int int_SlotTID = -1;
	public string text_SlotName = string.Empty;
	/// <summary>
	/// Of the three store classes, only this one has text_SlotDescription. It pushes every later
	/// field one position further than in Store_AosCashData.
	/// </summary>
	public string text_SlotDescription = string.Empty;
	public int int_ItemTId = -1;
	public int int_RewardGroupTID = -1;
	public string text_Description = string.Empty;
	public int int_UseClassId = -1;
	public int int_UseJopId = -1;
	public int int_ItemType = -1;
	public int int_ShowReachStageLv = -1;
	public int int_ShowAccountLv = -1;
	public int int_SellStack = -1;
	public int int_PriceGold = -1;
	public int int_PriceGem = -1;
	public int int_RealMoney = -1;
	public int int_FriendPoint = -1;
	public string text_StartSellingDay = string.Empty;
	public string text_EndSellingDay = string.Empty;
	public string text_StartSellingTime = string.Empty;
	public string text_EndSellingTime = string.Empty;
	public int int_SalePriceGold = -1;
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
	public string text_IconAtlasesBaseName = string.Empty;
	public string text_IconAtlasesName = string.Empty;
	public string text_GotyaAD01 = string.Empty;
	public string text_GotyaAD02 = string.Empty;
	public string text_GotyaAD03 = string.Empty;
	public string text_GotyaAD04 = string.Empty;
	public string text_GotyaAD05 = string.Empty;
	public string text_ImgURL = string.Empty;

	/// <summary>
	/// Entry i of FieldType is the reader column ordinal for the i-th field in declaration order,
	/// so the list needs at least 46 entries or indexing throws ArgumentOutOfRangeException. Int
	/// columns are unboxed with a direct (int) cast, which throws InvalidCastException on DBNull,
	/// long or any other boxed type. Fields set before that point keep their new values.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int i = 0;
		// Example: if FieldType starts [4, 1, 0], int_StoreBaseTID reads column 4, int_StoreTID
		// column 1 and int_StoreTapID column 0, and i is then 3.
		int_StoreBaseTID = (int)(readData[FieldType[i++]]);
		int_StoreTID = (int)(readData[FieldType[i++]]);
		int_StoreTapID = (int)(readData[FieldType[i++]]);
		// ToString turns a DBNull string column into an empty string instead of throwing.
		text_StoreTapName = readData[FieldType[i++]].ToString();
		int_SlotTID = (int)(readData[FieldType[i++]]);
		text_SlotName = readData[FieldType[i++]].ToString();
		// Uses FieldType index 6, between the slot name and the item id, matching the place this
		// field has in SaveData and LoadData.
		text_SlotDescription = readData[FieldType[i++]].ToString();
		int_ItemTId = (int)(readData[FieldType[i++]]);
		int_RewardGroupTID = (int)(readData[FieldType[i++]]);
		text_Description = readData[FieldType[i++]].ToString();
		int_UseClassId = (int)(readData[FieldType[i++]]);
		int_UseJopId = (int)(readData[FieldType[i++]]);
		int_ItemType = (int)(readData[FieldType[i++]]);
		int_ShowReachStageLv = (int)(readData[FieldType[i++]]);
		int_ShowAccountLv = (int)(readData[FieldType[i++]]);
		int_SellStack = (int)(readData[FieldType[i++]]);
		int_PriceGold = (int)(readData[FieldType[i++]]);
		int_PriceGem = (int)(readData[FieldType[i++]]);
		// int_RealMoney is followed directly by int_FriendPoint; this class reads no separate iOS
		// price column.
		int_RealMoney = (int)(readData[FieldType[i++]]);
		int_FriendPoint = (int)(readData[FieldType[i++]]);
		text_StartSellingDay = readData[FieldType[i++]].ToString();
		text_EndSellingDay = readData[FieldType[i++]].ToString();
		text_StartSellingTime = readData[FieldType[i++]].ToString();
		text_EndSellingTime = readData[FieldType[i++]].ToString();
		int_SalePriceGold = (int)(readData[FieldType[i++]]);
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
		text_PatchDay = readData[FieldType[i++]].ToString();
		text_IconAtlasesBaseName = readData[FieldType[i++]].ToString();
		text_IconAtlasesName = readData[FieldType[i++]].ToString();
		text_GotyaAD01 = readData[FieldType[i++]].ToString();
		text_GotyaAD02 = readData[FieldType[i++]].ToString();
		text_GotyaAD03 = readData[FieldType[i++]].ToString();
		text_GotyaAD04 = readData[FieldType[i++]].ToString();
		text_GotyaAD05 = readData[FieldType[i++]].ToString();
		// text_ImgURL is the last read, leaving i at 46.
		text_ImgURL = readData[FieldType[i++]].ToString();
	}

	/// <summary>
	/// Writes the fields in declaration order with no names, lengths or version tag. Each int is
	/// written by BinaryWriter.Write(int) as 4 little-endian bytes, 100 bytes for the 25 ints,
	/// interleaved with the strings. Only a reader that consumes exactly this sequence, as LoadData
	/// does, recovers the record.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_StoreBaseTID);
		BW.Write(int_StoreTID);
		BW.Write(int_StoreTapID);
		// Strings take whatever layout Util.WriteTemplateString gives them, so they are read back
		// only with Util.ReadTemplateString.
		Util.WriteTemplateString(BW, text_StoreTapName);
		BW.Write(int_SlotTID);
		Util.WriteTemplateString(BW, text_SlotName);
		Util.WriteTemplateString(BW, text_SlotDescription);
		BW.Write(int_ItemTId);
		BW.Write(int_RewardGroupTID);
		Util.WriteTemplateString(BW, text_Description);
		BW.Write(int_UseClassId);
		BW.Write(int_UseJopId);
		BW.Write(int_ItemType);
		BW.Write(int_ShowReachStageLv);
		BW.Write(int_ShowAccountLv);
		BW.Write(int_SellStack);
		BW.Write(int_PriceGold);
		BW.Write(int_PriceGem);
		BW.Write(int_RealMoney);
		BW.Write(int_FriendPoint);
		Util.WriteTemplateString(BW, text_StartSellingDay);
		Util.WriteTemplateString(BW, text_EndSellingDay);
		Util.WriteTemplateString(BW, text_StartSellingTime);
		Util.WriteTemplateString(BW, text_EndSellingTime);
		BW.Write(int_SalePriceGold);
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
		Util.WriteTemplateString(BW, text_IconAtlasesBaseName);
		Util.WriteTemplateString(BW, text_IconAtlasesName);
		Util.WriteTemplateString(BW, text_GotyaAD01);
		Util.WriteTemplateString(BW, text_GotyaAD02);
		Util.WriteTemplateString(BW, text_GotyaAD03);
		Util.WriteTemplateString(BW, text_GotyaAD04);
		Util.WriteTemplateString(BW, text_GotyaAD05);
		// text_ImgURL is last in all three methods. A new field has to be appended after it in
		// each method to keep earlier positions unchanged.
		Util.WriteTemplateString(BW, text_ImgURL);
	}

	/// <summary>
	/// Reads the fields in the same order SaveData wrote them. Any insertion, removal or swap here
	/// or in SaveData shifts every later read, so ints and strings consume each other's bytes. If
	/// the stream is short, ReadInt32 throws EndOfStreamException midway, leaving earlier fields
	/// replaced and later ones untouched.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_StoreBaseTID = BR.ReadInt32();
		int_StoreTID = BR.ReadInt32();
		int_StoreTapID = BR.ReadInt32();
		text_StoreTapName = Util.ReadTemplateString(BR);
		int_SlotTID = BR.ReadInt32();
		text_SlotName = Util.ReadTemplateString(BR);
		text_SlotDescription = Util.ReadTemplateString(BR);
		int_ItemTId = BR.ReadInt32();
		int_RewardGroupTID = BR.ReadInt32();
		text_Description = Util.ReadTemplateString(BR);
		int_UseClassId = BR.ReadInt32();
		int_UseJopId = BR.ReadInt32();
		int_ItemType = BR.ReadInt32();
		int_ShowReachStageLv = BR.ReadInt32();
		int_ShowAccountLv = BR.ReadInt32();
		int_SellStack = BR.ReadInt32();
		int_PriceGold = BR.ReadInt32();
		int_PriceGem = BR.ReadInt32();
		int_RealMoney = BR.ReadInt32();
		int_FriendPoint = BR.ReadInt32();
		text_StartSellingDay = Util.ReadTemplateString(BR);
		text_EndSellingDay = Util.ReadTemplateString(BR);
		text_StartSellingTime = Util.ReadTemplateString(BR);
		text_EndSellingTime = Util.ReadTemplateString(BR);
		int_SalePriceGold = BR.ReadInt32();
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
		text_PatchDay = Util.ReadTemplateString(BR);
		text_IconAtlasesBaseName = Util.ReadTemplateString(BR);
		text_IconAtlasesName = Util.ReadTemplateString(BR);
		text_GotyaAD01 = Util.ReadTemplateString(BR);
		text_GotyaAD02 = Util.ReadTemplateString(BR);
		text_GotyaAD03 = Util.ReadTemplateString(BR);
		text_GotyaAD04 = Util.ReadTemplateString(BR);
		text_GotyaAD05 = Util.ReadTemplateString(BR);
		text_ImgURL = Util.ReadTemplateString(BR);
	}
}
