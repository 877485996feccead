/*
 * Shows up to four buff icons for the selected character while in a dungeon zone. Every frame
 * Update hides all slots, then fills them left to right in the order event, item, skill, status,
 * so a category's slot shifts as others come and go. Each category's pop tween plays once when the
 * category appears, tracked in m_bPlay. The event category is driven by SetEventBuff and
 * EndEventBuff; the others come from the character's buff list.
 */
using UnityEngine;

public class GUIBuffIcon : MonoBehaviour 
{
	/// <summary>
	/// Indexes m_bPlay by category. BUFF_FIRST and BUFF_LAST are aliases of the first and last
	/// category.
	/// </summary>
	public enum eBuffSort
	{ 
		BUFF_INVALID = -1,
		BUFF_FIRST = (int)BUFF_ITEM,
		BUFF_ITEM = 0,
		BUFF_EVENT =1,
		BUFF_SKILL =2,
		BUFF_MISSION = 3,
		BUFF_TOTAL = 4,
		BUFF_LAST = (int)BUFF_MISSION,
    };

	private UISprite[]	m_kBuffSprite = new UISprite[4];
	public UISprite	m_kBuffFirst;
	public UISprite	m_kBuffSecond;
	public UISprite	m_kBuffThird;
	public UISprite	m_kBuffFourth;

	public TweenScale m_kTweenFirstScale;
	public TweenScale m_kTweenSecondScale;
	public TweenScale m_kTweenThirdScale;
	public TweenScale	m_kTweenFourthScale;


	private TweenScale[] m_kTweenScale = new TweenScale[4];
	/// <summary>
	/// Played flags are indexed by category, while the tween array is indexed by slot. A category
	/// that moves to another slot keeps its flag and does not pop again.
	/// </summary>
	private bool[] m_bPlay = new bool[4];

	private bool	m_bEventBuff;
	private int		m_iEventBuffCount;

	void Start()
	{
		// UISprite
		m_kBuffSprite[0] = m_kBuffFirst;
		m_kBuffSprite[1] = m_kBuffSecond;
		m_kBuffSprite[2] = m_kBuffThird;
		m_kBuffSprite[3] = m_kBuffFourth;

		// TweenScale
		m_kTweenScale[0] = m_kTweenFirstScale;
		m_kTweenScale[1] = m_kTweenSecondScale;
		m_kTweenScale[2] = m_kTweenThirdScale;
		m_kTweenScale[3] = m_kTweenFourthScale;

		InitBuffIcon();
	}

	void Update()
	{
		// Outside a dungeon every slot is hidden. With no zone data, the slots keep whatever the
		// last frame showed.
		if (RegistrationCharacterManager.instance.m_CurSelectCharData != null)
		{
			if (MapManager.instance.m_CurrentZoneData == null)
				return;
			if (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType != Zone_BaseData.ZoneType.Dungeon)
			{
				InitBuffIcon();
				return;
			}

			RuntimeObjectData OwnerROD = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
			if(OwnerROD != null)
			{
				int iBuffSort = 0;

				InitBuffIcon();

				if (m_bEventBuff)
				{
					SetBuffIcon(BUFF_TYPE.EVENT, iBuffSort);
					if (!m_bPlay[(int)eBuffSort.BUFF_EVENT])
					{
						m_kTweenScale[iBuffSort].Reset();
						m_kTweenScale[iBuffSort].Play(true);

						m_bPlay[(int)eBuffSort.BUFF_EVENT] = true;
					}
					iBuffSort++;
				}
				else
				{
					if (m_bPlay[(int)eBuffSort.BUFF_EVENT])
						m_bPlay[(int)eBuffSort.BUFF_EVENT] = false;
				}

				if (OwnerROD.m_BuffManager != null)
				{
					// An empty buff list returns before the item, skill and status flags are
					// cleared, so those categories keep their played state until buffs return.
					if (OwnerROD.m_BuffManager.m_BuffElementList.Count == 0)
					{
						return;
					}
					bool	bSkillBuff = false;
					bool	bItemBuff = false;
					bool	bMissionBuff = false;
					
					foreach (CBuff kBuff in OwnerROD.m_BuffManager.m_BuffElementList)
					{
						Status_BaseData kStatusData = Status_BaseDataManager.instance.GetTemplateData(kBuff.m_nStatusTID);
						if (kStatusData == null)
						{
							continue;
						}

						// Skips statuses with int_Time -1 unless their time type is STAGE.
						// Statuses with no template are skipped above.
						if(kStatusData.int_Time == -1 && kStatusData.int_TimeType != BUFF_TIME_TYPE.STAGE)
						{
							continue;
						}

						// Types other than ITEM, SKILL and STATUS are ignored. Several buffs of
						// one type still give a single icon.
						switch (kStatusData.short_StatusType)
						{
							case BUFF_TYPE.ITEM:
								bItemBuff = true;
								break;
							case BUFF_TYPE.SKILL:
								bSkillBuff = true;
								break;
							case BUFF_TYPE.STATUS:
								bMissionBuff = true;
								break;
						}
					}

					// Example: an event buff plus a skill buff put the event icon in slot 0 and
					// the skill icon in slot 1. With four categories, iBuffSort never passes the
					// array length of 4.
					if (bItemBuff)
					{
						SetBuffIcon(BUFF_TYPE.ITEM, iBuffSort);
						if (!m_bPlay[(int)eBuffSort.BUFF_ITEM])
						{
							m_kTweenScale[iBuffSort].Reset();
							m_kTweenScale[iBuffSort].Play(true);

							m_bPlay[(int)eBuffSort.BUFF_ITEM] = true;
						}
						iBuffSort++;
					}
					else
					{
						if (m_bPlay[(int)eBuffSort.BUFF_ITEM])
							m_bPlay[(int)eBuffSort.BUFF_ITEM] = false;
					}

					if (bSkillBuff)
					{
						SetBuffIcon(BUFF_TYPE.SKILL, iBuffSort);
						if (!m_bPlay[(int)eBuffSort.BUFF_SKILL])
						{
							m_kTweenScale[iBuffSort].Reset();
							m_kTweenScale[iBuffSort].Play(true);

							m_bPlay[(int)eBuffSort.BUFF_SKILL] = true;
						}
						iBuffSort++;
					}
					else
					{
						if (m_bPlay[(int)eBuffSort.BUFF_SKILL])
							m_bPlay[(int)eBuffSort.BUFF_SKILL] = false;
					}

					if (bMissionBuff)
					{
						SetBuffIcon(BUFF_TYPE.STATUS, iBuffSort);
						if (!m_bPlay[(int)eBuffSort.BUFF_MISSION])
						{
							m_kTweenScale[iBuffSort].Reset();
							m_kTweenScale[iBuffSort].Play(true);

							m_bPlay[(int)eBuffSort.BUFF_MISSION] = true;
						}
						iBuffSort++;
					}
					else
					{
						if (m_bPlay[(int)eBuffSort.BUFF_MISSION])
							m_bPlay[(int)eBuffSort.BUFF_MISSION] = false;
					}
				}
			}
		}
	}

	private void CreatIcon(string strImageName, string strAtlasName, UISprite tempUISprite)
	{
		if (tempUISprite == null)
		{
			Debug.LogError("tempUISprite is null");
			return;
		}

		if (string.IsNullOrEmpty(strImageName))
		{
			Debug.LogError("ImageName is null");
			return;
		}

		if (string.IsNullOrEmpty(strAtlasName))
		{
			Debug.LogError("AtlasName is null");
			return;
		}

		// The sprite is taken from the passed sprite's own GameObject and given the atlas. Name,
		// size and depth 3 are set only when the atlas has the named sprite.
		GameObject kAtlasObj = IconPrefabManager.instance.GetIconPrefabObject(strAtlasName);

        UISprite tempSprite = tempUISprite.gameObject.GetComponent<UISprite>();
		if (tempSprite != null)
		{
	        UIAtlas atlas = kAtlasObj.GetComponent<UIAtlas>();
            tempSprite.atlas = atlas;
            if (tempSprite.atlas != null)
            {
                UIAtlas.Sprite sprite = tempSprite.atlas.GetSprite(strImageName);
                if (sprite != null)
                {
					tempSprite.spriteName = strImageName;
					tempSprite.MakePixelPerfect();
                    tempSprite.depth = 3;
                }
            }
        }
	}

	private void SetBuffIcon(BUFF_TYPE eBuffType, int iCount)
	{
		string strBuffImageName = string.Empty;
		
		switch(eBuffType)
		{
			case BUFF_TYPE.ITEM:
				strBuffImageName = "Buff_AllStat_01";
				break;
			case BUFF_TYPE.EVENT:
				strBuffImageName = "Debuff_Chicken01";
				break;

			case BUFF_TYPE.SKILL:				
				strBuffImageName = "Buff_Accuracy_01";
				break;
			case BUFF_TYPE.STATUS:
				
				strBuffImageName = "Buff_Men_01";
				break;
			default:
				break;
		}
		if(string.IsNullOrEmpty(strBuffImageName))
		{
			Debug.LogError("Image Name is NULL !!!!!!!");
			return;
		}
		// The slot is enabled before CreatIcon runs, so it still shows its previous image if
		// loading fails.
		m_kBuffSprite[iCount].enabled = true;
		CreatIcon(strBuffImageName, "BuffDebuffIcon", m_kBuffSprite[iCount]);
	}

	public void SetEventBuff(int iCount)
	{
		// Any non-zero count, including a negative one, turns the event icon on.
		if (iCount != 0)
			m_bEventBuff = true;
		else
			m_bEventBuff = false;

		m_iEventBuffCount = iCount;
	}

	public void EndEventBuff(int iEndBuffCount)
	{
		// m_iEventBuffCount is not reduced, so each call compares against the count from the last
		// SetEventBuff. With 3 stored, ending 2 keeps the icon on and ending 3 hides it.
		int iBuffCount = m_iEventBuffCount - iEndBuffCount;

		if (iBuffCount <= 0)
			m_bEventBuff = false;
		else
			m_bEventBuff = true;
	}

	public	void InitBuffIcon()
	{
		// Relies on Start having filled m_kBuffSprite. If called before Start, the entries are
		// still null.
		for(int i=0; i< 4; ++i)
			m_kBuffSprite[i].enabled = false;
	}
}
