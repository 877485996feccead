/*
 * Holds one combo row for a job: a combo time plus five effect values and five effect texts, kept
 * in parallel arrays. SetDBData fills it from a data reader, and SaveData and LoadData write and
 * read the same fields in the same order as a binary record. The static DebugMessage switch is
 * shared by every instance and makes SetDBData and LoadData log each value after reading.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;
using System;
using System.Globalization;

public class Combo_BaseData
{
	/// <summary>
	/// The arrays below are sized with a literal 5 rather than this constant, and the loops use
	/// each array's Length.
	/// </summary>
	public const int c_MaxCount = 5;
	public int int_JobTID;
	public float float_ComboTime;
	public int[] int_ComboEffectValue = new int[5];
	public string[] text_ComboEffect ={string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

	public static bool DebugMessage = false;

	private void Init()
	{
		int_JobTID = 0;
		float_ComboTime = 0f;
		// Fresh arrays replace the old ones, so a caller still holding the previous arrays keeps
		// the previous values.
		int_ComboEffectValue = new int[5];
		text_ComboEffect = new string[5]{string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
	}
	
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_JobTID = (int)readData[FieldType[index++]];
		// Parses the text form, so the column can be any numeric type; both steps use the
		// invariant culture, so the device's decimal separator does not matter.
		float_ComboTime = float.Parse(Convert.ToString(readData[FieldType[index++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        // Columns come in the order job, time, five values, five texts, so 12 ordinals are
        // consumed. Each value column must hold a boxed Int32.
        for (int i = 0; i < int_ComboEffectValue.Length; i++)
        {
            int_ComboEffectValue[i] = (int)readData[FieldType[index++]];
        }

        for (int i = 0; i < text_ComboEffect.Length; i++)
        {
            text_ComboEffect[i] = readData[FieldType[index++]].ToString();
        }

        if (DebugMessage)
        {
            Util.DebugLog( int_JobTID.ToString() );
            Util.DebugLog( float_ComboTime.ToString() );
            foreach( int ret in int_ComboEffectValue)
				Util.DebugLog( ret.ToString() );
			foreach( string ret in text_ComboEffect)
				Util.DebugLog( ret );
        }

	}


	private void Release()
	{
		int_ComboEffectValue = null;
		text_ComboEffect = null;
	}
	

	public void SaveData(BinaryWriter BW)
	{
		BW.Write( int_JobTID );
		BW.Write( float_ComboTime );
		
		for(int i = 0 ; i < int_ComboEffectValue.Length ; i++)
		{
			BW.Write( int_ComboEffectValue[i] );
		}

		for(int i = 0 ; i < text_ComboEffect.Length ; i++)
		{
			Util.WriteTemplateString(BW,text_ComboEffect[i]);
		}
		
	}

	public void LoadData( BinaryReader BR )
	{
		int_JobTID = BR.ReadInt32();
		float_ComboTime = BR.ReadSingle();
		// Fills the existing arrays in place, so the number of values read follows their current
		// Length, just as it does in SaveData.
		for(int i = 0 ; i < int_ComboEffectValue.Length ; i++)
		{
			int_ComboEffectValue[i] = BR.ReadInt32();
		}

		for(int i = 0 ; i < text_ComboEffect.Length ; i++)
		{
			text_ComboEffect[i] =  Util.ReadTemplateString(BR);
		}

		if(DebugMessage)
		{
			Util.DebugLog( int_JobTID.ToString() );
			Util.DebugLog( float_ComboTime.ToString() );
			
			foreach( int ret in int_ComboEffectValue )
				Util.DebugLog( ret.ToString() );
			
			foreach( string ret in text_ComboEffect )
				Util.DebugLog( ret );
        }
	}
	
}
