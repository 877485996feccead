using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// One row of the store-button table. SetDBData, SaveData and LoadData must all walk the fields in
/// the same order, because the binary cache has no field tags.
/// </summary>
public class Store_FunctionData
{
	//상점 상위정보를 알 수 있다.

	//상점 버튼 TID
	public int int_StoreButtonTID = -1;
	//버튼 이름
	public string text_ButtonName = string.Empty;
	//상점 버튼 타입
	public int int_StoreButtonType = -1;
	//관련 몬스터 TID
	public int int_MobTID = -1;
	//관련 스테이지 TID
	public int int_StageTID = -1;
	//몬스터 도감 StoreTID
	public int int_StoreTID = -1;
	//캐쉬상점 StoreTID
	public int int_CashTID = -1;
	//버튼 사운드 TID	ClientSoundInfo.xls 파일에 기록 based_id : 0 로 검색하면 해당 tid를 찾을 수 있다.
	public int int_OpenSoundTID = -1;

	public Store_FunctionData()
	{
	}

	#region FUNC : 테이블 데이타 설정
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		// FieldType holds the column index for each field in declaration order. A direct (int)
		// cast throws if the column holds DBNull or any type other than a boxed int.
		int_StoreButtonTID = (int)readData[FieldType[int_Index++]];
		// ToString() gives an empty string when the column is DBNull, so the name never ends up
		// null.
		text_ButtonName = readData[FieldType[int_Index++]].ToString();
		int_StoreButtonType = (int)readData[FieldType[int_Index++]];
		int_MobTID = (int)readData[FieldType[int_Index++]];
		int_StageTID = (int)readData[FieldType[int_Index++]];
		int_StoreTID = (int)readData[FieldType[int_Index++]];
		int_CashTID = (int)readData[FieldType[int_Index++]];
		int_OpenSoundTID = (int)readData[FieldType[int_Index++]];
	}
	#endregion

	#region FUNC : 데이타 저장
	public void SaveData( BinaryWriter BW )
	{
        // The cache layout is the fields in declaration order, with ints as 4 bytes each.
        // Inserting or reordering a field means changing LoadData the same way.
        BW.Write( int_StoreButtonTID );
        Util.WriteTemplateString( BW, text_ButtonName );
        BW.Write( int_StoreButtonType );
        BW.Write( int_MobTID );
        BW.Write( int_StageTID );
        BW.Write( int_StoreTID );
        BW.Write( int_CashTID );
        BW.Write( int_OpenSoundTID );
	}
	#endregion
	
	#region FUNC : 데이타 로드
	/// <summary>
	/// LoadData mirrors SaveData read for read. A mismatch shifts every later field and corrupts
	/// the rest of the stream.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_StoreButtonTID = BR.ReadInt32();
        text_ButtonName = Util.ReadTemplateString( BR );
		int_StoreButtonType = BR.ReadInt32();
		int_MobTID = BR.ReadInt32();
		int_StageTID = BR.ReadInt32();
		int_StoreTID = BR.ReadInt32();
		int_CashTID = BR.ReadInt32();
		int_OpenSoundTID = BR.ReadInt32();
	}
	#endregion

}
