/*
 * Tracks a combo chain and two damage ratios. OnCombo counts each call, adds damage clamped to the
 * target's remaining HP, and pushes the count to MapEventManager and the HUD widget. Update runs a
 * timer that ends the chain once comboLimitTime passes without a new hit. OnDamaged separately
 * sums damage taken by the object it is given into hitRateInfo. All state lives in one ComboInfo
 * whose three parts Init resets at Start, so values such as job ID and HP totals only last if the
 * setters are called after Start.
 */
using UnityEngine;
using System;


[System.Serializable]
public class ComboCountInfo
{
	/// <summary>
	/// Selects which combo time and effect table ComboManager uses; set through SetJobID.
	/// </summary>
	public int jobID = 1;


	public int			combomCount = 0;
	public int			maxComboCount = 0;
	/// <summary>
	/// Holds the count of the previous chain, copied in Update when a chain times out; it is read
	/// only by the bonus branch in OnCombo.
	/// </summary>
	public int			exceptComboCount = 0;
	public float		comboLimitTime = 3.0f;
	
	/// <summary>
	/// Seconds since the last combo hit, advanced by Update and zeroed by OnCombo; activeTime says
	/// whether this timer is running.
	/// </summary>
	public float		lastComboTime = 0.0f;
	public bool			activeTime = false;
	public void		Init()
	{
		jobID = 1;
		combomCount = 0;
		maxComboCount = 0;
		exceptComboCount = 0;
		comboLimitTime = 3.0f;
		lastComboTime = 0.0f;
		activeTime = false;
	}
}

[System.Serializable]
public class HitRateInfo
{
	public float		hitRate			= 0.0f;
	public float		changeableMaxHP = 0.0f;
	public float		totalDamaged	= 0.0f;

	public void Init()
	{
		hitRate = 0.0f;
		changeableMaxHP = 0.0f;
		totalDamaged = 0.0f;
	}
}

[System.Serializable]
public class ComboRateInfo
{
	public float		comboRate				= 0.0f;
	/// <summary>
	/// Divisor of comboRate, set through SetTotalMobHP.
	/// </summary>
	public float		otherObjectsMaxHP		= 0.0f;
	public float		attackDamage			= 0.0f;

	public void Init()
	{
		comboRate = 0.0f;
		otherObjectsMaxHP = 0.0f;
		attackDamage = 0.0f;
	}

}

[System.Serializable]
public class ComboInfo
{

	public ComboCountInfo comboCountInfo = new ComboCountInfo();
	public HitRateInfo hitRateInfo = new HitRateInfo();
	public ComboRateInfo comboRateInfo = new ComboRateInfo();

	public void Init()
	{
		comboCountInfo.Init();
		hitRateInfo.Init();
		comboRateInfo.Init();
	}
}

public class ComboHitCalculator : MonoBehaviour
{
	public bool					DebugMessage			= false;
	
	private HUDComboCount		m_HUDComboCount			= null;

	/// <summary>
	/// The setters replace the part object inside m_ComboInfo, so a caller still holding the old
	/// reference no longer affects the calculator.
	/// </summary>
	public ComboCountInfo comboCountInfo
	{
		get { return m_ComboInfo.comboCountInfo; }
		set { m_ComboInfo.comboCountInfo = value; }
	}

	public HitRateInfo hitRateInfo
	{
		get { return m_ComboInfo.hitRateInfo; }
		set { m_ComboInfo.hitRateInfo = value; }
	}

	public ComboRateInfo comboRateInfo
	{
		get { return m_ComboInfo.comboRateInfo; }
		set { m_ComboInfo.comboRateInfo = value; }
	}

	public ComboInfo comboInfo
	{
		get { return m_ComboInfo; }
		set { m_ComboInfo = value; }
	}

	
	
	/// <summary>
	/// Unity serializes this private field so it shows in the Inspector, but Init at Start
	/// overwrites its values with the defaults.
	/// </summary>
	[SerializeField]
	private ComboInfo m_ComboInfo = new ComboInfo();


	void Start()
	{
		Init();
	}

	public HUDComboCount GetHUDComboCount() 
	{ 
		return m_HUDComboCount; 
	}
	
	//------------------------------------------------------------------------------------------------------
	private bool ConnectWidget()
	{
		if( DebugMessage )
		{
			Util.DebugLog("[Init] ComboHitCalculator");
		}
		m_HUDComboCount = NGUIMgr.instance.FindUIComponent("HUDComboCount") as HUDComboCount;
		if( null == m_HUDComboCount )
		{
			Debug.LogError("[Init] null == HUDComboCount");
			return false;
		}
		
		return true;
		
	}
	
	
	
	//------------------------------------------------------------------------------------------------------
	private void Init()
	{
		if( DebugMessage )
		{
			Util.DebugLog("[Init] ComboHitCalculator");
		}
		m_ComboInfo.Init();
		
		
		if( DebugMessage )
		{
			Util.DebugLog("]Init[ ComboHitCalculator");
		}
	}
	
	
	
	//------------------------------------------------------------------------------------------------------
	private void Set( ComboInfo comboInfo )
	{
		if( DebugMessage )
		{
			Util.DebugLog("[Set] ComboHitCalculator");
		}	
		if( null == comboInfo )
		{
			Debug.LogError("[Set] null == comboInfo");
			return;
		}
		if( null == comboInfo.comboCountInfo )
		{
			Debug.LogError("[Set] null == comboInfo.m_ComboCountInfo");
			return;
		}
		if( null == comboInfo.comboRateInfo )
		{
			Debug.LogError("[Set] null == comboInfo.m_ComboRateInfo");
			return;
		}
		if( null == comboInfo.hitRateInfo )
		{
			Debug.LogError("[Set] null == comboInfo.m_HitRateInfo");
			return;
		}
		
		Init();
		
		
		if( DebugMessage )
		{
			Util.DebugLog("]Set[ ComboHitCalculator");
		}
	}
	
	
	/// <summary>
	/// Clears only the accumulated damage; hitRate keeps its last value until the next OnDamaged.
	/// </summary>
	public void OnResetData()
	{
		hitRateInfo.totalDamaged = 0.0f;
	}
	
	public void InitComboRate()
	{
		if (comboRateInfo == null) comboInfo.Init();

		comboRateInfo.comboRate = 0.0f;	
		comboRateInfo.attackDamage = 0.0f;
	}
	
	public void InitHitRate()
	{
		if (hitRateInfo == null) comboInfo.Init();

		hitRateInfo.hitRate = 0.0f;
		hitRateInfo.totalDamaged = 0.0f;
	}
	
	public void SetTotalMobHP( int hp)
	{
		if (comboRateInfo == null) comboInfo.Init();

		comboRateInfo.otherObjectsMaxHP = (float)hp;
	}

	public void SetJobID( int id) 
	{
		if (comboCountInfo== null) comboInfo.Init();

		comboCountInfo.jobID = id;
		// The time window comes from ComboManager per job and replaces the 3-second default set by
		// Init.
		comboCountInfo.comboLimitTime = ComboManager.instance.GetComboTime(id);
	}

	public void SetCharacterMaxHP( int hp)
	{
		if (hitRateInfo == null) comboInfo.Init();

		hitRateInfo.changeableMaxHP = (float)hp;
	}

	public void OnDamaged( RuntimeObjectData data, HitTimeLineEventMessage hitData)
	{

		if( false == hitData.m_AttackSuccess )
		{
			return;
		}

		if (data == null) { Util.DebugLog("data == null"); return; }
		if (hitData == null) { Util.DebugLog("hitData == null"); return; }
		
		hitRateInfo.totalDamaged +=  hitData.m_NormalDamage + hitData.m_PrtDamage;		
		// Adds normal plus property damage of every successful hit; with 150 accumulated and maxHP
		// 600 the rate is 0.25.
		hitRateInfo.hitRate = (float)hitRateInfo.totalDamaged / (float)data.tObject.maxHP;
	}

	public void OnUseHPItem(float amount)
	{
	}

	public void OnCombo(AttackResultInfo data)
	{
		if (data == null) return;

		RuntimeObjectData tRuntimeObject = data.m_Target;

		bool isTimeComboCondition = false;
		int totalDamage = 0;
		bool isBonusUp = false;

		// Only monsters and zone-clear props contribute damage; any other target still counts
		// toward the chain through the final else branch.
		if( tRuntimeObject.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_MONSTER || ( tRuntimeObject.tObject.GetMobType() == MOB_TYPE_DEF.MOB_TYPE_PROP && tRuntimeObject.tObject.GetMobSubType() == MOB_SUB_TYPE_DEF.MOB_SUB_TYPE_ZONE_CLEAR ) )
		{
			// A hit arriving while the timer from the previous hit is still running continues the
			// chain and adds its damage; the first hit of a chain is only counted.
			if( m_ComboInfo.comboCountInfo.activeTime )
			{
				isTimeComboCondition = true;
			}
			
			// Clamps damage to remaining HP: with target hp 40 and 30 plus 20 damage, 40 is added
			// rather than 50.
			if( tRuntimeObject.tObject.hp >= data.m_NormalDamage+data.m_PrtDamage )
			{
				totalDamage += data.m_NormalDamage+data.m_PrtDamage;
			}
			else
			{
				totalDamage += tRuntimeObject.tObject.hp;
			}
		}

		if( isTimeComboCondition )
		{
			comboCountInfo.combomCount++;
			comboRateInfo.attackDamage += totalDamage;
			data.m_ComboSuccess	= true;
		}
		else if( isBonusUp )
		{
			comboCountInfo.combomCount += 1+comboCountInfo.exceptComboCount;
			comboRateInfo.attackDamage += totalDamage;
			data.m_ComboSuccess	= true;
		}
		else
		{
			comboCountInfo.combomCount++;
		}


		MapEventManager.instance.SetComboCount( comboCountInfo.combomCount);

		
		// Restarting the timer keeps the chain alive for another comboLimitTime seconds.
		comboCountInfo.lastComboTime = 0.0f;
		comboCountInfo.activeTime = true;

		// For example, 300 accumulated damage over otherObjectsMaxHP 1200 gives 0.25.
		comboRateInfo.comboRate = comboRateInfo.attackDamage / m_ComboInfo.comboRateInfo.otherObjectsMaxHP;

		


		// The widget is found lazily on the first combo; on that call the count is shown but
		// CheckCombo is not run.
		if (m_HUDComboCount == null)
		{
			if (ConnectWidget())
				m_HUDComboCount.SetComboCount(comboCountInfo.combomCount,m_ComboInfo.comboCountInfo.comboLimitTime);
		}
		else
		{
			m_HUDComboCount.SetComboCount(comboCountInfo.combomCount,m_ComboInfo.comboCountInfo.comboLimitTime);		
			CheckCombo(comboCountInfo.combomCount);
		}
	}

	private void CheckCombo(int comboCount)
	{
		// Fires on every fifth hit (5, 10, 15 and so on), asking ComboManager for the job's
		// effect; the name "none" means no effect is shown.
		if (comboCount % 5 == 0)
		{
			string effName = ComboManager.instance.GetEffectNameByComboCount(comboCountInfo.jobID, 
																			 comboCountInfo.combomCount);
			if (m_HUDComboCount != null && effName != "none") 
			{
				m_HUDComboCount.SetComboEffect(effName);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

		if( true == comboCountInfo.activeTime )
		{
			comboCountInfo.lastComboTime += Time.deltaTime;

			// On timeout the finished chain is kept in exceptComboCount and the best chain in
			// maxComboCount, then the count is reset to 0 and reported.
			if( comboCountInfo.lastComboTime >=comboCountInfo.comboLimitTime)
			{
				comboCountInfo.exceptComboCount		= comboCountInfo.combomCount;
				comboCountInfo.maxComboCount		= Mathf.Max( comboCountInfo.maxComboCount,	comboCountInfo.combomCount );
				comboCountInfo.combomCount	= 0;
				comboCountInfo.lastComboTime		= 0.0f;
				comboCountInfo.activeTime			= false;

				MapEventManager.instance.SetComboCount( comboCountInfo.combomCount);
			}
		}
	}
}
