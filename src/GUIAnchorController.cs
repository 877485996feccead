/*
 * Reparents GUI transforms under one of nine anchor transforms, chosen by a UIAnchor.Side value,
 * so each element follows the placement of that anchor. ConnectAnchor does the reparenting while
 * IsActive is true. Release drops the anchor references on destroy and on quit.
 */
using UnityEngine;

public class GUIAnchorController : MonoBehaviour
{
    public Transform    m_AnchorB;
    public Transform    m_AnchorBL;
    public Transform    m_AnchorBR;
    public Transform    m_AnchorC;
    public Transform    m_AnchorCL;
    public Transform    m_AnchorCR;
    public Transform    m_AnchorT;
    public Transform    m_AnchorTL;
    public Transform    m_AnchorTR;

    /// <summary>
    /// Gates ConnectAnchor; it starts true, and LinkAnchor only sets it true again.
    /// </summary>
    bool IsActive = true;
   
    #region Public Function

    void LinkAnchor()
    {
        IsActive = true;
    }

    /// <summary>
    /// 현재 기기의 비율에 맞춰서 위치 조정 - 시작할 때 한번만 계산하면 됨
    /// </summary>
    public void ConnectAnchor(Transform tf, UIAnchor.Side eSide)
    {
        if (IsActive == false)
            return;

        // A Side with no case leaves the parent unchanged. If the chosen anchor field is null, tf
        // moves to the scene root. Setting Transform.parent keeps the world position, so the local
        // coordinates change.
        switch (eSide)
        {
            case UIAnchor.Side.Bottom:      tf.parent = m_AnchorB;  break;
            case UIAnchor.Side.BottomLeft:  tf.parent = m_AnchorBL; break;
            case UIAnchor.Side.BottomRight: tf.parent = m_AnchorBR; break;
            case UIAnchor.Side.Center:      tf.parent = m_AnchorC;  break;
            case UIAnchor.Side.Left:        tf.parent = m_AnchorCL; break;
            case UIAnchor.Side.Right:       tf.parent = m_AnchorCR; break;
            case UIAnchor.Side.Top:         tf.parent = m_AnchorT;  break;
            case UIAnchor.Side.TopLeft:     tf.parent = m_AnchorTL; break;
            case UIAnchor.Side.TopRight:    tf.parent = m_AnchorTR; break;
        }
    }

    #endregion

    #region Private Function

    // 기기의 비율에 따라서 다른 UI를 사용하는것이 아닌 앵커역할의 Object를 위치화시키기때문에
    // 매우 적은 메모리를 사용한다
    // 이런 방식으로 구현한 이유는 예전에 Anchor가 Scale에 적용이 잘안됬기때문
    private void Release()
    {
        // Only the references are cleared; the anchor objects themselves are not destroyed here.
        if (null != m_AnchorB)      {   m_AnchorB = null;   }
        if (null != m_AnchorBL)     {   m_AnchorBL = null;  }
        if (null != m_AnchorBR)     {   m_AnchorBR = null;  }
        if (null != m_AnchorC)      {   m_AnchorC = null;  }
        if (null != m_AnchorCL)     {   m_AnchorCL = null;  }
        if (null != m_AnchorCR)     {   m_AnchorCR = null;  }
        if (null != m_AnchorT)      {   m_AnchorT = null;  }
        if (null != m_AnchorTL)     {   m_AnchorTL = null;  }
        if (null != m_AnchorTR)     {   m_AnchorTR = null;  }
    }
    #endregion

    #region Unity Function

	void OnDestroy()
    {
        Release();
    }

    void OnApplicationQuit()
    {
        Release();
    } 
    #endregion
}
