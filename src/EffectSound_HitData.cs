/*
 * Holds one hit record of six integers: a hit effect ID, a play type, two effect IDs and two sound
 * IDs. SetDBData reads them from a data reader. SaveData and LoadData store them as a fixed
 * 24-byte record of Int32 values in one shared order.
 */
using System.Collections.Generic;
using System.IO;
using System.Data;

public class EffectSound_HitData
{
	public int int_HitEffectTID = 0;
	public int short_EffectPlayType = 0;
	public int int_EffectTID_01 = 0;
	public int int_EffectTID_02 = 0;
	public int int_SoundTID_01 = 0;
	public int int_SoundTID_02 = 0;
	
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int index = 0;
		int_HitEffectTID = (int)readData[FieldType[index++]];
		// The field is declared as int, so it is unboxed, written and read as a 32-bit value like
		// the others.
		short_EffectPlayType = (int)readData[FieldType[index++]];
		int_EffectTID_01 = (int)readData[FieldType[index++]];
		int_EffectTID_02 = (int)readData[FieldType[index++]];
		int_SoundTID_01 = (int)readData[FieldType[index++]];
		int_SoundTID_02 = (int)readData[FieldType[index++]];

	}

	public void SaveData(BinaryWriter BW)
	{
		BW.Write( int_HitEffectTID );
		BW.Write( short_EffectPlayType );
		BW.Write( int_EffectTID_01 );
		BW.Write( int_EffectTID_02 );
		BW.Write( int_SoundTID_01 );
		BW.Write( int_SoundTID_02 );

	}

	public void LoadData( BinaryReader BR )
	{
		int_HitEffectTID = BR.ReadInt32();
		short_EffectPlayType = BR.ReadInt32();
		int_EffectTID_01 = BR.ReadInt32();
		int_EffectTID_02 = BR.ReadInt32();
		int_SoundTID_01 = BR.ReadInt32();
		int_SoundTID_02 = BR.ReadInt32();

	}

}
