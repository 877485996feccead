using UnityEngine;

/// <summary>
/// Turns one configured key into OnKeyboardObject/OffKeyboardObject messages sent to
/// MessageGenerator, passing this component so the receiver can read Key, KeyType, InputMessage and
/// m_SkillID.
/// </summary>
public class KeyboardObject : MonoBehaviour {

	public bool DebugMessage;

	//키종류
	public KeyboardType KeyType;

	//눌러진 키
	public KeyCode Key;

	public int m_SkillID = -1;

	//메세지 보낼수 있게 하기 위해.
	bool IsSendMessing = false;

	//메세지, 시스템에서 발생시킬 메세지 
	public InputMessages InputMessage = InputMessages.None;

	// Use this for initialization
	void Start () {
		
		// Start only logs bad settings; a returned-early component still runs Update, so an unset
		// Key or message is never blocked at runtime.
		if (DebugMessage)
		{
			Util.DebugLog("[Start] KeyboardObject");
		}

		//키 종류가 없을때 검사
		if(KeyType == KeyboardType.None)
		{
			Debug.LogError("You Must be set KeyType value");
			return;
		}

		//최대 키 종류가 선택되었을때 검사
		else if (KeyType == KeyboardType.Max)
		{
			Debug.LogError("KeyType value is invalid: KeyType.Max");
			return;
		}

		//키가 선택되지 않았을때 검사
		if(Key == KeyCode.None)
		{
			Debug.LogError("You Must be set Key value");
			return;
		}

		//입력 메세지가 선택되지 않았을때 검사
		if (InputMessage == InputMessages.None)
		{
			Debug.LogError("You Must be set InputMessage value");
			return;
		}

		if (DebugMessage)
		{
			Util.DebugLog("]Start[ KeyboardObject");
		}

	}

	//////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Behavior by key states
	/// 눌러진 키에 대한 상태에 따른 동작.
	/// </summary>
	//////////////////////////////////////////////////////////////////////////
	void Update () {

		if (DebugMessage)
		{
			Util.DebugLog("[Update] KeyboardObject");
		}

		//선택된 키 종류에 따른
		switch(KeyType)
		{
		case KeyboardType.Down:	//연타 안됨

			if(Input.GetKeyDown(Key))
			{
				MessageGenerator.instance.SendMessage("OnKeyboardObject", this);
			}

			break;

		case KeyboardType.Press:	//꾹 누르고 있을때 연타 됨

			// Press sends On once when the hold begins and Off once when it ends; IsSendMessing
			// keeps a held key from resending every frame.
			if (Input.GetKey(Key))	// 누르고 있을때
			{
				if (!IsSendMessing)
				{
					IsSendMessing = true;
					MessageGenerator.instance.SendMessage("OnKeyboardObject", this);
				}
			}
			else	// 누르고 있지 않을때
			{
				// Off is sent only after an On, so a key that was never held produces no release
				// message.
				if (IsSendMessing)
				{
					IsSendMessing = false;
					MessageGenerator.instance.SendMessage("OffKeyboardObject", this);		// 누르지 않았다
				}
			}

			break;

		case KeyboardType.Up:	//연타 안됨

			// Up fires once on the frame the key is released, not while it stays down.
			if(Input.GetKeyUp(Key))
			{
				MessageGenerator.instance.SendMessage("OnKeyboardObject", this);
			}

			break;

		default:	//올바르지 않은 KeyType

			if (DebugMessage)
			{
				Util.DebugLog("KeyType value is invalid: KeyType.Max");
			}

			break;
		}

		if (DebugMessage)
		{
			Util.DebugLog("]Update[ KeyboardObject");
		}

	}
}
