/*
 * Holds one row of sub-state interaction rules: a sub-state type plus a variable-length list of
 * command, param and next-sub-state triples. SetDBData fills it from a table row, SaveData writes
 * it to a binary stream, and LoadData reads it back in the same order. Both fill methods append to
 * m_ElementList, so each is meant for a new instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

public class SubState_InteractionElement
{
	public COMMAND_TYPE int_CheckCommand = COMMAND_TYPE.NOT_USE;//이벤트 해당 값(이동, 재장전 , 무기교체)
	public int int_CheckParam = -1;//이벤트 호출용 상세 값(이동-방향, 재장전 -continue_mode, 무기교체-weapon pos)
	public SUB_STATE_TYPE int_ChangeSubState = SUB_STATE_TYPE.Not_Use;//상태 변화 값(진행->완료)
}

public class SubState_InteractionData
{
	public SUB_STATE_TYPE short_SubStateType = SUB_STATE_TYPE.Not_Use;
	//이벤트를 담을 리스트.
	public List<SubState_InteractionElement> m_ElementList = new List<SubState_InteractionElement>();

	public SubState_InteractionData()
	{

	}

	#region FUNC : 테이블 데이타 설정
	public void SetDBData(IDataReader readData, List<int> FieldType)
	{
		int int_Index = 0;
		
		short_SubStateType = (SUB_STATE_TYPE)(int)readData[FieldType[int_Index++]];
		
		// Every field after the first is taken three at a time, one element per triple; for
		// example, seven FieldType entries give the type plus two elements.
		while(int_Index < FieldType.Count)
		{
			SubState_InteractionElement clsInteractionElement = new SubState_InteractionElement();

			clsInteractionElement.int_CheckCommand = (COMMAND_TYPE)(int)readData[FieldType[int_Index++]];
			clsInteractionElement.int_CheckParam = (int)readData[FieldType[int_Index++]];
			clsInteractionElement.int_ChangeSubState = (SUB_STATE_TYPE)(int)readData[FieldType[int_Index++]];
			
			m_ElementList.Add(clsInteractionElement);
		}
	}
	#endregion

	#region FUNC : 데이타 저장
	public void SaveData( BinaryWriter BW )
	{
		BW.Write( (short) short_SubStateType );
		
		// The count goes before the elements so LoadData knows how many triples follow; with two
		// elements the record is 2 + 4 + 2*12 = 30 bytes.
		int iArryCount = m_ElementList.Count;
		BW.Write( iArryCount );
		
		foreach( SubState_InteractionElement cs in m_ElementList )
		{
			BW.Write( (int)cs.int_CheckCommand );
			BW.Write( cs.int_CheckParam );
			BW.Write( (int)cs.int_ChangeSubState );
		}
		
	}
	#endregion
	
	#region FUNC : 데이타 로드
	public void LoadData( BinaryReader BR )
	{
		// Must mirror SaveData: a 16-bit type, a 32-bit count, then three 32-bit values per
		// element.
		short_SubStateType = (SUB_STATE_TYPE)BR.ReadInt16();
		
		int iArryCount = 0;
		
		iArryCount = BR.ReadInt32();
		
		SubState_InteractionElement cs = null;
		for( int i = 0; i < iArryCount; i++ )
		{
			cs = new SubState_InteractionElement();
			
			cs.int_CheckCommand = (COMMAND_TYPE)BR.ReadInt32();
			cs.int_CheckParam = BR.ReadInt32();
			cs.int_ChangeSubState = (SUB_STATE_TYPE)BR.ReadInt32();
			
			m_ElementList.Add( cs );
		}
	}
	#endregion

	/////////////////
	// 클래스 소멸 //
	/////////////////

	#region FUNC : 클래스 소멸
	~SubState_InteractionData()
	{
		m_ElementList.Clear();
		m_ElementList = null;
	}
	#endregion
}
