using UnityEngine;
using System.Collections;

/// <summary>
/// Test scene. It loads all templates at start and places a player character at StartPos.
/// </summary>
public class DefaultSceneMgr : MonoBehaviour
{
	int Counter = 0;
    public Vector3 StartPos= new Vector3();
		
	void Start()
	{
		TemplateControlManager.instance.LoadAllTemplate();
    }
    /// <summary>
    /// Creates the character prefab through PrefabMgr. OnCreateCharacter receives the object along
    /// with createArgInfoList.
    /// </summary>
    public void AddCharacter(CAvatar charData)
    {
		CharacterBaseTemplateData charBaseData = 
			TemplateDataManager.instance.GetCharacterBaseTemplateData( charData.SkinColor );

		Debug.Log(ConfigManager.instance.SIZE_OF_FILEHEADER_INFO);

		// OnCreateCharacter reads index 0 as CAvatar and index 1 as the template data, so the
		// order of adding matters.
		ArrayList createArgInfoList = new ArrayList();
        
		createArgInfoList.Add( charData );
		createArgInfoList.Add( charBaseData );
		
		PrefabInfo prefabInfo = PrefabMgr.instance.GetPrefabInfo( charBaseData.GetFilePath() );
		if ( prefabInfo == null ) {
			Debug.Log("prefabInfo == null");
			return;
		}
		
		PrefabMgr.instance.CreatePrefab( charBaseData.GetFilePath(), 
		                                 charData.GetPosition(), 
		                                 new Vector3( 0.0f, 0.0f, 0.0f), 
		                                 new Vector3( 1.0f, 1.0f, 1.0f),
		                                 prefabInfo.FileType, 
		                                 gameObject, 
		                                 createArgInfoList, "OnCreateCharacter" );
    }
	/// <summary>
	/// Called back by name from PrefabMgr.CreatePrefab.
	/// </summary>
	private void OnCreateCharacter( GameObject obj, ArrayList addData ) {
		if ( obj == null ) {
			return;
		}
		
		CAvatar charData = (CAvatar)addData[ 0 ];
		CharacterBaseTemplateData charBaseData = (CharacterBaseTemplateData)addData[ 1 ];
		
		ObjectInfo objInfo = ObjectMgr.instance.AddObject( charData.id, obj );
		objInfo.SerialNumber = charData.CharSN;
		if ( charData == null ) {
			return;
		}

		
		if ( objInfo == null ) {
			return;
		}
		
		
		// The component is added by name, so it is resolved at runtime.
		obj.AddComponent("PlayerCtrl");
		RuntimeObjectData objState = objInfo.runtimeObjectData;
		objState.lookDirection = (LookDirections)charData.Direction;
		CharacterBase charBase = (CharacterBase)obj.GetComponentInChildren( typeof( CharacterBase ) );
		if ( charBase == null ) {
			return;
		}
		
		objInfo.SetTObject( charData );
		
		ObjectMgr.instance.SetDefaultAppearanceInfo( charBase , charData );
		ObjectMgr.instance.SetAppearanceInfo( objState , charBase, charData );
		
		charBase.CreateAniControl( charBaseData.int_JobID );
		
		
		
		// The FSM Create and Init steps come after Initialize, and the costume step comes last,
		// after m_RuntimeObjectData is assigned.
		objInfo.SendMessage( "Initialize" );
		objState.m_ClientFsmManager.Create( objState );
		objState.m_ClientFsmManager.Init( objState );
		
		NGUIMgr.instance.AddNickName( objInfo, false );

		charBase.m_RuntimeObjectData = objState;

		charBase.ReChangeCostume();
		
		// The position set here overrides the position passed to CreatePrefab.
		objInfo.transform.position = StartPos;

		
	}
	
	void Update()
	{

	}
	
}
