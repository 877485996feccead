/*
 * Holds one difficulty row: a TID, difficulty and party-size shorts, a mob level, and a long run
 * of float values for rewards, combat stats, elements, resistances and mob sight and aggro. Unlike
 * the other row types in this set, it has only a database loader, SetDBData. Float fields start at
 * 1.0 and the shorts and mob level at 1, and they keep those values until SetDBData overwrites
 * them. The static DebugMessage flag turns on logging of the loaded values.
 */
using System.Collections.Generic;
using System;
using System.Globalization;

public class Stage_DifficultyData
{
	/// <summary>
	/// Static, so it switches logging for every instance at once.
	/// </summary>
	public static bool DebugMessage = false;
	
	/// <summary>
	/// Has no initializer, so it is 0 until SetDBData runs.
	/// </summary>
	public int				int_DifficultyTID;
	
	public short			short_Difficulty = 1;
	public short			short_PartyNum = 1;
	
	public int				int_MobLevel = 1;
	public float			float_MobScale = 1.0f;
	
	public float			float_Exp = 1.0f;
	public float			float_Gold = 1.0f;
	
	public float			float_PhyAtk = 1.0f;
	public float			float_PhyDef = 1.0f;
	public float			float_PhyCri = 1.0f;
	public float			float_PhyEva = 1.0f;
	
	public float			float_MaxHP = 1.0f;
	public float			float_MaxMP = 1.0f;
	
	public float			float_MoveSpd = 1.0f;
	public float			float_AtkSpd = 1.0f;
	public float			float_CastSpd = 1.0f;
	
	public float			float_PhyHit = 1.0f;
	public float			float_CriRate = 1.0f;
	
	public float            float_CounterAddDmgRate = 1.0f;
	public float            float_BackAtkAddCri = 1.0f;
	
	public float			float_Fire = 1.0f;
	public float			float_Water = 1.0f;
	public float			float_Light = 1.0f;
	public float			float_Nature = 1.0f;
	public float			float_Dark = 1.0f;
	
	public float			float_FireRes = 1.0f;
	public float			float_WaterRes = 1.0f;
	public float			float_LightRes = 1.0f;
	public float			float_NatureRes = 1.0f;
	public float			float_DarkRes = 1.0f;
	
	public short			short_MobAggroLink = 1;
	public float			float_MobSightRange = 1.0f;
	public float			float_MobAggroRange = 1.0f;
	public float			float_MobMaxChaseDistance = 1.0f;

	/// <summary>
	/// Private reset to the same defaults the field initializers give.
	/// </summary>
	void Init()
    {
		int_DifficultyTID = 0;
		
		short_Difficulty = 1;
		short_PartyNum = 1;
		
		int_MobLevel = 1;
		float_MobScale = 1.0f;
			
		float_Exp = 1.0f;
		float_Gold = 1.0f;
		
		float_PhyAtk = 1.0f;
		float_PhyDef = 1.0f;
		float_PhyCri = 1.0f;
		float_PhyEva = 1.0f;
		
		float_MaxHP = 1.0f;
		float_MaxMP = 1.0f;
		
		float_MoveSpd = 1.0f;
		float_AtkSpd = 1.0f;
		float_CastSpd = 1.0f;
		
		float_PhyHit = 1.0f;
		float_CriRate = 1.0f;
		
        float_CounterAddDmgRate = 1.0f;
        float_BackAtkAddCri = 1.0f;
        
		float_Fire = 1.0f;
		float_Water = 1.0f;
		float_Light = 1.0f;
		float_Nature = 1.0f;
		float_Dark = 1.0f;
		
		float_FireRes = 1.0f;
		float_WaterRes = 1.0f;
		float_LightRes = 1.0f;
		float_NatureRes = 1.0f;
		float_DarkRes = 1.0f;
		
		short_MobAggroLink = 1;
		float_MobSightRange = 1.0f;
		float_MobAggroRange = 1.0f;
		float_MobMaxChaseDistance = 1.0f;
	}
    
    // DB_Data <-----------
    public void SetDBData( System.Data.IDataReader readData, List<int> FieldType )
    {
        // count indexes FieldType, which lists the reader column for each field in the order
        // below; 34 columns are consumed, and a shorter list throws ArgumentOutOfRangeException.
        int count = 0;
        int_DifficultyTID = 			(int)readData[FieldType[count++]];
		
		// (int) unboxes, so the column must hold an Int32; narrowing to short then keeps only the
		// low 16 bits in the default unchecked context, e.g. 70000 becomes 4464.
		short_Difficulty = (short)		(int)readData[FieldType[count++]];
		short_PartyNum = (short)		(int)readData[FieldType[count++]];
		
		// Passes through short before landing in an int field, so levels above 32767 wrap: 40000
		// becomes -25536.
		int_MobLevel = (short)			(int)readData[FieldType[count++]];
		// Each float column goes through its string form so both integer and real SQLite values
		// parse; both steps use the invariant culture.
		float_MobScale = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
			
		// A null column becomes an empty string through Convert.ToString, and float.Parse then
		// throws FormatException, so every float column must hold a value; an integer 2 reads as
		// "2" and parses to 2.0f.
		float_Exp = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Gold = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		// The four physical stats are read in attack, defense, critical, evasion order, matching
		// their field layout.
		float_PhyAtk = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_PhyDef = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_PhyCri = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_PhyEva = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		float_MaxHP = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_MaxMP = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		float_MoveSpd = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_AtkSpd = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CastSpd = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		float_PhyHit = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_CriRate = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		// Both columns use the same string round trip; a real value like 0.15 is formatted
		// invariantly and parsed back as the nearest float.
		float_CounterAddDmgRate = float.Parse( Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_BackAtkAddCri = float.Parse( Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		// Element values and their resistances are read as two blocks of five in the same order:
		// fire, water, light, nature, dark.
		float_Fire = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Water = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Light = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Nature = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_Dark = float.Parse(		Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

		float_FireRes = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_WaterRes = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_LightRes = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_NatureRes = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_DarkRes = float.Parse(	Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		// Like short_Difficulty, an Int32 column narrowed to short.
		short_MobAggroLink = (short)	(int)readData[FieldType[count++]];
		// The three mob range values follow the aggro link and parse as floats like the stat
		// columns.
		float_MobSightRange = float.Parse(Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_MobAggroRange = float.Parse(Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		float_MobMaxChaseDistance = float.Parse(Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		
		// Logs all 34 values in field order, and only after every column has been read without
		// error.
		if( DebugMessage )
		{
			Util.DebugLog( int_DifficultyTID );
			Util.DebugLog( short_Difficulty );
			Util.DebugLog( short_PartyNum );
		
			Util.DebugLog( int_MobLevel );
			Util.DebugLog( float_MobScale );
			Util.DebugLog( float_Exp );
			Util.DebugLog( float_Gold );
			
			Util.DebugLog( float_PhyAtk );
			Util.DebugLog( float_PhyDef );
			Util.DebugLog( float_PhyCri );
			Util.DebugLog( float_PhyEva );
			Util.DebugLog( float_MaxHP );
			Util.DebugLog( float_MaxMP );
			
			Util.DebugLog( float_MoveSpd );
			Util.DebugLog( float_AtkSpd );
			Util.DebugLog( float_CastSpd );
			Util.DebugLog( float_PhyHit );
			Util.DebugLog( float_CriRate );
			
			Util.DebugLog( float_CounterAddDmgRate );
			Util.DebugLog( float_BackAtkAddCri );
			
			Util.DebugLog( float_Fire );
			Util.DebugLog( float_Water );
			Util.DebugLog( float_Light );
			Util.DebugLog( float_Nature );
			Util.DebugLog( float_Dark );
			Util.DebugLog( float_FireRes );
			Util.DebugLog( float_WaterRes );
			Util.DebugLog( float_LightRes );
			Util.DebugLog( float_NatureRes );
			Util.DebugLog( float_DarkRes );
		
			Util.DebugLog( short_MobAggroLink );
			Util.DebugLog( float_MobSightRange );
			Util.DebugLog( float_MobAggroRange );
			Util.DebugLog( float_MobMaxChaseDistance );
		}
	}
}
