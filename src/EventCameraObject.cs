/*
 * Holds player input while this camera object plays for m_EventTime seconds, then destroys itself,
 * returns its children to the layer named by m_OriginLayerName and resumes input. If any check in
 * Start fails, Start returns first, so input is never paused and the timer is never set.
 */
using UnityEngine;

public class EventCameraObject : MonoBehaviour
{
	public bool DebugMessage = false;
    public float 	m_EventTime = 1.0f;
	public string	m_OriginLayerName = string.Empty;

	private Camera 	m_Camera = null ;
	private int		m_OriginLayer = 0;

    void Start()
    {
		if( DebugMessage ) {
			Util.DebugLog( "[Start] EventCamera" ) ;
		}

	    if( 0.0f >= m_EventTime ) {
			Debug.LogError ( "[Start] m_EventTime must be set positive value. as '1'. " );
			return ;
		}

	    m_Camera = this.gameObject.GetComponent<Camera>();
	    if( null == m_Camera ) {
			Debug.LogError ( "[Start] need camera script" );
			return ;
		}

		if( 0 == m_OriginLayerName.Length ) {
			Debug.LogError ("[Start] m_OriginLayerName.Length == 0" );
			return ;
		}

		m_OriginLayer = LayerMask.NameToLayer( m_OriginLayerName );

		// 입력을 막자.
		MessageGenerator.instance.PauseInput();

		// 특정 시간 이후에 원상 복구 시키자. 
		Invoke( "EndOfEventCamera", m_EventTime );

		if( DebugMessage ) {
			Util.DebugLog( "]Start[ EventCamera" ) ;
		}
	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the broadcast below still reaches this
	/// object and its children, such as MirrorObject.SetLayer; no receiver is required.
	/// </summary>
	void EndOfEventCamera() {
		// Destroy되면서 카메라 이동이 멈출 것이다.
		Destroy( this.gameObject );

 		// 맵의 레이어를 원래대로 설정한다.
		this.gameObject.BroadcastMessage( "SetLayer", m_OriginLayer, SendMessageOptions.DontRequireReceiver );

		// 입력을 복구하자. 
		MessageGenerator.instance.ResumeInput();
	}

	void Release() {
		m_Camera = null ;
	}


	void OnDestroy() {
		Release () ;
	}

	void OnApplicationQuit() {
		Release () ;
	}
}
