using UnityEngine;

/// <summary>
/// Draws a full-screen background and, over it, the loading message with immediate-mode GUI while the
/// loading scene runs.
/// </summary>
public class Loading : MonoBehaviour {

	public string			m_LoadingSceneName = string.Empty;
	public string			m_LoadingMessage = string.Empty;
	public Texture			BackTaxture;

	void Awake()
	{
		// An empty scene name is logged as an error; nothing else in Awake depends on it.
		if( 0 == m_LoadingSceneName.Length )
		{
			Debug.LogError("[Awake] m_LoadingSceneName.Length == 0");
			return;
		}
		
		if( 0 == m_LoadingMessage.Length )
		{
			return;
		}
	}

	void OnDestroy()
	{
		BackTaxture = null;
	}

	void Start () 
	{
	}
	
	void OnGUI()
	{
        if (null != BackTaxture)
        {
            // The background is drawn only when no object named "UI Root (GUILoading)" exists, so
            // the NGUI loading screen takes over when present.
            GameObject uiRoot = GameObject.Find("UI Root (GUILoading)");
            if (uiRoot == null)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), BackTaxture);
            }
        }

        if (0 != m_LoadingMessage.Length)
        {
            GUILayout.Label(m_LoadingMessage);
        }
	}
}
