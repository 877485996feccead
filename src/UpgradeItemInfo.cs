/*
 * Fills one slot of an item-upgrade list: a null item empties the slot and shows its default
 * image, while a real item shows the data object, points the slot's button messages at the given
 * target, builds the item display, clears the selection highlight and sets the tier.
 */
using UnityEngine;
using System.Text;  // StringBuilder
using System.IO;    // MemoryStream

public class UpgradeItemInfo : InvenItemSlot
{
	
	public UISlicedSprite			m_SelectImage;
	public UISprite					m_ChoiceImage;
	public UIButtonMessage			m_BtnMessage;
    public GameObject               m_DataObj;
    public UISprite                 m_DefaultImage;

    #region SetData
    public void SetItemData(CItem ItemData, GameObject obj)
    {
        if (ItemData == null)
        {
            m_SlotItemData = ItemData;
            m_DataObj.SetActiveRecursively(false);
            m_DefaultImage.enabled = true;
            return;
        }
        else
        {
            m_DataObj.SetActiveRecursively(true);
            m_DefaultImage.enabled = false;
        }
        m_SlotItemData		= ItemData;
		m_BtnMessage.target = obj;
		CreateSelectItem();
		SetSelectImage (false);
		SetItemTier ();
	}

	/// <summary>
	/// The selection and choice highlights are separate sprites, each resized with MakePixelPerfect
	/// after being toggled.
	/// </summary>
	public void SetSelectImage(bool flag)
	{
		m_SelectImage.enabled = flag;
		m_SelectImage.MakePixelPerfect ();
	}

	public void SetChoiceImage(bool flag)
	{
		m_ChoiceImage.enabled = flag;
		m_ChoiceImage.MakePixelPerfect ();

	}
	#endregion
}
