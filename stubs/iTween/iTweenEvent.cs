// Replacement for iTween's event component (iTweenEvent): a tween set up on an object (type, values, delay)
// that Play() starts after the delay; with playAutomatically it plays at Start.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public enum TweenType { MoveTo, ScaleTo, RotateTo, RotateBy, ShakePosition, ShakeScale }

	public string tweenName = "";
	public bool playAutomatically = true;
	public float delay = 0f;
	public TweenType type = TweenType.MoveTo;
	/// <summary>The tween's arguments, as iTween.Hash would hold them ("time", "amount", "easetype", ...).</summary>
	public Dictionary<string, object> Values = new Dictionary<string, object>();

	public void Start()
	{
		if (playAutomatically)
			Play();
	}

	public void Play()
	{
		StartCoroutine(StartEvent());
	}

	IEnumerator StartEvent()
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		Hashtable args = new Hashtable();
		foreach (KeyValuePair<string, object> pair in Values)
			args[pair.Key] = pair.Value;
		switch (type)
		{
		case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
		case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
		case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
		case TweenType.RotateBy: iTween.RotateBy(gameObject, args); break;
		case TweenType.ShakePosition: iTween.ShakePosition(gameObject, args); break;
		case TweenType.ShakeScale: iTween.ShakeScale(gameObject, args); break;
		}
	}
}
