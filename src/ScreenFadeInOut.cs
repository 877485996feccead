/*
 * Plays a splash sequence of TweenColor tweens chained through callWhenFinished: sprite 1_1 fades
 * in, then fades out, then sprites 2_1 and 2_2 appear while tween 2_1 plays, and finally
 * NextSceneName loads. Meanwhile the atlas of sprite 1_1 draws with a material loaded from
 * Resources. OnDestroy restores the saved material and unloads the loaded one.
 */
using UnityEngine;

public class ScreenFadeInOut : MonoBehaviour
{
	public bool DebugMessage = false;

	public string NextSceneName = string.Empty;

	public TweenColor m_TweenColor1_1;
	public UISprite m_SplashSprite1_1;

	public TweenColor m_TweenColor2_1;
	public UISprite m_SplashSprite2_1;
	public TweenColor m_TweenColor2_2;
	public UISprite m_SplashSprite2_2;

	// Loading Texture..
	public UISprite m_BackGrouundImg = null;

	private Material m_pLoadingMateriaI = null;
	private Material m_pBackupMaterial = null;
	public void ChangeLoadingTexture()
	{
		// Sprite 1_1 always replaces any value set in the Inspector. Each failed null check leaves
		// the material untouched and saves no backup.
		m_BackGrouundImg = m_SplashSprite1_1;
		if(m_BackGrouundImg != null)
		{
			if(m_BackGrouundImg.atlas != null)
			{
				if(m_BackGrouundImg.atlas.spriteMaterial)
				{
					// The material belongs to the atlas, so every sprite drawn from that atlas
					// uses the loaded one until it is restored.
					m_pBackupMaterial = m_BackGrouundImg.atlas.spriteMaterial;
					
					string AssetName = "UITexture/ResLoading";
					m_pLoadingMateriaI = (Material)Resources.Load(AssetName , typeof(Material));	// 새로 로딩한 resource 는 언로드시켜줘야 한다.
					m_BackGrouundImg.atlas.spriteMaterial = m_pLoadingMateriaI;
				}
			}
		}
	}

	public void DeleteLoadingTexture()
	{
		// A backup exists only if the swap happened, so the restore and unload run once and are
		// skipped otherwise.
		if(m_pBackupMaterial != null)
		{
			// 원상 복구 시킨다.
			m_BackGrouundImg.atlas.spriteMaterial = m_pBackupMaterial;
			Resources.UnloadAsset(m_pLoadingMateriaI.mainTexture);
			Resources.UnloadAsset(m_pLoadingMateriaI);		// mainTexture 와 material 을 각각 텍스쳐 메모리 clear시켜줘야 한다.
			m_pLoadingMateriaI = null;
		}

		m_pLoadingMateriaI = null;
		m_pBackupMaterial = null;
	}

	void Start()
	{
		ChangeLoadingTexture();
		ShowCyroNex();
	}

	// Loading Texture
	void OnDestroy()
	{
		DeleteLoadingTexture();

		m_TweenColor1_1 = null;
		m_SplashSprite1_1= null;
		m_TweenColor2_1= null;
		m_SplashSprite2_1 = null;
		m_TweenColor2_2 = null;
		m_SplashSprite2_2 = null;
	}
	void ShowCyroNex()
	{
		// The second pair stays hidden until ShowLoading. Reset followed by Play(true) restarts
		// the tween forward from its from colour.
		m_SplashSprite2_1.enabled	= false;
		m_SplashSprite2_2.enabled 	= false;

		m_TweenColor1_1.from = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		m_TweenColor1_1.to = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		m_TweenColor1_1.Reset();
		m_TweenColor1_1.Play(true);
		// Each finish callback names the next step. HideCyroNex overwrites it to move the chain on.
		m_TweenColor1_1.callWhenFinished = "HideCyroNex";
	}

	private void HideCyroNex()
	{	
		Debug.Log("HideCyroNex");
		m_TweenColor1_1.from = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		m_TweenColor1_1.to = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		
		m_TweenColor1_1.Reset();
		m_TweenColor1_1.Play(true);
		m_TweenColor1_1.callWhenFinished = "ShowLoading";
	}

	private void ShowLoading()
	{		
		Debug.Log("ShowLoading");
		m_SplashSprite2_1.enabled	= true;
		m_SplashSprite2_2.enabled	= true;

		m_TweenColor2_1.Reset();
		m_TweenColor2_1.Play(true);
		m_TweenColor2_1.callWhenFinished = "GotoScene";
	}

	private void GotoScene()
	{
		// An empty name ends the chain with no scene change. The GameSceneManager flag and time
		// are set before LoadLevel starts.
		if(NextSceneName.Length != 0)
		{
			GameSceneManager.m_SceneChange = true;
			GameSceneManager.m_SceneChangeTime = Time.time;
			Application.LoadLevel(NextSceneName);
		}
	}
}
