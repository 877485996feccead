/*
 * Builds and tears down the zone loading screen as a singleton that persists across scene loads.
 * CreateUI picks a loading template for the zone and picks a random image from the template's
 * image group. It then picks a random tip from one of that image's tip groups. It instantiates the
 * page prefab under LinkPanel and hands it the fade times, image asset names and tip text.
 * ReleaseUI asks the page to finish drawing, Update destroys the page once it reports it is done,
 * and DeleteUI destroys it at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZoneLoadingPageManager : MonoBehaviour {
	private static ZoneLoadingPageManager s_instance = null;
	/// <summary>
	/// Returns the cached instance, otherwise the first one found in the scene, otherwise logs an
	/// error and creates a new GameObject carrying the component.
	/// </summary>
	public static ZoneLoadingPageManager instance {
		get {
			if (null == s_instance) {
				s_instance = FindObjectOfType(typeof(ZoneLoadingPageManager)) as ZoneLoadingPageManager;
				if (null == s_instance) {
					Debug.LogError("ZoneLoadingPageManager");
					s_instance = new GameObject("ZoneLoadingPageManager").AddComponent(typeof(ZoneLoadingPageManager)) as ZoneLoadingPageManager;
				}
			}
			return s_instance;
		}
	}
	public  ZoneLoadingPageManager()
	{	}

	public GameObject  UIPrefabData;
	public GameObject LinkPanel;

	private GameObject ZoneLoadingSystem = null;
	private ZoneLoadingPage pZoneLoadingPage = null;

	private ZoneLoading_BaseData pZoneLoading_BaseData = null;
	private ZoneLoading_ImageData pZoneLoading_ImageData = null;
	private ZoneLoading_TipData pZoneLoading_TipData = null;

	public float FadeInTime = 1.0f;
	public float FadeOutTime = 1.0f;

	public bool	bWaitingReleaseUI = false;

	public ZoneLoadingPage  CurpZoneLoadingPage
	{
		get { return pZoneLoadingPage; }
	}

	public void Awake()
	{
		// The first instance to wake becomes the singleton and survives scene loads; later
		// instances do not replace it.
		if (null == s_instance) {
			DontDestroyOnLoad (this);
			s_instance = this;
			
		} 
	}

	void OnAppicationQuit()
	{
		s_instance = null;
	}
	
	/// <summary>
	/// Clears only the page references; the chosen template fields keep their values until the next
	/// LoadTemplateData overwrites them.
	/// </summary>
	void Init()
	{
		ZoneLoadingSystem = null;
		pZoneLoadingPage = null;
	}

	/// <summary>
	/// Returns true once the base, image and tip-group data are found; each missing step logs an
	/// error and returns false, and CreateUI then builds nothing.
	/// </summary>
	private bool LoadTemplateData(int ZoneID,int ClearCount)
	{
		// The passed ClearCount is overwritten, so every lookup uses a clear count of 1.
		ClearCount = 1;
		pZoneLoading_BaseData = ZoneLoading_BaseDataManager.instance.GetTemplateByZoneID(ZoneID,ClearCount);

		if(pZoneLoading_BaseData == null)
		{
			// Falls back to the base template when the zone has none of its own.
			pZoneLoading_BaseData = ZoneLoading_BaseDataManager.instance.GetBaseTemplate(); //default
		}

		if (pZoneLoading_BaseData != null)
		{
			//1. 이미지정보  
			int ZoneSortNum = pZoneLoading_BaseData.int_LoadingImageGroupId;  //그룹아이디
			ZoneLoading_ImageDataManager.ZoneSortData pZoneSortData = ZoneLoading_ImageDataManager.instance.FindGroup(ZoneSortNum);
			if (pZoneSortData != null)
			{
				int nMaxCount = pZoneSortData.ZoneSortDataContainer.Count;
				if(nMaxCount > 0)
				{
					// Random.value lies between 0 and 1 inclusive, so WeightV runs from 0 to
					// 1000000 and the remainder is an index below nMaxCount; for example, 0.4237
					// with 3 entries gives 423700 % 3 = 1.
					int WeightV = (int)(UnityEngine.Random.value * 1000000);
					int WeightR = (WeightV % nMaxCount);
					pZoneLoading_ImageData = ZoneLoading_ImageDataManager.instance.GetTemplatgDataByCount(pZoneSortData,WeightR);
					if(pZoneLoading_ImageData != null)
					{
						//2. Tip정보  (1개 랜덤)
						List<int> TipList = new List<int>();
						if(pZoneLoading_ImageData.int_TipGroupId01 != -1)
						{
							TipList.Add(pZoneLoading_ImageData.int_TipGroupId01);
						}
						if(pZoneLoading_ImageData.int_TipGroupId02 != -1)
						{
							TipList.Add(pZoneLoading_ImageData.int_TipGroupId02);
						}
						if(pZoneLoading_ImageData.int_TipGroupId03 != -1)
						{
							TipList.Add(pZoneLoading_ImageData.int_TipGroupId03);
						}
						if(pZoneLoading_ImageData.int_TipGroupId04 != -1)
						{
							TipList.Add(pZoneLoading_ImageData.int_TipGroupId04);
						}
						if(pZoneLoading_ImageData.int_TipGroupId05 != -1)
						{
							TipList.Add(pZoneLoading_ImageData.int_TipGroupId05);
						}

						nMaxCount = TipList.Count;
						if(nMaxCount > 0)
						{
							WeightV = (int)(UnityEngine.Random.value * 1000000);
							WeightR = (WeightV % nMaxCount);

							int SelTipGroupID = -1;
							int Count = 0;

							// Takes the entry at position WeightR, which is always below
							// TipList.Count, so an ID is always found.
							foreach(int id in TipList)
							{
								if(Count == WeightR)
								{
									SelTipGroupID = id;
									break;
								}
								Count++;
							}
							if(SelTipGroupID != -1)
							{
								ZoneLoading_TipDataManager.ZoneSortData pTipZoneSortData = ZoneLoading_TipDataManager.instance.FindGroup(SelTipGroupID);
								if (pTipZoneSortData != null)
								{
									nMaxCount = pTipZoneSortData.ZoneSortDataContainer.Count;
									// An empty tip group picks no tip, but the load still returns
									// true.
									if(nMaxCount > 0)
									{
										WeightV = (int)(UnityEngine.Random.value * 1000000);
										WeightR = (WeightV % nMaxCount);
										pZoneLoading_TipData = ZoneLoading_TipDataManager.instance.GetTemplatgDataByCount(pTipZoneSortData,WeightR);

										if(pZoneLoading_TipData == null)
										{
											Debug.LogError("Template Find Error --->pZoneLoading_TipData Count is Zero(ID:" +WeightR.ToString()+")");
											return false;
										}
									}
								}
								else
								{
									Debug.LogError("Template Find Error --->pTipZoneSortData Count is null(ID:" +SelTipGroupID.ToString()+")");
									return false;
								}
							}
							else
							{
								Debug.LogError("Template Find Error --->SelTipGroupID is -1");
								return false;
							}
						}
						else
						{
							Debug.LogError("Template Find Error --->pZoneLoading_ImageData Count is Zero(ID:" +WeightR.ToString()+")");
							return false;
						}

					}
					else
					{
						Debug.LogError("Template Find Error --->pZoneLoading_ImageData Count is Zero(ID:" +WeightR.ToString()+")");
						return false;
					}
				}
				else
				{
					Debug.LogError("Template Find Error --->pZoneSortData Count is Zero(ID:" +ZoneSortNum.ToString()+")");
					return false;
				}
			}
			else
			{
				Debug.LogError("Template Find Error --->pZoneSortData is null(ID:" +ZoneSortNum.ToString()+")");
				return false;
			}


		}
		else
		{
			Debug.LogError("Template Find Error --->pZoneLoading_BaseData is null(ID:" +ZoneID.ToString()+")");
			return false;
		}

		return true;
		
	}

	public void CreateUI(int ZoneID, int ClearCount)
	{ 
		// Only one page exists at a time; a call while a page exists is ignored, and no template
		// data is reloaded.
		if(ZoneLoadingSystem != null)
			return;

		if(!LoadTemplateData(ZoneID,ClearCount))
		{
			return;
		}

		if(ZoneLoadingSystem != null)
		{
			GetLodingPage_On = false;
			Destroy(ZoneLoadingSystem);
			ZoneLoadingSystem = null;
		}

		Init();
		

		// The template data has already been loaded at this point, even when the page cannot be
		// created.
		if (UIPrefabData == null || LinkPanel == null)
			return;
		
		ZoneLoadingSystem = Instantiate(UIPrefabData, Vector3.zero, Quaternion.identity) as GameObject;
		
		if(ZoneLoadingSystem != null)
		{
			
			// Parents the page under LinkPanel and resets its local transform, so it sits at the
			// panel's origin with unit scale and no rotation.
			ZoneLoadingSystem.transform.parent = LinkPanel.transform;
			ZoneLoadingSystem.transform.localPosition = Vector3.zero;
			ZoneLoadingSystem.transform.localScale = Vector3.one;
			ZoneLoadingSystem.transform.localRotation = Quaternion.identity;		
			
			pZoneLoadingPage = ZoneLoadingSystem.GetComponent<ZoneLoadingPage>();
			if(pZoneLoadingPage != null)
			{
				//3. ZLP에 필요한 정보를 전달
				pZoneLoadingPage.FadeInTime = FadeInTime;
				pZoneLoadingPage.FadeOutTime = FadeOutTime;
				pZoneLoadingPage.StartDrawZLPUI();

				if( pZoneLoading_ImageData != null)
				{
					pZoneLoadingPage.ZLPAssetBundleName = pZoneLoading_ImageData.text_AssetBundleName;
					pZoneLoadingPage.AtlasName = pZoneLoading_ImageData.text_AtlasesBaseName;
					// The atlas is named by its base name with ".prefab" appended.
					pZoneLoadingPage.AtlasName += ".prefab";
					pZoneLoadingPage.AtlasObjectPath = pZoneLoading_ImageData.text_DataPath;
					pZoneLoadingPage.ZoneLoadingImageName = pZoneLoading_ImageData.text_AtlasesName;
					pZoneLoadingPage.nZoneID = ZoneID;
				}

				if(pZoneLoading_TipData != null)
				{
					pZoneLoadingPage.strToolTipText = "Tip : ";
					pZoneLoadingPage.strToolTipText += pZoneLoading_TipData.text_TipMessage;
				}
			}
		}
	}


	public void ReleaseUI()
	{
		if(ZoneLoadingSystem != null)
		{
			// Reparents the page to LinkPanel and asks it to end drawing; Update destroys the page
			// later, once IsFinishedProcessing is true.
			ZoneLoadingSystem.transform.parent = LinkPanel.transform;
			pZoneLoadingPage = ZoneLoadingSystem.GetComponent<ZoneLoadingPage>();
			if(pZoneLoadingPage != null)
			{
				pZoneLoadingPage.EndDrawZLPUI();
				bWaitingReleaseUI = true;
			}
		}
	}

	public void DeleteUI()
	{
		if(ZoneLoadingSystem != null)
		{
			// Destroys the page at once, without waiting for the page's own end sequence.
			GetLodingPage_On = false;
			Destroy(ZoneLoadingSystem);
			Init();
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(ZoneLoadingSystem != null && pZoneLoadingPage != null)
		{
			// Polled every frame; when the page reports it is finished, the page is destroyed and
			// its references are cleared, which lets CreateUI build a new page.
			if(pZoneLoadingPage.IsFinishedProcessing())
			{
				GetLodingPage_On = false;
				Destroy(ZoneLoadingSystem);
				Init();
			}
		}
	}



	private bool  m_LoadingPage_On = false;

	/// <summary>
	/// Cleared each time this manager destroys the page object.
	/// </summary>
	public bool GetLodingPage_On
	{
		get{
			return m_LoadingPage_On;
		}
		set{
			m_LoadingPage_On = value;
		}
	}

}
