using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// One cash-shop product row with 46 fields. The three methods must keep an identical field order,
/// which is also the order of the FieldType indices.
/// </summary>
public class Store_IosCashData
{
	//캐쉬상점 접속시 상품별 기본정보를 알 수 있다. 상점은 아이템별로 정보를 가진다.

	//상점 TID	StoreFunction.xls 로 구분 경험치 상자는 7 이다.
	public int int_StoreBaseTID = -1;
	//상점 TID	IOSCASH는 3	StoreFunction.xls 로 구분 IOS 캐쉬는 BaseTid = 3, int_StoreTID =1이다.
	public int int_StoreTID = -1;
	//상점탭 기획의 상점 구분은 기본이  무료,기타 1로만 있다. 캐쉬상점등 다른 곳에서 정보를 재활용하기 위해 Tap를 도입하였다.	StoreFunction.xls 로 구분 캐쉬상점은 6이다.
	public int int_StoreTapID = -1;	
	//	StoreTab_Principle.xls 로 구분 캐쉬상점은 "캐쉬충전"이다.
	public string text_StoreTapName = string.Empty;
	//비고	StoreSlot_Principle.xls 로 구분 캐쉬충전에서 1은 "첫구매 3배골드" 2는 "첫 구매 2배 보석", 3은 "골드", 4는 "보석"이다.
	public int int_SlotTID = -1;
	//비고	StoreSlot_Principle.xls 로 구분 캐쉬충전에서 1은 "첫구매 3배골드" 2는 "첫 구매 2배 보석", 3은 "골드", 4는 "보석"이다.
	public string text_SlotName = string.Empty;
	//골드시작~골드 끝 보석 시작~보석 끝	ItemList_Global.xls 로 구분 골드는 131001 ~ 131015 보석은 354001 이다.
	public int int_ItemTId = -1;
	//보상 GROUP ID. 	
	public int int_RewardGroupTID = -1;
	//상품 설명	
	public string text_Description = string.Empty;
	//1 범용 2 기본무기 3 특별근외 4 전용무기	StorePostItem_Principle.xls로 구분
	public int int_UseClassId = -1;
	//사용 무기 1 사용불가	StorePostItem_Principle.xls로 구분
	public int int_UseJopId = -1;
	//상품 진열 타입	1상시 2기간 3이벤트 StorePostItem_Principle.xls로 구분
	public int int_ItemType = -1;
	//상품 진열 상점 레벨	0 진열 최대 1000까지
	public int int_ShowReachStageLv = -1;
	//상품 진열 계정 레벨
	public int int_ShowAccountLv = -1;
	//상품 구입제한 레벨	0 판매 제한 1 이상 스텍 갯수
	public int int_SellStack = -1;
	//원래 가격 골드	0안보일때 표시
	public int int_PriceGold = -1;
	//원래 가격 보석	0안보일때 표시
	public int int_PriceGem = -1;
	//아이템의 실제 가격 1은 1원
	public int int_RealMoney = -1;
	//아이폰 테스트	0은 출력 안함
	public int int_IOSRealMoney = -1;
	//프랜드포인트 가격	몬스터 판매시 피둥 얻는 goods_id만 표시	39701.xls로 구분 굿즈인데 뽀삐 구출과 앤더스 합류 정보를 상점으로 가져옴
	public int int_FriendPoint = -1;
	//시작 판매날짜	YYYY/MM/DD HH:MM	
	public string text_StartSellingDay = string.Empty;
	//판매 종료	날짜	YYYY/MM/DD HH:MM
	public string text_EndSellingDay = string.Empty;
	//판매 시작시간	“HH:MM” 계산 처리중 조건이 까다로워 처리 하지 않음.	StorePostItem_Principle.xls로 구분
	public string text_StartSellingTime = string.Empty;
	//판매 종료시간	 “HH:MM”	
	public string text_EndSellingTime = string.Empty;
	//특价 원래 가격 골드	
	public int int_SalePriceGold = -1;
	//특价 원래 가격 보석	
	public int int_SalePriceGem = -1;
	//특价 시작 판매날짜	
	public string text_SaleStartSellingDay = string.Empty;
	//특价 판매 종료	날짜	
	public string text_SaleEndSellingDay = string.Empty;
	//특价  판매 시작시간	“HH:MM”	
	public string text_SaleStartSellingTime = string.Empty;
	//특价  판매 종료시간	 “HH:MM”	
	public string text_SaleEndSellingTime = string.Empty;
	//일요일 판매 가부	0은 안팜 1은판매 
	public int int_SundaySell = -1;
	//월요일 판매 가부	0은 안팜 1은 판매
	public int int_MondaySell = -1;
	//화요일 판매 가부	0은 안팜 1은 판매
	public int int_TuesdaySell = -1;
	//수요일 판매 가부	0은 안팜 1은 판매
	public int int_WednesdaySell = -1;
	//목요일 판매 가부	0은 안팜 1은 판매
	public int int_ThursdaySell = -1;
	//금요일 판매 가부	0은 안팜 1은 판매
	public int int_FridaySell = -1;
	//토요일 판매 가부	0은 안팜 1은 판매
	public int int_SaturdaySell = -1;
	//너무 복잡해서 이벤트 알림에서 패치함
	public string text_PatchDay = string.Empty;
	//아이템 Texture Package Name
	public string text_IconAtlasesBaseName = string.Empty;
	//아이템 Texture Sprite Name
	public string text_IconAtlasesName = string.Empty;
	//AD 대응
	public string text_GotyaAD01 = string.Empty;
	//AD 대응
	public string text_GotyaAD02 = string.Empty;
	//AD 대응
	public string text_GotyaAD03 = string.Empty;
	//AD 대응
	public string text_GotyaAD04 = string.Empty;
	//AD 대응
	public string text_GotyaAD05 = string.Empty;
	//운영툴 등록 인앱식별번호
	public string text_CheckID = string.Empty;
	//애플에 등록한 인앱 자동 생성 ID
	public int int_AppleID = -1;

	public Store_IosCashData()
	{
	}

	#region FUNC : 테이블 데이타 설정
	/// <summary>
	/// FieldType must hold at least 46 entries, one per field in declaration order. Fewer entries
	/// make the indexer throw partway through and leave the record half filled.
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		// Every int field uses an unboxing cast. A column that comes back as long, short or DBNull
		// throws an InvalidCastException instead of being converted.
		int_StoreBaseTID = (int)readData[FieldType[int_Index++]];
		int_StoreTID = (int)readData[FieldType[int_Index++]];
		int_StoreTapID = (int)readData[FieldType[int_Index++]];
		// String fields go through ToString(), so a NULL column becomes an empty string rather
		// than failing like the int fields do.
		text_StoreTapName = readData[FieldType[int_Index++]].ToString();
		int_SlotTID = (int)readData[FieldType[int_Index++]];
		text_SlotName = readData[FieldType[int_Index++]].ToString();
		int_ItemTId = (int)readData[FieldType[int_Index++]];
		int_RewardGroupTID = (int)readData[FieldType[int_Index++]];
		text_Description = readData[FieldType[int_Index++]].ToString();
		int_UseClassId = (int)readData[FieldType[int_Index++]];
		int_UseJopId = (int)readData[FieldType[int_Index++]];
		int_ItemType = (int)readData[FieldType[int_Index++]];
		int_ShowReachStageLv = (int)readData[FieldType[int_Index++]];
		int_ShowAccountLv = (int)readData[FieldType[int_Index++]];
		int_SellStack = (int)readData[FieldType[int_Index++]];
		int_PriceGold = (int)readData[FieldType[int_Index++]];
		int_PriceGem = (int)readData[FieldType[int_Index++]];
		int_RealMoney = (int)readData[FieldType[int_Index++]];
		int_IOSRealMoney = (int)readData[FieldType[int_Index++]];
		int_FriendPoint = (int)readData[FieldType[int_Index++]];
		// Dates and times stay as raw text here. Nothing in this class parses or checks their
		// format.
		text_StartSellingDay = readData[FieldType[int_Index++]].ToString();
		text_EndSellingDay = readData[FieldType[int_Index++]].ToString();
		text_StartSellingTime = readData[FieldType[int_Index++]].ToString();
		text_EndSellingTime = readData[FieldType[int_Index++]].ToString();
		int_SalePriceGold = (int)readData[FieldType[int_Index++]];
		int_SalePriceGem = (int)readData[FieldType[int_Index++]];
		text_SaleStartSellingDay = readData[FieldType[int_Index++]].ToString();
		text_SaleEndSellingDay = readData[FieldType[int_Index++]].ToString();
		text_SaleStartSellingTime = readData[FieldType[int_Index++]].ToString();
		text_SaleEndSellingTime = readData[FieldType[int_Index++]].ToString();
		// The seven weekday flags run Sunday to Saturday, and that order is repeated in SaveData
		// and LoadData.
		int_SundaySell = (int)readData[FieldType[int_Index++]];
		int_MondaySell = (int)readData[FieldType[int_Index++]];
		int_TuesdaySell = (int)readData[FieldType[int_Index++]];
		int_WednesdaySell = (int)readData[FieldType[int_Index++]];
		int_ThursdaySell = (int)readData[FieldType[int_Index++]];
		int_FridaySell = (int)readData[FieldType[int_Index++]];
		int_SaturdaySell = (int)readData[FieldType[int_Index++]];
		text_PatchDay = readData[FieldType[int_Index++]].ToString();
		text_IconAtlasesBaseName = readData[FieldType[int_Index++]].ToString();
		text_IconAtlasesName = readData[FieldType[int_Index++]].ToString();
		text_GotyaAD01 = readData[FieldType[int_Index++]].ToString();
		text_GotyaAD02 = readData[FieldType[int_Index++]].ToString();
		text_GotyaAD03 = readData[FieldType[int_Index++]].ToString();
		text_GotyaAD04 = readData[FieldType[int_Index++]].ToString();
		text_GotyaAD05 = readData[FieldType[int_Index++]].ToString();
		text_CheckID = readData[FieldType[int_Index++]].ToString();
		int_AppleID = (int)readData[FieldType[int_Index++]];
	}
	#endregion

	#region FUNC : 데이타 저장
	/// <summary>
	/// The write order here is the binary format. A field added only here, or only in LoadData,
	/// misaligns every product that follows it in the same stream.
	/// </summary>
	public void SaveData( BinaryWriter BW )
	{
		BW.Write(int_StoreBaseTID);
		BW.Write(int_StoreTID);
		BW.Write(int_StoreTapID);
		// Strings go through Util.WriteTemplateString and must be read back only with
		// Util.ReadTemplateString, because the two form a matched pair.
		Util.WriteTemplateString( BW, text_StoreTapName );
		BW.Write(int_SlotTID);
		Util.WriteTemplateString( BW, text_SlotName );
		BW.Write(int_ItemTId);
		BW.Write(int_RewardGroupTID);
		Util.WriteTemplateString( BW, text_Description );
		BW.Write(int_UseClassId);
		BW.Write(int_UseJopId);
		BW.Write(int_ItemType);
		BW.Write(int_ShowReachStageLv);
		BW.Write(int_ShowAccountLv);
		BW.Write(int_SellStack);
		BW.Write(int_PriceGold);
		BW.Write(int_PriceGem);
		BW.Write(int_RealMoney);
		BW.Write(int_IOSRealMoney);
		BW.Write(int_FriendPoint);
		Util.WriteTemplateString( BW, text_StartSellingDay );
		Util.WriteTemplateString( BW, text_EndSellingDay );
		Util.WriteTemplateString( BW, text_StartSellingTime );
		Util.WriteTemplateString( BW, text_EndSellingTime );
		BW.Write(int_SalePriceGold);
		BW.Write(int_SalePriceGem);
		Util.WriteTemplateString( BW, text_SaleStartSellingDay );
		Util.WriteTemplateString( BW, text_SaleEndSellingDay );
		Util.WriteTemplateString( BW, text_SaleStartSellingTime );
		Util.WriteTemplateString( BW, text_SaleEndSellingTime );
		BW.Write(int_SundaySell);
		BW.Write(int_MondaySell);
		BW.Write(int_TuesdaySell);
		BW.Write(int_WednesdaySell);
		BW.Write(int_ThursdaySell);
		BW.Write(int_FridaySell);
		BW.Write(int_SaturdaySell);
		Util.WriteTemplateString( BW, text_PatchDay );
		Util.WriteTemplateString( BW, text_IconAtlasesBaseName );
		Util.WriteTemplateString( BW, text_IconAtlasesName );
		Util.WriteTemplateString( BW, text_GotyaAD01 );
		Util.WriteTemplateString( BW, text_GotyaAD02 );
		Util.WriteTemplateString( BW, text_GotyaAD03 );
		Util.WriteTemplateString( BW, text_GotyaAD04 );
		Util.WriteTemplateString( BW, text_GotyaAD05 );
		Util.WriteTemplateString( BW, text_CheckID );
		// int_AppleID is the last field. The reader stops after it, so anything appended must be
		// added to both methods.
		BW.Write(int_AppleID);
	}
	#endregion
	
	#region FUNC : 데이타 로드
	/// <summary>
	/// LoadData reads the fields in exactly the SaveData order, four bytes per int, plus whatever
	/// Util.ReadTemplateString consumes for each string.
	/// </summary>
	public void LoadData( BinaryReader BR )
	{
		int_StoreBaseTID = BR.ReadInt32();
		int_StoreTID = BR.ReadInt32();
		int_StoreTapID = BR.ReadInt32();
		text_StoreTapName = Util.ReadTemplateString( BR );
		int_SlotTID = BR.ReadInt32();
		text_SlotName = Util.ReadTemplateString( BR );
		int_ItemTId = BR.ReadInt32();
		int_RewardGroupTID = BR.ReadInt32();
		text_Description = Util.ReadTemplateString( BR );
		int_UseClassId = BR.ReadInt32();
		int_UseJopId = BR.ReadInt32();
		int_ItemType = BR.ReadInt32();
		int_ShowReachStageLv = BR.ReadInt32();
		int_ShowAccountLv = BR.ReadInt32();
		int_SellStack = BR.ReadInt32();
		int_PriceGold = BR.ReadInt32();
		int_PriceGem = BR.ReadInt32();
		int_RealMoney = BR.ReadInt32();
		int_IOSRealMoney = BR.ReadInt32();
		int_FriendPoint = BR.ReadInt32();
		text_StartSellingDay = Util.ReadTemplateString( BR );
		text_EndSellingDay = Util.ReadTemplateString( BR );
		text_StartSellingTime = Util.ReadTemplateString( BR );
		text_EndSellingTime = Util.ReadTemplateString( BR );
		int_SalePriceGold = BR.ReadInt32();
		int_SalePriceGem = BR.ReadInt32();
		text_SaleStartSellingDay = Util.ReadTemplateString( BR );
		text_SaleEndSellingDay = Util.ReadTemplateString( BR );
		text_SaleStartSellingTime = Util.ReadTemplateString( BR );
		text_SaleEndSellingTime = Util.ReadTemplateString( BR );
		int_SundaySell = BR.ReadInt32();
		int_MondaySell = BR.ReadInt32();
		int_TuesdaySell = BR.ReadInt32();
		int_WednesdaySell = BR.ReadInt32();
		int_ThursdaySell = BR.ReadInt32();
		int_FridaySell = BR.ReadInt32();
		int_SaturdaySell = BR.ReadInt32();
		text_PatchDay = Util.ReadTemplateString( BR );
		text_IconAtlasesBaseName = Util.ReadTemplateString( BR );
		text_IconAtlasesName = Util.ReadTemplateString( BR );
		text_GotyaAD01 = Util.ReadTemplateString( BR );
		text_GotyaAD02 = Util.ReadTemplateString( BR );
		text_GotyaAD03 = Util.ReadTemplateString( BR );
		text_GotyaAD04 = Util.ReadTemplateString( BR );
		text_GotyaAD05 = Util.ReadTemplateString( BR );
		text_CheckID = Util.ReadTemplateString( BR );
		int_AppleID = BR.ReadInt32();
	}
	#endregion

}
