/*
 * Describes a stage group of three fixed slots, each with a stage TID, an open type, an opening
 * stage TID and a difficulty icon name. SetDBData fills it from a database reader, SaveData writes
 * it to a binary stream and LoadData restores it. All three use the same order: the group TID,
 * then slots 01, 02 and 03 with four values each. DebugMessage, when set, logs every value after
 * either load.
 */
using System.Collections.Generic;
using System.IO;

public class Stage_GroupData
{
	public static bool DebugMessage = false;
	
	public int				int_StageGroupTID;
	
	/// <summary>
	/// Slot suffixes 01 to 03 are fixed, so a group holds at most three stages unless new fields
	/// are added to all three methods.
	/// </summary>
	public int				int_StageTID_01;
	public int				int_OpenType_01;
	public int				int_OpenStageTID_01 = 0;
	public string			text_DifficultyIconName_01 = "none";
	
	public int				int_StageTID_02;
	public int				int_OpenType_02;
	public int				int_OpenStageTID_02 = 0;
	public string			text_DifficultyIconName_02 = "none";
	
	public int				int_StageTID_03;
	public int				int_OpenType_03;
	/// <summary>
	/// Has no initializer but, as an int, still starts at 0 like the matching fields of slots 01
	/// and 02.
	/// </summary>
	public int				int_OpenStageTID_03;
	public string			text_DifficultyIconName_03 = "none";
	
	/// <summary>
	/// Private reset to zero TIDs and "none" icon names for all three slots.
	/// </summary>
	void Init()
    {
		int_StageGroupTID = 0;
		
		int_StageTID_01 = 0;
		int_OpenType_01 = 0;
		int_OpenStageTID_01 = 0;
		text_DifficultyIconName_01 = "none";
		
		int_StageTID_02 = 0;
		int_OpenType_02 = 0;
		int_OpenStageTID_02 = 0;
		text_DifficultyIconName_02 = "none";
		
		int_StageTID_03 = 0;
		int_OpenType_03 = 0;
		int_OpenStageTID_03 = 0;
		text_DifficultyIconName_03 = "none";
	}
	
    // DB_Data <-----------
    public void SetDBData( System.Data.IDataReader readData, List<int> FieldType )
    {
        // count walks FieldType, whose entries give the reader column for each of the 13 values in
        // turn; int columns must hold a boxed Int32, and a null icon column becomes an empty
        // string.
        int count = 0;
        
        int_StageGroupTID = (int)readData[FieldType[count++]];
		
		int_StageTID_01 = (int)readData[FieldType[count++]];
		int_OpenType_01 = (int)readData[FieldType[count++]];
		int_OpenStageTID_01 = (int)readData[FieldType[count++]];
		text_DifficultyIconName_01 = readData[FieldType[count++]].ToString();
		
		int_StageTID_02 = (int)readData[FieldType[count++]];
		int_OpenType_02 = (int)readData[FieldType[count++]];
		int_OpenStageTID_02 = (int)readData[FieldType[count++]];
		text_DifficultyIconName_02 = readData[FieldType[count++]].ToString();
		
		int_StageTID_03 = (int)readData[FieldType[count++]];
		int_OpenType_03 = (int)readData[FieldType[count++]];
		int_OpenStageTID_03 = (int)readData[FieldType[count++]];
		text_DifficultyIconName_03 = readData[FieldType[count++]].ToString();
		
		if( DebugMessage )
		{
			Util.DebugLog( int_StageGroupTID );
			
			Util.DebugLog( int_StageTID_01 );
			Util.DebugLog( int_OpenType_01 );
			Util.DebugLog( int_OpenStageTID_01 );
			Util.DebugLog( text_DifficultyIconName_01 );
			
			Util.DebugLog( int_StageTID_02 );
			Util.DebugLog( int_OpenType_02 );
			Util.DebugLog( int_OpenStageTID_02 );
			Util.DebugLog( text_DifficultyIconName_02 );
			
			Util.DebugLog( int_StageTID_03 );
			Util.DebugLog( int_OpenType_03 );
			Util.DebugLog( int_OpenStageTID_03 );
			Util.DebugLog( text_DifficultyIconName_03 );
		}
	}
	
    // Assets_Data <-----------
    public void SaveData( BinaryWriter BW )
    {	
        // The record holds 13 values: one int, then for each slot three ints and a template
        // string; LoadData must read them back in this order.
        BW.Write( int_StageGroupTID );
		
		BW.Write( int_StageTID_01 );
		BW.Write( int_OpenType_01 );
		BW.Write( int_OpenStageTID_01 );
		Util.WriteTemplateString( BW, text_DifficultyIconName_01 );
		
		BW.Write( int_StageTID_02 );
		BW.Write( int_OpenType_02 );
		BW.Write( int_OpenStageTID_02 );
		Util.WriteTemplateString( BW, text_DifficultyIconName_02 );
		
		BW.Write( int_StageTID_03 );
		BW.Write( int_OpenType_03 );
		BW.Write( int_OpenStageTID_03 );
		Util.WriteTemplateString( BW, text_DifficultyIconName_03 );
    }
    
    // Assets_Data <-----------
    public void LoadData( BinaryReader BR )
    {
        // Mirrors SaveData field for field; reading past the stream's end throws
        // EndOfStreamException.
        int_StageGroupTID = BR.ReadInt32();
		
		int_StageTID_01 = BR.ReadInt32();
		int_OpenType_01 = BR.ReadInt32();
		int_OpenStageTID_01 = BR.ReadInt32();
		text_DifficultyIconName_01 = Util.ReadTemplateString( BR );
		
		int_StageTID_02 = BR.ReadInt32();
		int_OpenType_02 = BR.ReadInt32();
		int_OpenStageTID_02 = BR.ReadInt32();
		text_DifficultyIconName_02 = Util.ReadTemplateString( BR );
		
		int_StageTID_03 = BR.ReadInt32();
		int_OpenType_03 = BR.ReadInt32();
		int_OpenStageTID_03 = BR.ReadInt32();
		text_DifficultyIconName_03 = Util.ReadTemplateString( BR );
		
		// Same log as the database path, so values from the two load routes can be compared line
		// by line.
		if( DebugMessage )
		{
			Util.DebugLog( int_StageGroupTID );
			
			Util.DebugLog( int_StageTID_01 );
			Util.DebugLog( int_OpenType_01 );
			Util.DebugLog( int_OpenStageTID_01 );
			Util.DebugLog( text_DifficultyIconName_01 );
			
			Util.DebugLog( int_StageTID_02 );
			Util.DebugLog( int_OpenType_02 );
			Util.DebugLog( int_OpenStageTID_02 );
			Util.DebugLog( text_DifficultyIconName_02 );
			
			Util.DebugLog( int_StageTID_03 );
			Util.DebugLog( int_OpenType_03 );
			Util.DebugLog( int_OpenStageTID_03 );
			Util.DebugLog( text_DifficultyIconName_03 );
		}
    }
}
