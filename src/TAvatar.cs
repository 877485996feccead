/*
 * Stores an avatar's character data and exposes its job, class and appearance list, reading and
 * writing them all through that one data object.
 */
using UnityEngine;
using System.Collections.Generic;
public class TAvatar : TObject
{
    public TAvatar()
    {
    }

    public void SetAvatarData(TCharacterData data)
    {
        m_AvatarData = data;
    }

    public override sbyte GetJobID()
    {
        return m_AvatarData.m_cJobID;
    }
    public override void SetJobID(sbyte cJobID)
    {
        m_AvatarData.m_cJobID = cJobID;
    }

    public override sbyte GetClassID()
    {
        return m_AvatarData.m_cClassID;
    }
    public override void SetClassID(sbyte cClassID)
    {
        m_AvatarData.m_cClassID = cClassID;
    }

    public List<TAppearenceData> vecAppearance
    {
        get
        {
            return this.m_AvatarData.m_vecAppearence;
        }
        set
        {
            this.m_AvatarData.m_vecAppearence = value;
        }
    }

    /// <summary>
    /// Created along with the avatar, so the accessors work before SetAvatarData replaces it.
    /// </summary>
    protected TCharacterData m_AvatarData = new TCharacterData();
}
