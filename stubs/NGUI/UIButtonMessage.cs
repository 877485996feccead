// Replacement for NGUI: UIButtonMessage. When its object is clicked (or pressed, released,
// hovered, double-clicked, as its trigger says), it sends functionName to its target, with the
// clicked object as the argument; with includeChildren the target's children get it too.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	/// <summary>The receiver; this object when none is set.</summary>
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	void OnHover(bool isOver)
	{
		if (enabled && ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut))) Send();
	}

	void OnPress(bool isPressed)
	{
		if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnDoubleClick()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;

		if (includeChildren)
			target.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else
			target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
