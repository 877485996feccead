using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Data;

/// <summary>
/// Two text fields for the first-launch terms screen. The DB, writer and reader all use the same
/// order.
/// </summary>
public class TermsData
{
	/// <summary>
	/// 첫 진입시 약관 동의 체크창에서 표시되는 이용약관 사이트 주소
	/// </summary>
	public string text_ValvotoMobile = string.Empty;
	/// <summary>
	/// 첫 진입시 약관 동의 체크창에서 표시되는 개인정보 취급 방침 사이트 주소
	/// </summary>
	public string text_PrivateInfo = string.Empty;

	public TermsData()
	{
	}

	#region FUNC : 테이블 데이타 설정
	/// <summary>
	/// FieldType needs two indices. NULL columns become empty strings through ToString().
	/// </summary>
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;

		text_ValvotoMobile = readData[FieldType[int_Index++]].ToString();
		text_PrivateInfo = readData[FieldType[int_Index++]].ToString();
	}
	#endregion

	#region FUNC : 데이타 저장
	public void SaveData( BinaryWriter BW )
	{
        // The two strings are written in this order, and LoadData must read them back in the same
        // order.
        Util.WriteTemplateString( BW, text_ValvotoMobile );
        Util.WriteTemplateString( BW, text_PrivateInfo );
	}
	#endregion
	
	#region FUNC : 데이타 로드
	public void LoadData( BinaryReader BR )
	{
        text_ValvotoMobile = Util.ReadTemplateString( BR );
        text_PrivateInfo = Util.ReadTemplateString( BR );
	}
	#endregion

}
