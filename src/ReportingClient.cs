/*
 * Tells its ReportingOwner when this object is destroyed, except on application quit, where the
 * owner is cleared first.
 */
using UnityEngine;

public class ReportingClient : MonoBehaviour {

	private ReportingOwner m_Owner = null;
	
	public ReportingOwner owner { get { return m_Owner; } }
	
	private void SetOwner( ReportingOwner owner ) {
		m_Owner = owner;
	}
	
	private void OnApplicationQuit() {
		m_Owner = null;
	}
	
	private void OnDestroy() {
		if( null != m_Owner ) {
			m_Owner.OnDestroyObjectNow( this.gameObject );
		}
	}
}
