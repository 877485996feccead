/*
 * Defines five row types for map event tables, each filled from a database reader through a
 * FieldType list of column ordinals taken in declaration order. The base, mission and reward rows
 * also write themselves to a BinaryWriter and read back from a BinaryReader in that same order, so
 * their SetDBData, SaveData and LoadData must change together. Numeric fields start at -1 until
 * assigned. Columns that feed short fields are unboxed as Int32 and then narrowed.
 */
using System.Data;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Three ints make a fixed 12-byte record, and FieldType needs at least 3 entries.
/// </summary>
public class MapEvent_BaseData
{
	public int int_MapEventTID = -1;
	public int int_MissionGroupTID = -1;
	public int int_TrapGroupTID = -1;

	public MapEvent_BaseData()
	{

	}

	/// <summary>
	/// A DBNull or non-Int32 column throws InvalidCastException on unboxing, leaving the earlier
	/// fields already assigned.
	/// </summary>
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_MapEventTID = (int)readData[FieldType[index++]];
		int_MissionGroupTID = (int)readData[FieldType[index++]];
		int_TrapGroupTID = (int)readData[FieldType[index++]];

	}

	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_MapEventTID);
		BW.Write(int_MissionGroupTID);
		BW.Write(int_TrapGroupTID);
	}

	public void LoadData(BinaryReader BR)
	{
		int_MapEventTID = BR.ReadInt32();
		int_MissionGroupTID = BR.ReadInt32();
		int_TrapGroupTID = BR.ReadInt32();
	}
}

/// <summary>
/// Three of its five fields are shorts taken from Int32 columns, and it uses FieldType entries 0 to
/// 4.
/// </summary>
public class MapEvent_ForeshadowData
{
	public int int_ForeshadowGroupTID = -1;
	public short short_MapEnvetType = -1;
	public short short_MoveTargetZoneTID = -1;
	public int int_LimitTime = -1;
	public short short_ForeshadowRate = -1;

	public MapEvent_ForeshadowData()
	{

	}

	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_ForeshadowGroupTID = (int)readData[FieldType[index++]];
		// Unboxes as Int32, then truncates to 16 bits in the default unchecked context. Values
		// from -32768 to 32767 pass unchanged, while 40000 would become -25536.
		short_MapEnvetType = (short)(int)readData[FieldType[index++]];
		short_MoveTargetZoneTID = (short)(int)readData[FieldType[index++]];
		int_LimitTime = (int)readData[FieldType[index++]];
		short_ForeshadowRate = (short)(int)readData[FieldType[index++]];

	}
}

/// <summary>
/// The numeric part of its binary record is 34 bytes: eight ints at 4 bytes and one short at 2. The
/// title string sits between the short and int_LimitTime.
/// </summary>
public class MapEvent_MissionData
{
	public int int_MissionTID = -1;
	public int int_MissionGroupTID = -1;
	public short short_MapEnvetType = -1;
	/// <summary>
	/// Starts as an empty string rather than null, and SetDBData assigns it through ToString, so a
	/// DBNull title also ends up empty.
	/// </summary>
	public string text_MissionTitle = string.Empty;
	public int int_LimitTime = -1;
	public int int_MissionValue_01 = -1;
	public int int_MissionValue_02 = -1;
	public int int_MissionValue_03 = -1;
	public int int_MissionValue_04 = -1;
	public int int_MapEventRewardGroupTID = -1;

	public MapEvent_MissionData()
	{

	}

	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_MissionTID = (int)readData[FieldType[index++]];
		int_MissionGroupTID = (int)readData[FieldType[index++]];
		short_MapEnvetType = (short)(int)readData[FieldType[index++]];
		text_MissionTitle = readData[FieldType[index++]].ToString();
		int_LimitTime = (int)readData[FieldType[index++]];
		int_MissionValue_01 = (int)readData[FieldType[index++]];
		int_MissionValue_02 = (int)readData[FieldType[index++]];
		int_MissionValue_03 = (int)readData[FieldType[index++]];
		int_MissionValue_04 = (int)readData[FieldType[index++]];
		int_MapEventRewardGroupTID = (int)readData[FieldType[index++]];

	}

	/// <summary>
	/// The short goes through the Int16 overload as 2 bytes, so LoadData must read it with
	/// ReadInt16 at the same spot.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_MissionTID);
		BW.Write(int_MissionGroupTID);
		BW.Write(short_MapEnvetType);
		Util.WriteTemplateString(BW, text_MissionTitle);
		BW.Write(int_LimitTime);
		BW.Write(int_MissionValue_01);
		BW.Write(int_MissionValue_02);
		BW.Write(int_MissionValue_03);
		BW.Write(int_MissionValue_04);
		BW.Write(int_MapEventRewardGroupTID);
	}

	/// <summary>
	/// Reads in SaveData's order. A stream that ends early throws EndOfStreamException partway
	/// through, with the earlier fields already replaced.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_MissionTID = BR.ReadInt32();
		int_MissionGroupTID = BR.ReadInt32();
		short_MapEnvetType = BR.ReadInt16();
		text_MissionTitle = Util.ReadTemplateString(BR);
		int_LimitTime = BR.ReadInt32();
		int_MissionValue_01 = BR.ReadInt32();
		int_MissionValue_02 = BR.ReadInt32();
		int_MissionValue_03 = BR.ReadInt32();
		int_MissionValue_04 = BR.ReadInt32();
		int_MapEventRewardGroupTID = BR.ReadInt32();
	}
}

/// <summary>
/// A group id followed by five slots of type, TID and count. Each slot is 10 bytes (two ints and a
/// short), which gives a 54-byte record and 16 FieldType entries.
/// </summary>
public class MapEvent_RewardData
{
	public int int_MapEventRewardGroupTID = -1;
	public int int_RewardType_01 = -1;
	public int int_RewardTID_01 = -1;
	public short short_RewardCount_01 = -1;
	public int int_RewardType_02 = -1;
	public int int_RewardTID_02 = -1;
	public short short_RewardCount_02 = -1;
	public int int_RewardType_03 = -1;
	public int int_RewardTID_03 = -1;
	public short short_RewardCount_03 = -1;
	public int int_RewardType_04 = -1;
	public int int_RewardTID_04 = -1;
	public short short_RewardCount_04 = -1;
	public int int_RewardType_05 = -1;
	public int int_RewardTID_05 = -1;
	public short short_RewardCount_05 = -1;

	public MapEvent_RewardData()
	{

	}

	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_MapEventRewardGroupTID = (int)readData[FieldType[index++]];
		int_RewardType_01 = (int)readData[FieldType[index++]];
		int_RewardTID_01 = (int)readData[FieldType[index++]];
		// The count comes from an Int32 column narrowed to short, so counts above 32767 wrap to
		// negative values.
		short_RewardCount_01 = (short)(int)readData[FieldType[index++]];
		int_RewardType_02 = (int)readData[FieldType[index++]];
		int_RewardTID_02 = (int)readData[FieldType[index++]];
		short_RewardCount_02 = (short)(int)readData[FieldType[index++]];
		int_RewardType_03 = (int)readData[FieldType[index++]];
		int_RewardTID_03 = (int)readData[FieldType[index++]];
		short_RewardCount_03 = (short)(int)readData[FieldType[index++]];
		int_RewardType_04 = (int)readData[FieldType[index++]];
		int_RewardTID_04 = (int)readData[FieldType[index++]];
		short_RewardCount_04 = (short)(int)readData[FieldType[index++]];
		int_RewardType_05 = (int)readData[FieldType[index++]];
		int_RewardTID_05 = (int)readData[FieldType[index++]];
		short_RewardCount_05 = (short)(int)readData[FieldType[index++]];

	}

	/// <summary>
	/// The slot order and the int, int, short pattern within each slot must match LoadData exactly,
	/// since the stream carries no field markers.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_MapEventRewardGroupTID);
		BW.Write(int_RewardType_01);
		BW.Write(int_RewardTID_01);
		BW.Write(short_RewardCount_01);
		BW.Write(int_RewardType_02);
		BW.Write(int_RewardTID_02);
		BW.Write(short_RewardCount_02);
		BW.Write(int_RewardType_03);
		BW.Write(int_RewardTID_03);
		BW.Write(short_RewardCount_03);
		BW.Write(int_RewardType_04);
		BW.Write(int_RewardTID_04);
		BW.Write(short_RewardCount_04);
		BW.Write(int_RewardType_05);
		BW.Write(int_RewardTID_05);
		BW.Write(short_RewardCount_05);
	}

	public void LoadData(BinaryReader BR)
	{
		int_MapEventRewardGroupTID = BR.ReadInt32();
		int_RewardType_01 = BR.ReadInt32();
		int_RewardTID_01 = BR.ReadInt32();
		short_RewardCount_01 = BR.ReadInt16();
		int_RewardType_02 = BR.ReadInt32();
		int_RewardTID_02 = BR.ReadInt32();
		short_RewardCount_02 = BR.ReadInt16();
		int_RewardType_03 = BR.ReadInt32();
		int_RewardTID_03 = BR.ReadInt32();
		short_RewardCount_03 = BR.ReadInt16();
		int_RewardType_04 = BR.ReadInt32();
		int_RewardTID_04 = BR.ReadInt32();
		short_RewardCount_04 = BR.ReadInt16();
		int_RewardType_05 = BR.ReadInt32();
		int_RewardTID_05 = BR.ReadInt32();
		short_RewardCount_05 = BR.ReadInt16();
	}
}

/// <summary>
/// An int group id plus two shorts, both narrowed from Int32 columns like the other short fields
/// here.
/// </summary>
public class MapEvent_TrapData
{
	public int int_TrapGroupTID = -1;
	public short short_SpawnerTID = -1;
	public short short_SpawnRate = -1;

	public MapEvent_TrapData()
	{

	}

	/// <summary>
	/// Reads FieldType entries 0 to 2. The spawner and rate columns must be boxed Int32 before the
	/// short cast, or the unboxing throws.
	/// </summary>
	public void SetDBData(System.Data.IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_TrapGroupTID = (int)readData[FieldType[index++]];
		short_SpawnerTID = (short)(int)readData[FieldType[index++]];
		short_SpawnRate = (short)(int)readData[FieldType[index++]];

	}
}
