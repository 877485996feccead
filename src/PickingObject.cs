/*
 * Turns each finger-down event into a raycast pick on m_TargetLayer and sends the message named by
 * m_FinishedFunction to the hit object, or to every hit when m_MultiPicking is set; the handler is
 * attached in OnEnable and detached in OnDisable and OnDestroy.
 */
using UnityEngine;

/// <summary>
/// 화면에 나타난 큐브나 유닛선택등을 처리하기 위함
/// </summary>
public class PickingObject : MonoBehaviour {

	public string m_FinishedFunction;
	public bool m_MultiPicking = true;

	/// <summary>
	/// -1 sets every bit of the mask, so all layers are tested.
	/// </summary>
	public LayerMask m_TargetLayer = -1; // default all layer

	private void OnEnable()
	{
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
	}

	private void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}

	private void OnDestroy()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
	}

	void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		if (m_MultiPicking)
		{
			RaycastHit[] foundObjs;
			if (Picking.Test(m_TargetLayer, out foundObjs))
			{
				Util.DebugLog(foundObjs.Length);
				if (string.IsNullOrEmpty(m_FinishedFunction))
				{
					return;
				}

				foreach (RaycastHit hit in foundObjs)
				{
					hit.transform.gameObject.SendMessage(m_FinishedFunction);
				}
			}
		}
		else
		{
			RaycastHit foundObj;
			if (Picking.Test(m_TargetLayer, out foundObj))
			{
				Util.DebugLog(foundObj.transform.name);
				if (string.IsNullOrEmpty(m_FinishedFunction))
				{
					return;
				}

				foundObj.transform.gameObject.SendMessage(m_FinishedFunction);
			}
		}
	}
}
