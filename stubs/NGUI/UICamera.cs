// Replacement for NGUI: UICamera, which delivers interface events. In NGUI it raycasts touches
// and the mouse into the interface; the stand-in's raycasts hit nothing, so the host (or a test)
// delivers events itself with Notify, e.g. Notify(button, "OnClick", null), or with Click.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static GameObject mSelected;

	/// <summary>The camera of the UICamera that handles events (the first one to wake).</summary>
	public static Camera currentCamera;

	/// <summary>
	/// The object that has the keyboard focus. Changing it sends OnSelect(false) to the old
	/// object and OnSelect(true) to the new one.
	/// </summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) Notify(old, "OnSelect", false);
			if (value != null) Notify(value, "OnSelect", true);
		}
	}

	void Awake()
	{
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	void OnDestroy()
	{
		if (currentCamera != null && currentCamera.gameObject == gameObject) currentCamera = null;
	}

	/// <summary>Sends an event message to an active object, as NGUI does for the object under the pointer.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A touch on the object: OnPress(true), OnPress(false), then OnClick.</summary>
	public static void Click(GameObject go)
	{
		Notify(go, "OnPress", true);
		Notify(go, "OnPress", false);
		Notify(go, "OnClick", null);
	}
}
