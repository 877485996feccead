/*
 * Keeps one GameItemData object per item template, or per costume-armor-and-job pair, and fills
 * each with its mesh and material from the game item resource manager. InsertGameItem builds the
 * entry and registers any resource not yet known. When an asset is still loading from a bundle,
 * the entry is marked LoadWait, and Update polls such entries each frame until the data appears.
 * FindGameItem and DeleteGameItem turn a template ID and a job ID back into the dictionary key.
 * The single instance is found or created on demand and survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameItemManager : MonoBehaviour
{
	#region Singleton
	private static GameItemManager s_instance = null;
	
	public static GameItemManager instance {
		get {
			// An existing manager in the scene is used first. Only when there is none is a new
			// GameObject made; AddComponent runs its Awake, which registers it and keeps it across
			// scene loads.
			if (null == s_instance) {
				s_instance = GameObject.FindObjectOfType (typeof(GameItemManager)) as GameItemManager;              
				if (null == s_instance) {                    
					Debug.LogError ("GameItemManager");
					GameObject GItemObject = new GameObject ();
					GItemObject.name = "GameItemManager";
					s_instance = GItemObject.AddComponent (typeof(GameItemManager)) as GameItemManager;
				}
			}
			return s_instance;
		}
	}
	#endregion
	//----------------------------
	private Dictionary<long,GameObject>  GameItemContainer = new Dictionary<long,GameObject> ();		
	public  bool DebugMessage = false;
	//----------------------------
	public  bool ViewItem = false;	
	//----------------------------
	private long GetCostumeFromItemTemplateID(int nItemTemplateID , int nJobID){
		
		// The costume key is the template ID times ten plus the job ID. Example: template 1234
		// with job 3 gives 12343. A template ID of -1 gives -1.
		if(-1 != nItemTemplateID){
			int nTemp = nItemTemplateID * 10;
			nTemp += nJobID;		
			return nTemp;
		}else{
			return -1;
		}
	}
	//------------------------------------------------------------------------------
	public int MakeCostumeTemplateID(int nCostumeTId , int nJobID){
		int nReturn = 0;
		// The costume data ID is the costume ID times 1000 plus the job ID. Example: costume 57
		// with job 3 gives 57003.
		nReturn = nCostumeTId * 1000;
		nReturn += nJobID;

		return nReturn;
	}
	//------------------------------------------------------------------------------	
	public bool InsertGameItem(int nItemTemplateID , int nJobID){

		// Returns false and creates nothing when the template manager or the template is missing,
		// or when a live entry already holds the key.
		if (null == ItemTemplateManager.instance){				
			if(DebugMessage){
				Util.DebugLog ("ItemTemplateManager instance not found!");		
			}
			return false;
		}
		
		ItemTemplateData pItemData = ItemTemplateManager.instance.FindItemTemplate(nItemTemplateID);
		if(null == pItemData){
			if(DebugMessage){
				Util.DebugLog ("Item ID not Found!(type 2) ----> " + nItemTemplateID);
			}
			return false;
		}


		// The key is the plain template ID, except for costume armor that has a job ID and a
		// costume ID other than -1; that item is stored under the costume key.
		long nItemID = nItemTemplateID;

		if(ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR == pItemData.int_ItemType && -1 != nJobID && -1 != pItemData.int_CostumeTId){
			nItemID = GetCostumeFromItemTemplateID(nItemTemplateID , nJobID);
		}

		
		if(GameItemContainer.ContainsKey(nItemID)){
			GameObject OldItemData = GameItemContainer[nItemID];
			// In Unity a destroyed object compares equal to null. Such a stale entry is removed
			// and rebuilt instead of blocking the insert.
			if(null == OldItemData){				
				GameItemContainer.Remove(nItemID);				
			}else{								
				if(DebugMessage){Util.DebugLog("Find Overlap Key" + nItemID.ToString());}
				return false;
			}
		}
				
		// Each entry is a child of this manager, so it lives as long as the manager does. The icon
		// is left null here.
		GameObject rGameItemData = new GameObject();
		rGameItemData.transform.parent = this.gameObject.transform;
		rGameItemData.AddComponent<GameItemData>();
		GameItemData GItemData = rGameItemData.GetComponent<GameItemData>();
		GItemData.ItemTemplate					= pItemData;
		GItemData.ItemIcon						= null;		
		GItemData.nJobID						= nJobID;
		
		// This stays true unless costume data is found, so the template's own mesh is the fallback
		// when there is no costume entry for this job.
		bool bLoadRightData = true;

		if(ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR == pItemData.int_ItemType && -1 != nJobID){

			int nTempComID = pItemData.int_CostumeTId;

			// Costume data is used only for a positive costume ID. An ID of 0 still gets the
			// costume key but uses the template mesh.
			if(nTempComID > 0){

				nTempComID = MakeCostumeTemplateID(pItemData.int_CostumeTId,nJobID);

				Item_CostumeData Item_Temp = Item_CostumeDataManager.instance.FindItemTemplate(nTempComID);
					
				if(null != Item_Temp){
					// A mesh name of none leaves ItemMesh null and the mesh load state at None.
					if ("none" != Item_Temp.text_ItemMeshName)
					{
						GameObject pGItemResource = GameItemResourceManager.instance.FindItem (Item_Temp.text_ItemMeshName);
						//----------------------------------------------
						if(null == pGItemResource){										
							// An unknown resource is registered with the TimeOver delete mode and
							// then looked up again. A newly registered one is marked LoadWait if
							// its bundle data is set but its mesh is not there yet, and None in
							// every other case.
							GameItemResourceManager.instance.InsertGameItemResource(Item_Temp.text_ItemMeshName,
							                                                        Item_Temp.text_AssetBundleName,
							                                                        Item_Temp.text_DataPath,
							                                                        GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH,
							                                                        GameItemResource.eResourceDeleteMode.eResourceDeleteMode_TimeOver
							                                                        );
							pGItemResource = GameItemResourceManager.instance.FindItem(Item_Temp.text_ItemMeshName);
							if(null != pGItemResource){																																											
								GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));	
								GItemData.ItemMesh					= rGameItemResource.ResouceMeshData;
								if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMeshData){										
									GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
								}else{
									GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
								}																					   
								
							}
							
						}else{												
							GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));	
							GItemData.ItemMesh					= rGameItemResource.ResouceMeshData;				
							//----------------------------	비동기 데이터 체크							
							if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMeshData){										
								GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
							}else if(null == rGameItemResource.pAssetBundleLoadData && null != rGameItemResource.ResouceMeshData){
								GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete;
							}else{
								GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
							}
						}
					}else{
						if(DebugMessage){
							Util.DebugLog("Mesh None");
						}
					}
					
					// Once costume data is found, the template's mesh is skipped, even when the
					// costume mesh name is none.
					bLoadRightData = false;
				}						
			}
		}
		// This is the same lookup as the costume branch, using the template's mesh name.
		if(bLoadRightData){
			if ("none" != pItemData.text_ItemMeshName)
			{			
				
				
				GameObject pGItemResource = GameItemResourceManager.instance.FindItem (pItemData.text_ItemMeshName);
				
				if (null == pGItemResource)
				{										
					GameItemResourceManager.instance.InsertGameItemResource(pItemData.text_ItemMeshName,
					                                                        pItemData.text_AssetBundleName,
					                                                        pItemData.text_DataPath,
					                                                        GameItemResource.RESOURCETYPE.RESOURCETYPE_MESH,
					                                                        GameItemResource.eResourceDeleteMode.eResourceDeleteMode_TimeOver
						);
					
					pGItemResource = GameItemResourceManager.instance.FindItem (pItemData.text_ItemMeshName);
					if(null != pGItemResource){																																											
						GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));	
						GItemData.ItemMesh					= rGameItemResource.ResouceMeshData;
						if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMeshData){										
							GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
						}else{
							GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
						}
					}
					
				}else{										
					GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));	
					GItemData.ItemMesh					= rGameItemResource.ResouceMeshData;	

					//----------------------------	비동기 데이터 체크							
					if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMeshData){										
						GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
					}else if(null == rGameItemResource.pAssetBundleLoadData && null != rGameItemResource.ResouceMeshData){
						GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete;
					}else{
						GItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
					}
					
				}
			}else{
				if(DebugMessage){
					Util.DebugLog("Mesh None");
				}
			}
		}
		
		// The material always comes from the template, costume or not. It follows the same
		// register-then-lookup steps and load-state rules as the mesh.
		if ("none" != pItemData.text_ItemMaterialName)
		{
			GameObject pGItemResource = GameItemResourceManager.instance.FindItem (pItemData.text_ItemMaterialName);
			
			if (null == pGItemResource)
			{										
				GameItemResourceManager.instance.InsertGameItemResource(pItemData.text_ItemMaterialName,
			                                                            pItemData.text_AssetBundleName,
			                                                            pItemData.text_DataPath,
				                                                        GameItemResource.RESOURCETYPE.RESOURCETYPE_MATERIAL,
				                                                        GameItemResource.eResourceDeleteMode.eResourceDeleteMode_TimeOver
					);

				pGItemResource = GameItemResourceManager.instance.FindItem(pItemData.text_ItemMaterialName);
				if(null != pGItemResource){										
					GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));	
					GItemData.ItemMaterial   			= rGameItemResource.ResouceMaterialData;

					//----------------------------	비동기 데이터 체크							
					if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMaterialData){										
						GItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
					}else{
						GItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
					}																		   
				
				}
				
			}else{										
				GameItemResource rGameItemResource 	= (GameItemResource)pGItemResource.GetComponent (typeof(GameItemResource));			
				GItemData.ItemMaterial   			= rGameItemResource.ResouceMaterialData;

				//----------------------------	비동기 데이터 체크							
				if(null != rGameItemResource.pAssetBundleLoadData && null == rGameItemResource.ResouceMaterialData){										
					GItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait;	
				}else if(null == rGameItemResource.pAssetBundleLoadData && null != rGameItemResource.ResouceMaterialData){
					GItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete;
				}else{
					GItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
				}
			}
		}
		
		// Example: costume armor 1234 inserted with job 3 is named GameItem_12343.
		rGameItemData.name = "GameItem_" + nItemID.ToString();

		// Entries are hidden in the Hierarchy window unless ViewItem is set.
		if(!ViewItem){
			rGameItemData.hideFlags = HideFlags.HideInHierarchy;		
		}

		// The key checks above return early or remove a stale entry, so this Add never meets a key
		// that is already present.
		GameItemContainer.Add(nItemID,rGameItemData);
		
		return true;
	}
	
	//-------------------------------------------------------------------------------
	public bool DeleteGameItem(int nItemID , int nJobID){
		
		// Looks the item up with the costume key, and removes it from the dictionary by the key it
		// is stored under.
		GameObject rOldData = FindGameItem(nItemID,nJobID);
		if(null != rOldData){
			if(DebugMessage){
				Util.DebugLog("Delete Item ID not Found! ----> " + nItemID);	
			}
			// Unity defers Destroy until the end of the frame, but the dictionary entry is removed
			// in this same call, so Update no longer visits it.
			Destroy(rOldData);
			long nKey = GetCostumeFromItemTemplateID(nItemID , nJobID);
			// Example: costume armor 1234 found for job 3 is stored under 12343 and removed there.
			// A plain item found under 1234 does not match key 12343, so 1234 is removed instead.
			if(!(GameItemContainer.ContainsKey(nKey) && GameItemContainer[nKey] == rOldData)){
				nKey = nItemID;
			}
			GameItemContainer.Remove(nKey);
			return false;
		}
		return true;
	}
	//-------------------------------------------------------------------------	
	public GameObject FindGameItem(int nItemTemplateID , int nJobID){

		// A hit on the plain ID is returned as it is. The exception is costume armor with a job
		// ID: it is redirected to the costume key and gives null if that key is missing.
		if (GameItemContainer.ContainsKey (nItemTemplateID)) {
			GameObject rGameItemData = GameItemContainer [nItemTemplateID];
			if(null != rGameItemData){
				GameItemData pTempData = rGameItemData.GetComponent<GameItemData>();
				if(null != pTempData && null != pTempData.ItemTemplate &&
				   pTempData.ItemTemplate.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR && -1 != nJobID){						
					long nTemp = GetCostumeFromItemTemplateID(nItemTemplateID , nJobID);

					if(GameItemContainer.ContainsKey(nTemp)){	
						rGameItemData = GameItemContainer[nTemp];
					}else{
						return null;
					}
				}
			}
			
			return rGameItemData;
		} else {

				// With no plain-ID entry the costume key is tried directly, because costume items
				// inserted with a job are stored only under it. Example: template 1234 with job 3
				// looks up 12343.
				long nTemp = GetCostumeFromItemTemplateID(nItemTemplateID , nJobID);
				if(GameItemContainer.ContainsKey(nTemp)){
					return GameItemContainer[nTemp];
				}else{
					return null;
				}
		}
	}
	//-------------------------------------------------------------------------
	//	어플리케이션 종료시
	//-------------------------------------------------------------------------	
	void OnApplicationQuit(){
		
		if(DebugMessage){
			Util.DebugLog("[OnApplicationQuit] GameItemContainer");
		}	
		// Clears the singleton and destroys every stored entry, then empties the dictionary and
		// drops it.
		s_instance = null;
		foreach(KeyValuePair<long, GameObject> kvp in GameItemContainer){
			GameObject pGItemData = kvp.Value;
			Destroy(pGItemData);
		}	
		
		GameItemContainer.Clear();
		GameItemContainer = null;			
	}
	//-------------------------------------------------------------------------
	//	시작시
	//-------------------------------------------------------------------------
	public void Awake(){
		// Only the first manager to wake registers and persists across scene loads. A later one
		// leaves the registered instance in place.
		if (null == s_instance) {
			DontDestroyOnLoad(this);
			s_instance = this;
		}			
	}
	//-------------------------------------------------------------------------
	//	Update
	//-------------------------------------------------------------------------
	private void Update(){
		
		if(GameItemContainer.Count > 0){
			// Each frame, entries still waiting on an asset bundle are checked again until their
			// data shows up.
			foreach(KeyValuePair<long, GameObject> kvp in GameItemContainer){				
				GameItemData rItemData = kvp.Value.GetComponent<GameItemData>();
				if(null != rItemData){											
					//----------------------------							
					if(rItemData.GameItemMeshLoadType == GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait){

						if(null != rItemData.ItemTemplate){
							GameObject rGameItemResource = null;											
							// The lookup starts from the template's mesh name. For costume armor,
							// the costume data for the stored job ID replaces that name when it is
							// found, which matches the name used at insert.
							rGameItemResource = GameItemResourceManager.instance.FindItem(rItemData.ItemTemplate.text_ItemMeshName);

							//Costume Mesh Template Data
							if(rItemData.ItemTemplate.int_ItemType == ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR){
								int nCostumeTempID = MakeCostumeTemplateID(rItemData.ItemTemplate.int_CostumeTId,rItemData.nJobID);

								Item_CostumeData CostumeItemTemplateData = Item_CostumeDataManager.instance.FindItemTemplate(nCostumeTempID);

								if(CostumeItemTemplateData != null){
									string tem	= CostumeItemTemplateData.text_ItemMeshName;
									
									rGameItemResource = GameItemResourceManager.instance.FindItem(tem);
								}
							}

							// If the resource is found but has no mesh yet, the entry stays
							// LoadWait for the next frame. If the resource is gone, the wait ends
							// with None.
							if(null != rGameItemResource){							
								GameItemResource rItemResource = (GameItemResource)rGameItemResource.GetComponent(typeof(GameItemResource));
								//---------------------------------------------------
								if(null != rItemResource && null != rItemResource.ResouceMeshData){										
									rItemData.ItemMesh = rItemResource.ResouceMeshData;
									rItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete;
								}																					
							}else{						
								rItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
							}
						}else{
							// An entry with no template can never resolve, so its wait is ended.
							rItemData.GameItemMeshLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
						}

					}


					// Material waits follow the same rules, always using the template's material
					// name.
					if(rItemData.GameItemMaterialLoadType == GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadWait){
						
						if(null != rItemData.ItemTemplate){
							GameObject rGameItemResource = null;											
							rGameItemResource = GameItemResourceManager.instance.FindItem(rItemData.ItemTemplate.text_ItemMaterialName);
							
							if(null != rGameItemResource){							
								GameItemResource rItemResource = (GameItemResource)rGameItemResource.GetComponent(typeof(GameItemResource));
								//---------------------------------------------------
								if(null != rItemResource && null != rItemResource.ResouceMaterialData){										
									rItemData.ItemMaterial = rItemResource.ResouceMaterialData;
									rItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete;
								}																					
							}else{						
								rItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
							}
						}else{
							rItemData.GameItemMaterialLoadType = GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_None;
						}
						
					}

				}
				
			}			
		}
	}		
}
