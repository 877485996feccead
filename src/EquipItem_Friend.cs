/*
 * Fills one equipment slot widget from an item record. SetItemData stores the item and redraws at
 * once. A non-null item turns on the icon, the grade background and star, and the level label. A
 * null item hides every widget through SlotDefultState. The icon comes from the atlas named in the
 * item's template, while the grade's background and star come from the "MainUI" atlas, and each
 * sprite is applied only after its atlas is found to contain the name.
 */
using UnityEngine;

public class EquipItem_Friend : MonoBehaviour
{
    /// <summary>
    /// Null means an empty slot; CreateEquipItemslot checks it to choose between filling and hiding
    /// the widgets.
    /// </summary>
    private CItem m_ItemData;  //아이템 장착 정보

    public UISprite m_EquipItemSelectImg;
    public UISprite m_Item_Icon;                    //아이템 아이콘
    public UISprite m_Item_Icon_Back;               //아이템 아이콘

    public UISprite m_Class_Sprite;                 //클레스 이미지1
    public UILabel m_Class_Label;                   //클레스 이미지2

    private void OnDestroy()
    {
        // Only the stored item and two of the sprite references are released here; the other
        // sprite fields keep theirs.
        m_ItemData = null;
        m_EquipItemSelectImg = null;
        m_Item_Icon = null;
    }

    //슬롯 초기화
    public void SlotDefultState()
    {
        // Each widget is null-checked on its own, so a slot prefab that lacks some of them can
        // still be reset; the selection highlight is hidden too.
        if (m_EquipItemSelectImg != null)
        {
            m_EquipItemSelectImg.enabled = false;
        }
        if (m_Item_Icon != null)
        {
            m_Item_Icon.enabled = false;
        }
        if (m_Item_Icon_Back != null)
        {
            m_Item_Icon_Back.enabled = false;
        }
        if (m_Class_Sprite != null)
        {
            m_Class_Sprite.enabled = false;
        }
        if (m_Class_Label != null)
        {
            m_Class_Label.enabled = false;
        }
    }

    public void SetItemData(CItem ItemData)
    {
        // Replacing the item always redraws immediately, and passing null clears the slot.
        m_ItemData = ItemData;

        CreateEquipItemslot();
    }

    private void CreateEquipItemslot()
    {
        if (m_ItemData != null)
        {
            // The three setters run in this order but none reads another's result, so they can be
            // reordered freely.
            SetItemIcon();
            SetItemGradeStar();
            SetItemLavel();
        }
        else
        {
            SlotDefultState();
        }
    }

    //아이템의 아이콘 이미지
    private void SetItemIcon()
    {
        // The widget is enabled before the names are checked, so when either name is the literal
        // "none" it shows whatever atlas and sprite it already had.
        m_Item_Icon.enabled = true;

        string text_IconAtlasesName = m_ItemData.pItemTemplateData.text_IconAtlasesName;
        string text_IconAtlasesBaseName = m_ItemData.pItemTemplateData.text_IconAtlasesBaseName;
        if (text_IconAtlasesName != "none" && text_IconAtlasesBaseName != "none")
        {
            // The template's IconAtlasesName goes in as the sprite name and IconAtlasesBaseName as
            // the atlas name, matching CreateIconImage's (ImageName, AtlasName) order.
            CreateIconImage(text_IconAtlasesName, text_IconAtlasesBaseName, m_Item_Icon);
        }
    }

    //아이템 등급에 맞는 뒷판 이미지, 등급과 동일한 별 이미지
    private void SetItemGradeStar()
    {
        string backgroundImage = string.Empty;                          //등급에 따른 아이템 배경이미지
        string starImage = string.Empty;                                //등급에 따른 별 이미지

        // A grade outside these five cases leaves both names empty, so the checks below neither
        // enable nor change the background or star widgets.
        switch ((ITEM_GRADE)m_ItemData.pItemTemplateData.int_ItemGrade)
        {
            case ITEM_GRADE.ITEM_GRADE_GENERAL:
                backgroundImage = "Normal_Item";
                starImage = "Normal_Star";
                break;
            case ITEM_GRADE.ITEM_GRADE_ADVANCED:
                backgroundImage = "Elite_Item";
                starImage = "Elite_Star";
                break;
            case ITEM_GRADE.ITEM_GRADE_RARE:
                backgroundImage = "Rare_Item";
                starImage = "Rare_Star";
                break;
            case ITEM_GRADE.ITEM_GRADE_HERO:
                backgroundImage = "Hero_Item";
                starImage = "Hero_Star";
                break;
            case ITEM_GRADE.ITEM_GRADE_LEGEND:
                backgroundImage = "Legend_Item";
                starImage = "Legend_Star";
                break;
        }

        //등급에 따른 아이템 아이콘의 배경이미지
        if (!string.IsNullOrEmpty(backgroundImage) && m_Item_Icon_Back != null)
        {
            m_Item_Icon_Back.enabled = true;
            // For example, ITEM_GRADE_RARE loads sprite "Rare_Item" from the "MainUI" atlas into
            // the icon's background widget.
            CreateIconImage(backgroundImage, "MainUI", m_Item_Icon_Back);
        }

        //아이템 이름 앞에 붙는 아이콘 이미지
        if (!string.IsNullOrEmpty(starImage) && m_Class_Sprite != null)
        {
            m_Class_Sprite.enabled = true;
            // The star goes into the class sprite slot rather than a dedicated star widget, and is
            // resized by CreatGradeStarIcon.
            CreatGradeStarIcon(starImage, "MainUI", m_Class_Sprite);
        }
    }

    //아이템의 레벨 텍스트
    private void SetItemLavel()
    {
        if (m_Class_Label != null)
        {
            m_Class_Label.enabled = true;
            // The level comes from the template, not the item instance; int_ItemLevel 25 renders
            // "[Lv.25]".
            m_Class_Label.text = "[Lv." + m_ItemData.pItemTemplateData.int_ItemLevel + "]";
        }
    }

    //아이콘 이미지 생성
    private void CreateIconImage(string ImageName, string AtlasName, UISprite tempUISprite)
    {
        if (tempUISprite == null)
        {
            Debug.LogError("tempUISprite is null");
            return;
        }

        if (string.IsNullOrEmpty(ImageName))
        {
            Debug.LogError("ImageName is null");
            return;
        }

        if (string.IsNullOrEmpty(AtlasName))
        {
            Debug.LogError("AtlasName is null");
            return;
        }

        // The atlas name selects a prefab object from IconPrefabManager, and its UIAtlas component
        // becomes the sprite's atlas.
        GameObject iconObj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        UISprite iconsprite = tempUISprite.gameObject.GetComponent<UISprite>();

        if (iconsprite != null)
        {
            UIAtlas iconAtlas = iconObj.GetComponent<UIAtlas>();

            // The atlas is swapped before the sprite name is looked up, so an unknown sprite name
            // still changes the atlas but keeps the old sprite name.
            iconsprite.atlas = iconAtlas;

            if (iconsprite.atlas != null)
            {
                UIAtlas.Sprite temp = iconsprite.atlas.GetSprite(ImageName);
                if (temp != null)
                {
                    iconsprite.spriteName = ImageName;
                    iconsprite.depth = 8;       // 아이콘은 7,8에서만 나오도록 합니다.
                }
            }
        }
    }

	/// <summary>
	/// Only toggles the highlight; it is independent of the stored item and is reset to hidden by
	/// SlotDefultState.
	/// </summary>
	public void SelectBox(bool State)
	{
		m_EquipItemSelectImg.enabled = State;
	}

    //등급 별 이미지 생성
    private void CreatGradeStarIcon(string ImageName, string AtlasName, UISprite tempUISprite)
    {
        if (tempUISprite == null)
        {
            Debug.LogError("tempUISprite is null");
            return;
        }

        if (string.IsNullOrEmpty(ImageName))
        {
            Debug.LogError("ImageName is null");
            return;
        }

        if (string.IsNullOrEmpty(AtlasName))
        {
            Debug.LogError("AtlasName is null");
            return;
        }

        GameObject iconObj = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        UISprite iconsprite = tempUISprite.gameObject.GetComponent<UISprite>();

        if (iconsprite != null)
        {
            UIAtlas iconAtlas = iconObj.GetComponent<UIAtlas>();

            iconsprite.atlas = iconAtlas;

            if (iconsprite.atlas != null)
            {
                UIAtlas.Sprite temp = iconsprite.atlas.GetSprite(ImageName);
                if (temp != null)
                {
                    iconsprite.spriteName = ImageName;
                    // Unlike CreateIconImage, the star is resized to the sprite's native pixel
                    // size after being assigned.
                    iconsprite.MakePixelPerfect();
                    iconsprite.depth = 8;       // 아이콘은 7,8에서만 나오도록 합니다.
                }
            }
        }
    }

    /// <summary>
    /// Returns the item last passed to SetItemData, which may be null for an empty slot.
    /// </summary>
    public CItem GetItemData()
    {
        return m_ItemData;
    }
}
