/*
 * Puts the object on the named iTweenPath at m_MovePercent once, at Start or DelayTime later, and
 * again whenever SetMovePercent is called; it never advances by itself. Enabling the object
 * resumes its iTween tweens, and disabling or destroying it stops them.
 */
using UnityEngine;

public class ITweenPathPutOn : MonoBehaviour
{
	public bool DebugMessage = false;

	public float Speed = 1.0f;
	public float DelayTime = 0.0f;
	public string PathName = string.Empty;
	public string OnComplete = string.Empty;
	public float PathTime = 0.0f;

	[SerializeField] private float m_MovePercent = 0.0f;

	void Start()
	{
		if(DebugMessage)			Debug.Log("[Start] ITweenPathPutOn");

		if(PathName.Length == 0)
		{
			Debug.LogError("You must set PathName first");
			return;
		}

		// Invoke runs UpdateMove by name after the delay, and only an exact zero runs it at once.
		if(!DelayTime.Equals(0.0f))
			Invoke("UpdateMove", DelayTime);
		else
			UpdateMove();

		if(DebugMessage)			Debug.Log("]Start[ ITweenPathPutOn");
	}

	void UpdateMove()
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		// Clamping keeps the path position in range, so 1.3 becomes 1 and counts as finished.
		m_MovePercent = Mathf.Clamp(m_MovePercent, 0.0f, 1.0f);

		iTween.PutOnPath(gameObject, iTweenPath.GetPath(PathName), m_MovePercent);

		//종료조건
		if(OnComplete.Length != 0 && m_MovePercent.Equals(1.0f))
		{
			gameObject.SendMessage(OnComplete);
		}

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}
	
	void OnDestroy()
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		iTween.Stop(gameObject);
		Destroy(gameObject);

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}

	void OnEnable()
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		iTween.Resume(gameObject);

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}
	
	void OnDisable()
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		Release();

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}

	private void Release()
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		iTween.Stop(gameObject);

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}

	void SetMovePercent(float percent)
	{
		if(DebugMessage)
			Debug.Log("[Update] ITweenPathPutOn");

		m_MovePercent = percent;
		UpdateMove();

		if(DebugMessage)
			Debug.Log("]Update[ ITweenPathPutOn");
	}
}
