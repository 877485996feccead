/*
 * Holds one quest definition and moves it from a database row or a binary stream into its fields,
 * and from its fields to a stream, using one fixed field sequence in every path. SetDBData takes
 * column ordinals from the caller's list in that sequence, SaveData writes the fields in it, and
 * LoadData reads them back in it, so the three methods must change together. The static
 * DebugMessage switch, shared by all instances, logs every field after either kind of load.
 */
using UnityEngine ;
using System.Collections.Generic ;
using System.Data;
using System.Data.Common;
using System.IO;

public class Quest_BaseData
{
	public static bool DebugMessage	=	false;
	
	public Quest_BaseData()			{}
	
	private void Init()
	{
		int_QuestTID				=	0;	
		int_QuestUIType				=	0;	
		int_QuestKind				=	0;	
		int_NextQuestTID01			=	0;
		int_NextQuestTID02			=	0;
		int_NextQuestTID03			=	0;	
		text_QuestTitle				=	"none";
		int_QuestType				=	0;
		int_ItemGrade				=	0;	
		int_MobKind					=	0;	
		int_QuestStageTID			=	0;	
		int_StageGroupTID			=	0;	
		int_TaskTID					=	0;
		int_TaskCount				=	0;
		int_RewardItemTID			=	0;	
		int_RewardItemTIDCount		=	0;
		int_RewardEXPCount			=	0;	
		text_QuestIconAtlas			=	"none";
		text_SubIconAtlas			=	"none";
		text_SuccessIconAtlas		=	"none";
		text_QuestGiveAtlas			=	"none";
		text_QuestRewardAtlas		=	"none";
		int_RequestTID				=	0;
	}
	
	/// <summary>
	/// Reads twenty-three columns, FieldType[0] through FieldType[22], in the order of the
	/// assignments below and not in the order the fields are declared. For example, FieldType[6]
	/// supplies text_QuestTitle even though that field is declared second. Int columns must hold a
	/// boxed Int32 or the unboxing cast throws. The six string columns use ToString, so a DBNull
	/// cell becomes an empty string, not the "none" default.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType) 
	{
		int Index	=	0;
		
		int_QuestTID				=	(System.Int32)readData[FieldType[Index++]];
		int_QuestUIType				=	(System.Int32)readData[FieldType[Index++]];
		int_QuestKind				=	(System.Int32)readData[FieldType[Index++]];
		int_NextQuestTID01			=	(System.Int32)readData[FieldType[Index++]];
		int_NextQuestTID02			=	(System.Int32)readData[FieldType[Index++]];
		int_NextQuestTID03			=	(System.Int32)readData[FieldType[Index++]];
		text_QuestTitle				=	readData[FieldType[Index++]].ToString();
		int_QuestType				=	(System.Int32)readData[FieldType[Index++]];
		int_ItemGrade				=	(System.Int32)readData[FieldType[Index++]];
		int_MobKind					=	(System.Int32)readData[FieldType[Index++]];
		int_QuestStageTID			=	(System.Int32)readData[FieldType[Index++]];
		int_StageGroupTID			=	(System.Int32)readData[FieldType[Index++]];
		int_TaskTID					=	(System.Int32)readData[FieldType[Index++]];
		int_TaskCount				=	(System.Int32)readData[FieldType[Index++]];
		int_RewardItemTID			=	(System.Int32)readData[FieldType[Index++]];
		int_RewardItemTIDCount		=	(System.Int32)readData[FieldType[Index++]];
		int_RewardEXPCount			=	(System.Int32)readData[FieldType[Index++]];
		text_QuestIconAtlas			=	readData[FieldType[Index++]].ToString();
		text_SubIconAtlas			=	readData[FieldType[Index++]].ToString();
		text_SuccessIconAtlas		=	readData[FieldType[Index++]].ToString();
		text_QuestGiveAtlas			=	readData[FieldType[Index++]].ToString();
		text_QuestRewardAtlas		=	readData[FieldType[Index++]].ToString();
		int_RequestTID				=	(System.Int32)readData[FieldType[Index++]];
		
		if(DebugMessage)
		{
			Util.DebugLog(int_QuestTID				);
			Util.DebugLog(int_QuestUIType			);
			Util.DebugLog(int_QuestKind				);
			Util.DebugLog(int_NextQuestTID01		);
			Util.DebugLog(int_NextQuestTID02		);
			Util.DebugLog(int_NextQuestTID03		);
			Util.DebugLog(text_QuestTitle			);
			Util.DebugLog(int_QuestType				);
			Util.DebugLog(int_ItemGrade				);
			Util.DebugLog(int_MobKind				);
			Util.DebugLog(int_QuestStageTID			);
			Util.DebugLog(int_StageGroupTID			);
			Util.DebugLog(int_TaskTID				);
			Util.DebugLog(int_TaskCount				);
			Util.DebugLog(int_RewardItemTID			);
			Util.DebugLog(int_RewardItemTIDCount	);	
			Util.DebugLog(int_RewardEXPCount		);	
			Util.DebugLog(text_QuestIconAtlas		);
			Util.DebugLog(text_SubIconAtlas			);
			Util.DebugLog(text_SuccessIconAtlas		);		
			Util.DebugLog(text_QuestGiveAtlas		);
			Util.DebugLog(text_QuestRewardAtlas		);
			Util.DebugLog(int_RequestTID			);
		}
	}
	
	/// <summary>
	/// Writes six ints, the title string, ten ints, five icon strings and one final int. This
	/// sequence is the record format, and LoadData must read it the same way; strings go through
	/// Util.WriteTemplateString, so their form on the stream is whatever that helper produces.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_QuestTID				);
		BW.Write(int_QuestUIType			);
		BW.Write(int_QuestKind				);
		BW.Write(int_NextQuestTID01			);
		BW.Write(int_NextQuestTID02			);
		BW.Write(int_NextQuestTID03			);
		Util.WriteTemplateString(BW, text_QuestTitle);
		BW.Write(int_QuestType				);
		BW.Write(int_ItemGrade				);
		BW.Write(int_MobKind				);
		BW.Write(int_QuestStageTID			);
		BW.Write(int_StageGroupTID			);
		BW.Write(int_TaskTID				);
		BW.Write(int_TaskCount				);
		BW.Write(int_RewardItemTID			);
		BW.Write(int_RewardItemTIDCount	);	
		BW.Write(int_RewardEXPCount		);	
		Util.WriteTemplateString(BW, text_QuestIconAtlas);
		Util.WriteTemplateString(BW, text_SubIconAtlas			);
		Util.WriteTemplateString(BW, text_SuccessIconAtlas		);		
		Util.WriteTemplateString(BW, text_QuestGiveAtlas		);
		Util.WriteTemplateString(BW, text_QuestRewardAtlas		);
		BW.Write(int_RequestTID			);
	}

	/// <summary>
	/// Reads the record back in the order SaveData wrote it. int_RequestTID comes last in both, so
	/// a field added at the end of both methods leaves earlier fields in place, but streams written
	/// before the change run out and throw EndOfStreamException.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_QuestTID				=	BR.ReadInt32	();
		int_QuestUIType				=	BR.ReadInt32	();
		int_QuestKind				=	BR.ReadInt32	();
		int_NextQuestTID01			=	BR.ReadInt32	();
		int_NextQuestTID02			=	BR.ReadInt32	();
		int_NextQuestTID03			=	BR.ReadInt32	();
		text_QuestTitle				=	Util.ReadTemplateString(BR);
		int_QuestType				=	BR.ReadInt32	();
		int_ItemGrade				=	BR.ReadInt32	();
		int_MobKind					=	BR.ReadInt32	();
		int_QuestStageTID			=	BR.ReadInt32	();
		int_StageGroupTID			=	BR.ReadInt32	();
		int_TaskTID					=	BR.ReadInt32	();
		int_TaskCount				=	BR.ReadInt32	();
		int_RewardItemTID			=	BR.ReadInt32	();
		int_RewardItemTIDCount		=	BR.ReadInt32	();
		int_RewardEXPCount			=	BR.ReadInt32	();
		text_QuestIconAtlas			=	Util.ReadTemplateString(BR);
		text_SubIconAtlas			=	Util.ReadTemplateString(BR);
		text_SuccessIconAtlas		=	Util.ReadTemplateString(BR);
		text_QuestGiveAtlas			=	Util.ReadTemplateString(BR);
		text_QuestRewardAtlas		=	Util.ReadTemplateString(BR);
		int_RequestTID				=	BR.ReadInt32	();

		if(DebugMessage)
		{
			Util.DebugLog(int_QuestTID				);
			Util.DebugLog(int_QuestUIType			);
			Util.DebugLog(int_QuestKind				);
			Util.DebugLog(int_NextQuestTID01		);
			Util.DebugLog(int_NextQuestTID02		);
			Util.DebugLog(int_NextQuestTID03		);
			Util.DebugLog(text_QuestTitle			);
			Util.DebugLog(int_QuestType				);
			Util.DebugLog(int_ItemGrade				);
			Util.DebugLog(int_MobKind				);
			Util.DebugLog(int_QuestStageTID			);
			Util.DebugLog(int_StageGroupTID			);
			Util.DebugLog(int_TaskTID				);
			Util.DebugLog(int_TaskCount				);
			Util.DebugLog(int_RewardItemTID			);
			Util.DebugLog(int_RewardItemTIDCount	);	
			Util.DebugLog(int_RewardEXPCount		);	
			Util.DebugLog(text_QuestIconAtlas		);
			Util.DebugLog(text_SubIconAtlas			);
			Util.DebugLog(text_SuccessIconAtlas		);		
			Util.DebugLog(text_QuestGiveAtlas		);
			Util.DebugLog(text_QuestRewardAtlas		);
			Util.DebugLog(int_RequestTID			);
		}
	}
	
	/// <summary>
	/// The order of these declarations has no effect on the database or stream layout; only the
	/// order of statements in the three methods matters.
	/// </summary>
	public int			int_QuestTID								;	
	/// <summary>
	/// The string fields start as "none", so an instance saved without being loaded writes "none"
	/// for the title and each icon name, while an empty database cell gives an empty string
	/// instead.
	/// </summary>
	public string		text_QuestTitle	=	"none"					;
	public int			int_QuestUIType								;	
	public int			int_QuestKind								;	
	public int			int_NextQuestTID01							;
	public int			int_NextQuestTID02							;
	public int			int_NextQuestTID03							;	
	public int			int_QuestType								;
	public int			int_ItemGrade								;	
	public int			int_MobKind									;	
	public int			int_QuestStageTID							;	
	public int			int_StageGroupTID							;	
	public int			int_TaskTID									;
	public int			int_TaskCount								;
	public int			int_RewardItemTID							;	
	public int			int_RewardItemTIDCount						;
	public int			int_RewardEXPCount							;	

	public string		text_QuestIconAtlas			=	"none"			;
	public string		text_SubIconAtlas			=	"none"			;
	public string		text_SuccessIconAtlas		=	"none"			;		
	public string		text_QuestGiveAtlas			=	"none"			;
	public string		text_QuestRewardAtlas		=	"none"			;

	public int			int_RequestTID								;
}
