/*
 * Holds one sound row: SetDBData fills it from a database reader, SaveData writes it to a binary
 * stream, and LoadData reads it back in the same field order. PlaySoundName is computed from
 * text_SoundName only on the database path; the binary path stores and restores it as written.
 */
using System.Collections.Generic;
using System.IO;
using System;
using System.Globalization;

public class Sound_BaseData
{
    public int		 			int_SoundTID = -1;

    public string				text_BundlePathName = string.Empty;
    public string				text_BundleName = string.Empty;
    public string				text_SoundName = string.Empty;
    public float  				float_SoundStartTime;
    public float  				float_SoundVolume;
    public short				short_SoundLoad = -1;

    public string				PlaySoundName = string.Empty;

    public Sound_BaseData()
    {
    }

    // DB_Data <-----------
    public void SetDBData( System.Data.IDataReader readData, List<int> FieldType )
    {
        // count indexes FieldType, which maps each field in turn to a reader column, so FieldType
        // must list at least seven columns in exactly this order.
        int count = 0;
        
        int_SoundTID			= (int)readData[FieldType[count++]];
        
        text_BundlePathName		= readData[FieldType[count++]].ToString();
        text_BundleName			= readData[FieldType[count++]].ToString();
        text_SoundName			= readData[FieldType[count++]].ToString();
        // Both the conversion and float.Parse use the invariant culture, so "0.5" reads the same
        // under a locale with a comma decimal separator.
        float_SoundStartTime	= float.Parse(Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        float_SoundVolume		= float.Parse(Convert.ToString(readData[FieldType[count++]], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        // Unboxes to int first, so the column must hold an Int32; the int is then narrowed to
        // short.
        short_SoundLoad			= (short)(int)readData[FieldType[count++]];
        
        // Keeps the text before the first dot: "hit.wav" gives "hit", "a.b.ogg" gives "a", and a
        // name with no dot is kept whole.
        string[] split = text_SoundName.Split('.');
		if( split != null && split.GetLength(0) > 0 )
		{
			PlaySoundName = split[0];	
		}
    }
    
    // Assets_Data <-----------
    public void SaveData( BinaryWriter BW )
    {	
        BW.Write (int_SoundTID);
        
        Util.WriteTemplateString( BW, text_BundlePathName );
        Util.WriteTemplateString( BW, text_BundleName );
        Util.WriteTemplateString( BW, text_SoundName );
        BW.Write (float_SoundStartTime);
       	BW.Write (float_SoundVolume);
        BW.Write (short_SoundLoad);
        
        Util.WriteTemplateString( BW, PlaySoundName );	
    }
    
    // Assets_Data <-----------
    public void LoadData( BinaryReader BR )
    {
        // Reads must mirror SaveData's write order and types exactly, or every later field is
        // misread.
        int_SoundTID 			= BR.ReadInt32();
        
        text_BundlePathName		= Util.ReadTemplateString( BR );
        text_BundleName			= Util.ReadTemplateString( BR );
        text_SoundName			= Util.ReadTemplateString( BR );
        float_SoundStartTime	= BR.ReadSingle();
        float_SoundVolume		= BR.ReadSingle();
        short_SoundLoad			= BR.ReadInt16();

        PlaySoundName			= Util.ReadTemplateString( BR );
    }
}
