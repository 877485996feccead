/*
 * Shows one buff's icon and arrow and counts its remaining time down each frame. SetBuff binds a
 * CBuff and resets both color tweens. Update then subtracts elapsed milliseconds from that CBuff's
 * m_nRemainTime and starts the tweens once three seconds or less remain. Init unbinds the buff and
 * hides the arrow.
 */
using UnityEngine;

public class BuffObject : MonoBehaviour
{
    [SerializeField] private UISprite m_BuffIcon;
    [SerializeField] private TweenColor m_BuffIconColor;

    [SerializeField] private UISprite m_BuffArrow;
    [SerializeField] private TweenColor m_BuffArrowColor;

    [SerializeField] private CBuff m_BuffElement;
    /// <summary>
    /// Set once the warning tweens have started; Update then returns early, so this object stops
    /// reducing the remaining time.
    /// </summary>
    public bool m_OnAndOff = false;

    void OnDestroy()
    {
        m_BuffIcon = null;
        m_BuffIconColor = null;

        m_BuffArrow = null;
        m_BuffArrowColor = null;

        m_BuffElement = null;
    }

    public void Init()
    {
        m_BuffElement = null;   
        m_OnAndOff = false;
        m_BuffArrow.spriteName = string.Empty;   
        m_BuffArrow.enabled = false;
    }

    public void SetBuff(CBuff element)
    {
        m_OnAndOff = false;
        m_BuffElement = element;
        m_BuffIcon.spriteName = element.m_SpriteName;
        m_BuffIcon.color = Color.white;
        // Reset followed by enabled = false rewinds the tween and holds it still until Update
        // plays it.
        m_BuffIconColor.Reset();
        m_BuffIconColor.color = Color.white;
        m_BuffIconColor.enabled = false;

        m_BuffArrowColor.Reset();
        m_BuffArrowColor.color = Color.white;
        m_BuffArrowColor.enabled = false;
    }

    void Update()
    {
        if (m_OnAndOff) 
        {
            return;
        }

        if (m_BuffElement == null)
        {
            return;
        }

        // Decrements the bound CBuff in place, and the cast truncates, so a 0.0166 s frame removes
        // 16 ms. At 3016 ms left, that frame leaves 3000, which is not above 3000, so the tweens
        // start.
        m_BuffElement.m_nRemainTime -= (int)(Time.deltaTime * 1000);
        if (m_BuffElement.m_nRemainTime > 3000)
        {
            return;
        }

        m_BuffIconColor.Play(true);
        m_BuffArrowColor.Play(true);
        m_OnAndOff = true;
    }
}
