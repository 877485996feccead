/*
 * Plays a sound through SoundMgr once when configured. If looping, it replays the sound every
 * m_fLoopTime seconds at the linked parent's current position, when a parent is set. Missing
 * template data ends the loop.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {
    private Sound_BaseData m_TemplateData;
    public bool m_bIsLoop;
    public float m_fLoopTime;
    public bool bIsDelete;
    private  Vector3 SoundPos = Vector3.zero;
    private GameObject m_pLinkedParent=null;
    private float m_fStartLoopTime;

    public void SetSoundPlayer(Sound_BaseData TemplateData, Vector3 Pos, bool bIsLoop, float fLoopTime, GameObject pParent)
    {
        if (TemplateData == null)
            return;

        m_TemplateData = TemplateData;
        m_bIsLoop = bIsLoop;        
        m_fLoopTime = fLoopTime;
        SoundPos = Pos; 
        m_pLinkedParent = pParent;
        SoundMgr.instance.Play2D(TemplateData.PlaySoundName, SoundPos, false, false);
    }

	void Start ()
    {
        
    }
	
	
	void Update ()
    {
        if (m_bIsLoop)
        {
            float fCurTime = Time.time; 
            // Zero marks the loop as not started, so the first Update records the start time. For
            // example, a loop time of 3 with a first Update at t=10 replays at 13, then 16.
            if (m_fStartLoopTime == 0.0f)
                m_fStartLoopTime = fCurTime;
            
            if (fCurTime - m_fStartLoopTime >= m_fLoopTime)
            {
                if (m_TemplateData != null)
                {
                    if (m_pLinkedParent != null)
                        SoundPos = m_pLinkedParent.transform.position;

                    SoundMgr.instance.Play2D(m_TemplateData.PlaySoundName, SoundPos, false, false);                    
                }
                else
                    m_bIsLoop = false;

                m_fStartLoopTime = fCurTime;

            }
        }
        else
            bIsDelete = true;
	}
}
