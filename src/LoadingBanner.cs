/*
 * Shows intro banners from a notice list in two slots that take turns. SetBannerData keeps only
 * INTRO_BANNDER notices and shows the first in slot 1; with two or more it enables rotation.
 * Reset_Banner1 and Reset_Banner2 each move the other slot back to its start position, advance the
 * shared index with wrap-around, and replay their tween after a 3-second delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingBanner : MonoBehaviour
{
    public BannerInfo m_BannerInfo_1;
    public BannerInfo m_BannerInfo_2;
    public GameObject m_CloseBtn;
    public TweenPosition m_Tween_1;
    public TweenPosition m_Tween_2;
    /// <summary>
    /// m_Index is shared by both slots, so they show consecutive notices; m_MaxIdex is the filtered
    /// count.
    /// </summary>
    List<TNoticeBase> m_NoticeList = new List<TNoticeBase>();
    int m_Index = 0;
    int m_MaxIdex = 0;
    bool m_bActive = false;
    public void OnDestory()
    {
        m_BannerInfo_1 = null;
        m_BannerInfo_2 = null;
        m_CloseBtn = null;
        m_Tween_1 = null;
        m_Tween_2 = null;
        m_NoticeList.Clear();
        m_NoticeList = null;
    }

    /// <summary>
    /// Notices are appended to m_NoticeList, which is not cleared here, so each call adds to what
    /// earlier calls kept.
    /// </summary>
    public void SetBannerData(List<TNoticeBase> NoticeList)
    {
        // 배너 카테고리만 추려낸다.
        foreach (TNoticeBase temp in NoticeList)
        {
            if (temp.m_cNoticeType == (byte)NOTICE_TYPE.INTRO_BANNDER)
            {
                m_NoticeList.Add(temp);
            }
        }

        if (m_NoticeList.Count == 0)
            return;

        m_CloseBtn.SetActiveRecursively(true);

        m_MaxIdex = m_NoticeList.Count;
        if (m_NoticeList.Count == 0)
            return;

        // With one notice, only slot 1 shows and m_bActive stays false, so Reset_Banner2 returns
        // without rotating.
        if (m_NoticeList.Count == 1)
        {
            m_BannerInfo_1.gameObject.SetActiveRecursively(true);
            m_BannerInfo_1.SetData(m_NoticeList[0]);
        }
        else
        {   // 2개 이상일때만 활성화

            m_BannerInfo_1.gameObject.SetActiveRecursively(true);
            m_BannerInfo_1.SetData(m_NoticeList[m_Index]);
            m_bActive = true;
        }
    }

    void Click_Close()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Example with three notices: slot 1 starts at index 0, and each following reset shows 1, then
    /// 2, then wraps back to 0.
    /// </summary>
    void Reset_Banner1()
    {
        m_BannerInfo_2.gameObject.transform.localPosition = new Vector3(-5.53f, -68f, 0f);
        m_Index++;
        if (m_Index < m_MaxIdex)
        {
            m_BannerInfo_1.SetData(m_NoticeList[m_Index]);
        }
        else
        {
            m_Index = 0;
            m_BannerInfo_1.SetData(m_NoticeList[m_Index]);
        }
        m_Tween_1.delay = 3f;
        m_Tween_1.Reset();
        m_Tween_1.Play(true);
    }

    void Reset_Banner2()
    {
        if (m_bActive == false)
            return;

        m_BannerInfo_2.gameObject.SetActiveRecursively(true);
        m_BannerInfo_1.gameObject.transform.localPosition = new Vector3(-5.53f, -68f, 0f);
        m_Index++;
        if (m_Index < m_MaxIdex)
        {
            m_BannerInfo_2.SetData(m_NoticeList[m_Index]);
        }
        else
        {
            m_Index = 0;
            m_BannerInfo_2.SetData(m_NoticeList[m_Index]);
        }
        m_Tween_2.delay = 3f;
        m_Tween_2.Reset();
        m_Tween_2.Play(true);
    }

    /// <summary>
    /// Hides both slots and the close button but keeps the list and index.
    /// </summary>
    public void Destory_Banner()
    {
        m_BannerInfo_1.gameObject.SetActiveRecursively(false);
        m_BannerInfo_2.gameObject.SetActiveRecursively(false);
        m_CloseBtn.SetActiveRecursively(false);
    }
}
