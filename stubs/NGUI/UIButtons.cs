// Replacement for NGUI: the button components UIButton, UIImageButton, UIButtonScale,
// UIButtonOffset and UIButtonSound. They react to the OnHover/OnPress/OnClick messages that
// UICamera sends to the clicked object.
using UnityEngine;

/// <summary>A plain button; src only refers to it, so it adds nothing to the object.</summary>
public class UIButton : MonoBehaviour
{
}

/// <summary>Shows normalSprite, hoverSprite or pressedSprite on its target as the pointer hovers and presses.</summary>
public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	void OnHover(bool isOver)
	{
		if (enabled) SetSprite(isOver ? hoverSprite : normalSprite);
	}

	void OnPress(bool pressed)
	{
		if (enabled) SetSprite(pressed ? pressedSprite : normalSprite);
	}

	void SetSprite(string sprite)
	{
		if (target == null || string.IsNullOrEmpty(sprite)) return;
		target.spriteName = sprite;
		target.MakePixelPerfect();
	}
}

/// <summary>Scales its target (this object by default) up while pressed, by tween.</summary>
public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted = false;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null) tweenTarget = transform;
			mScale = tweenTarget.localScale;
		}
		TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale);
	}
}

/// <summary>Moves its target (this object by default) by an offset while pressed, by tween.</summary>
public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(2f, -2f, 0f);
	public float duration = 0.2f;

	Vector3 mPos;
	bool mStarted = false;

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted)
		{
			mStarted = true;
			if (tweenTarget == null) tweenTarget = transform;
			mPos = tweenTarget.localPosition;
		}
		TweenPosition.Begin(tweenTarget.gameObject, duration, isPressed ? mPos + pressed : mPos);
	}
}

/// <summary>Plays its clip when the object is clicked (the stand-in plays no sound).</summary>
public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;
	public float pitch = 1f;

	void OnClick()
	{
		if (enabled) NGUITools.PlaySound(audioClip, volume, pitch);
	}
}
