using UnityEngine;

/// <summary>
/// Tweens the color of the target widget when the object is shown or hidden.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Button Object")]
public class UIButtonObject : MonoBehaviour
{
	public Color MouseOutColor	= new Color( 1f, 1f, 1f, 0.5f );
	public Color MouseInColor	= new Color( 1f, 1f, 1f, 1.0f );
	
	public GameObject tweenTarget;
	
	/// <summary>
	/// Fade length in seconds, used by both OnShow and OnHide.
	/// </summary>
	public float duration = 0.2f;
	
	bool	mInitDone = false;
	
	void Start() 
	{ 
		// Every button starts faded to MouseOutColor.
		OnHide(); 
	}
	
	/// <summary>
	/// Runs lazily because OnShow or OnHide can arrive before Start. Without a tweenTarget the
	/// button fades itself.
	/// </summary>
	void Init()
	{
		mInitDone = true;
		//투명도가 조절될 Object (Sprite)를 바인딩
		if ( tweenTarget == null )
			tweenTarget = gameObject;
	}
	
	void OnHide()
	{
		// A disabled component still runs Init but starts no fade.
		if ( false == mInitDone )
		{
			Init();
		}
		//지정된 투명도로 Tween
		if ( enabled )
		{
			TweenColor tween = TweenColor.Begin( tweenTarget, duration, MouseOutColor );
			
			//Tween 실패하거나 삭제되는 상황도 대비
			if( null != tween )
			{
				UIWidget SpriteClass = tweenTarget.GetComponent<UIWidget>();
				
				//Tween이 끝난후에 정확한 투명도를 대입
				if( null != SpriteClass )
				{
					SpriteClass.color	= MouseOutColor;
				}
			}
		}
	}
		
	void OnShow()
	{
		if ( false == mInitDone )
		{
			Init();
		}
		//지정된 투명도로 Tween
		if ( enabled )
		{
			TweenColor tween = TweenColor.Begin( tweenTarget, duration, MouseInColor );
			
			//Tween 실패하거나 삭제되는 상황도 대비
			if( null != tween )
			{
				UIWidget SpriteClass = tweenTarget.GetComponent<UIWidget>();
				
				//Tween이 끝난후에 정확한 투명도를 대입
				if( null != SpriteClass )
				{
					SpriteClass.color	= MouseInColor;
				}
			}
		}
	}
	
	void Release()
	{
		if ( null != tweenTarget )
		{
			tweenTarget = null;
		}
	}
	
	void OnDestroy() { Release(); }

	void OnApplicationQuit() { Release(); }
}
