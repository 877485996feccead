/*
 * Resets and replays this object's Animation and starts single child tweens by name; SetPos moves
 * the object, resets it through Init, then plays.
 */
using UnityEngine;


public class TweenListController : MonoBehaviour
{
    public UITweener[] m_TweenerList;

	public void Init()
	{
		// 처음 값을 초기화 시킨다
		if (animation.isPlaying)
		{
			animation.Stop();
		}
		
		if (!gameObject.active)
		{
			gameObject.active = true;
		}
		
		if (m_TweenerList != null)
		{
			foreach (UITweener tween in m_TweenerList)
			{
                tween.gameObject.active = false;
			}
		}
	}
	
	// 해당 객체를 전달한 포지션의 위치로 이동 시켜준다.
	public void SetPos(Vector2 pos)
	{
        transform.localPosition = new Vector3(pos.x, pos.y, transform.localPosition.z);

		Init();
		animation.Play();
	}
	
	public void Play(string name)
	{
		if (m_TweenerList == null)
		{
			return;
		}
		
		foreach (UITweener tween in m_TweenerList)
		{
			// Tweens match by GameObject name, and only the first match is reset and played.
			if (tween.name == name)
			{
                tween.gameObject.active = true;
				tween.Reset();
				tween.Play(true);
				break;
			}
		}
	}
}
