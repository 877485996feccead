/*
 * Holds a zone id and four boss image and name path texts. They are read from a reader through
 * FieldType or copied to and from a binary stream in the same order.
 */
using System.IO;
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Boss_Encounter 
{
  	/// <summary>
  	/// Until a load runs, -1 and "none" mark the values as unset.
  	/// </summary>
  	public int int_ZoneTID 				= -1;
 	public string text_BossImageAtlasPath 	= "none";
 	public string text_BossImageNamePath 		= "none";
 	public string text_BossNameAtlasPath 		= "none";
 	public string text_BossNamePath 			= "none";

  	private void Init()
 	{
		int_ZoneTID 		= -1;
		text_BossImageAtlasPath 	= "none";
		text_BossImageNamePath 		= "none";
		text_BossNameAtlasPath 		= "none";
		text_BossNamePath 			= "none";
	}

	public Boss_Encounter ()
	{
	}

	/// <summary>
	/// FieldType needs five indices: the zone id, which must be a boxed Int32, then the four texts.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int nCount = 0;
		
  		int_ZoneTID 				= (int)readData[FieldType[nCount++]];
  		text_BossImageAtlasPath 	= readData[FieldType[nCount++]].ToString();
  		text_BossImageNamePath 		= readData[FieldType[nCount++]].ToString();
  		text_BossNameAtlasPath 		= readData[FieldType[nCount++]].ToString();
  		text_BossNamePath 			= readData[FieldType[nCount++]].ToString();
	}

	/// <summary>
	/// SaveData and LoadData share the order of one Int32 followed by four template strings.
	/// Reordering either method breaks existing streams.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_ZoneTID);
		Util.WriteTemplateString(BW, text_BossImageAtlasPath);
		Util.WriteTemplateString(BW, text_BossImageNamePath);
		Util.WriteTemplateString(BW, text_BossNameAtlasPath);
		Util.WriteTemplateString(BW, text_BossNamePath);
	}

	public void LoadData(BinaryReader BR)
	{
		int_ZoneTID = BR.ReadInt32();
		text_BossImageAtlasPath = Util.ReadTemplateString(BR);
		text_BossImageNamePath = Util.ReadTemplateString(BR);
		text_BossNameAtlasPath = Util.ReadTemplateString(BR);
		text_BossNamePath = Util.ReadTemplateString(BR);
	}

	public void Export()
	{
	}

}
