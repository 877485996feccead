/*
 * Holds the client-side player avatar on top of TAvatar: template references, equipment lists,
 * nickname, current weapon type and a flag for the local player. The copy constructor copies base
 * stats one by one and rebuilds appearance entries that carry only template IDs. Equipped items
 * live in a list that must stay sorted for BinarySearch; AddEquipItem inserts at the sorted
 * position and DeleteEquipItem removes the exact match. Appearance lookups resolve each entry
 * through ItemTemplateManager to match by equip slot or item template ID. IsEnemy decides
 * hostility from team IDs and prop subtypes.
 */
using System.Collections.Generic;
using UnityEngine;

public class CAvatar : TAvatar
{
	private CharacterBaseTemplateData		m_AvatarTemplate;
	private CharacterLevelTemplateData		m_AvatarLevelTemplate;
	private List<TItem>						m_vecEquipItem;
	private List<TPoint>					m_vecWeekPoint;
	private List<TPoint>					m_vecTopPoint;
	private string							m_strNickName = string.Empty;	//닉넴
	private ITEM_SUB_TYPE_WEAPON			m_CurrentWeaponType = ITEM_SUB_TYPE_WEAPON.TWO_HAND_SWORD;
	private long							m_nCharSN;
	private bool							m_IsMe;

	public CAvatar()
	{
		this.Init();
	}
	
	// 복사 생성자
	public CAvatar(CAvatar pAvator)
	{
		// Template references are shared with the source. Nickname, equip and point lists, the
		// IsMe flag and the weapon type are not set here, and Init is not called.
		this.appearType = pAvator.appearType;
		this.atkDistance = pAvator.atkDistance;
		this.atkHeight_E = pAvator.atkHeight_E;
		this.atkHeight_S = pAvator.atkHeight_S;
		this.atkRange = pAvator.atkRange;
		this.ay = pAvator.ay;		
		this.CharSN = pAvator.CharSN;
		this.counterAddDmgRate = pAvator.counterAddDmgRate;
		this.criRate = pAvator.criRate;
		this.dir = pAvator.dir;
		this.eva = pAvator.eva;
		this.hp = pAvator.hp;
		this.id = pAvator.id;
		this.level = pAvator.level;
		this.maxHP = pAvator.maxHP;
		this.maxMoveSpd = pAvator.maxMoveSpd;
		this.maxMP = pAvator.maxMP;
		this.mode = pAvator.mode;
		this.mp = pAvator.mp;
		this.phyAtk = pAvator.phyAtk;
		this.phyCri = pAvator.phyCri;
		this.phyDef = pAvator.phyDef;
		this.phyHit = pAvator.phyHit;
		this.respawnType = pAvator.respawnType;
		this.spawnerTID = pAvator.spawnerTID;
		this.speed = pAvator.speed;
		this.state = pAvator.state;
		this.teamID = pAvator.teamID;
		this.templateID = pAvator.templateID;
		this.avatarTemplate = pAvator.avatarTemplate;
		this.destPos = pAvator.destPos;
		this.avatarLevelTemplate = pAvator.avatarLevelTemplate;
		this.collDir = pAvator.collDir;
		this.currPos = pAvator.currPos;
		this.SetJobID(pAvator.GetJobID());
		this.SetClassID(pAvator.GetClassID());
		
		// Copied entries are appended, creating the list if needed, so existing entries in this
		// list are kept.
		if (pAvator.vecAppearance != null)
		{
			if (this.vecAppearance == null)
			{
					this.vecAppearance = new List< TAppearenceData >();
			}
			
			foreach(TAppearenceData nAppearData in pAvator.vecAppearance)
			{
				// Each copied entry gets only m_nTemplateID from its source.
				TAppearenceData pAvatorData = new TAppearenceData();
				pAvatorData.m_nTemplateID = nAppearData.m_nTemplateID;
				this.vecAppearance.Add(pAvatorData);
			}
		}
		
	}
	public CharacterBaseTemplateData avatarTemplate 
	{
		get { return m_AvatarTemplate; }
		set { m_AvatarTemplate = value; }
	}
	
	public CharacterLevelTemplateData avatarLevelTemplate 
	{
		get { return m_AvatarLevelTemplate; }
		set { m_AvatarLevelTemplate = value; }
	}
	
	public List<TItem> vecEquipItem 
	{
		get { return m_vecEquipItem; }
		set { m_vecEquipItem = value; }
	}
	
	public List<TPoint> vecWeekPopint
	{
		get { return m_vecWeekPoint; }
		set { m_vecWeekPoint = value; } 
	}

	public List<TPoint> vecTopPoint
	{
		get { return m_vecTopPoint; }
		set { m_vecTopPoint = value; } 
	}

	public long CharSN
	{
		get { return m_nCharSN; }
		set { m_nCharSN = value; }
	}
	public string strNickName
	{
		get { return m_strNickName; }
		set { m_strNickName = value; }
	}

	public void Init()
	{
		// Runs the base Start before resetting the avatar data block that the Exp and Top
		// accessors read.
		this.Start();
		m_AvatarData.Init();
	}
	
	public int GetExp() 
	{ 
		return m_AvatarData.m_nExp;
	}
		
	public void SetExp( int nExp ) 
	{ 
		m_AvatarData.m_nExp = nExp;
	}
	
	public short GetTopStage() 
	{ 
		return m_AvatarData.m_sTopStage;
	}
	
	public void SetTopStage( short sTopStage)
	{ 
		m_AvatarData.m_sTopStage = sTopStage;
	}
	
	public short GetTopTheme() 
	{ 
		return m_AvatarData.m_sTopTheme;
	}
	
	public void SetTopTheme( short sTopTheme) 
	{
		m_AvatarData.m_sTopTheme = sTopTheme;
	}
	
	public override string GetNickName()
	{
		return strNickName;
	}
	
	public override void SetNickName(string nickName)
	{
		this.strNickName = nickName;
	}	
	
	public override string GetPrefabName()
	{
		return avatarTemplate.text_CharPrefabName;
	}
	
	public override string GetModePrefabName()
	{
		return avatarTemplate.text_CharPrefabName;
	}
	
	public override float GetStandDelayTime()
	{
		return avatarTemplate.float_StandDelayTime;
	}

	public override int GetKind()
	{
		return GetClassID (); 
	}
	
	public override ITEM_SUB_TYPE_WEAPON GetCurrentWeaponType()
	{
		return m_CurrentWeaponType;
	}
	
	public override void SetCurrentWeaponType(ITEM_SUB_TYPE_WEAPON type)
	{
		m_CurrentWeaponType = type;
	}
	
	public override bool IsMe ()
	{
		return m_IsMe;
	}
	
	public override void SetMe (bool me)
	{
		m_IsMe = me;
	}
	
	// 적인가?
	public override bool IsEnemy(TObject enemyObject)
	{
		// Team ID -1 or 0 means no team, so such an object is never an enemy.
		if (enemyObject.teamID == -1 || enemyObject.teamID == 0)
			return false;			// 팀아이디가 없으면 걍 PASS

		if (teamID == enemyObject.teamID)
			return false;			// 같은 팀이면 패스
		
		// 프롭 전용 추가
		if (enemyObject.type == OBJECT_TYPE_DEF.OBJECT_TYPE_NPC)
		{
			// NPC props are hostile only when breakable; any other object on a different, non-zero
			// team is an enemy.
			if (enemyObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP)
			{
				if (enemyObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE ||
					enemyObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_PROP_BREAKABLE_AND_COLLISION)
					return true;
				else
					return false;
			}
		}
		return true;
	}

	public void AddEquipItem(TItem item)
	{
		// Nothing happens while the equip list has not been assigned.
		if (m_vecEquipItem == null)
			return;

		// BinarySearch needs the list sorted by the item comparer; new items are inserted at
		// their sorted position so that order holds.
		int nIndex = m_vecEquipItem.BinarySearch(item);
		// A negative result is the bitwise complement of the insertion point, so -3 inserts at
		// index 2.
		if ( 0 > nIndex)
		{
			m_vecEquipItem.Insert(~nIndex, item);
		}
		else
		{
			// Duplicates are logged and not inserted.
			Debug.LogError("An element with the same key already exists in the vecEquipItem : " + item.m_llItemUUID.ToString());
		}
	}

	public override void Update()
	{
		// Counts the combo input window down by frame time and clamps it at 0.
		float ftime = GetComboInputAbleTime();
		ftime -= Time.deltaTime;
		if (ftime < 0)
			ftime = 0;
		SetComboInputAbleTime(ftime);
	}

	public void DeleteEquipItem(TItem item)
	{
		if (m_vecEquipItem == null)
			return;
		
		// Relies on the same sort order that AddEquipItem keeps.
		int nIndex = m_vecEquipItem.BinarySearch(item);
		if ( 0 > nIndex)
		{
			Debug.LogError ("Not found EquipItem : " + item.m_llItemUUID.ToString());
		}
		else
		{
			m_vecEquipItem.RemoveAt(nIndex);
		}
	}

	/// <summary>
	/// Returns the first entry whose template's equip slot equals nSlot, skips entries with no
	/// template, and returns null when none match.
	/// </summary>
	public TAppearenceData FIndAppearence(int nSlot)
	{
		if (vecAppearance != null)
		{
			for(int ix = 0; ix < vecAppearance.Count; ++ix)
			{
				TAppearenceData app = vecAppearance[ix];
				ItemTemplateData template = ItemTemplateManager.instance.FindItemTemplate(app.m_nTemplateID);
				if (template != null && template.int_EquipSlotID == nSlot)
					return app;
			}
		}
		return null;
	}

	public void DeleteAppearence(int TemplateID)
	{
		if (vecAppearance != null)
		{
			for(int ix = 0; ix < vecAppearance.Count; ++ix)
			{
				TAppearenceData app = vecAppearance[ix];
				ItemTemplateData template = ItemTemplateManager.instance.FindItemTemplate(app.m_nTemplateID);
				if (template != null && template.int_ItemTID == TemplateID)
				{
					// Returns right after removing, so only the first match goes and the loop
					// never indexes the changed list.
					vecAppearance.Remove(app);
					return;	
				}
			}
		}
	}

	public int GetLevelTemplateID(int nLevel)
	{
		// For class 2, job 4 and level 15 this gives 200000 + 4000 + 15 = 204015.
		return this.GetClassID() * 100000 + GetJobID() * 1000 + nLevel;
	}
}
