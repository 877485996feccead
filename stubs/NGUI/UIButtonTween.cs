// Replacement for NGUI: UIButtonTween. On click, or when Play is called, it plays the tweens of
// its target (of one tween group, with or without the children), forward or in reverse, and can
// enable the target first and disable it when the tweens end.
using AnimationOrTween;
using UnityEngine;

public class UIButtonTween : MonoBehaviour
{
	/// <summary>The object whose tweens play; this object when none is set.</summary>
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public bool includeChildren = false;
	public GameObject eventReceiver;
	public string callWhenFinished;

	int mActive = 0;

	void OnClick()
	{
		if (enabled) Play(true);
	}

	/// <summary>Plays the tweens in playDirection, or against it when forward is false.</summary>
	public void Play(bool forward)
	{
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;

		if (!NGUITools.GetActive(go))
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}

		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);

		mActive = 0;
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			tw.onFinished = OnFinished;

			if (dir == Direction.Toggle)
			{
				tw.Toggle();
			}
			else
			{
				if (resetOnPlay) { tw.Play(dir == Direction.Forward); tw.Reset(); }
				tw.Play(dir == Direction.Forward);
			}
		}
	}

	/// <summary>
	/// Each ending tween is disabled with its object when it ended in the direction that
	/// disableWhenFinished names; the receiver is told once all have ended.
	/// </summary>
	void OnFinished(UITweener tw)
	{
		if (disableWhenFinished != DisableCondition.DoNotDisable && (int)tw.direction == (int)disableWhenFinished)
			NGUITools.SetActive(tw.gameObject, false);

		if (--mActive <= 0)
		{
			mActive = 0;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		}
	}
}
