/*
 * Carries one stage row of 35 instance fields: theme, stage links, levels, timers, rewards, art
 * names and revival settings. SetDBData fills it from a database reader through a list of column
 * indexes, SaveData writes it to a binary stream, and LoadData restores it. All three walk the
 * fields in one shared order, so adding or moving a field means changing all three together. When
 * the static DebugMessage flag is set, both loaders log the values they read.
 */
using System.Collections.Generic;
using System.IO;

public class Stage_BaseData
{
	/// <summary>
	/// Static, so one switch turns loader logging on or off for every instance.
	/// </summary>
	public static bool DebugMessage = false;
	
	/// <summary>
	/// Text fields start as "none" and numbers as 0 until a loader runs.
	/// </summary>
	public int				int_ThemeTID = 0;
	public string			text_ThemeName = "none";
	
	public int				int_StageTID = 0;
	public int				int_StageGroupTID = 0;
	
	public int				int_StartZoneTID = 0;
    public int				int_NextStageTID = 0;
	public int				int_OpenStageTID = 0;
	
	/// <summary>
	/// Starts as STAGE_TYPE_TOWN here, while Init sets STAGE_TYPE_NONE, so a fresh instance and a
	/// reset one differ in this field.
	/// </summary>
	public STAGE_TYPE		int_StageType = STAGE_TYPE.STAGE_TYPE_TOWN;
	public string			text_StageName = "none";
	public string			text_UseStageName = "none";
	public string			text_StageEvnetLua =  "none";
	
	/// <summary>
	/// Min and max level are copied as stored; nothing here checks that min is not above max.
	/// </summary>
	public int				int_StageMinLevel = 0;
	public int				int_StageMaxLevel = 0;
	
	/// <summary>
	/// Timer values are plain ints, and no unit conversion happens in any of the three paths.
	/// </summary>
	public int				int_CoolTime = 0;
	public int				int_StageClearLimitTime = 0;
	public int				int_BossClearLimitTime = 0;
	
	public int				int_StageClearRewardGroupTID = 0;
	public int				int_RankRewardTID = 0;
	public int				int_StageClearExp = 0;
	public int				int_StageClearGold = 0;
	
	public string			text_ThemeTextureName = "none";
	public string			text_ThemeAtlasName = "none";
	
	public string			text_StageTextureName =  "none";
	public string			text_StageAtlasName = "none";
	
	/// <summary>
	/// The flag position is two ints kept as a pair, X before Y, in every read and write.
	/// </summary>
	public int				int_FlagPosition_X = 0;
	public int				int_FlagPosition_Y = 0;
	
	public string			text_InfoTextureName = "none";
	public string			text_InfoAtlasName = "none";
	public string			text_StageInfo = "none";
	
	public string			text_BossAltasName = "none";
	public string			text_BossTexureName = "none";

	public string			text_StageExplain = "none";
	
	/// <summary>
	/// The revival settings are the last three columns in the database order and the last three
	/// ints in the binary record.
	/// </summary>
	public int				int_RevivalUse = 0;
	public int				int_UseCount = 0;
	public int				int_RevivalCount = 0;

	/// <summary>
	/// Private reset to the same defaults as the field initializers, except int_StageType as noted
	/// on its field.
	/// </summary>
	void Init()
    {
		int_ThemeTID = 0;
		text_ThemeName = "none";
		
		int_StageTID = 0;
		int_StageGroupTID = 0;
		
		int_StartZoneTID = 0;
        int_NextStageTID = 0;
		int_OpenStageTID = 0;
		
		int_StageType = STAGE_TYPE.STAGE_TYPE_NONE;
		text_StageName = "none";
		text_UseStageName = "none";
		text_StageEvnetLua =  "none";
		
		int_StageMinLevel = 0;
		int_StageMaxLevel = 0;
		
		int_CoolTime = 0;
		int_StageClearLimitTime = 0;
		int_BossClearLimitTime = 0;
		
		int_StageClearRewardGroupTID = 0;
		int_RankRewardTID = 0;
		int_StageClearExp = 0;
		int_StageClearGold = 0;
		
		text_ThemeTextureName = "none";
		text_ThemeAtlasName = "none";
		
		text_StageTextureName =  "none";
		text_StageAtlasName = "none";
		
		int_FlagPosition_X = 0;
		int_FlagPosition_Y = 0;
		
		text_InfoTextureName = "none";
		text_InfoAtlasName = "none";
		text_StageInfo = "none";
		
		text_BossAltasName = "none";
		text_BossTexureName = "none";

		text_StageExplain = "none";
		
		int_RevivalUse = 0;
		int_UseCount = 0;
		int_RevivalCount = 0;
	}
	
    // DB_Data <-----------
    public void SetDBData( System.Data.IDataReader readData, List<int> FieldType )
    {
        // count walks FieldType, which maps each field in turn to a reader column index; FieldType
        // must hold 35 entries in this exact order, and a shorter list throws
        // ArgumentOutOfRangeException.
        int count = 0;
        
		// Each (int) cast unboxes, so the column must hold an Int32; a null column (DBNull) or a
		// 64-bit value throws InvalidCastException.
		int_ThemeTID = 				(int)readData[FieldType[count++]];
		// ToString turns a null text column into an empty string, not "none".
		text_ThemeName = 			readData[FieldType[count++]].ToString();
		
		int_StageTID = 				(int)readData[FieldType[count++]];
		int_StageGroupTID = 		(int)readData[FieldType[count++]];
		int_StartZoneTID = 			(int)readData[FieldType[count++]];
		int_NextStageTID = 			(int)readData[FieldType[count++]];
		int_OpenStageTID = 			(int)readData[FieldType[count++]];
		// Unboxes to int and then casts to STAGE_TYPE; any integer is accepted, even one that
		// names no enum member.
		int_StageType = 			(STAGE_TYPE)(int)readData[FieldType[count++]];
		
		text_StageName = 			readData[FieldType[count++]].ToString();
		text_UseStageName = 		readData[FieldType[count++]].ToString();
		text_StageEvnetLua =  		readData[FieldType[count++]].ToString();
		
		int_StageMinLevel = 		(int)readData[FieldType[count++]];
		int_StageMaxLevel = 		(int)readData[FieldType[count++]];
		
		int_CoolTime = 				(int)readData[FieldType[count++]];
		int_StageClearLimitTime = 	(int)readData[FieldType[count++]];
		int_BossClearLimitTime = 	(int)readData[FieldType[count++]];
			
		int_StageClearRewardGroupTID = (int)readData[FieldType[count++]];
		int_RankRewardTID = 		(int)readData[FieldType[count++]];
		int_StageClearExp = 		(int)readData[FieldType[count++]];
		int_StageClearGold = 		(int)readData[FieldType[count++]];
		
		text_ThemeTextureName = 	readData[FieldType[count++]].ToString();
		text_ThemeAtlasName = 		readData[FieldType[count++]].ToString();
		
		text_StageTextureName =  	readData[FieldType[count++]].ToString();
		text_StageAtlasName = 		readData[FieldType[count++]].ToString();
		
		int_FlagPosition_X = 		(int)readData[FieldType[count++]];
		int_FlagPosition_Y = 		(int)readData[FieldType[count++]];
		
		text_InfoTextureName = 		readData[FieldType[count++]].ToString();
		text_InfoAtlasName = 		readData[FieldType[count++]].ToString();
		
		text_StageInfo = 			readData[FieldType[count++]].ToString();
		
		text_BossAltasName = 		readData[FieldType[count++]].ToString();
		text_BossTexureName = 		readData[FieldType[count++]].ToString();

		text_StageExplain = 		readData[FieldType[count++]].ToString();
		
		int_RevivalUse = 			(int)readData[FieldType[count++]];
		int_UseCount = 				(int)readData[FieldType[count++]];
		int_RevivalCount = 			(int)readData[FieldType[count++]];
		
		// Logging runs only after every read above has succeeded, so a failed cast stops the
		// method before any output.
		if( DebugMessage )
		{
			// Ints go to Util.DebugLog directly, while the enum is first turned into its name with
			// ToString.
			Util.DebugLog( int_ThemeTID );
			Util.DebugLog( text_ThemeName );
			Util.DebugLog( int_StageTID );
			Util.DebugLog( int_StageGroupTID );
			Util.DebugLog( int_StartZoneTID );
			Util.DebugLog( int_NextStageTID );
			Util.DebugLog( int_StageType.ToString() );
			Util.DebugLog( text_StageName );
			Util.DebugLog( text_UseStageName );
			Util.DebugLog( text_StageEvnetLua );
			Util.DebugLog( int_StageMinLevel );
			Util.DebugLog( int_StageMaxLevel );
			Util.DebugLog( int_CoolTime );
			Util.DebugLog( int_StageClearLimitTime );
			Util.DebugLog( int_BossClearLimitTime );
			Util.DebugLog( int_StageClearRewardGroupTID );
			Util.DebugLog( int_RankRewardTID );
			Util.DebugLog( int_StageClearExp );
			Util.DebugLog( int_StageClearGold );
			Util.DebugLog( text_ThemeTextureName );
			Util.DebugLog( text_ThemeAtlasName );
			Util.DebugLog( text_StageTextureName );
			Util.DebugLog( text_StageAtlasName );
			Util.DebugLog( int_FlagPosition_X );
			Util.DebugLog( int_FlagPosition_Y );
			Util.DebugLog( text_InfoTextureName );
			Util.DebugLog( text_InfoAtlasName );
			Util.DebugLog( text_StageInfo );
			Util.DebugLog( text_BossAltasName );
			Util.DebugLog( text_BossTexureName );
			Util.DebugLog( text_StageExplain);
			Util.DebugLog( int_RevivalUse);
			Util.DebugLog( int_UseCount );
			Util.DebugLog( int_RevivalCount );
		}
	}
	
    // Assets_Data <-----------
    public void SaveData( BinaryWriter BW )
    {	
        // Write order defines the binary format: LoadData must read the same types in the same
        // sequence, starting with an int and a template string, then six ints that include the
        // stage type.
        BW.Write (int_ThemeTID);
		Util.WriteTemplateString( BW, text_ThemeName );
		
		BW.Write (int_StageTID);
		BW.Write (int_StageGroupTID);
		BW.Write (int_StartZoneTID);
		BW.Write (int_NextStageTID);
		BW.Write (int_OpenStageTID);
		// Stored as its underlying int so LoadData can cast it back.
		BW.Write ((int)int_StageType);
		
		// Strings go through Util.WriteTemplateString and come back through
		// Util.ReadTemplateString, so the two helpers must agree on the string encoding.
		Util.WriteTemplateString( BW, text_StageName );
		Util.WriteTemplateString( BW, text_UseStageName );
		Util.WriteTemplateString( BW, text_StageEvnetLua );
		
		BW.Write (int_StageMinLevel);
		BW.Write (int_StageMaxLevel);
		
		BW.Write (int_CoolTime);
		BW.Write (int_StageClearLimitTime);
		BW.Write (int_BossClearLimitTime);
		
		BW.Write (int_StageClearRewardGroupTID);
		BW.Write (int_RankRewardTID);
		BW.Write (int_StageClearExp);
        BW.Write (int_StageClearGold);
		
		Util.WriteTemplateString( BW, text_ThemeTextureName );
		Util.WriteTemplateString( BW, text_ThemeAtlasName );
		
		Util.WriteTemplateString( BW, text_StageTextureName );
		Util.WriteTemplateString( BW, text_StageAtlasName );
		
		BW.Write (int_FlagPosition_X);
		BW.Write (int_FlagPosition_Y);
		
		Util.WriteTemplateString( BW, text_InfoTextureName );
		Util.WriteTemplateString( BW, text_InfoAtlasName );
		
		Util.WriteTemplateString( BW, text_StageInfo );
		
		Util.WriteTemplateString( BW, text_BossAltasName );
		Util.WriteTemplateString( BW, text_BossTexureName );
		
		
		Util.WriteTemplateString( BW, text_StageExplain );
		
		// The three revival ints are the last values written, so the stream position after them is
		// where this record's bytes end.
		BW.Write (int_RevivalUse);
		BW.Write (int_UseCount);
		BW.Write (int_RevivalCount);
        
    }
    
    // Assets_Data <-----------
    public void LoadData( BinaryReader BR )
    {
        // Reads back exactly what SaveData wrote; a mismatch in any field shifts every later read,
        // and a truncated stream throws EndOfStreamException.
        int_ThemeTID = 				BR.ReadInt32();
		text_ThemeName = 			Util.ReadTemplateString( BR );
		
		int_StageTID = 				BR.ReadInt32();
		int_StageGroupTID = 		BR.ReadInt32();
		int_StartZoneTID = 			BR.ReadInt32();
		int_NextStageTID = 			BR.ReadInt32();
		int_OpenStageTID = 			BR.ReadInt32();
		// Same int-to-enum cast as SetDBData, so unknown values are kept as they are.
		int_StageType = 			(STAGE_TYPE)BR.ReadInt32();
		
		text_StageName = 			Util.ReadTemplateString( BR );
		text_UseStageName = 		Util.ReadTemplateString( BR );
		text_StageEvnetLua =  		Util.ReadTemplateString( BR );
		
		int_StageMinLevel = 		BR.ReadInt32();
		int_StageMaxLevel = 		BR.ReadInt32();
		
		int_CoolTime = 				BR.ReadInt32();
		int_StageClearLimitTime = 	BR.ReadInt32();
		int_BossClearLimitTime = 	BR.ReadInt32();
			
		int_StageClearRewardGroupTID = BR.ReadInt32();
		int_RankRewardTID = 		BR.ReadInt32();
		int_StageClearExp = 		BR.ReadInt32();
		int_StageClearGold = 		BR.ReadInt32();
		
		text_ThemeTextureName = 	Util.ReadTemplateString( BR );
		text_ThemeAtlasName = 		Util.ReadTemplateString( BR );
		
		text_StageTextureName =  	Util.ReadTemplateString( BR );
		text_StageAtlasName = 		Util.ReadTemplateString( BR );
		
		int_FlagPosition_X = 		BR.ReadInt32();
		int_FlagPosition_Y = 		BR.ReadInt32();
		
		text_InfoTextureName = 		Util.ReadTemplateString( BR );
		text_InfoAtlasName = 		Util.ReadTemplateString( BR );
		
		text_StageInfo = 			Util.ReadTemplateString( BR );
		
		text_BossAltasName = 		Util.ReadTemplateString( BR );
		text_BossTexureName = 		Util.ReadTemplateString( BR );

		text_StageExplain = 		Util.ReadTemplateString( BR );
		
		int_RevivalUse = 			BR.ReadInt32();
		int_UseCount = 				BR.ReadInt32();
		int_RevivalCount = 			BR.ReadInt32();
		
		// Same logging as SetDBData, so the output of a database load and an asset load can be
		// compared value by value.
		if( DebugMessage )
		{
			Util.DebugLog( int_ThemeTID );
			Util.DebugLog( text_ThemeName );
			Util.DebugLog( int_StageTID );
			Util.DebugLog( int_StageGroupTID );
			Util.DebugLog( int_StartZoneTID );
			Util.DebugLog( int_NextStageTID );
			Util.DebugLog( int_StageType.ToString() );
			Util.DebugLog( text_StageName );
			Util.DebugLog( text_UseStageName );
			Util.DebugLog( text_StageEvnetLua );
			Util.DebugLog( int_StageMinLevel );
			Util.DebugLog( int_StageMaxLevel );
			Util.DebugLog( int_CoolTime );
			Util.DebugLog( int_StageClearLimitTime );
			Util.DebugLog( int_BossClearLimitTime );
			Util.DebugLog( int_StageClearRewardGroupTID );
			Util.DebugLog( int_RankRewardTID );
			Util.DebugLog( int_StageClearExp );
			Util.DebugLog( int_StageClearGold );
			Util.DebugLog( text_ThemeTextureName );
			Util.DebugLog( text_ThemeAtlasName );
			Util.DebugLog( text_StageTextureName );
			Util.DebugLog( text_StageAtlasName );
			Util.DebugLog( int_FlagPosition_X );
			Util.DebugLog( int_FlagPosition_Y );
			Util.DebugLog( text_InfoTextureName );
			Util.DebugLog( text_InfoAtlasName );
			Util.DebugLog( text_StageInfo );
			Util.DebugLog( text_BossAltasName );
			Util.DebugLog( text_BossTexureName );
			Util.DebugLog( text_StageExplain);
			Util.DebugLog( int_RevivalUse);
			Util.DebugLog( int_UseCount );
			Util.DebugLog( int_RevivalCount );
		}
    }
}
