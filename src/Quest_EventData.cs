/*
 * Holds a quest's event record, an id and four text fields, and moves it from a database row or a
 * binary stream into its fields, and from its fields to a stream. Every path uses one order: id,
 * give start day, give end day, start string, end string.
 */
using UnityEngine ;
using System.Collections.Generic ;
using System.Data;
using System.Data.Common;
using System.IO;

public class Quest_EventData
{
	public static bool DebugMessage	=	false;
	
	public Quest_EventData()			{}
	
	private void Init()
	{
		int_QuestTID				=	0;	
		text_QuestGiveStartDay		=	string.Empty;
		text_QuestGiveEndDay		=	string.Empty;	
		text_StartQuestString		=	string.Empty;
		text_EndQuestString			=	string.Empty;
	}
	
	/// <summary>
	/// Uses FieldType[0] through FieldType[4]. The two day values are kept as whatever text the
	/// column's ToString gives and are not parsed here, so their format is whatever the database
	/// returns.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int Index	=	0;
		
		int_QuestTID				=	(System.Int32)readData[FieldType[Index++]];
		text_QuestGiveStartDay		=	readData[FieldType[Index++]].ToString();
		text_QuestGiveEndDay		=	readData[FieldType[Index++]].ToString();
		text_StartQuestString		=	readData[FieldType[Index++]].ToString();		
		text_EndQuestString			=	readData[FieldType[Index++]].ToString();
		
		if(DebugMessage)
		{
			Util.DebugLog(int_QuestTID);
			Util.DebugLog(text_QuestGiveStartDay);
			Util.DebugLog(text_QuestGiveEndDay);
			Util.DebugLog(text_StartQuestString);
			Util.DebugLog(text_EndQuestString);
		}
	}

	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_QuestTID);
		Util.WriteTemplateString(BW, text_QuestGiveStartDay);
		Util.WriteTemplateString(BW, text_QuestGiveEndDay);
		Util.WriteTemplateString(BW, text_StartQuestString);
		Util.WriteTemplateString(BW, text_EndQuestString);
	}

	/// <summary>
	/// Must read the same five values in the order SaveData writes them; no length or version
	/// header exists to detect a mismatch.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_QuestTID				=	BR.ReadInt32	();
		text_QuestGiveStartDay		=	Util.ReadTemplateString(BR);
		text_QuestGiveEndDay		=	Util.ReadTemplateString(BR);
		text_StartQuestString		=	Util.ReadTemplateString(BR);
		text_EndQuestString			=	Util.ReadTemplateString(BR);
		
		if(DebugMessage)
		{
			Util.DebugLog(int_QuestTID);
			Util.DebugLog(text_QuestGiveStartDay);
			Util.DebugLog(text_QuestGiveEndDay);
			Util.DebugLog(text_StartQuestString);
			Util.DebugLog(text_EndQuestString);
		}
	}
		
	public int		int_QuestTID								;
	public string	text_QuestGiveStartDay	=	string.Empty	;
	public string	text_QuestGiveEndDay	=	string.Empty	;
	public string	text_StartQuestString	=	string.Empty	;
	public string	text_EndQuestString		=	string.Empty	;
}
