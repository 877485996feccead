/*
 * Scales the GUI camera's transform uniformly so a layout made for the base resolution fits the
 * current screen. It sets localScale, not the camera's orthographic size. Awake copies the base
 * resolution before Start looks up the Camera and applies the scale once.
 */
using UnityEngine;

public class GUICameraOrthographicSizeController : MonoBehaviour
{
	Camera m_GUICamera = null;
	
	
	Vector2 baseResolution = new Vector2();
	
	
	void Awake()
	{
		baseResolution = NGUIMgr.instance.baseResolution;
	}
	
	void Start()
	{
		m_GUICamera = GetComponent<Camera>();
		if( m_GUICamera == null )
		{
			Debug.LogError("[GUICameraOrthographicSizeController] CameraComponent == null ");
			return;
		}
		InitOrthoGraphicSize();
	}
	
	void OnApplicationQuit()
	{
		m_GUICamera = null;
	}

	void InitOrthoGraphicSize()
	{
		if( m_GUICamera != null )
		{		
			float rx = Screen.width  / baseResolution.x;
			float ry = Screen.height / baseResolution.y;

			// Taking the smaller ratio keeps the whole base area on screen: 1920x1200 against a
			// 1280x720 base gives rx 1.5 and ry about 1.67, so rr is 1.5.
			float rr = rx < ry ? rx : ry;

			m_GUICamera.transform.localScale  = new Vector3( rr, rr, rr );
		}
	}
	
}
