/*
 * Moves its object along a requested path with iTween so the required TrailRenderer leaves a
 * trail, then destroys the object when the motion completes. DrawPath ignores requests that lack
 * an owner or a path, or that have fewer than two points. Otherwise it stores the request and
 * starts iTween.MoveTo with the configured time, speed and ease type, using StopDrawPath as the
 * completion callback.
 */
using UnityEngine;

public class PathRendererRequestInfo
{
	public 	GameObject 	Owener;

	
	public 	Vector3[] 	path;
}

[RequireComponent(typeof(TrailRenderer))]
public class PathRenderer : MonoBehaviour
{
	public bool DebugMessage = false;
	
	private		PathRendererRequestInfo m_PathRenderInfo;
	
	public 		float PathTime = 1f;
	public 		float Speed = 1f;
	
	public 		iTween.EaseType EaseType = iTween.EaseType.linear;	
	
	private	void	DrawPath( PathRendererRequestInfo info )
	{
		if( null == info ) return;
		if( null == info.Owener ) return;
		if( null == info.path ) return;
		if( info.path.Length <= 1 )
		{
			if( DebugMessage ) Util.DebugLog("DrawPath Failed " + info.path.Length );
			return;
		}
		
		if( DebugMessage ) Util.DebugLog("[DrawPath] " + info.path.Length );
				
		m_PathRenderInfo = info;
		iTween.MoveTo(gameObject, iTween.Hash("path", m_PathRenderInfo.path, "time", PathTime, "speed", Speed, "easetype", EaseType, "oncomplete", "StopDrawPath" ));
	}
	
	private void StopDrawPath()
	{
		if( DebugMessage ) Util.DebugLog("StopDrawPath");
	
		iTween.Stop(gameObject);
		Destroy( this.gameObject );
	}

	void OnDestroy()
	{
		m_PathRenderInfo = null;
	}

	void OnApplicationQuit()
	{
		m_PathRenderInfo = null;
	}
}
