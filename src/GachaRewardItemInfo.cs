/*
 * Fills one reward entry with a frame sprite picked by item grade from the linked atlas, plus the
 * item's own icon from an atlas prefab that IconPrefabManager looks up by name. SetData is the
 * entry point and uses both CreateIconImage overloads, which differ only in where the atlas comes
 * from.
 */
using UnityEngine;

public class GachaRewardItemInfo : MonoBehaviour {
    public UISlicedSprite m_Background;
    public UISprite m_ItemImage;
    public UIAtlas m_pLinkedAtlas;
	
	public void SetData(ItemTemplateData data, ITEM_GRADE grade){
		if(null == data){
            Debug.LogError("ItemTemplateData == null");
			return;
		}
        // Grades with no case of their own, including any value not listed, fall back to the
        // Normal_Item frame.
        switch (grade) {
            case ITEM_GRADE.ITEM_GRADE_ADVANCED:
                CreateIconImage(m_Background, "Elite_Item");
                break;
            case ITEM_GRADE.ITEM_GRADE_RARE:
                CreateIconImage(m_Background, "Rare_Item");
                break;
            case ITEM_GRADE.ITEM_GRADE_HERO:
                CreateIconImage(m_Background, "Hero_Item");
                break;
            case ITEM_GRADE.ITEM_GRADE_LEGEND:
                CreateIconImage(m_Background, "Legend_Item");
                break;
            default:
                CreateIconImage(m_Background, "Normal_Item");
                break;
        }		
        CreateIconImage(m_ItemImage, data.text_IconAtlasesName, data.text_IconAtlasesBaseName);
	}
	
	/// <summary>
	/// Leaves the sprite untouched when no atlas is linked; if the named sprite is absent, the
	/// atlas is still assigned but the sprite keeps its old name and enabled state.
	/// </summary>
	private void CreateIconImage(UISprite TmpSprite, string ImageName)
	{
		if(null == m_pLinkedAtlas){
			return ;
		}
		
		UIAtlas atlas = (UIAtlas)m_pLinkedAtlas;		
		TmpSprite.atlas = atlas;
		
		if(null != TmpSprite.atlas)
		{
			UIAtlas.Sprite sp = TmpSprite.atlas.GetSprite(ImageName);
			if(null != sp)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
			}
		}
	}
	
	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		GameObject prefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if(prefab == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas atlas = prefab.GetComponent<UIAtlas>();				
		TmpSprite.atlas = atlas;		
		
		if(null != TmpSprite.atlas)
		{
			UIAtlas.Sprite sp = TmpSprite.atlas.GetSprite(ImageName);
			if(null != sp)
			{
				TmpSprite.enabled = true; 
				TmpSprite.spriteName = ImageName;
			}
		}
	}
}
