/*
 * Holds the display data for one item template: the template, icon, mesh, material and the job it
 * was built for. The manager fills in the mesh and material and their load states, and Release
 * clears all of them on destroy or quit.
 */
using UnityEngine;

[System.Serializable]
public class GameItemIcon
{
	public UIAtlas  AtlasData	= null;
	public string	UseIconName	= string.Empty;

	/// <summary>
	/// The finalizer drops the atlas reference when the icon object is collected.
	/// </summary>
	~GameItemIcon(){
		AtlasData = null;
	}
}

public class GameItemData : MonoBehaviour
{
	//-------------------------------------------------------
	public enum eGameItemDataLoadType
	{
		/// <summary>
		/// None means no load is pending. LoadWait means an asset bundle load is pending with no
		/// data yet, and LoadComplete means the data has been copied in.
		/// </summary>
		eGameItemDataLoadType_None	  = 0,
		eGameItemDataLoadType_LoadWait = 1,
		eGameItemDataLoadType_LoadComplete   = 2,
	}	
	//---------------------------------------------------
	public ItemTemplateData		ItemTemplate		= null;
	public GameItemIcon			ItemIcon			= new GameItemIcon();
	//
	public GameObject			ItemMesh			= null;
	public GameObject			DefaultItemMesh		= null;
	public Material				ItemMaterial		= null;
	public eGameItemDataLoadType GameItemMeshLoadType = eGameItemDataLoadType.eGameItemDataLoadType_None;
	public eGameItemDataLoadType GameItemMaterialLoadType = eGameItemDataLoadType.eGameItemDataLoadType_None;
	public int					nJobID				= -1;
	//---------------------------------------------------
	//	릴리즈
	//---------------------------------------------------
	private void Release(){

		ItemIcon = null;
		ItemTemplate = null;  
		ItemMesh = null;				
		DefaultItemMesh = null;			
		ItemMaterial = null;			
		GameItemMeshLoadType = eGameItemDataLoadType.eGameItemDataLoadType_None;
		GameItemMaterialLoadType = eGameItemDataLoadType.eGameItemDataLoadType_None;
		nJobID = -1;
	}
	//---------------------------------------------------
	private void OnDestroy(){
		Release();
	}
	//---------------------------------------------------
	private void OnApplicationQuit(){
		Release();
	}
};
