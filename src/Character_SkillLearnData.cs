/*
 * Holds one skill-learning record and moves it between a database row, read by SetDBData, and a
 * binary record, written by SaveData and read back by LoadData. All three methods walk the fields
 * in one shared order. The binary layout is just that sequence of 32-bit integers and template
 * strings, with no header or field tags. Adding, removing or reordering a field means changing
 * SaveData and LoadData together, or stored records will be misread from that field on.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;

public class Character_SkillLearnData
{
	/// <summary>
	/// Enum fields are stored as their underlying int, and a cast from int accepts numbers that
	/// have no named member.
	/// </summary>
	public SKILL_WEAPONCONTION_TYPE int_SkillWeaponCondition;
	public int int_SkillLearnTID = -1;
	public int int_KeyTID = -1;
	public string text_SkillName = string.Empty;
	public int int_JobID = -1;
	public int int_SkillLevel = -1;
	public int int_LearnLevel = -1;
	public int int_SkillTapTID = -1;
	public int int_NeedGold = -1;
	public string text_IconAtlasesBaseName = string.Empty;
	public string text_IconAtlasesName = string.Empty;
	/// <summary>
	/// Four prior key and level pairs follow, and each is handled as key then level. Every field
	/// defaults to -1 until data fills it.
	/// </summary>
	public int int_PriorKeyTID_01 = -1;
	public int int_PriorSkillLevel_01 = -1;
	public int int_PriorKeyTID_02 = -1;
	public int int_PriorSkillLevel_02 = -1;
	public int int_PriorKeyTID_03 = -1;
	public int int_PriorSkillLevel_03 = -1;
	public int int_PriorKeyTID_04 = -1;
	public int int_PriorSkillLevel_04 = -1;
	public SKILL_PRIOR_TYPE int_PriorType = SKILL_PRIOR_TYPE.PRIOR_TYPE_ALL;
	public int int_SkillIconPoz_X = -1;
	public int int_SkillIconPoz_Y = -1;
	
	/// <summary>
	/// FieldType maps read position to column ordinal, so FieldType[0] is the ordinal of the learn
	/// TID column; 22 entries are consumed in all. Each (int) cast unboxes, so the column must hold
	/// a boxed Int32, and a DBNull or a long throws InvalidCastException. Text columns go through
	/// ToString, which turns DBNull into an empty string.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_SkillLearnTID = (int)readData[FieldType[index++]];
		int_KeyTID = (int)readData[FieldType[index++]];
		text_SkillName = readData[FieldType[index++]].ToString();
		int_JobID = (int)readData[FieldType[index++]];
		int_SkillWeaponCondition = (SKILL_WEAPONCONTION_TYPE)(int)readData[FieldType[index++]];
		int_SkillLevel = (int)readData[FieldType[index++]];
		int_LearnLevel = (int)readData[FieldType[index++]];
		int_SkillTapTID = (int)readData[FieldType[index++]];
		int_NeedGold = (int)readData[FieldType[index++]];
		text_IconAtlasesBaseName = readData[FieldType[index++]].ToString();
		text_IconAtlasesName = readData[FieldType[index++]].ToString();
		int_PriorKeyTID_01 = (int)readData[FieldType[index++]];
		int_PriorSkillLevel_01 = (int)readData[FieldType[index++]];
		int_PriorKeyTID_02 = (int)readData[FieldType[index++]];
		int_PriorSkillLevel_02 = (int)readData[FieldType[index++]];
		int_PriorKeyTID_03 = (int)readData[FieldType[index++]];
		int_PriorSkillLevel_03 = (int)readData[FieldType[index++]];
		int_PriorKeyTID_04 = (int)readData[FieldType[index++]];
		int_PriorSkillLevel_04 = (int)readData[FieldType[index++]];
		int_PriorType = (SKILL_PRIOR_TYPE)(int)readData[FieldType[index++]];
		int_SkillIconPoz_X = (int)readData[FieldType[index++]];
		int_SkillIconPoz_Y = (int)readData[FieldType[index++]];

	}

	/// <summary>
	/// Writes 19 Int32 values (76 bytes) and three template strings, in the order SetDBData reads
	/// the columns.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write( int_SkillLearnTID );
		BW.Write( int_KeyTID );
		Util.WriteTemplateString(BW,text_SkillName);
		BW.Write( int_JobID );
		BW.Write( (int)int_SkillWeaponCondition );
		BW.Write( int_SkillLevel );
		BW.Write( int_LearnLevel );
		BW.Write( int_SkillTapTID );
		BW.Write( int_NeedGold );
		Util.WriteTemplateString(BW,text_IconAtlasesBaseName);
		Util.WriteTemplateString(BW,text_IconAtlasesName);
		BW.Write( int_PriorKeyTID_01 );
		BW.Write( int_PriorSkillLevel_01 );
		BW.Write( int_PriorKeyTID_02 );
		BW.Write( int_PriorSkillLevel_02 );
		BW.Write( int_PriorKeyTID_03 );
		BW.Write( int_PriorSkillLevel_03 );
		BW.Write( int_PriorKeyTID_04 );
		BW.Write( int_PriorSkillLevel_04 );
		BW.Write( (int)int_PriorType );
		BW.Write( int_SkillIconPoz_X );
		BW.Write( int_SkillIconPoz_Y );

	}

	/// <summary>
	/// Must mirror SaveData exactly, because reading one field out of turn moves every later value
	/// onto the wrong bytes.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_SkillLearnTID = BR.ReadInt32();
		int_KeyTID = BR.ReadInt32();
		text_SkillName = Util.ReadTemplateString(BR);
		int_JobID = BR.ReadInt32();
		int_SkillWeaponCondition = (SKILL_WEAPONCONTION_TYPE)BR.ReadInt32();
		int_SkillLevel = BR.ReadInt32();
		int_LearnLevel = BR.ReadInt32();
		int_SkillTapTID = BR.ReadInt32();
		int_NeedGold = BR.ReadInt32();
		text_IconAtlasesBaseName = Util.ReadTemplateString(BR);
		text_IconAtlasesName = Util.ReadTemplateString(BR);
		int_PriorKeyTID_01 = BR.ReadInt32();
		int_PriorSkillLevel_01 = BR.ReadInt32();
		int_PriorKeyTID_02 = BR.ReadInt32();
		int_PriorSkillLevel_02 = BR.ReadInt32();
		int_PriorKeyTID_03 = BR.ReadInt32();
		int_PriorSkillLevel_03 = BR.ReadInt32();
		int_PriorKeyTID_04 = BR.ReadInt32();
		int_PriorSkillLevel_04 = BR.ReadInt32();
		int_PriorType = (SKILL_PRIOR_TYPE)BR.ReadInt32();
		int_SkillIconPoz_X = BR.ReadInt32();
		int_SkillIconPoz_Y = BR.ReadInt32();

	}
}
