/*
 * Holds one row of Gotya animation data: three ints, six text paths and names, then four effect
 * and sound ids. SetDBData reads them from a reader through the column indices in FieldType.
 * SaveData and LoadData then copy the same thirteen values to and from a binary stream in one
 * shared order.
 */
using System.IO;
using System.Collections.Generic;
using System.Data;
using UnityEngine;

public class Animation_GotyaData 
{
	/// <summary>
	/// The int fields have no initializer, so they are 0 until a load sets them. The strings start
	/// empty.
	/// </summary>
	public int 		int_GotyaAniTID;
 	public int 		int_RewardGroupTID;
 	public int 		int_ItemGrade;
 	public string 	text_AssetBundleName 	= string.Empty;
 	public string 	text_MeshPath 		 	= string.Empty;
 	public string 	text_MeshName 		 	= string.Empty;
 	public string 	text_AnimationPath 	 	= string.Empty;
 	public string 	text_AnimationClip_01 	= string.Empty;
 	public string 	text_AnimationClip_02 	= string.Empty;
 	public int 		int_EffectTID_01;
 	public int 		int_EffectTID_02;
 	public int 		int_SoundTID_01;
 	public int 		int_SoundTID_02;

	public Animation_GotyaData ()
	{
	}

	/// <summary>
	/// FieldType must supply 13 column indices in field order. Each int column must hold a boxed
	/// Int32, or the unboxing cast throws.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int nCount = 0;
		
		int_GotyaAniTID 		= (int)readData[FieldType[nCount++]];
		int_RewardGroupTID 		= (int)readData[FieldType[nCount++]];
		int_ItemGrade 			= (int)readData[FieldType[nCount++]];
		// Text columns go through ToString, so a DBNull value becomes an empty string.
		text_AssetBundleName 	= readData[FieldType[nCount++]].ToString();
		text_MeshPath 		 	= readData[FieldType[nCount++]].ToString();
		text_MeshName 		 	= readData[FieldType[nCount++]].ToString();
		text_AnimationPath 	 	= readData[FieldType[nCount++]].ToString();
		text_AnimationClip_01 	= readData[FieldType[nCount++]].ToString();
		text_AnimationClip_02 	= readData[FieldType[nCount++]].ToString();
		int_EffectTID_01 		= (int)readData[FieldType[nCount++]];
		int_EffectTID_02 		= (int)readData[FieldType[nCount++]];
		int_SoundTID_01 		= (int)readData[FieldType[nCount++]];
		int_SoundTID_02 		= (int)readData[FieldType[nCount++]];
	}

	/// <summary>
	/// The ints are written raw and the texts through the template string writer. LoadData depends
	/// on this exact sequence.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_GotyaAniTID);
		BW.Write(int_RewardGroupTID);
		BW.Write(int_ItemGrade);
		Util.WriteTemplateString(BW,text_AssetBundleName);
		Util.WriteTemplateString(BW,text_MeshPath);
		Util.WriteTemplateString(BW,text_MeshName);
		Util.WriteTemplateString(BW,text_AnimationPath);
		Util.WriteTemplateString(BW,text_AnimationClip_01);
		Util.WriteTemplateString(BW,text_AnimationClip_02);
		BW.Write(int_EffectTID_01);
		BW.Write(int_EffectTID_02);
		BW.Write(int_SoundTID_01);
		BW.Write(int_SoundTID_02);
	}

	/// <summary>
	/// This mirrors SaveData step for step. Swapping any two lines would misread every following
	/// value.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_GotyaAniTID = BR.ReadInt32();
		int_RewardGroupTID = BR.ReadInt32();
		int_ItemGrade = BR.ReadInt32();
		text_AssetBundleName = Util.ReadTemplateString(BR);
		text_MeshPath = Util.ReadTemplateString(BR);
		text_MeshName = Util.ReadTemplateString(BR);
		text_AnimationPath = Util.ReadTemplateString(BR);
		text_AnimationClip_01 = Util.ReadTemplateString(BR);
		text_AnimationClip_02 = Util.ReadTemplateString(BR);
		int_EffectTID_01 = BR.ReadInt32();
		int_EffectTID_02 = BR.ReadInt32();
		int_SoundTID_01 = BR.ReadInt32();
		int_SoundTID_02 = BR.ReadInt32();
	}
}
