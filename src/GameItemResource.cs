/*
 * Holds one loaded asset, a mesh object or a material as ResourceType says, along with the asset
 * bundle it comes from and how it is to be deleted. GameItemManager reads these fields and treats
 * bundle data with no asset yet as a load still pending.
 */
using UnityEngine;

public class GameItemResource : MonoBehaviour
{
	//-------------------------------------------------------
	public enum RESOURCETYPE
	{
		RESOURCETYPE_NONE	= 0,
		RESOURCETYPE_MESH	= 1,
		RESOURCETYPE_MATERIAL= 2,
	}
	
	public enum eResourceDeleteMode{
		eResourceDeleteMode_None		= 0,
		eResourceDeleteMode_ChangeWorld	= 1,
		eResourceDeleteMode_TimeOver	= 2,
	}
	//-------------------------------------------------------
	public class SAssetBundleLoadData{
		public string						ObjectName		   = string.Empty;			//오브젝트 이름
		public string						AssetBundleName	   = string.Empty;			//번들 이름
		public string						AssetBundlePath	   = string.Empty;			//번들 패스
		public bool							bDelayLoading	   = false;					//딜레이 로딩하는지 여부
		public AssetBundleManager.SDynamicAssetBundleFile LoadAssetData = null;			//로딩한 번들 포인터정보
	}
	//-------------------------------------------------------
	//	CLASS
	//-------------------------------------------------------
	public bool						DebugMessage		= false;
	public RESOURCETYPE				ResourceType		= RESOURCETYPE.RESOURCETYPE_NONE;
	public GameObject				ResouceMeshData		= null;
	public Material					ResouceMaterialData	= null;
	/// <summary>
	/// This is set while the asset is tied to a bundle. If the mesh or material field is still
	/// null, the item is treated as still loading.
	/// </summary>
	public SAssetBundleLoadData		pAssetBundleLoadData = null;
	public eResourceDeleteMode		DeleteMode			= eResourceDeleteMode.eResourceDeleteMode_None;
	//---------------------------------------------------
	//	릴리즈
	//---------------------------------------------------
	private void Release(){
		// Release runs on destroy and on quit. It only drops references and resets the type and
		// the delete mode to None.
		ResourceType = RESOURCETYPE.RESOURCETYPE_NONE;
		DeleteMode = eResourceDeleteMode.eResourceDeleteMode_None;
		ResouceMeshData = null;
		ResouceMaterialData = null;
		pAssetBundleLoadData = null;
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
