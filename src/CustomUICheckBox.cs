using UnityEngine;

/// <summary>
/// checkbox. Actual behaviour comparable to radiobutton.
/// </summary>
[AddComponentMenu("NGUI/Interaction/CustomCheckbox")]
public class CustomUICheckBox : MonoBehaviour
{
	public delegate void OnStateChange (bool state);
	
	/// <summary>
	/// The checkbox whose state is currently being reported.
	/// </summary>
	public static CustomUICheckBox current;
	
	/// <summary>
	/// 핵심 부분의 UISprite
	/// </summary>
	public UISprite m_CheckSprite;
	
	/// <summary>
	/// onText
	/// </summary>
	public UISprite m_CheckSpriteText;
	
	/// <summary>
	/// OffTEXTURE
	/// </summary>
	public UISprite m_NonCheckSprite;
	
	/// <summary>
	/// OffText
	/// </summary>
	public UISprite m_NonCheckSpriteText;
	
    /// <summary>
    /// Whether the checkbox starts with a checked state or not. Kept for backwards compatibility, use value instead.
    /// </summary>
    public bool startsChecked = true;

    /// <summary>
    /// Script that will be performed when button is checked
    /// </summary>
    public string functionName = "OnActivate";
	
	
	/// <summary>
	/// animated checkmark
	/// </summary>
	public Animation checkAnimation;
	
	/// <summary>
	/// The root transform containing all radio buttons. If absent, all radio buttons within the toggle's parent will be used.
	/// </summary>
	
	public Transform radioButtonRoot;
	
	/// <summary>
	/// Whether the option can be switched off so that no radio button is active.
	/// </summary>

	public bool optionCanBeNone = false;
	
	/// <summary>
	/// callback. Listener functions should have a bool parameter
	/// </summary>
	public OnStateChange onStateChange;

    /// <summary>
    /// The game object which will receive the OnActivate function. If none is specified, the sender is set to be the receiver.
    /// </summary>
    public GameObject eventReceiver;

	/// <summary>
	/// internal storage of state. Saves calling onStateChange handlers twice at Start. Don't use
	/// </summary>
	[SerializeField][HideInInspector] bool option = false;
		
	/// <summary>
	/// false until Start. Before then, Set only stores the state and snaps the alphas, with no
	/// tween, group update or notification.
	/// </summary>
	[HideInInspector] protected bool mStarted = false;
	
	[HideInInspector] protected bool mChecked = true;
	
	Transform mTrans;
	
	/// <summary>
	/// A convenience value indicating whether the checkbox is currently checked.
	/// Use when needed.
	/// </summary>

	public bool isChecked
	{
		get
		{
			return mChecked;
		}
		set
		{
			// In a group that cannot be empty, a started box ignores being set to false. Clicking
			// the active one therefore keeps it on, and only checking another member clears it.
			if ( radioButtonRoot == null || value || optionCanBeNone || !mStarted )
				Set( value );
		}
	}
	
	void Awake()
	{
		mTrans = transform;
		
		// Alphas are snapped in Awake so the first frame already matches startsChecked.
		if(m_CheckSprite != null) m_CheckSprite.alpha = startsChecked ? 1.0f : 0.0f;
		if(m_CheckSpriteText != null) m_CheckSpriteText.alpha = startsChecked ? 1.0f : 0.0f;
		if(m_NonCheckSprite != null) m_NonCheckSprite.alpha = startsChecked ? 0.0f : 1.0f;
		if(m_NonCheckSpriteText != null) m_NonCheckSpriteText.alpha = startsChecked ? 0.0f : 1.0f;
		
		
		// Auto-upgrade
		if (option)
		{
			option = false;
			// Legacy flag: the group root defaults to the parent, and the flag is cleared so this
			// happens once.
			if (radioButtonRoot == null) radioButtonRoot = mTrans.parent;
		}
	}

	void Start ()
	{
		// Auto-upgrade
		if (eventReceiver == null) eventReceiver = gameObject;

		// Make sure that the state is properly reflected
		mChecked = (!startsChecked);
		// mChecked was just set to the opposite value, so Set sees a change and runs the full path
		// once at Start, with group clearing, tweens and notifications.
		mStarted = true;
		Set( startsChecked );
	}

	void OnClick () 
	{
		if ( enabled )
			isChecked = !isChecked;
	}

	/// <summary>
	/// Set the checkbox state, optionally with a notification.
	/// </summary>

	void Set (bool state)
	{
		if ( !mStarted )
		{
			mChecked = state;
			// startsChecked is kept in step so that Start applies a value set before it ran.
			startsChecked = state;
			
			if(m_CheckSprite != null) m_CheckSprite.alpha		= state ? 1.0f : 0.0f;
			if(m_CheckSpriteText != null) m_CheckSpriteText.alpha 	= state ? 1.0f : 0.0f;
			if(m_NonCheckSprite != null) m_NonCheckSprite.alpha	= state ? 0.0f : 1.0f;
			if(m_NonCheckSpriteText != null) m_NonCheckSpriteText.alpha = state ? 0.0f : 1.0f;
			
			return;
		}
		
		// If the checkbox is part of a radio button group, give the other radio buttons a chance to become active
		if(mChecked != state)
		{
			// Setting the same state again does nothing, with no tween and no notification.
			if ( radioButtonRoot != null && state )
			{
				// Inactive children are included. Only members with the same root are cleared, and
				// through Set directly, which bypasses the isChecked guard.
				CustomUICheckBox[] group = radioButtonRoot.GetComponentsInChildren<CustomUICheckBox>(true);
				
				for (int i = 0, imax = group.Length; i < imax; ++i)
				{
					CustomUICheckBox cb = group[i];
				
					if ( cb != this && cb.radioButtonRoot == radioButtonRoot )
						cb.Set( false );
				}
			}
			
			// Assigned after the other members are cleared and before any notification.
			mChecked = state;
			
			// Tween the colors
			if(m_CheckSprite != null)
			{
				Color colA = m_CheckSprite.color;
				colA.a = mChecked ? 1f : 0f;
				// Only alpha changes over 0.2 seconds. RGB is kept.
				TweenColor.Begin(m_CheckSprite.gameObject, 0.2f, colA);
			}
			
			
			if(m_CheckSpriteText != null)
			{
				Color colC = m_CheckSpriteText.color;
				colC.a = mChecked ? 1f : 0f;
				TweenColor.Begin(m_CheckSpriteText.gameObject, 0.2f, colC);
			}
			
			if(m_NonCheckSprite != null)
			{
				Color colE = m_NonCheckSprite.color;
				colE.a = mChecked ? 0f : 1f;
				TweenColor.Begin(m_NonCheckSprite.gameObject, 0.2f, colE);
			}
			
			if(m_NonCheckSpriteText != null)
			{
				Color colG = m_NonCheckSpriteText.color;
				colG.a = mChecked ? 0f : 1f;
				TweenColor.Begin(m_NonCheckSpriteText.gameObject, 0.2f, colG);
			}
			
			
			// Notify the listeners
			if (onStateChange != null) onStateChange(mChecked);
			
	        if ( (eventReceiver != null) && !string.IsNullOrEmpty(functionName) )
	        {
	            // current stays pointing at this box after the call returns. A receiver without
	            // functionName raises no error.
	            current = this;
	            eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
	        }
			
			if(checkAnimation != null) 		ActiveAnimation.Play(checkAnimation, state ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse);
		}
	}

}
