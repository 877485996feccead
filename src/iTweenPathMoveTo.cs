/*
 * PathMoveTo, reachable through SendMessage, loads an ITweenPathMoveToInfo. Each Update then
 * advances m_MovePercent by deltaTime / PathTime and places the object on the named iTweenPath. At
 * 1 it sends the callback to the receiver and stops.
 */
using UnityEngine;

public class ITweenPathMoveTo : MonoBehaviour
{
	public bool DebugMessage = false;

	public string PathName = string.Empty;
	public float PathTime = 1.0f;
	public string OnComplete = string.Empty;

	public float m_MovePercent = 0.0f;

	private ITweenPathMoveToInfo m_Target = null;

    private void Start()
	{
		if(DebugMessage)			Debug.Log("[Start] ITweenPathMoveTo");

		if(DebugMessage)			Debug.Log("]Start[ ITweenPathMoveTo");
	}

	private void Update()
	{
		if(m_Target == null)
			return;

		if(PathName.Length == 0)
		{
			Debug.LogError("You must set PathName first ");
			return;
		}

		// With PathTime 2 the percent grows by 0.5 per second, so a run from 0 takes 2 seconds.
		m_MovePercent += Time.deltaTime * 1.0f / PathTime;
		m_MovePercent = Mathf.Clamp(m_MovePercent, 0.0f, 1.0f);

		iTween.PutOnPath(gameObject, iTweenPath.GetPath(PathName), m_MovePercent);

		// 종료조건
		if(m_MovePercent >= 1.0f)
		{
			if(m_Target.recieve && m_Target.callback.Length != 0)
				m_Target.recieve.SendMessage(m_Target.callback);

			m_Target = null;
		}
	}

	private void PathMoveTo(ITweenPathMoveToInfo info)
	{
		m_Target = info;
		PathName = info.pathName;
		PathTime = info.pathTime;
		OnComplete = info.callback;
		m_MovePercent = info.percent;
	}
}
