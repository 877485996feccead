/*
 * Holds one row of a stage's period settings. SetDBData copies nine reader columns into five
 * integer fields and four text fields, in a fixed order, and can echo them to the log.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;

public class Stage_PeriodData
{
	//##################################################
	//	< typeData >
	//##################################################
	public static bool DebugMessage = false;
	public int	int_StageTID;
	public int	int_PeriodType;
	public int	int_LevelChk;
	public int	int_EnterUse;
	public int	int_UseCount;
	/// <summary>
	/// The four date and time fields keep the column text as it arrives and are never parsed here;
	/// "none" is what they hold before SetDBData runs.
	/// </summary>
	public string text_StartData = "none";
	public string text_EndData = "none";
	public string text_StartTime = "none";
	public string text_EndTime = "none";
	
	
	
	
	//##################################################
	//	< private >
	//##################################################
	void Init()
	{
		int_StageTID = 0;
		int_PeriodType = 0;
		int_LevelChk = 0;
		int_EnterUse = 0;
		int_UseCount = 0;
		text_StartData = "none";
		text_EndData = "none";
		text_StartTime = "none";
		text_EndTime = "none";
	}

	
	//##################################################
	//	< public >
	//##################################################
	public void SetDBData( IDataReader readData, List<int> FieldType )
	{
		// FieldType[i] is the reader ordinal of the i-th value in this fixed sequence, so it needs
		// at least nine entries; each integer column is unboxed and throws InvalidCastException
		// unless it holds a boxed Int32.
		int iCount = 0;
		int_StageTID	= (int)readData[FieldType[iCount++]];
		int_PeriodType	= (int)readData[FieldType[iCount++]];
		int_LevelChk	= (int)readData[FieldType[iCount++]];
		int_EnterUse	= (int)readData[FieldType[iCount++]];
		int_UseCount	= (int)readData[FieldType[iCount++]];
		
		text_StartData	= readData[FieldType[iCount++]].ToString();
		text_EndData	= readData[FieldType[iCount++]].ToString();
		text_StartTime	= readData[FieldType[iCount++]].ToString();
		text_EndTime	= readData[FieldType[iCount++]].ToString();
		// DebugMessage is static, so turning it on logs every instance's fields, in the same order
		// they were read.
		if (DebugMessage) {
			Util.DebugLog(int_StageTID);
			Util.DebugLog(int_PeriodType);
			Util.DebugLog(int_LevelChk);
			Util.DebugLog(int_EnterUse);
			Util.DebugLog(int_UseCount);
			Util.DebugLog(text_StartData);
			Util.DebugLog(text_EndData);
			Util.DebugLog(text_StartTime);
			Util.DebugLog(text_EndTime);
		}
	}
}
