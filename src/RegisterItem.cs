/*
 * Fills one quick-slot entry with either a learned skill or an item. SetItemData picks the type
 * image and resolves the display name, then passes sprite and atlas names to CreateIconImage,
 * which swaps the icon's atlas and sprite.
 */
using UnityEngine;

public class RegisterItem : MonoBehaviour 
{	
	public GameObject m_ItemTypeImage;
	public GameObject m_SkillTypeImage;
	
	public UISprite m_IconImage;
	public UISprite m_SelectIcon;
	public UILabel m_TypeName;
	public UIButtonMessage m_BtnMsg;
	
	public void SetSelectIcon(bool flag)
	{
		m_SelectIcon.enabled = flag;
	}
	
	public void SetItemData(TQuickSlot data, GameObject TargetObject)
	{
		m_SelectIcon.enabled = false;
		m_BtnMsg.target = TargetObject;
		// m_cType 1 is read as a skill: m_llValue is cast to int and looked up among the current
		// character's learned skills. m_cType 2 is read as an item looked up by m_llValue.
		if(data.m_cType == 1)
		{
            m_ItemTypeImage.SetActiveRecursively(false);
            m_SkillTypeImage.SetActiveRecursively(true);
			
			CSkill skill = SkillDataMgr.instance.FindLearnSkillByKeyID(RegistrationCharacterManager.instance.m_CurSelectCharData.CharSN, (int)data.m_llValue);
			if( skill == null )
			{
				Debug.LogError("Not Found Skill");
				return;
			}
			
			string str = "None";
			// A name message id of -1 or lower leaves the label as None.
			if(skill.m_SkillTemplate.int_SkillNameMsgTID > -1)
			{
				MessageRule_BaseData messageBase = MessageRule_BaseDataManager.instance.FindMessageTemplate(skill.m_SkillTemplate.int_SkillNameMsgTID);
				Debug.LogError("    GetNum2  :   " + skill.m_SkillTemplate.int_SkillNameMsgTID);
				str = messageBase.text_MessagetypeName;
			}
			
			m_TypeName.text = str;
			
			// Skill icons add the _A suffix to both the sprite and the atlas name; item icons use
			// the template names unchanged.
			CreateIconImage(skill.m_SkillTemplate.text_IconAtlasesName + "_A", skill.m_SkillTemplate.text_IconAtlasesBaseName + "_A" );		
		}
		else if(data.m_cType == 2)
		{
            m_ItemTypeImage.SetActiveRecursively(true);
            m_SkillTypeImage.SetActiveRecursively(false);
			
			CItem item = ItemProcessManager.instance.FindItem(data.m_llValue);
			// When a lookup fails, the type image has already been switched, but the label and
			// icon keep their previous values.
			if( item == null )
			{
				Debug.LogError("Not Found Item");
				return;
			}
			
			ItemTemplateData itemTemplateData = ItemTemplateManager.instance.FindItemTemplate(item.itemTemplateID);
            if (itemTemplateData == null)
            {
                Util.DebugLog("Error! no ItemTemplateData");
                return;
            }
			
			m_TypeName.text = itemTemplateData.text_ItemName;
			
			CreateIconImage(itemTemplateData.text_IconAtlasesName, itemTemplateData.text_IconAtlasesBaseName );
		}
		else
		{
			Debug.LogError("Wrong SlotType!!");
			return;	
		}
	}	
	
	void CreateIconImage(string ImageName, string AtlasName)
	{		
		GameObject IconPrefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if (IconPrefab == null)
        {
            Util.DebugLog("Not Found IconPrefab");
            return;			
        }
		
		// MakePixelPerfect resizes the sprite to its native size, so the current scale is saved
		// here and restored afterwards to keep the slot's layout. If the sprite is missing from
		// the atlas, only the atlas changes.
		Vector3 PrevScale = m_IconImage.gameObject.transform.localScale;		
		UIAtlas kUIAtlas = IconPrefab.GetComponent<UIAtlas>();
        m_IconImage.atlas = kUIAtlas;
		if(m_IconImage.atlas != null)
        {	
			UIAtlas.Sprite findSprite= m_IconImage.atlas.GetSprite(ImageName);
        	
			if(findSprite != null)
			{	
				m_IconImage.spriteName = ImageName;
				m_IconImage.MakePixelPerfect();		
				m_IconImage.gameObject.transform.localScale = PrevScale;
			}
        }
	}	
	
	void OnDestroy()
	{
		m_IconImage = null;		
		m_SelectIcon = null;
		m_TypeName = null;
		m_BtnMsg = null;		
	}
}
