// Replacement for NGUI: ActiveAnimation, which plays an Animation forward or in reverse.
using AnimationOrTween;
using UnityEngine;

public class ActiveAnimation : MonoBehaviour
{
	Direction mLastDirection = Direction.Reverse;

	/// <summary>
	/// Plays the animation's clips in the given direction: reversed clips run with negative speed
	/// from their end. Toggle plays the other way from the last call.
	/// </summary>
	public static ActiveAnimation Play(Animation anim, Direction playDirection)
	{
		if (anim == null || !NGUITools.GetActive(anim.gameObject)) return null;

		ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
		if (aa == null) aa = anim.gameObject.AddComponent<ActiveAnimation>();

		if (playDirection == Direction.Toggle)
			playDirection = (aa.mLastDirection == Direction.Forward) ? Direction.Reverse : Direction.Forward;
		aa.mLastDirection = playDirection;

		foreach (AnimationState state in anim)
		{
			float speed = Mathf.Abs(state.speed) * (int)playDirection;
			state.speed = speed;
			if (speed < 0f && state.time <= 0f) state.time = state.length;
			else if (speed > 0f && state.time >= state.length) state.time = 0f;
		}
		anim.Play();
		return aa;
	}
}
