/*
 * Loads every template when the scene starts, then builds player characters asynchronously.
 * AddCharacter looks up the character's base template and asks CharacterPrefabMgr for the prefab,
 * and OnCreateCharacter finishes the object once it exists. The character data and the template
 * travel between the two calls inside an ArrayList, and both methods must agree on its index
 * order. Setup then runs in a fixed order: registration with ObjectMgr, controller component,
 * appearance, animation, FSM, nickname, costume and finally placement at StartPos.
 */
using UnityEngine;
using System.Collections;

public class DefaultSceneMgr : MonoBehaviour
{
	int Counter = 0;
    /// <summary>
    /// Shared by every character this manager finishes; a new Vector3() is the origin, so
    /// characters land at (0,0,0) unless it is set in the inspector.
    /// </summary>
    public Vector3 StartPos= new Vector3();
		
	void Start()
	{
		TemplateControlManager.instance.LoadAllTemplate();
    }
    /// <summary>
    /// Creates the character prefab through CharacterPrefabMgr. OnCreateCharacter receives the object along
    /// with createArgInfoList.
    /// </summary>
    public void AddCharacter(CAvatar charData)
    {
		CharacterBaseTemplateData charBaseData = 
			CharacterBaseTemplateManager.instance.GetTemplateData( charData.templateID );

		ArrayList createArgInfoList = new ArrayList();
        
		// Index 0 must be the CAvatar and index 1 the base template, because OnCreateCharacter
		// casts addData by these positions.
		createArgInfoList.Add( charData );
		createArgInfoList.Add( charBaseData );
		
		PrefabInfo prefabInfo = new PrefabInfo();
		prefabInfo.shapeName = charBaseData.text_CharPrefabName;
		prefabInfo.position = charData.currPos;
		prefabInfo.parent = gameObject;
		prefabInfo.addData = createArgInfoList;
		prefabInfo.callback = OnCreateCharacter;
		CharacterPrefabMgr.instance.CreateObject( prefabInfo );
    }
	/// <summary>
	/// Called back by CharacterPrefabMgr when the prefab is created.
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
		
		
		obj.AddComponent("PlayerCtrl");
		RuntimeObjectData objState = objInfo.runtimeObjectData;
		objState.lookDirection = (LookDirections)charData.ay;
		CharacterBase charBase = (CharacterBase)obj.GetComponentInChildren( typeof( CharacterBase ) );
		// Returning here leaves the object registered with ObjectMgr and carrying PlayerCtrl, but
		// with no appearance, animation or FSM setup.
		if ( charBase == null ) {
			return;
		}
		
		objInfo.SetTObject( charData );
		
		ObjectMgr.instance.SetDefaultAppearanceInfo( charBase , charData );
		ObjectMgr.instance.SetAppearanceInfo( objState , charBase, charData );
		
		charBase.CreateAniControl( charBaseData.int_JobID );
		
		
		
		objInfo.SendMessage( "Initialize" );
		// Create runs before Init, and both receive the same runtime state object.
		objState.m_ClientFsmManager.Create( objState );
		objState.m_ClientFsmManager.Init( objState );
		
		NGUIMgr.instance.AddNickName( objInfo, false );

		charBase.m_RuntimeObjectData = objState;

		charBase.ReChangeCostume();
		
		// This runs last, so the final position is StartPos even though the prefab was created at
		// charData.currPos.
		objInfo.transform.position = StartPos;

		
	}
	
	void Update()
	{

	}
	
}
