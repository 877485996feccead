/*
 * Holds one row of message display rules as public fields. The row is filled either from a
 * database reader through SetDBData or from a binary stream through LoadData, and SaveData writes
 * it back out. SaveData and LoadData use the same field order, writing ints as 4-byte values and
 * the two text fields through Util's template string pair, so a stream written by one reads back
 * with the other. The static DebugMessage flag makes both loaders log every field after reading.
 */
using UnityEngine;
using System.Data;
using System.Collections.Generic;
using System.IO;


public class MessageRule_BaseData   // CreateAutoTableCode.pm : key(int_MessageTID),
{
	public int int_MessageTID = -1; //1
	public int int_MessageType = -1; //2	1. 시스템 메세지 (퀘스트) 
	public string text_MessagetypeName = string.Empty; //3	진행 조건이 되었을 때 
	public int int_PopupWindows = -1; //4	중앙 팝업에 표시 
	public int int_hudWindows = -1; //5	항상 플레이어에게 표시 
	public int int_chattingWindows = -1; //6	채팅창에 표시 
	public int int_displayTime = -1; //7	표시 시간 
	public int int_chekSameMessage = -1; //8	메세지 중복표시 처리 
	public string text_MessageColor = string.Empty; //9	메세지 색상
	public int int_fontsize = -1; //10	폰트 크기
	
	public int int_soundTid = -1; //11	
	public int int_usechattinghud = -1; //12	
	public int int_ViewChattingMessage = -1; // 13

    /// <summary>
    /// Static, so switching it on changes logging for every instance at once.
    /// </summary>
    public static bool DebugMessage = false;
	
	public MessageRule_BaseData()
	{
	}
	
	private void Init()
	{
		int_MessageTID = -1;
		int_MessageType = -1;
		text_MessagetypeName = string.Empty;
		int_PopupWindows = -1;
		int_hudWindows = -1;
		int_chattingWindows = -1;
		int_displayTime = -1;
		int_chekSameMessage = -1;
		text_MessageColor = string.Empty;
		int_fontsize = -1;
		
		int_soundTid = -1;
		int_usechattinghud = -1;
		int_ViewChattingMessage = -1;
	}
	
	/// <summary>
	/// FieldType maps each field, in declaration order, to a reader column ordinal, so it needs at
	/// least 13 entries; for example, FieldType[0] gives the column for int_MessageTID.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		// Column++ is post-increment, so the first read uses FieldType[0] and the last uses
		// FieldType[12].
		int Column = 0;
		// The (int) cast unboxes, so it throws InvalidCastException if the column holds DBNull or
		// any type other than Int32, such as long.
		int_MessageTID = 	 (int)readData[FieldType[Column++]];
		int_MessageType = 	 (int)readData[FieldType[Column++]];
		// Unlike the int casts, ToString does not throw on DBNull; it yields an empty string.
		text_MessagetypeName = 	 readData[FieldType[Column++]].ToString();
		int_PopupWindows = 	 (int)readData[FieldType[Column++]];
		int_hudWindows = 	 (int)readData[FieldType[Column++]];
		int_chattingWindows = 	 (int)readData[FieldType[Column++]];
		int_displayTime = 	 (int)readData[FieldType[Column++]];
		int_chekSameMessage = 	 (int)readData[FieldType[Column++]];
		text_MessageColor = 	 readData[FieldType[Column++]].ToString();
		int_fontsize = 	 (int)readData[FieldType[Column++]];
		int_soundTid = 	 (int)readData[FieldType[Column++]];
		int_usechattinghud = 	 (int)readData[FieldType[Column++]];
		int_ViewChattingMessage = 	 (int)readData[FieldType[Column++]];
		
		if (DebugMessage)
		{
			Util.DebugLog(int_MessageTID);
			Util.DebugLog(int_MessageType); 
			Util.DebugLog(text_MessagetypeName); 
			Util.DebugLog(int_PopupWindows); 
			Util.DebugLog(int_hudWindows); 
			Util.DebugLog(int_chattingWindows); 
			Util.DebugLog(int_displayTime); 
			Util.DebugLog(int_chekSameMessage); 
			Util.DebugLog(text_MessageColor); 
			Util.DebugLog(int_fontsize); 
			Util.DebugLog(int_soundTid);
			Util.DebugLog(int_usechattinghud);
			Util.DebugLog(int_ViewChattingMessage); 
		}
	}
	
	/// <summary>
	/// The field order here must match LoadData exactly; adding, removing or reordering a field in
	/// only one of them shifts every later read.
	/// </summary>
	public void SaveData(BinaryWriter BW)
	{
		BW.Write(int_MessageTID);
		BW.Write(int_MessageType);
		Util.WriteTemplateString(BW, text_MessagetypeName);
		BW.Write(int_PopupWindows);
		BW.Write(int_hudWindows);
		BW.Write(int_chattingWindows);
		BW.Write(int_displayTime);
		BW.Write(int_chekSameMessage);
		Util.WriteTemplateString(BW, text_MessageColor);
		BW.Write(int_fontsize);
		BW.Write(int_soundTid);
		BW.Write(int_usechattinghud);
		BW.Write(int_ViewChattingMessage);
	}
	
	/// <summary>
	/// Reads in SaveData's order; a stream with a different layout misaligns silently or throws
	/// EndOfStreamException when it runs short.
	/// </summary>
	public void LoadData(BinaryReader BR)
	{
		int_MessageTID=BR.ReadInt32();
		int_MessageType=BR.ReadInt32();
		text_MessagetypeName=Util.ReadTemplateString(BR);
		int_PopupWindows=BR.ReadInt32();
		int_hudWindows=BR.ReadInt32();
		int_chattingWindows=BR.ReadInt32();
		int_displayTime=BR.ReadInt32();
		int_chekSameMessage=BR.ReadInt32();
		text_MessageColor=Util.ReadTemplateString(BR);
		int_fontsize=BR.ReadInt32();
		int_soundTid=BR.ReadInt32();
		int_usechattinghud=BR.ReadInt32();
		int_ViewChattingMessage=BR.ReadInt32();
		
		if (DebugMessage)
		{
			Util.DebugLog(int_MessageTID);
			Util.DebugLog(int_MessageType); 
			Util.DebugLog(text_MessagetypeName); 
			Util.DebugLog(int_PopupWindows); 
			Util.DebugLog(int_hudWindows); 
			Util.DebugLog(int_chattingWindows); 
			Util.DebugLog(int_displayTime); 
			Util.DebugLog(int_chekSameMessage); 
			Util.DebugLog(text_MessageColor); 
			Util.DebugLog(int_fontsize); 
			Util.DebugLog(int_soundTid);
			Util.DebugLog(int_usechattinghud);
			Util.DebugLog(int_ViewChattingMessage); 
		}
	}
}
