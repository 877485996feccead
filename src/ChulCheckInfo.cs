/*
 * Fills one day slot of the attendance board from an item template: it sets the icon, the label
 * and an optional count, then marks the slot by comparing its day index with the player's
 * attendance day count. Earlier days show the checked image at once. Today's slot pulses its alpha
 * and shows the checked image 2.5 seconds later. Later days stay unchecked. For today's slot it
 * also builds a reward text and hands it to the ChulCheck component, which puts it in its end
 * popup. CreateIconImage looks up an atlas prefab by name and points the sprite at it.
 */
using UnityEngine;
using System.Collections;

public class ChulCheckInfo : MonoBehaviour
{
	public TweenAlpha 	m_Alpha;			// 체크시 애니메이션	
	public GameObject 	m_DisableDay;		// 체크 했을때 이미지
	public UISprite		m_IconEnable;		// 아이콘 데이터
	public UILabel		m_NormalLabel;		// 기본 라벨
	public UILabel		m_NormalCount;		// 아이템 카운트
	
	void OnDestroy()
	{
		m_Alpha			= null;
		m_DisableDay	= null;
		m_IconEnable	= null;
		m_NormalLabel	= null;
		m_NormalCount	= null;
	}
	/// <summary>
	/// index is the 1-based day number; ChulCheck passes 1 to 7. The checked image and count are
	/// cleared first so a reused slot drops its earlier state. A missing template returns before
	/// the alpha is set and before any reward text is sent.
	/// </summary>
	public void Set_DayData(int keyID, int keyValue, int index)
	{
		m_DisableDay.SetActiveRecursively(false);
		m_NormalCount.enabled = false;
		
		ItemTemplateData pkData = ItemTemplateManager.instance.FindItemTemplate(keyID);
		if(pkData == null)
		{
			Debug.LogError("Not Found ItemTemplate, id:" + keyID);
			return;
		}
		
		//icon설정
		if(pkData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
		{
			CreateIconImage(m_IconEnable, pkData.text_IconAtlasesName, pkData.text_IconAtlasesBaseName);
			m_NormalCount.enabled = false;
			// Gold subtypes choose the label. With keyValue 100, subtype 1 gives "100" followed by
			// the subtype name, and subtype 2 also shows "x100". Any other subtype keeps the
			// label's previous text.
			if(pkData.int_ItemSubType == 1)
			{
				m_NormalLabel.text = keyValue + pkData.text_ItemSubTypeName;
			}
			else if(pkData.int_ItemSubType == 2)
			{
				m_NormalLabel.text = pkData.text_ItemSubTypeName + keyValue + MessageStringManager.instance.FindMessageText(128024);
				m_NormalCount.text = "x" + keyValue;
				m_NormalCount.enabled = true;
			}
			else if(pkData.int_ItemSubType == 4)
			{
				m_NormalLabel.text = pkData.text_ItemName;
				// This overwrites the icon that the gold branch already set from the template.
				CreateIconImage(m_IconEnable, "RaidTicket", "SlotIcon");
			}
		}
		else
		{
			m_NormalCount.enabled = false;
			m_NormalLabel.text				= pkData.text_ItemName;
			
			// These key IDs get fixed sprites from the SlotIcon atlas in place of the template's
			// icon.
			switch(keyID)
			{
			case 40100010:
				CreateIconImage(m_IconEnable, "HpIncrease", "SlotIcon");
				break;
			case 40100011:
				CreateIconImage(m_IconEnable, "MpIncrease", "SlotIcon");
				break;
			case 40100012:
				CreateIconImage(m_IconEnable, "AttackIncrease", "SlotIcon");
				break;
			default:
				CreateIconImage(m_IconEnable, pkData.text_IconAtlasesName, pkData.text_IconAtlasesBaseName);
				break;
			}
		}
		
		// 애니메이션 셋팅
		if(DataMgr.instance.m_MyInfo.GetAttendanceDays() == index)
		{
			// With an attendance count of 3, slot 3 pulses here, slots 1 and 2 take the next
			// branch, and slots 4 to 7 take the last one.
			m_Alpha.style		= UITweener.Style.PingPong;	// 핑퐁 애니메이션
			m_Alpha.method		= UITweener.Method.EaseOut;	// ease 아웃
			m_Alpha.duration	= 0.5f;			// 애니메이션 시간
			m_Alpha.Play(true);						// 애니메이션 Play
			
			StartCoroutine(OnCheckDay());
		}
		else if(DataMgr.instance.m_MyInfo.GetAttendanceDays() > index)
		{
			// from and to are both 1, so the alpha stays fully opaque whichever way the tween
			// plays.
			m_Alpha.from = 1f;
			m_Alpha.to   = 1f;
			m_Alpha.Play(false);
			m_DisableDay.SetActiveRecursively(true);
		}
		else
		{
			m_Alpha.from = 1f;
			m_Alpha.to	 = 1f;
			m_Alpha.Play(false);
			m_DisableDay.SetActiveRecursively(false);
		}
		
		
		
		// Only today's slot builds reward text. Gold subtypes 1 to 3 give the subtype name plus
		// the value. Any other gold subtype leaves the text empty.
		if(DataMgr.instance.m_MyInfo.GetAttendanceDays() == index)
		{
			string str = string.Empty;
			if(pkData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD)
			{
				if(pkData.int_ItemSubType == 1)			// 동전일경우
				{
					str = pkData.text_ItemSubTypeName + keyValue;
				}
				else if(pkData.int_ItemSubType == 2)		// 다이아 일경우
				{
					str = pkData.text_ItemSubTypeName + keyValue;
				}
				else if(pkData.int_ItemSubType == 3)
				{
					str = pkData.text_ItemSubTypeName + keyValue;
				}
			}
			else
			{
				str = pkData.text_ItemName + keyValue + MessageStringManager.instance.FindMessageText(128024);	
			}
			
			// If no ChulCheck is found, the text is dropped and the popup's reward line is not
			// updated.
			ChulCheck pkComponent = NGUIMgr.instance.FindUIComponent("ChulCheck") as ChulCheck;
			if(pkComponent != null)
			{
				pkComponent.PopupMessageItem(str);
			}
		}
	}
	
	IEnumerator OnCheckDay()
	{
		yield return new WaitForSeconds(2.5f);
		
		m_DisableDay.SetActiveRecursively(true);
	}
	#region 아이콘 생성
	/// <summary>
	/// ImageName is the sprite name and AtlasName is the prefab key, so the template's
	/// text_IconAtlasesName is used as the sprite. An empty name hides the sprite. If the prefab is
	/// missing, the sprite keeps its old atlas. If the sprite is not in the atlas, the new atlas is
	/// assigned but the sprite name and enabled state are left unchanged.
	/// </summary>
	void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		if(string.IsNullOrEmpty(ImageName))
		{
			TmpSprite.enabled = false;
			return;
		}
		
		GameObject pkPrefabObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		
		if(pkPrefabObject == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas prefabAtlas = pkPrefabObject.GetComponent<UIAtlas>();
		TmpSprite.atlas = prefabAtlas;
		if(TmpSprite.atlas != null)
		{
			UIAtlas.Sprite sprite = TmpSprite.atlas.GetSprite(ImageName);
			if(sprite != null)
			{
				TmpSprite.enabled = true;
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}
	#endregion
}
