using UnityEngine;

/// <summary>
/// Draws a full-screen background only until a loading prefab has been created.
/// </summary>
public class StartScene : MonoBehaviour
{
	public Texture		BackTaxture			= null;
	public GameObject	LoadingPrefab		= null;
	bool				m_bIsLoading		= false;	
    /**////////////////////////////////////////////////////////////
    /// @brief 시작 설정.
    ///   로딩 프리팹을 생성하고 로딩 중 상태로 바꾼다.
    ///   이미 로딩 중이면 아무것도 하지 않는다.
    ///
    /// @remarks	
    ///   없음.
    ///////////////////////////////////////////////////////////////*/
	void Start () 
	{
		// Start runs once per component, so this guard matters only if Start is invoked again by
		// hand.
		if (true == m_bIsLoading)
			return;
		
		// With no prefab m_bIsLoading stays false, so OnGUI keeps drawing the background
		// indefinitely.
		if (null == LoadingPrefab)
			return;
		
		GameObject obj = Instantiate( LoadingPrefab ) as GameObject;
		
		if (null == obj)
			return;
		
		
		m_bIsLoading = true;
	}
	
    /**////////////////////////////////////////////////////////////
    /// @brief 그리는 설정.
    ///   로딩이 시작되기 전까지 배경 텍스처를 화면 전체에 그린다.
    ///
    /// @remarks	
    ///   OnGUI은 한 프레임에 여러 번 호출될 수 있다.
    ///////////////////////////////////////////////////////////////*/	
	void OnGUI () 
	{
		// After the loading prefab exists, the background is no longer drawn, leaving the loading
		// screen visible.
		if (m_bIsLoading)
			return;
		
		// The rect is rebuilt from Screen.width and Screen.height on every call, so it follows
		// resolution and orientation changes.
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BackTaxture);	
				
	}
	
    /**////////////////////////////////////////////////////////////
    /// @brief 사용한 리소스의 관한 설정.
    ///   Object 별로 소유한 데이터 해제.
	///
    ///
    /// @remarks	
    ///   없음.
    ///////////////////////////////////////////////////////////////*/	
	void Release()
	{
		if (null != BackTaxture)
		{
			BackTaxture = null;
		}
		
		if (null != LoadingPrefab)
		{
			LoadingPrefab = null;
		}		
	}
	
    /**////////////////////////////////////////////////////////////
    /// @brief 해산 설정.
    ///   OnDestroy 메세지는 MonoBehaviour가 파괴될 때 호출된다.
    ///
    /// @remarks	
    ///   없음.
    ///////////////////////////////////////////////////////////////*/	
	void OnDestroy()
	{
		Release();
	}
	
    /**////////////////////////////////////////////////////////////
    /// @brief 종료 설정.
    ///   OnApplicationQuit 메세지는 애플리케이션이 종료되기 전에 호출된다.
    ///
    /// @remarks	
    ///   없음.
    ///////////////////////////////////////////////////////////////*/	
	void OnApplicationQuit()
	{
		Release();	
	}
}
