/*
 * Holds one item template row of 91 public fields and moves it between a database reader row and a
 * compact binary stream. SetDBData fills the fields in declaration order, taking the column
 * ordinal for the Nth field from the FieldType list. SaveData and LoadData walk that same order:
 * they write ints and floats directly as 4-byte values, and they pass strings to
 * Util.WriteTemplateString and Util.ReadTemplateString. The stream never names a field, so the
 * order shared by these three methods is the only contract between writer and reader, and a change
 * to one must be made in all three.
 */
using System.Data;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Numeric fields start at 0 and the 15 string fields start at null until SetDBData or LoadData
/// assigns them.
/// </summary>
public class ItemTemplateData
{
	/// <summary>
	/// First field in all three orders, so SetDBData takes it from FieldType[0] and it occupies the
	/// first 4 bytes of a saved record.
	/// </summary>
	public int int_ItemTID = 0;
	public string text_ItemName;
	public string text_Description;
	public int int_ItemNameType = 0;
	public int int_ItemBaseLevel = 0;
	public int int_ItemLevel = 0;
	public int int_ItemGrade = 0;
	public string text_ItemGradeName;
	/// <summary>
	/// Eight consecutive ints that take 32 contiguous bytes in the stream.
	/// </summary>
	public int int_UserTrade = 0;
	public int int_SellingType = 0;
	public int int_SellingAble = 0;
	public int int_BuyingPrice = 0;
	public int int_SellingPrice = 0;
	public int int_CashSellingAble = 0;
	public int int_BuyingCashPrice = 0;
	public int int_SellingCashPrice = 0;
	public string text_IconAtlasesBaseName;
	public string text_IconAtlasesName;
	/// <summary>
	/// Typed as ITEM_TYPE but read from the database and the stream as a plain int, so any int
	/// value can land here even if ITEM_TYPE names no member for it.
	/// </summary>
	public ITEM_TYPE int_ItemType;
	public string text_ItemTypeName;
	public int int_ItemSubType = 0;
	public string text_ItemSubTypeName;
	public int int_UseClassID = 0;
	public string text_UseClassName;
	public int int_UseJobID = 0;
	public string text_UseJobName;
	public int int_EquipSlotID = 0;
	public string text_EquipSlotName;
	public int int_PeriodType = 0;
	public string text_PeriodDate;
	public int int_PeriodTime = 0;
	public int int_MaxStack = 0;
	public string text_ItemMeshName;
	public int int_FaceItemTID = 0;
	public string text_ItemMaterialName;
	/// <summary>
	/// From here to int_MagHit are 30 consecutive int fields, handled in every method as one
	/// contiguous 120-byte run.
	/// </summary>
	public int int_AtkJudgment = 0;
	public int int_Durability = 0;
	public int int_Str = 0;
	public int int_Dex = 0;
	public int int_Con = 0;
	public int int_Wis = 0;
	public int int_Int = 0;
	public int int_PhyAtk = 0;
	public int int_PhyDef = 0;
	public int int_PhyCri = 0;
	public int int_PhyHit = 0;
	public int int_Eva = 0;
	public int int_MaxHP = 0;
	public int int_MaxMP = 0;
	public int int_HpRec = 0;
	public int int_MpRec = 0;
	public int int_FireAtk = 0;
	public int int_WaterAtk = 0;
	public int int_LightAtk = 0;
	public int int_NatureAtk = 0;
	public int int_DarkAtk = 0;
	public int int_FireRes = 0;
	public int int_WaterRes = 0;
	public int int_LightRes = 0;
	public int int_NatureRes = 0;
	public int int_DarkRes = 0;
	public int int_MagAtk = 0;
	public int int_MagDef = 0;
	public int int_MagCri = 0;
	public int int_MagHit = 0;
	/// <summary>
	/// The seven float fields (these five plus float_CriRate and float_CounterAddDmgRate) come from
	/// double database columns but are kept and saved as 4-byte singles, so they carry only float
	/// precision.
	/// </summary>
	public float float_MoveSpd = 0;
	public float float_AtkSpd = 0;
	public float float_AtkDistance = 0;
	public float float_AtkRange = 0;
	public float float_CastSpd = 0;
	public int int_BackAtkAddCri = 0;
	public float float_CriRate = 0;
	public float float_CounterAddDmgRate = 0;
	public int int_NeedItemTID = 0;
	public int int_UseCoolDown = 0;
	public int int_StatusTID = 0;
	public int int_SkillTID = 0;
	public int int_RandomOptionTID = 0;
	public int int_FixOption = 0;
	public int int_RandomOptionCount = 0;
	public string text_DataPath;
	public string text_AssetBundleName;
	public int int_CostumeTId = 0;
	public int int_Weigth = 0;
	public int int_MaxUpgradeLv = 0;
	public int int_MaxAwakeningLv = 0;
	public int int_UpgradeExp = 0;
	public int int_UpgradeType = 0;
	public int int_LinkSkillLearnGroupTID01 = 0;
	public int int_LinkSkillLearnGroupTID02 = 0;
	public int int_RewardGroupTID = 0;

	/// <summary>
	/// Leaves every field at its initializer; callers fill the instance with SetDBData or LoadData.
	/// </summary>
	public ItemTemplateData()
	{

	}

	/// <summary>
	/// Copies the current reader row into the fields, so the reader must already be positioned on a
	/// row. FieldType is indexed by field position: entry 0 gives the column for int_ItemTID, entry
	/// 1 for text_ItemName, and so on up to entry 90 for int_RewardGroupTID. The list therefore
	/// needs at least 91 entries. With fewer, an ArgumentOutOfRangeException stops the fill
	/// partway, and the earlier fields have already been overwritten.
	/// </summary>
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		// index advances once per assignment. Inserting a field here shifts every later field onto
		// the next ordinal, so FieldType must be reordered to match.
		int index = 0;
		// The (int) casts unbox, so the column value must be boxed exactly as Int32. A boxed
		// Int64, Int16 or DBNull throws InvalidCastException instead of converting.
		int_ItemTID = (int)readData[FieldType[index++]];
		// Strings go through ToString, so any column type is accepted here, and a DBNull value
		// becomes an empty string rather than throwing.
		text_ItemName = readData[FieldType[index++]].ToString();
		text_Description = readData[FieldType[index++]].ToString();
		int_ItemNameType = (int)readData[FieldType[index++]];
		int_ItemBaseLevel = (int)readData[FieldType[index++]];
		int_ItemLevel = (int)readData[FieldType[index++]];
		int_ItemGrade = (int)readData[FieldType[index++]];
		text_ItemGradeName = readData[FieldType[index++]].ToString();
		int_UserTrade = (int)readData[FieldType[index++]];
		int_SellingType = (int)readData[FieldType[index++]];
		int_SellingAble = (int)readData[FieldType[index++]];
		int_BuyingPrice = (int)readData[FieldType[index++]];
		int_SellingPrice = (int)readData[FieldType[index++]];
		int_CashSellingAble = (int)readData[FieldType[index++]];
		int_BuyingCashPrice = (int)readData[FieldType[index++]];
		int_SellingCashPrice = (int)readData[FieldType[index++]];
		text_IconAtlasesBaseName = readData[FieldType[index++]].ToString();
		text_IconAtlasesName = readData[FieldType[index++]].ToString();
		// The column must hold a boxed Int32; the enum cast that follows does no range check.
		int_ItemType = (ITEM_TYPE)(int)readData[FieldType[index++]];
		text_ItemTypeName = readData[FieldType[index++]].ToString();
		int_ItemSubType = (int)readData[FieldType[index++]];
		text_ItemSubTypeName = readData[FieldType[index++]].ToString();
		int_UseClassID = (int)readData[FieldType[index++]];
		text_UseClassName = readData[FieldType[index++]].ToString();
		int_UseJobID = (int)readData[FieldType[index++]];
		text_UseJobName = readData[FieldType[index++]].ToString();
		int_EquipSlotID = (int)readData[FieldType[index++]];
		text_EquipSlotName = readData[FieldType[index++]].ToString();
		int_PeriodType = (int)readData[FieldType[index++]];
		text_PeriodDate = readData[FieldType[index++]].ToString();
		int_PeriodTime = (int)readData[FieldType[index++]];
		int_MaxStack = (int)readData[FieldType[index++]];
		text_ItemMeshName = readData[FieldType[index++]].ToString();
		int_FaceItemTID = (int)readData[FieldType[index++]];
		text_ItemMaterialName = readData[FieldType[index++]].ToString();
		int_AtkJudgment = (int)readData[FieldType[index++]];
		int_Durability = (int)readData[FieldType[index++]];
		int_Str = (int)readData[FieldType[index++]];
		int_Dex = (int)readData[FieldType[index++]];
		int_Con = (int)readData[FieldType[index++]];
		int_Wis = (int)readData[FieldType[index++]];
		int_Int = (int)readData[FieldType[index++]];
		int_PhyAtk = (int)readData[FieldType[index++]];
		int_PhyDef = (int)readData[FieldType[index++]];
		int_PhyCri = (int)readData[FieldType[index++]];
		int_PhyHit = (int)readData[FieldType[index++]];
		int_Eva = (int)readData[FieldType[index++]];
		int_MaxHP = (int)readData[FieldType[index++]];
		int_MaxMP = (int)readData[FieldType[index++]];
		int_HpRec = (int)readData[FieldType[index++]];
		int_MpRec = (int)readData[FieldType[index++]];
		int_FireAtk = (int)readData[FieldType[index++]];
		int_WaterAtk = (int)readData[FieldType[index++]];
		int_LightAtk = (int)readData[FieldType[index++]];
		int_NatureAtk = (int)readData[FieldType[index++]];
		int_DarkAtk = (int)readData[FieldType[index++]];
		int_FireRes = (int)readData[FieldType[index++]];
		int_WaterRes = (int)readData[FieldType[index++]];
		int_LightRes = (int)readData[FieldType[index++]];
		int_NatureRes = (int)readData[FieldType[index++]];
		int_DarkRes = (int)readData[FieldType[index++]];
		int_MagAtk = (int)readData[FieldType[index++]];
		int_MagDef = (int)readData[FieldType[index++]];
		int_MagCri = (int)readData[FieldType[index++]];
		int_MagHit = (int)readData[FieldType[index++]];
		// The column must be boxed as Double, and a boxed Single or Decimal throws. The value is
		// then rounded to the nearest float, so 0.1 becomes 0.100000001490116.
		float_MoveSpd = (float)(double)readData[FieldType[index++]];
		float_AtkSpd = (float)(double)readData[FieldType[index++]];
		float_AtkDistance = (float)(double)readData[FieldType[index++]];
		float_AtkRange = (float)(double)readData[FieldType[index++]];
		float_CastSpd = (float)(double)readData[FieldType[index++]];
		int_BackAtkAddCri = (int)readData[FieldType[index++]];
		float_CriRate = (float)(double)readData[FieldType[index++]];
		float_CounterAddDmgRate = (float)(double)readData[FieldType[index++]];
		int_NeedItemTID = (int)readData[FieldType[index++]];
		int_UseCoolDown = (int)readData[FieldType[index++]];
		int_StatusTID = (int)readData[FieldType[index++]];
		int_SkillTID = (int)readData[FieldType[index++]];
		int_RandomOptionTID = (int)readData[FieldType[index++]];
		int_FixOption = (int)readData[FieldType[index++]];
		int_RandomOptionCount = (int)readData[FieldType[index++]];
		text_DataPath = readData[FieldType[index++]].ToString();
		text_AssetBundleName = readData[FieldType[index++]].ToString();
		int_CostumeTId = (int)readData[FieldType[index++]];
		int_Weigth = (int)readData[FieldType[index++]];
		int_MaxUpgradeLv = (int)readData[FieldType[index++]];
		int_MaxAwakeningLv = (int)readData[FieldType[index++]];
		int_UpgradeExp = (int)readData[FieldType[index++]];
		int_UpgradeType = (int)readData[FieldType[index++]];
		int_LinkSkillLearnGroupTID01 = (int)readData[FieldType[index++]];
		int_LinkSkillLearnGroupTID02 = (int)readData[FieldType[index++]];
		// Last of the 91 reads; index ends at 91, and any FieldType entries beyond position 90 are
		// never used.
		int_RewardGroupTID = (int)readData[FieldType[index++]];

	}

	/// <summary>
	/// Writes the fields in exactly the order SetDBData assigns them and LoadData reads them. Each
	/// int and float takes 4 little-endian bytes, so the 69 ints (int_ItemType included) and 7
	/// floats come to 304 bytes, plus whatever the 15 template strings take. Nothing delimits
	/// fields or records, so a caller that packs several items back to back relies on LoadData
	/// consuming exactly what this method wrote.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_ItemTID);
		// Util.ReadTemplateString must sit at this same position in LoadData, or every later field
		// is read from the wrong bytes.
		Util.WriteTemplateString(BW, text_ItemName);
		Util.WriteTemplateString(BW, text_Description);
		BW.Write(int_ItemNameType);
		BW.Write(int_ItemBaseLevel);
		BW.Write(int_ItemLevel);
		BW.Write(int_ItemGrade);
		Util.WriteTemplateString(BW, text_ItemGradeName);
		BW.Write(int_UserTrade);
		BW.Write(int_SellingType);
		BW.Write(int_SellingAble);
		BW.Write(int_BuyingPrice);
		BW.Write(int_SellingPrice);
		BW.Write(int_CashSellingAble);
		BW.Write(int_BuyingCashPrice);
		BW.Write(int_SellingCashPrice);
		Util.WriteTemplateString(BW, text_IconAtlasesBaseName);
		Util.WriteTemplateString(BW, text_IconAtlasesName);
		// The enum is written through an explicit int cast, giving 4 bytes that match the
		// ReadInt32 in LoadData.
		BW.Write((int)int_ItemType);
		Util.WriteTemplateString(BW, text_ItemTypeName);
		BW.Write(int_ItemSubType);
		Util.WriteTemplateString(BW, text_ItemSubTypeName);
		BW.Write(int_UseClassID);
		Util.WriteTemplateString(BW, text_UseClassName);
		BW.Write(int_UseJobID);
		Util.WriteTemplateString(BW, text_UseJobName);
		BW.Write(int_EquipSlotID);
		Util.WriteTemplateString(BW, text_EquipSlotName);
		BW.Write(int_PeriodType);
		Util.WriteTemplateString(BW, text_PeriodDate);
		BW.Write(int_PeriodTime);
		BW.Write(int_MaxStack);
		Util.WriteTemplateString(BW, text_ItemMeshName);
		BW.Write(int_FaceItemTID);
		Util.WriteTemplateString(BW, text_ItemMaterialName);
		BW.Write(int_AtkJudgment);
		BW.Write(int_Durability);
		BW.Write(int_Str);
		BW.Write(int_Dex);
		BW.Write(int_Con);
		BW.Write(int_Wis);
		BW.Write(int_Int);
		BW.Write(int_PhyAtk);
		BW.Write(int_PhyDef);
		BW.Write(int_PhyCri);
		BW.Write(int_PhyHit);
		BW.Write(int_Eva);
		BW.Write(int_MaxHP);
		BW.Write(int_MaxMP);
		BW.Write(int_HpRec);
		BW.Write(int_MpRec);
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
		BW.Write(int_MagAtk);
		BW.Write(int_MagDef);
		BW.Write(int_MagCri);
		BW.Write(int_MagHit);
		// Float fields pick the 4-byte single overload. Changing one to double would switch the
		// overload and grow the record by 4 bytes, breaking every stream written before.
		BW.Write(float_MoveSpd);
		BW.Write(float_AtkSpd);
		BW.Write(float_AtkDistance);
		BW.Write(float_AtkRange);
		BW.Write(float_CastSpd);
		BW.Write(int_BackAtkAddCri);
		BW.Write(float_CriRate);
		BW.Write(float_CounterAddDmgRate);
		BW.Write(int_NeedItemTID);
		BW.Write(int_UseCoolDown);
		BW.Write(int_StatusTID);
		BW.Write(int_SkillTID);
		BW.Write(int_RandomOptionTID);
		BW.Write(int_FixOption);
		BW.Write(int_RandomOptionCount);
		Util.WriteTemplateString(BW, text_DataPath);
		Util.WriteTemplateString(BW, text_AssetBundleName);
		BW.Write(int_CostumeTId);
		BW.Write(int_Weigth);
		BW.Write(int_MaxUpgradeLv);
		BW.Write(int_MaxAwakeningLv);
		BW.Write(int_UpgradeExp);
		BW.Write(int_UpgradeType);
		BW.Write(int_LinkSkillLearnGroupTID01);
		BW.Write(int_LinkSkillLearnGroupTID02);
		BW.Write(int_RewardGroupTID);
	}

	/// <summary>
	/// Reads one record written by SaveData, assigning fields in the same order. It always reads a
	/// fixed sequence of values whatever the stream holds. If the stream ends early,
	/// EndOfStreamException is thrown after the earlier fields are already replaced. A stream
	/// written in a different field order loads shifted, meaningless values without any error.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_ItemTID = BR.ReadInt32();
		text_ItemName = Util.ReadTemplateString(BR);
		text_Description = Util.ReadTemplateString(BR);
		int_ItemNameType = BR.ReadInt32();
		int_ItemBaseLevel = BR.ReadInt32();
		int_ItemLevel = BR.ReadInt32();
		int_ItemGrade = BR.ReadInt32();
		text_ItemGradeName = Util.ReadTemplateString(BR);
		int_UserTrade = BR.ReadInt32();
		int_SellingType = BR.ReadInt32();
		int_SellingAble = BR.ReadInt32();
		int_BuyingPrice = BR.ReadInt32();
		int_SellingPrice = BR.ReadInt32();
		int_CashSellingAble = BR.ReadInt32();
		int_BuyingCashPrice = BR.ReadInt32();
		int_SellingCashPrice = BR.ReadInt32();
		text_IconAtlasesBaseName = Util.ReadTemplateString(BR);
		text_IconAtlasesName = Util.ReadTemplateString(BR);
		// Any int read here becomes an ITEM_TYPE, even one with no named member.
		int_ItemType = (ITEM_TYPE)BR.ReadInt32();
		text_ItemTypeName = Util.ReadTemplateString(BR);
		int_ItemSubType = BR.ReadInt32();
		text_ItemSubTypeName = Util.ReadTemplateString(BR);
		int_UseClassID = BR.ReadInt32();
		text_UseClassName = Util.ReadTemplateString(BR);
		int_UseJobID = BR.ReadInt32();
		text_UseJobName = Util.ReadTemplateString(BR);
		int_EquipSlotID = BR.ReadInt32();
		text_EquipSlotName = Util.ReadTemplateString(BR);
		int_PeriodType = BR.ReadInt32();
		text_PeriodDate = Util.ReadTemplateString(BR);
		int_PeriodTime = BR.ReadInt32();
		int_MaxStack = BR.ReadInt32();
		text_ItemMeshName = Util.ReadTemplateString(BR);
		int_FaceItemTID = BR.ReadInt32();
		text_ItemMaterialName = Util.ReadTemplateString(BR);
		int_AtkJudgment = BR.ReadInt32();
		int_Durability = BR.ReadInt32();
		int_Str = BR.ReadInt32();
		int_Dex = BR.ReadInt32();
		int_Con = BR.ReadInt32();
		int_Wis = BR.ReadInt32();
		int_Int = BR.ReadInt32();
		int_PhyAtk = BR.ReadInt32();
		int_PhyDef = BR.ReadInt32();
		int_PhyCri = BR.ReadInt32();
		int_PhyHit = BR.ReadInt32();
		int_Eva = BR.ReadInt32();
		int_MaxHP = BR.ReadInt32();
		int_MaxMP = BR.ReadInt32();
		int_HpRec = BR.ReadInt32();
		int_MpRec = BR.ReadInt32();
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
		int_MagAtk = BR.ReadInt32();
		int_MagDef = BR.ReadInt32();
		int_MagCri = BR.ReadInt32();
		int_MagHit = BR.ReadInt32();
		// ReadSingle matches the 4-byte floats that SaveData writes; no conversion back to double
		// takes place.
		float_MoveSpd = BR.ReadSingle();
		float_AtkSpd = BR.ReadSingle();
		float_AtkDistance = BR.ReadSingle();
		float_AtkRange = BR.ReadSingle();
		float_CastSpd = BR.ReadSingle();
		int_BackAtkAddCri = BR.ReadInt32();
		float_CriRate = BR.ReadSingle();
		float_CounterAddDmgRate = BR.ReadSingle();
		int_NeedItemTID = BR.ReadInt32();
		int_UseCoolDown = BR.ReadInt32();
		int_StatusTID = BR.ReadInt32();
		int_SkillTID = BR.ReadInt32();
		int_RandomOptionTID = BR.ReadInt32();
		int_FixOption = BR.ReadInt32();
		int_RandomOptionCount = BR.ReadInt32();
		text_DataPath = Util.ReadTemplateString(BR);
		text_AssetBundleName = Util.ReadTemplateString(BR);
		int_CostumeTId = BR.ReadInt32();
		int_Weigth = BR.ReadInt32();
		int_MaxUpgradeLv = BR.ReadInt32();
		int_MaxAwakeningLv = BR.ReadInt32();
		int_UpgradeExp = BR.ReadInt32();
		int_UpgradeType = BR.ReadInt32();
		int_LinkSkillLearnGroupTID01 = BR.ReadInt32();
		int_LinkSkillLearnGroupTID02 = BR.ReadInt32();
		// After this read the stream is positioned at the first byte after this record.
		int_RewardGroupTID = BR.ReadInt32();
	}
}
