/*
 * Loads item templates keyed by item TID into one dictionary and serves lookups from it. The
 * templates come either from the Item_Base SQLite table, queried through the shared
 * TemplateDataManager handler, or from a binary .gd file. The database path builds a column list
 * and a parallel list of enum values, reads each row into a new ItemTemplateData and keeps the
 * first row per TID. It then writes the whole dictionary out with SaveTemplate, so a database load
 * also produces the file that LoadTemplate reads. The component is a scene singleton reached
 * through instance and kept across scene loads by Awake, and CloseDB is called on both exit paths
 * after a successful OpenDB.
 */
using UnityEngine;
using System.Data;
using System.Collections.Generic;
using System.IO;

public class ItemTemplateManager : MonoBehaviour 
{
    /// <summary>
    /// Each member's name, prefix included, is used verbatim as a column name in the query. Its
    /// numeric value goes into the field list handed to ItemTemplateData.SetDBData: int_ItemTID is
    /// 0, counting up by one to int_RewardGroupTID at 90. Renaming, inserting or reordering members
    /// therefore changes both what is selected and which values the field list carries.
    /// </summary>
    public enum eDBFIELD
    {
        int_ItemTID=0,	// "ItemTID"
        text_ItemName,	// "ItemName"
        text_Description,	// "Description"
        int_ItemNameType,	// "ItemNameType"
        int_ItemBaseLevel,	// "ItemBaseLevel"
        int_ItemLevel,	// "ItemLevel"
        int_ItemGrade,	// "ItemGrade"
        text_ItemGradeName,	// "ItemGradeName"
        int_UserTrade,	// "UserTrade"
        int_SellingType,	// "SellingType"
        int_SellingAble,	// "SellingAble"
        int_BuyingPrice,	// "BuyingPrice"
        int_SellingPrice,	// "SellingPrice"
        int_CashSellingAble,	// "CashSellingAble"
        int_BuyingCashPrice,	// "BuyingCashPrice"
        int_SellingCashPrice,	// "SellingCashPrice"
        text_IconAtlasesBaseName,	// "IconAtlasesBaseName"
        text_IconAtlasesName,	// "IconAtlasesName"
        int_ItemType,	// "ItemType"
        text_ItemTypeName,	// "ItemTypeName"
        int_ItemSubType,	// "ItemSubType"
        text_ItemSubTypeName,	// "ItemSubTypeName"
        int_UseClassID,	// "UseClassID"
        text_UseClassName,	// "UseClassName"
        int_UseJobID,	// "UseJobID"
        text_UseJobName,	// "UseJobName"
        int_EquipSlotID,	// "EquipSlotID"
        text_EquipSlotName,	// "EquipSlotName"
        int_PeriodType,	// "PeriodType"
        text_PeriodDate,	// "PeriodDate"
        int_PeriodTime,	// "PeriodTime"
        int_MaxStack,	// "MaxStack"
        text_ItemMeshName,	// "ItemMeshName"
        int_FaceItemTID,	// "FaceItemTID"
        text_ItemMaterialName,	// "ItemMaterialName"
        int_AtkJudgment,	// "AtkJudgment	 "
        int_Durability,	// "Durability"
        int_Str,	// "Str"
        int_Dex,	// "Dex"
        int_Con,	// "Con"
        int_Wis,	// "Wis"
        int_Int,	// "Int"
        int_PhyAtk,	// "PhyAtk"
        int_PhyDef,	// "PhyDef"
        int_PhyCri,	// "PhyCri"
        int_PhyHit,	// "PhyHit"
        int_Eva,	// "Eva"
        int_MaxHP,	// "MaxHP"
        int_MaxMP,	// "MaxMP"
        int_HpRec,	// "HpRec"
        int_MpRec,	// "MpRec"
        int_FireAtk,	// "FireAtk"
        int_WaterAtk,	// "WaterAtk"
        int_LightAtk,	// "LightAtk"
        int_NatureAtk,	// "NatureAtk"
        int_DarkAtk,	// "DarkAtk"
        int_FireRes,	// "FireRes"
        int_WaterRes,	// "WaterRes"
        int_LightRes,	// "LightRes"
        int_NatureRes,	// "NatureRes"
        int_DarkRes,	// "DarkRes"
        int_MagAtk,	// "MagAtk"
        int_MagDef,	// "MagDef"
        int_MagCri,	// "MagCri"
        int_MagHit,	// "MagHit"
        float_MoveSpd,	// "MoveSpd"
        float_AtkSpd,	// "AtkSpd"
        float_AtkDistance,	// "AtkDistance"
        float_AtkRange,	// "AtkRange"
        float_CastSpd,	// "CastSpd"
        int_BackAtkAddCri,	// "BackAtkAddCri"
        float_CriRate,	// "CriRate"
        float_CounterAddDmgRate,	// "CounterAddDmgRate"
        int_NeedItemTID,	// "NeedItemTID"
        int_UseCoolDown,	// "UseCoolDown"
        int_StatusTID,	// "StatusTID"
        int_SkillTID,	// "SkillTID"
        int_RandomOptionTID,	// "RandomOptionTID"
        int_FixOption,	// "FixOption"
        int_RandomOptionCount,	// "RandomOptionCount"
        text_DataPath,	// "DataPath"
        text_AssetBundleName,	// "AssetBundleName"
        int_CostumeTId,	// "CostumeTId"
        int_Weight,	// "Weight"
		int_MaxUpgradeLv,
		int_MaxAwakeningLv,
		int_UpgradeExp,
		int_UpgradeType,
		int_LinkSkillLearnGroupTID01,
		int_LinkSkillLearnGroupTID02,
		int_RewardGroupTID,
        };
	/// <summary>
	/// Gates only the Util.DebugLog calls in OpenDB and OnApplicationQuit; the Debug.LogError calls
	/// in the getter and the load methods run regardless.
	/// </summary>
	public bool DebugMessage = false;
	/// <summary>
	/// Keyed by int_ItemTID and holding one template per TID, the first one read. It is filled by
	/// LoadItemTemplateFullLoad and LoadTemplate, read by FindItemTemplate and written out by
	/// SaveTemplate.
	/// </summary>
	private Dictionary<int, ItemTemplateData> m_TemplateContainer = new Dictionary<int, ItemTemplateData>();
	
	static private  ItemTemplateManager s_instance = null;
	/// <summary>
	/// Resolves the singleton lazily: first the cached reference, then any ItemTemplateManager
	/// already in the scene, and as a last resort a new GameObject with the component added, logged
	/// as an error. AddComponent runs Awake at once, which registers the new component and marks it
	/// DontDestroyOnLoad before the getter assigns it here.
	/// </summary>
	static public ItemTemplateManager instance 
	{
		get 
		{
			if(null == s_instance) 
			{
				s_instance = FindObjectOfType(typeof(ItemTemplateManager)) as ItemTemplateManager;
				if( null == s_instance ){
					Debug.LogError("ItemTemplateManager");
					s_instance = new GameObject("ItemTemplateManager").AddComponent(typeof(ItemTemplateManager)) as ItemTemplateManager;
				}
			}
			return s_instance;
		}
	}

	/// <summary>
	/// Returns null for an unknown TID, including before any load, so callers must null-check the
	/// result.
	/// </summary>
	public ItemTemplateData FindItemTemplate(int nItemID)
	{
		if (m_TemplateContainer.ContainsKey(nItemID))
		{
			return (m_TemplateContainer[nItemID]);
		}

		return null;
	}
	
	/// <summary>
	/// Returns false, writing nothing, when the Export .db file is missing, when OpenDB fails or
	/// when the reader is null or has no columns. The dictionary is not cleared first, so a second
	/// call logs each TID already present as an overlap and keeps the earlier entry. On success the
	/// .gd file is saved even if the table had no rows, and then it holds a count of zero.
	/// </summary>
	public  bool LoadItemTemplateFullLoad()
	{
		//우선 Export 폴더에서 확인
		string FileName = Application.persistentDataPath + "/Export/Item_Base";
		FileName += ".db"; 
		if(!File.Exists(FileName))
		{
			return false;
		}

		string strSQL = string.Empty;
		List<int> FieldList = new List<int>();

		// The first column has no leading comma, and each later one is appended as ", name ",
		// giving " int_ItemTID , text_ItemName " after the second step. FieldList gets the
		// matching enum value right after each column, so column k of the select pairs with
		// FieldList[k].
		strSQL = " " + eDBFIELD.int_ItemTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemTID);

		strSQL += ", " + eDBFIELD.text_ItemName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemName);

		strSQL += ", " + eDBFIELD.text_Description.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_Description);

		strSQL += ", " + eDBFIELD.int_ItemNameType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemNameType);

		strSQL += ", " + eDBFIELD.int_ItemBaseLevel.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemBaseLevel);

		strSQL += ", " + eDBFIELD.int_ItemLevel.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemLevel);

		strSQL += ", " + eDBFIELD.int_ItemGrade.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemGrade);

		strSQL += ", " + eDBFIELD.text_ItemGradeName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemGradeName);

		strSQL += ", " + eDBFIELD.int_UserTrade.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UserTrade);

		strSQL += ", " + eDBFIELD.int_SellingType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_SellingType);

		strSQL += ", " + eDBFIELD.int_SellingAble.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_SellingAble);

		strSQL += ", " + eDBFIELD.int_BuyingPrice.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_BuyingPrice);

		strSQL += ", " + eDBFIELD.int_SellingPrice.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_SellingPrice);

		strSQL += ", " + eDBFIELD.int_CashSellingAble.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_CashSellingAble);

		strSQL += ", " + eDBFIELD.int_BuyingCashPrice.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_BuyingCashPrice);

		strSQL += ", " + eDBFIELD.int_SellingCashPrice.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_SellingCashPrice);

		strSQL += ", " + eDBFIELD.text_IconAtlasesBaseName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_IconAtlasesBaseName);

		strSQL += ", " + eDBFIELD.text_IconAtlasesName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_IconAtlasesName);

		strSQL += ", " + eDBFIELD.int_ItemType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemType);

		strSQL += ", " + eDBFIELD.text_ItemTypeName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemTypeName);

		strSQL += ", " + eDBFIELD.int_ItemSubType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_ItemSubType);

		strSQL += ", " + eDBFIELD.text_ItemSubTypeName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemSubTypeName);

		strSQL += ", " + eDBFIELD.int_UseClassID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UseClassID);

		strSQL += ", " + eDBFIELD.text_UseClassName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_UseClassName);

		strSQL += ", " + eDBFIELD.int_UseJobID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UseJobID);

		strSQL += ", " + eDBFIELD.text_UseJobName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_UseJobName);

		strSQL += ", " + eDBFIELD.int_EquipSlotID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_EquipSlotID);

		strSQL += ", " + eDBFIELD.text_EquipSlotName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_EquipSlotName);

		strSQL += ", " + eDBFIELD.int_PeriodType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PeriodType);

		strSQL += ", " + eDBFIELD.text_PeriodDate.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_PeriodDate);

		strSQL += ", " + eDBFIELD.int_PeriodTime.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PeriodTime);

		strSQL += ", " + eDBFIELD.int_MaxStack.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MaxStack);

		strSQL += ", " + eDBFIELD.text_ItemMeshName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemMeshName);

		strSQL += ", " + eDBFIELD.int_FaceItemTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_FaceItemTID);

		strSQL += ", " + eDBFIELD.text_ItemMaterialName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_ItemMaterialName);

		strSQL += ", " + eDBFIELD.int_AtkJudgment.ToString() + "	 ";
		FieldList.Add((int)eDBFIELD.int_AtkJudgment);

		strSQL += ", " + eDBFIELD.int_Durability.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Durability);

		strSQL += ", " + eDBFIELD.int_Str.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Str);

		strSQL += ", " + eDBFIELD.int_Dex.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Dex);

		strSQL += ", " + eDBFIELD.int_Con.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Con);

		strSQL += ", " + eDBFIELD.int_Wis.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Wis);

		strSQL += ", " + eDBFIELD.int_Int.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Int);

		strSQL += ", " + eDBFIELD.int_PhyAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PhyAtk);

		strSQL += ", " + eDBFIELD.int_PhyDef.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PhyDef);

		strSQL += ", " + eDBFIELD.int_PhyCri.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PhyCri);

		strSQL += ", " + eDBFIELD.int_PhyHit.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_PhyHit);

		strSQL += ", " + eDBFIELD.int_Eva.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Eva);

		strSQL += ", " + eDBFIELD.int_MaxHP.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MaxHP);

		strSQL += ", " + eDBFIELD.int_MaxMP.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MaxMP);

		strSQL += ", " + eDBFIELD.int_HpRec.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_HpRec);

		strSQL += ", " + eDBFIELD.int_MpRec.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MpRec);

		strSQL += ", " + eDBFIELD.int_FireAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_FireAtk);

		strSQL += ", " + eDBFIELD.int_WaterAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_WaterAtk);

		strSQL += ", " + eDBFIELD.int_LightAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_LightAtk);

		strSQL += ", " + eDBFIELD.int_NatureAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_NatureAtk);

		strSQL += ", " + eDBFIELD.int_DarkAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_DarkAtk);

		strSQL += ", " + eDBFIELD.int_FireRes.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_FireRes);

		strSQL += ", " + eDBFIELD.int_WaterRes.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_WaterRes);

		strSQL += ", " + eDBFIELD.int_LightRes.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_LightRes);

		strSQL += ", " + eDBFIELD.int_NatureRes.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_NatureRes);

		strSQL += ", " + eDBFIELD.int_DarkRes.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_DarkRes);

		strSQL += ", " + eDBFIELD.int_MagAtk.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MagAtk);

		strSQL += ", " + eDBFIELD.int_MagDef.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MagDef);

		strSQL += ", " + eDBFIELD.int_MagCri.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MagCri);

		strSQL += ", " + eDBFIELD.int_MagHit.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MagHit);

		strSQL += ", " + eDBFIELD.float_MoveSpd.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_MoveSpd);

		strSQL += ", " + eDBFIELD.float_AtkSpd.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_AtkSpd);

		strSQL += ", " + eDBFIELD.float_AtkDistance.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_AtkDistance);

		strSQL += ", " + eDBFIELD.float_AtkRange.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_AtkRange);

		strSQL += ", " + eDBFIELD.float_CastSpd.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_CastSpd);

		strSQL += ", " + eDBFIELD.int_BackAtkAddCri.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_BackAtkAddCri);

		strSQL += ", " + eDBFIELD.float_CriRate.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_CriRate);

		strSQL += ", " + eDBFIELD.float_CounterAddDmgRate.ToString() + " ";
		FieldList.Add((int)eDBFIELD.float_CounterAddDmgRate);

		strSQL += ", " + eDBFIELD.int_NeedItemTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_NeedItemTID);

		strSQL += ", " + eDBFIELD.int_UseCoolDown.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UseCoolDown);

		strSQL += ", " + eDBFIELD.int_StatusTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_StatusTID);

		strSQL += ", " + eDBFIELD.int_SkillTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_SkillTID);

		strSQL += ", " + eDBFIELD.int_RandomOptionTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_RandomOptionTID);

		strSQL += ", " + eDBFIELD.int_FixOption.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_FixOption);

		strSQL += ", " + eDBFIELD.int_RandomOptionCount.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_RandomOptionCount);

		strSQL += ", " + eDBFIELD.text_DataPath.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_DataPath);

		strSQL += ", " + eDBFIELD.text_AssetBundleName.ToString() + " ";
		FieldList.Add((int)eDBFIELD.text_AssetBundleName);

		strSQL += ", " + eDBFIELD.int_CostumeTId.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_CostumeTId);

		strSQL += ", " + eDBFIELD.int_Weight.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_Weight);

		// The last seven columns follow int_Weight (83) in enum order. FieldList therefore ends as
		// 0 through 90: 91 entries, one per enum member, in declaration order.
		strSQL += ", " + eDBFIELD.int_MaxUpgradeLv.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MaxUpgradeLv);

		strSQL += ", " + eDBFIELD.int_MaxAwakeningLv.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_MaxAwakeningLv);

		strSQL += ", " + eDBFIELD.int_UpgradeExp.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UpgradeExp);

		strSQL += ", " + eDBFIELD.int_UpgradeType.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_UpgradeType);

		strSQL += ", " + eDBFIELD.int_LinkSkillLearnGroupTID01.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_LinkSkillLearnGroupTID01);

		strSQL += ", " + eDBFIELD.int_LinkSkillLearnGroupTID02.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_LinkSkillLearnGroupTID02);

		strSQL += ", " + eDBFIELD.int_RewardGroupTID.ToString() + " ";
		FieldList.Add((int)eDBFIELD.int_RewardGroupTID);

		// OpenDB switches the shared handler to the Design folder and opens Item_Base. If it
		// returns false, this method returns without calling CloseDB.
		if (OpenDB())
		{
			// The table name and the comma-joined column list are passed separately. A null
			// reader, or one with no columns, counts as a failed load, and the database is closed
			// before returning.
			IDataReader reader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Item_Base", strSQL);
			if (reader == null || reader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}
			ItemTemplateData TemplatePTR = null;
			while (reader.Read())
			{
				// Each row becomes its own ItemTemplateData filled through the aligned FieldList;
				// int_ItemTID is read only after SetDBData, so the key comes from the row itself.
				TemplatePTR = new ItemTemplateData();
				TemplatePTR.SetDBData(reader, FieldList);
				// Duplicate TIDs keep the first row. For example, rows with TIDs 1001, 1002 and
				// 1001 leave two entries and log one overlap for 1001, and the third row is
				// discarded.
				if (m_TemplateContainer.ContainsKey(TemplatePTR.int_ItemTID) == true)
				{
					Debug.LogError("Find Overlap Key " + TemplatePTR.int_ItemTID);
					TemplatePTR = null;
				}
				else 
				{
					m_TemplateContainer.Add(TemplatePTR.int_ItemTID, TemplatePTR);
				}
			}
			// Closed only after the last row is read, since the loop pulls rows from the open
			// database.
			CloseDB();
		}
		else
		{
			return false;
		}

		// The export goes to a dated folder under Application.dataPath/CustomAssetBundle, created
		// through Util.MakeDiectory. Its return value is used directly as the prefix for
		// Item_Base.gd, and the path is logged at error level.
		string strPath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		string FullPath = Util.MakeDiectory(strPath) + "Item_Base.gd";
		Debug.LogError(FullPath);
		// SaveTemplate writes the whole dictionary, so entries already present from an earlier
		// LoadTemplate are exported too.
		SaveTemplate(FullPath);
		return true;
	}

	/// <summary>
	/// Replaces the dictionary with the records of a file in SaveTemplate's layout: an Int32
	/// header, an Int32 record count, then that many records read by ItemTemplateData.LoadData. The
	/// dictionary is cleared only once the file is known to exist, so a missing file returns false
	/// and leaves the current templates in place.
	/// </summary>
	public bool LoadTemplate(string FileName)
	{
		if(!File.Exists(FileName)) 
		{
			return false;
		}

		m_TemplateContainer.Clear();
		FileStream f = File.OpenRead(FileName);
		if ( f != null )
		{			
			BinaryReader r = new BinaryReader(f);			
			if (r != null)
			{
				int FileType = 0;
				// Reading the header moves the stream to the count; its value is not compared with
				// anything.
				FileType = r.ReadInt32();

				

				int TemplateCount = r.ReadInt32();

				// No record boundaries are stored, so each LoadData call has to read exactly what
				// SaveData wrote. A duplicate TID is logged and dropped: a count of 3 with TIDs 5,
				// 6 and 5 leaves two entries.
				for(int i = 0; i < TemplateCount; ++i)
				{
					ItemTemplateData TemplatePTR = new ItemTemplateData();
					TemplatePTR.LoadData(r);
					if (m_TemplateContainer.ContainsKey(TemplatePTR.int_ItemTID) == false)
					{
						m_TemplateContainer.Add(TemplatePTR.int_ItemTID, TemplatePTR);
					}
					else
					{						
						Debug.LogError("Find Overlap Key " + TemplatePTR.int_ItemTID);
						TemplatePTR = null;
					}
				}
				r.Close();
			}
			f.Close();
		}
		return true;
	}
	
	/// <summary>
	/// Writes the header 100000, the entry count, then each template's SaveData in dictionary
	/// enumeration order, and FileMode.Create truncates an existing file. The count is taken from
	/// the dictionary, so the file holds one record per key.
	/// </summary>
	public  void SaveTemplate(string FileName)
	{
		FileStream f = File.Open(FileName, FileMode.Create);
		if ( f != null )
		{
			BinaryWriter w = new BinaryWriter( f );			
			if( w != null )
			{
				int FileType = 100000;
				w.Write(FileType);

				int TemplateCount = m_TemplateContainer.Count;
				w.Write(TemplateCount);
				foreach (KeyValuePair<int, ItemTemplateData> psPair in m_TemplateContainer)
				{
					ItemTemplateData TemplatePTR = psPair.Value;
					TemplatePTR.SaveData(w);
				}

				w.Close();
			}
			f.Close();
		}
	}

	/// <summary>
	/// Returns false if TemplateDataManager.instance or its SQLITEHANDLER is null, logging only
	/// when DebugMessage is set. Otherwise it points the handler at the Design folder, opens
	/// Item_Base and returns true once both calls are made.
	/// </summary>
	public bool OpenDB()
	{
		if (TemplateDataManager.instance == null)
		{
			if (DebugMessage == true)
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			return false;
		}

		if (TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			if (DebugMessage == true)
			{
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");
			}
			return false;
		}

		//DB 설계 폴더 기본값 설정
		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		// The handler is shared with other managers, and LocalOptionDataManager sets it to Local,
		// so the folder is set again right before each open here.
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Item_Base", false);
		return true;
	}

	/// <summary>
	/// Called on both exit paths of LoadItemTemplateFullLoad after a successful OpenDB.
	/// </summary>
	public void CloseDB()
	{
		if (TemplateDataManager.instance == null)
		{
			return;;
		}
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}

	/// <summary>
	/// Forgets the singleton and empties, then drops, the dictionary at quit, so a later instance
	/// lookup searches the scene again.
	/// </summary>
	void   OnApplicationQuit()  
	{
		if (DebugMessage == true)
		{
			Util.DebugLog("[OnApplicationQuit] TemplateDataManager");
		}

		s_instance = null;
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}

	// Use this for initialization
	public void Awake () 
	{
		// The first instance to wake becomes the singleton and survives scene loads; a later one
		// is not registered while a singleton exists.
		if(null == s_instance)
		{
			DontDestroyOnLoad(this);
			s_instance = this;
		}
	}

	void Start ()
	{
	}
}
