/*
 * Describes one zone: its IDs, asset and prefab names, type, clear and start settings, boss and
 * next-zone IDs, four portal links, level and sound data. SetDBData fills it from 23 reader
 * columns in a fixed order. SaveData and LoadData write and read the same fields in the same
 * order, so a new field must be added at the same position in all three. The static DebugMessage
 * flag makes SetDBData and LoadData log each field after loading.
 */
using UnityEngine;

using System.Data;
using System.Collections.Generic;

using System.IO;

public class Zone_BaseData
{
	/// <summary>
	/// Stored as an int in both the database and the binary stream: None is 0, then Town 1, Dungeon
	/// 2 and WaitZone 3.
	/// </summary>
	public enum ZoneType
	{
		None		= 0,
		Town,		    // 마을
		Dungeon,	    // 일반던젼
		WaitZone, // 대기방
	}
	
	/// <summary>
	/// The initializers give 0 for every number, an empty string for the path and bundle name, and
	/// "none" for every other string.
	/// </summary>
	public int  int_ZoneTID											= 0;
	public int	int_StageTID										= 0;
	
	public string text_ZonePath										= string.Empty;
	public string text_AssetBundleName								= string.Empty;
	public string text_ZonePrefabName								= "none";
	public string text_ZoneName										= "none";
	public string text_ZoneEvnetLua									= "none";

	public int	int_ReturnZoneTID									= 0;

	public ZoneType int_ZoneType 									= ZoneType.None;
	public int	int_ZoneClearCondition								= 0;
	public int 	int_ZoneStart										= 0;
	public int 	int_StartSpawnerTID									= 0;
	public int 	int_ZoneSubBoss										= 0;
	public int 	int_ZoneBoss  										= 0;
	public int 	int_NextZoneTID										= 0;

	public int	int_ZonePotalLeft									= 0;
	public int	int_ZonePotalRight									= 0;
	public int	int_ZonePotalUP										= 0;
	public int	int_ZonePotalDown									= 0;

	public short short_ZoneLevel									= 0;
	
	public string text_SoundName									= "none"; // 사운드
    public string text_SoundPath                                    = "none";
    public string text_SoundBundleName                              = "none";

	/// <summary>
	/// Resets every field to exactly the values of the initializers above.
	/// </summary>
	private void Init() 
	{
		int_ZoneTID													= 0;
		int_StageTID												= 0;
		
		text_ZonePath												= string.Empty;
		text_AssetBundleName										= string.Empty;
		text_ZonePrefabName											= "none";
		text_ZoneName												= "none";
		text_ZoneEvnetLua											= "none";
        
		int_ReturnZoneTID											= 0;

		int_ZoneType 												= ZoneType.None;
		int_ZoneClearCondition										= 0;
		int_ZoneStart												= 0;
		int_StartSpawnerTID											= 0;
		int_ZoneSubBoss												= 0;
		int_ZoneBoss  												= 0;
		int_NextZoneTID												= 0;

		int_ZonePotalLeft											= 0;
		int_ZonePotalRight											= 0;
		int_ZonePotalUP												= 0;
		int_ZonePotalDown											= 0;

		short_ZoneLevel												= 0;


		text_SoundName												= "none"; // 사운드
        text_SoundPath                                              = "none";
        text_SoundBundleName                                        = "none";
	}


	/// <summary>
	/// Static, so turning it on enables logging for every Zone_BaseData that loads afterwards.
	/// </summary>
	public static bool DebugMessage = false;
	
	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int s32FieldIndex = 0;

		// FieldType maps each read position to a column ordinal and needs at least 23 entries.
		// Each (int) cast unboxes, so these columns must hold 32-bit integers.
		int_ZoneTID = (int)readData[FieldType[s32FieldIndex++]];
		int_StageTID = (int)readData[FieldType[s32FieldIndex++]];
		text_ZonePath = readData[FieldType[s32FieldIndex++]].ToString();
		text_AssetBundleName = readData[FieldType[s32FieldIndex++]].ToString();
		text_ZonePrefabName = readData[FieldType[s32FieldIndex++]].ToString();
		text_ZoneName = readData[FieldType[s32FieldIndex++]].ToString();
		text_ZoneEvnetLua = readData[FieldType[s32FieldIndex++]].ToString();


		int_ReturnZoneTID = (int)readData[FieldType[s32FieldIndex++]];

		// The cast does no range check: a column value of 7 becomes ZoneType 7, which ToString
		// logs as "7".
		int_ZoneType = (ZoneType)(int)readData[FieldType[s32FieldIndex++]];
		int_ZoneClearCondition = (int)readData[FieldType[s32FieldIndex++]];
		int_ZoneStart = (int)readData[FieldType[s32FieldIndex++]];
		int_StartSpawnerTID = (int)readData[FieldType[s32FieldIndex++]];
		int_ZoneSubBoss = (int)readData[FieldType[s32FieldIndex++]];
		int_ZoneBoss = (int)readData[FieldType[s32FieldIndex++]];
		int_NextZoneTID = (int)readData[FieldType[s32FieldIndex++]];

		int_ZonePotalLeft = (int)readData[FieldType[s32FieldIndex++]];
		int_ZonePotalRight = (int)readData[FieldType[s32FieldIndex++]];
		int_ZonePotalUP = (int)readData[FieldType[s32FieldIndex++]];
		int_ZonePotalDown = (int)readData[FieldType[s32FieldIndex++]];

		// The column is unboxed as an int and then narrowed. In the default unchecked context only
		// the low 16 bits survive, so 70000 becomes 4464.
		short_ZoneLevel = (short)(int)readData[FieldType[s32FieldIndex++]];


		text_SoundName = readData[FieldType[s32FieldIndex++]].ToString();
        text_SoundPath = readData[FieldType[s32FieldIndex++]].ToString();
        text_SoundBundleName = readData[FieldType[s32FieldIndex++]].ToString();

		if(DebugMessage)
		{
			Util.DebugLog(int_ZoneTID);
			Util.DebugLog(int_StageTID);
			Util.DebugLog(text_ZonePath);
			Util.DebugLog(text_AssetBundleName);
			Util.DebugLog(text_ZonePrefabName);
			Util.DebugLog(text_ZoneName);
			Util.DebugLog(text_ZoneEvnetLua);


			Util.DebugLog(int_ReturnZoneTID);

			Util.DebugLog(int_ZoneType.ToString());
			Util.DebugLog(int_ZoneClearCondition);
			Util.DebugLog(int_ZoneStart);
			Util.DebugLog(int_StartSpawnerTID);
			Util.DebugLog(int_ZoneSubBoss);
			Util.DebugLog(int_ZoneBoss);
			Util.DebugLog(int_NextZoneTID);

			Util.DebugLog(int_ZonePotalLeft);
			Util.DebugLog(int_ZonePotalRight);
			Util.DebugLog(int_ZonePotalUP);
			Util.DebugLog(int_ZonePotalDown);

			Util.DebugLog(short_ZoneLevel);


			Util.DebugLog(text_SoundName);
            Util.DebugLog(text_SoundPath);
            Util.DebugLog(text_SoundBundleName);
		}
	}

	public void SaveData(BinaryWriter BW) 
	{
		// The layout is two Int32s and five template strings. Twelve Int32s follow: return zone,
		// type, six zone settings and four portals. Then come a 2-byte level and three sound
		// strings.
		BW.Write(int_ZoneTID);
		BW.Write(int_StageTID);

		Util.WriteTemplateString(BW, text_ZonePath);
		Util.WriteTemplateString(BW, text_AssetBundleName);
		Util.WriteTemplateString(BW, text_ZonePrefabName);
		Util.WriteTemplateString(BW, text_ZoneName);
		Util.WriteTemplateString(BW, text_ZoneEvnetLua);

		
		BW.Write(int_ReturnZoneTID);
		
		// Cast to int so the enum takes 4 bytes, matching the ReadInt32 in LoadData.
		BW.Write((int)int_ZoneType);
		BW.Write(int_ZoneClearCondition);
		BW.Write(int_ZoneStart);
		BW.Write(int_StartSpawnerTID);
		BW.Write(int_ZoneSubBoss);
		BW.Write(int_ZoneBoss);
		BW.Write(int_NextZoneTID);
		BW.Write(int_ZonePotalLeft);
		BW.Write(int_ZonePotalRight);
		BW.Write(int_ZonePotalUP);
		BW.Write(int_ZonePotalDown);

		// The short overload writes 2 bytes; LoadData must use ReadInt16 to stay aligned with the
		// sound strings that follow.
		BW.Write(short_ZoneLevel);


		Util.WriteTemplateString(BW, text_SoundName);
        Util.WriteTemplateString(BW, text_SoundPath);
        Util.WriteTemplateString(BW, text_SoundBundleName);
	}

	public void LoadData(BinaryReader BR) 
	{
		int_ZoneTID = BR.ReadInt32();
		int_StageTID = BR.ReadInt32();

		text_ZonePath = Util.ReadTemplateString(BR);
		text_AssetBundleName = Util.ReadTemplateString(BR);
		text_ZonePrefabName = Util.ReadTemplateString(BR);
		text_ZoneName = Util.ReadTemplateString(BR);
		text_ZoneEvnetLua = Util.ReadTemplateString(BR);


		int_ReturnZoneTID = BR.ReadInt32();


		// As in SetDBData, any stored int is accepted as a ZoneType without a range check.
		int_ZoneType = (ZoneType)BR.ReadInt32();
		int_ZoneClearCondition = BR.ReadInt32();
		int_ZoneStart = BR.ReadInt32();
		int_StartSpawnerTID = BR.ReadInt32();
		int_ZoneSubBoss = BR.ReadInt32();
		int_ZoneBoss  = BR.ReadInt32();
		int_NextZoneTID  = BR.ReadInt32();

		int_ZonePotalLeft = BR.ReadInt32();
		int_ZonePotalRight = BR.ReadInt32();
		int_ZonePotalUP = BR.ReadInt32();
		int_ZonePotalDown = BR.ReadInt32();

		short_ZoneLevel = BR.ReadInt16();


		text_SoundName = Util.ReadTemplateString(BR);
        text_SoundPath = Util.ReadTemplateString(BR);
        text_SoundBundleName = Util.ReadTemplateString(BR);

		// Produces the same field-by-field log as SetDBData, so output from both load paths can be
		// compared.
		if(DebugMessage)
		{
			Util.DebugLog(int_ZoneTID);
			Util.DebugLog(int_StageTID);
			Util.DebugLog(text_ZonePath);
			Util.DebugLog(text_AssetBundleName);
			Util.DebugLog(text_ZonePrefabName);
			Util.DebugLog(text_ZoneName);
			Util.DebugLog(text_ZoneEvnetLua);
			Util.DebugLog(int_ReturnZoneTID);

			Util.DebugLog(int_ZoneType.ToString());
			Util.DebugLog(int_ZoneClearCondition);
			Util.DebugLog(int_ZoneStart);
			Util.DebugLog(int_StartSpawnerTID);
			Util.DebugLog(int_ZoneSubBoss);
			Util.DebugLog(int_ZoneBoss);
			Util.DebugLog(int_NextZoneTID);

			Util.DebugLog(int_ZonePotalLeft);
			Util.DebugLog(int_ZonePotalRight);
			Util.DebugLog(int_ZonePotalUP);
			Util.DebugLog(int_ZonePotalDown);

			Util.DebugLog(short_ZoneLevel);


			Util.DebugLog(text_SoundName);
            Util.DebugLog(text_SoundPath);
            Util.DebugLog(text_SoundBundleName);
		}
	}
}
