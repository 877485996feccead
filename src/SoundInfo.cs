/*
 * Data holders passed between callers and SoundMgr: a play request by name, position and kind, a
 * registered clip with its loop and uniqueness flags, and one live playback with its spawned
 * object and AudioSource.
 */
using UnityEngine;
[System.Serializable]
public class RequsetSoundInfo
{
    public string soundName = string.Empty;
    public Vector3 soundPosition = Vector3.zero;
    public E_SOUND_TYPE eType;
}

[System.Serializable]
public class AudioClipInfo
{
	public string soundName = string.Empty;

	public AudioClip audioClip;
	public bool Loop = false;
	public bool IsUnique = false;

	~AudioClipInfo()
	{
		audioClip = null;
	}
}

public class PlaySoundInfo
{
    public GameObject sound;
    public E_SOUND_TYPE soundType;
    public Vector3 soundPosition = Vector3.zero;
    public AudioSource audioSource;
    public AudioClipInfo audioClipInfo;

    ~PlaySoundInfo()
    {
        audioSource = null;
        audioClipInfo = null;
        sound = null;
    }
}
