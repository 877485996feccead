/*
 * Runs a list of timed sound commands and destroys its own GameObject once the list is empty. On
 * each frame every element's delay drops by the frame time. Elements with an immediate stop type
 * stop their sound on every frame, including while they wait. When an element's delay runs out,
 * its delayed stop is applied and its sound, if it has a name, is played as 2D, 3D or BGM through
 * SoundMgr. Expired elements are then removed in the same frame.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SoundDelayObjectElement
{
    public RequsetSoundInfo m_SoundInfo = new RequsetSoundInfo();
    public float m_DelayTime;
    public SOUND_STOP_TYPE m_StopType;
}


public class SoundDelayObject : MonoBehaviour
{
    public List<SoundDelayObjectElement> m_SoundList = new List<SoundDelayObjectElement>();


    
    void Update()
    {
        if (m_SoundList.Count == 0)
        {
            Destroy(this.gameObject);
            return;
        }
        foreach (SoundDelayObjectElement element in m_SoundList)
        {
            element.m_DelayTime -= Time.deltaTime;

            if (element.m_StopType == SOUND_STOP_TYPE.NOW_STOP_2D)
            {
                SoundMgr.instance.Stop2D(element.m_SoundInfo.soundName);
            }
            else if (element.m_StopType == SOUND_STOP_TYPE.NOW_STOP_3D)
            {
                SoundMgr.instance.Stop3D(element.m_SoundInfo);
            }
            else if (element.m_StopType == SOUND_STOP_TYPE.NOW_STOP_BGM)
            {
                SoundMgr.instance.StopBGM();
            }

            // An element fires on the first frame its delay reaches zero or below, and is removed below
            // in the same frame. A delay of 0.5 s at 0.2 s per frame fires on the third frame.
            if (element.m_DelayTime > 0.0f)
            {
                continue;
            }

            if (element.m_StopType == SOUND_STOP_TYPE.DELAY_STOP_2D)
            {
                SoundMgr.instance.Stop2D(element.m_SoundInfo.soundName);
            }
            else if (element.m_StopType == SOUND_STOP_TYPE.DELAY_STOP_3D)
            {
                SoundMgr.instance.Stop3D(element.m_SoundInfo);
            }
            else if (element.m_StopType == SOUND_STOP_TYPE.DELAY_STOP_BGM)
            {
                SoundMgr.instance.StopBGM();
            }

            // An element with no sound name still applies its delayed stop and then plays nothing.
            if (string.IsNullOrEmpty(element.m_SoundInfo.soundName) == true)
            {
                continue;
            }
            // Any type other than 2D or 3D is played as BGM.
            if (element.m_SoundInfo.eType == E_SOUND_TYPE.SOUND_2D)
            {                
                SoundMgr.instance.Play2D(element.m_SoundInfo.soundName, element.m_SoundInfo.soundPosition,false,false);
            }
            else if (element.m_SoundInfo.eType == E_SOUND_TYPE.SOUND_3D)
            {
                SoundMgr.instance.Play3D(element.m_SoundInfo);
            }
            else   // bgm.
            {
                SoundMgr.instance.PlayBGM(element.m_SoundInfo.soundName);
            }
        }

        // Removal walks from the end so that RemoveAt does not shift entries not yet visited;
        // removing inside the foreach above would throw.
        SoundDelayObjectElement element_2 = null;
        int count = m_SoundList.Count;
        while (count > 0)
        {
            element_2 = m_SoundList[--count];
            if (element_2.m_DelayTime <= 0.0f)
            {
                m_SoundList.RemoveAt(count);
                element_2 = null;
            }
        }
    }
}
