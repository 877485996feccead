using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// One slot row within a store. It has 2 ints followed by 4 strings, and the same order is used for
/// the DB row, the writer and the reader.
/// </summary>
public class Store_SlotData
{
	//캐쉬상점 접속시 상점 안의 탭의 구분을 주시하다면 알 수 있다.
		
	//상점 TID
	public int int_StoreTID = -1;
	//상점탭 기획의 상점 구분은 기본이  무료,기타 1로만 있다. 캐쉬상점등 다른 곳에서 정보를 재활용하기 위해 Tap를 도입하였다.	StoreFunction.xls 로 구분 캐쉬상점은 6이다.
	public int int_SlotTID = -1;
	//	StoreTab_Principle.xls 로 구분 캐쉬상점은 "캐쉬충전"이다.
	public string text_SlotName = string.Empty;
	//비고	StoreSlot_Principle.xls 로 구분 캐쉬충전에서 1은 "첫구매 3배골드" 2는 "첫 구매 2배 보석", 3은 "골드", 4는 "보석"이다.
	public string text_SlotIconAtlasesBaseName = string.Empty;
	//비고	StoreSlot_Principle.xls 로 구분 캐쉬충전에서 1은 "첫구매 3배골드" 2는 "첫 구매 2배 보석", 3은 "골드", 4는 "보석"이다.
	public string text_SlotIconAtlasesName = string.Empty;
	//비고	StoreSlot_Principle.xls 로 구분 캐쉬충전에서 1은 "첫구매 3배골드" 2는 "첫 구매 2배 보석", 3은 "골드", 4는 "보석"이다.
	public string text_Description = string.Empty;

	public Store_SlotData()
	{
	}

	#region FUNC : 테이블 데이타 설정
	/// <summary>
	/// FieldType needs at least 6 column indices, given in field order.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		int_StoreTID = (int)readData[FieldType[int_Index++]];
		int_SlotTID = (int)readData[FieldType[int_Index++]];
		// A NULL text column becomes an empty string through ToString().
		text_SlotName = readData[FieldType[int_Index++]].ToString();
		text_SlotIconAtlasesBaseName = readData[FieldType[int_Index++]].ToString();
		text_SlotIconAtlasesName = readData[FieldType[int_Index++]].ToString();
		text_Description = readData[FieldType[int_Index++]].ToString();
	}
	#endregion

	#region FUNC : 데이타 저장
	public void SaveData( BinaryWriter BW )
	{
		// The two ints are written before the four strings. LoadData depends on this exact
		// sequence.
		BW.Write(int_StoreTID);
		BW.Write(int_SlotTID);
		Util.WriteTemplateString( BW, text_SlotName );
		Util.WriteTemplateString( BW, text_SlotIconAtlasesBaseName );
		Util.WriteTemplateString( BW, text_SlotIconAtlasesName );
		Util.WriteTemplateString( BW, text_Description );
	}
	#endregion
	
	#region FUNC : 데이타 로드
	/// <summary>
	/// LoadData mirrors SaveData. Changing the order in only one of them misreads every later slot
	/// in the cache.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_StoreTID = BR.ReadInt32();
		int_SlotTID = BR.ReadInt32();
		text_SlotName = Util.ReadTemplateString( BR );
		text_SlotIconAtlasesBaseName = Util.ReadTemplateString( BR );
		text_SlotIconAtlasesName = Util.ReadTemplateString( BR );
		text_Description = Util.ReadTemplateString( BR );
	}
	#endregion

}
