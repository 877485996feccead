/*
 * Animates a purchased item's icon flying into the store's target position. Create copies the
 * sprite from the store's current icon, and a curved move with a shrink is followed by a straight
 * move. Then a sound is played based on the item type, the store is told through
 * EndPlayPurchaseEffect, and the effect object destroys itself.
 */
using UnityEngine;

public class PurchaseEffect : MonoBehaviour {
    public UISlicedSprite m_Image;
    public GUIStore m_Store;

	public ItemTemplateData m_pItem;

	public float m_FirstPlayTime = 0.4f;
	public iTween.EaseType m_FirstEasyType = iTween.EaseType.easeInOutQuart;

	public float m_SecondPlayTime = 0.3f;
	public iTween.EaseType m_SecondEasyType = iTween.EaseType.easeInOutQuart;

	/// <summary>
	/// Must be called right after spawning, because every later step reads m_Store and m_pItem.
	/// </summary>
	public void Create(GUIStore parentScript, ItemTemplateData pItem)
	{
		m_Store = parentScript;
		m_pItem = pItem;
		
		SetItemImage();
		PlayFirstTween();
	}
	
	void SetItemImage()
	{
		Transform icon = null;

		// With the popup open, the sprite is copied only if its icon is enabled; otherwise the
		// image is left as is and the parent is not moved.
		if (m_Store.m_Popup.active)
		{
			if (m_Store.m_PopupNormarTypeIcon.enabled)
			{
				m_Image.atlas = m_Store.m_PopupNormarTypeIcon.atlas;
				m_Image.spriteName = m_Store.m_PopupNormarTypeIcon.spriteName;

                icon = m_Store.m_PopupNormarTypeIcon.transform;
			}
		}
		else
		{
			m_Image.atlas = m_Store.m_BuyItemIcon.atlas;
            m_Image.spriteName = m_Store.m_BuyItemIcon.spriteName;

            icon = m_Store.m_BuyItemIcon.transform;
		}

        m_Image.MakePixelPerfect();

        if (icon != null)
            transform.parent.transform.localPosition = new Vector3(icon.localPosition.x, icon.localPosition.y, transform.parent.transform.localPosition.z);
	}

	/// <summary>
	/// Builds a three-point path whose target is raised by 0.2. Its middle point is the midpoint
	/// moved 0.7 left, so the path bows left. For example, a start at (0,0) and a target at (1,1)
	/// give v=(1,1.2) and a middle of (-0.2,0.6). The scale tween's oncomplete starts the second
	/// stage.
	/// </summary>
	void PlayFirstTween()
	{
		Vector3[] posArr = new Vector3[3];
		posArr[0] = gameObject.transform.position;
		
        Vector3 v = m_Store.m_TargetTrans.position;
        v.y += 0.2f;
        v.z = gameObject.transform.parent.position.z;

        posArr[2] = v;

        posArr[1].x = ((posArr[0].x + posArr[2].x) / 2.0f) - 0.7f;
        posArr[1].y = (posArr[0].y + posArr[2].y) / 2;
        posArr[1].z = posArr[0].z;

		iTween.MoveTo(gameObject, iTween.Hash("path", posArr, "time", m_FirstPlayTime, "easetype", m_FirstEasyType));
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time", m_FirstPlayTime, "easetype", m_FirstEasyType, "oncomplete", "FirstTweenFinished"));
	}
	
	void FirstTweenFinished()
	{
		PlaySecondTween();
	}
	
	void PlaySecondTween()
	{	
        // The second stage drops the 0.2 lift and settles exactly on the target.
        Vector3 v = m_Store.m_TargetTrans.position;
        v.z = gameObject.transform.parent.position.z;
		iTween.MoveTo(gameObject, iTween.Hash("position", v, "time", m_SecondPlayTime, "easetype", m_SecondEasyType, "oncomplete", "SecondTweenFinished"));				
	}
	
	void SecondTweenFinished()
	{
        // Gold subtypes 1 to 4 each map to a sound; any other gold subtype plays no sound, and
        // non-gold items share one sound.
        if (m_pItem.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
        {
            if (m_pItem.int_ItemSubType == 1)
            {
                SoundMgr.instance.UISoundPlay(2004);
            }
            else if (m_pItem.int_ItemSubType == 2)
            {
                SoundMgr.instance.UISoundPlay(2005);
            }
            else if (m_pItem.int_ItemSubType == 3)
            {
                SoundMgr.instance.UISoundPlay(2006);
            }
            else if (m_pItem.int_ItemSubType == 4)
            {
                SoundMgr.instance.UISoundPlay(2008);
            }
        }
        else
        {
            SoundMgr.instance.UISoundPlay(2008);
        }

        m_Store.EndPlayPurchaseEffect(m_pItem);        
        Destroy(gameObject);
    }
}
