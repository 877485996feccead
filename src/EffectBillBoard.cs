/*
 * Turns an object toward the main camera every frame, either fully or only around its vertical
 * axis, then adds a fixed extra rotation. Start looks the camera up once through
 * Util.GetMainCamera and faces it; Update refreshes the cached camera position and picks a method
 * by BillboardType. If Start finds no camera, Update does nothing.
 */
using UnityEngine;

public class EffectBillBoard : MonoBehaviour {

	public enum EffectBillBoardType
	{
		EBT_NORMAL = 0,
		EBT_VERTICAL,
	}
	
	/// <summary>
	/// 0 버추얼가이드 인식 0 라인의 메인 카메라
	/// 1 버추얼가이드 인식 1 라인의 백그라운드 카메라
	/// 2 버추얼가이드 인식 2 라인의 프론트 카메라
	/// </summary>
	public enum eTargetCameraType
	{
		MainCamera = 0,
		BackGroundCamera,
		FrontCamera,
	}
	
	public bool DebugMessage = false;
	public EffectBillBoardType BillboardType			= EffectBillBoardType.EBT_NORMAL;
	public Vector3 AdditiveRotation						= Vector3.zero;
	public bool PauseEffect;

	[SerializeField]
	private Transform TargetCamera	= null;
	[SerializeField]
	private Vector3 CameraPos		= Vector3.zero;

	// Use this for initialization
	void Start () {
		TargetCamera = Util.GetMainCamera();
		if( TargetCamera == null )
		{
			Debug.LogError("TargetCamera == null" );
			return;
		}
		
		transform.LookAt( TargetCamera );
		CameraPos = TargetCamera.position;
	}

	void Update () {

		if( TargetCamera == null )
			return;

		CameraPos = TargetCamera.position;
		switch( BillboardType )
		{
		case EffectBillBoardType.EBT_NORMAL:
			BillBoardNormal();
			break;
		case EffectBillBoardType.EBT_VERTICAL:
			BillBoardVertical();
			break;
		}

		// LookAt resets the rotation every frame, so AdditiveRotation acts as an offset from the
		// facing direction and does not build up into a spin.
		if( AdditiveRotation != Vector3.zero )
			transform.Rotate( AdditiveRotation );
	}

	private void BillBoardNormal()
	{
		transform.LookAt( CameraPos );
	}

	private void BillBoardVertical()
	{
		// Taking the target's y from the object's own height keeps the look direction level, so
		// the object turns only around the world y axis.
		transform.LookAt( new Vector3( CameraPos.x, transform.position.y, CameraPos.z ) );
	}

	public Transform GetTargetCamera( eTargetCameraType inputCameraType )
	{
		GameObject pFind = null;
			// The enum value's name is used as the tag, so MainCamera finds an object tagged
			// "MainCamera".
			pFind = GameObject.FindGameObjectWithTag( inputCameraType.ToString() );

		if( pFind != null )
			return pFind.transform;

		if( DebugMessage )
			Util.DebugLog("FindObject == null");

		return null;
	}

	private void Release()
	{
		TargetCamera	= null;
	}

	void OnDestroy()
	{
		Release();
	}

	void OnApplicationQuit()
	{
		Release();
	}
}
