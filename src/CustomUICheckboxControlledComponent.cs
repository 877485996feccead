using UnityEngine;

/// <summary>
/// This script can be used to tie the behaviour of a monobehaviour script to a checkbox's state.
/// Having this script on the checkbox itself will ensure that the target's behaviour is properly
/// disabled if the script is not currently active.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Custom Checkbox Controlled Component")]
public class CustomUICheckboxControlledComponent : MonoBehaviour
{
	/// <summary>
	/// Object that will be activated or deactivated based on the checkbox's state.
	/// </summary>

	public MonoBehaviour target;

	/// <summary>
	/// Whether the activation state of the target object will be inversed when the checkbox is active.
	/// </summary>

	public bool inverse = false;
	
	/// <summary>
	/// true when a checkbox sits on this object. OnActivate is then ignored, because the checkbox's
	/// Set fires both the delegate and the message, and the target would otherwise be toggled
	/// twice.
	/// </summary>
	bool mUsingDelegates = false;
	
	// Use this for initialization
	void Start () 
	{
		// Whichever Start runs first, the checkbox's initial state reaches the target once: by
		// message if subscription comes later, by delegate otherwise. This holds while
		// functionName is "OnActivate".
		CustomUICheckBox uiCheckBox = GetComponent<CustomUICheckBox>();
		
		if (uiCheckBox != null)
		{
			mUsingDelegates = true;
			uiCheckBox.onStateChange += OnActivateDelegate;	
		}
	}
	
	void OnActivateDelegate (bool isActive)
	{
		if (enabled && target != null)
		{
			// With inverse set, a checked box disables target and an unchecked box enables it.
			target.enabled = (inverse) ? !isActive : isActive;
		}		
	}
		
	void OnActivate (bool isActive)
	{
		if (!mUsingDelegates)
		{
			OnActivateDelegate(isActive);
		}
	}
}
