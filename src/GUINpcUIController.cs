/*
 * Pins a UI panel over a world position by mapping the stored target from main-camera space to
 * screen space, then into UI-camera space, on every LateUpdate.
 */
using UnityEngine;

public class GUINpcUIController : MonoBehaviour
{
	Camera	m_UICamera	= null;

	public BoxCollider	m_BtnCollider		= null;
	
	Vector3	m_TargetPos	= new Vector3();
	
	
	public void SetActiveControl( bool active )
	{
		gameObject.SetActiveRecursively( active );			
	}
	public void SetTargetPos( Vector3 Pos )
	{
		m_TargetPos = Pos;
	}
	public void SetFunctionID(int nStoreTID, int nCashTID)
	{
		
	}
	
	// btnbg 눌림
	private void ClickStoreBtn(GameObject go)
	{		
		GUIBottomMenuBar gui 	= NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar" ) as GUIBottomMenuBar;
		if( gui == null ) 	
		{
			Debug.LogError ("Not Found GUIBottomMenuBar Component");
			return;
		}

		gui.OpenDialog(OPEN_DIALOG_TYPE.SHOP);
	}
	
	void LateUpdate()
	{
		// The frame that first fetches the UI camera skips placement.
		if (m_UICamera == null)
		{
			m_UICamera = NGUIMgr.instance.FindGUICamera();
			return;	
		}
		
		Vector3 vNewTargetPos = m_TargetPos;
		// The target is offset before projecting, so a target of (2, 3, 5) is projected from (2.1,
		// 2.4, 5).
		vNewTargetPos.x += 0.1f;
		vNewTargetPos.y -= 0.6f;
		
		Vector3 vCamToScreenPos = Camera.main.WorldToScreenPoint(vNewTargetPos);
		transform.position = m_UICamera.ScreenToWorldPoint(vCamToScreenPos);

		// Zeroing local z keeps the panel on its parent's plane.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0f);
	}
	
	void OnDestroy()
	{
		Destroy(this);
	}
}
