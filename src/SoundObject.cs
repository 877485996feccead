/*
 * Keeps the play information for one sound. For a non-looping clip, it asks SoundMgr to stop that
 * sound, by type, name and position, once the clip's playing time has passed.
 */
using UnityEngine;

public class SoundObject : MonoBehaviour {
	public bool DebugMessage = false;
	
	PlaySoundInfo m_PlaySoundInfo = null;
	
		
	void SetSoundClipInfo( PlaySoundInfo info )
	{
		if( null == info )
		{
			Debug.LogError( "[SetSoundClipInfo] null == info" );
			return;	
		}
		
		if( null == info.audioClipInfo )
			return;
		
		if( null == info.audioClipInfo.audioClip )
			return;
		
		if( null == info.audioSource)
			return;
		
		m_PlaySoundInfo = info;
		
		if( info.audioClipInfo.Loop	)
			return;
		
		AudioClip iClip = info.audioClipInfo.audioClip;
		AudioSource iSource = info.audioSource;
				
		// Playing time shrinks as pitch rises: a 2-second clip at pitch 2 ends after 1 second.
		// Looping clips return above and are never scheduled.
		Invoke( "DestroySoundObject", iClip.length / iSource.pitch );
	}
	
	void DestroySoundObject() 
	{
		if( null == m_PlaySoundInfo )
		{
			Debug.LogError( "[DestroySoundObject] null == m_PlaySoundInfo" );
			return;	
		}
		
		if( null ==  m_PlaySoundInfo.audioClipInfo )
		{
			Debug.LogError( "[DestroySoundObject] null == m_PlaySoundInfo.audioClipInfo" );
			return;	
		}
		
		RequsetSoundInfo iRequest = new RequsetSoundInfo();
		iRequest.eType        = m_PlaySoundInfo.soundType;
		iRequest.soundName    = m_PlaySoundInfo.audioClipInfo.soundName;	
		iRequest.soundPosition = m_PlaySoundInfo.soundPosition;
					
		SoundMgr.instance.Stop( iRequest );		
	}
	
	
	void OnDestroy()
	{
		m_PlaySoundInfo = null;
		// Cancels a pending stop so it cannot fire once the object is destroyed.
		CancelInvoke( "DestroySoundObject" );
	}
	
	void OnApplicationQuit()
	{
		m_PlaySoundInfo = null;
	}
}
