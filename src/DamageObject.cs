/*
 * Shows a floating damage number on a UI object. Awake caches four digit sprites for each of three
 * rows (physical, critical and property), plus the miss and critical labels, from named children.
 * SetDamage stores the hit's type and layer, starts an iTween shake and writes right-aligned
 * digits into one row and optionally the property row. When the shake ends, iTween calls
 * OnComplete, which uses the stored type and layer to slide the number with a TweenPosition.
 * Release drops cached references on destroy or quit.
 */
using System.Collections;
using UnityEngine;
using System;

public class DamageObject : MonoBehaviour
{
    /// <summary>
    /// Digit slots 0 to 3 for each row are filled in Awake. Digits are right-aligned, so slot 3
    /// always holds the last digit.
    /// </summary>
    private UISprite[] m_phyDamageNum;
    private UISprite[] m_prtDamageNum;
    private UISprite[] m_phyCriDamageNum;

    /// <summary>
    /// Awake appends the indexes 0 to 3 to the three row prefixes; the miss and critical names are
    /// used as they are.
    /// </summary>
    private string m_objPhyDamageName = "Damage_";
    private string m_objPrtDamageName = "PropertiesDamage_";
    private string m_objMissDamageName = "MissDamage";

    private string m_objCriticalDamageName = "CriticalDamage";
    private string m_objCruDamageName = "Damage_Cri_";
    

    private UISprite m_missDamage;
    private UISprite m_criticalDamage; 

    /// <summary>
    /// Every TweenColor under this object, gathered once in Awake for ResetTweenColor; components
    /// added later are not in it.
    /// </summary>
    private TweenColor[] m_ChildTweenColor = null;

    /// <summary>
    /// Selects the digit sprite prefix for each row and the direction OnComplete moves the number:
    /// Mob goes up, Player goes down.
    /// </summary>
    public enum eDAMAGELAYER
    {
        Player,
        Mob
    }

    /// <summary>
    /// Miss shows only the miss label, Critical fills the critical digit row, and Normal fills the
    /// physical row.
    /// </summary>
    public enum eDAMAGETYPE
    {
        Normal,
        Miss,
        Critical
    }

    // Pool kinds for EffectPrefabMgr.PopDamageUI: 1 normal damage, 2 critical damage.
    public enum DAMAGE_EFFECT_TYPE
    {
        UI_MOB_DAMAGE = 1,
        UI_MOB_CRITICAL = 2,
    }

    /// <summary>
    /// Kept by SetDamage so that OnComplete, which runs later when the shake ends, knows how to
    /// move the number.
    /// </summary>
    private eDAMAGETYPE m_DamageType;
    private eDAMAGELAYER m_DamageLayer = eDAMAGELAYER.Mob;

    /// <summary>
    /// Input to SetDamage, which clamps both damages to 0..9999 so they fit in four digit slots.
    /// </summary>
    public struct UIDamageInfo
    {
        public int phydamage;
        public int prtdamage;
        public PropertiesType propertytype;
        public eDAMAGETYPE type;
        public eDAMAGELAYER layer;
    }


    /// <summary>
    /// A missing child is logged and leaves a null slot, but SetDamage uses every slot without
    /// checking, so the prefab needs all the named children.
    /// </summary>
    void Awake()
    {
        m_phyDamageNum = new UISprite[4];

        for (int i = 0; i < m_phyDamageNum.Length; i++)
        {
            Transform child = this.transform.FindChild(m_objPhyDamageName + i.ToString());
            if (child != null)
            {
                m_phyDamageNum[i] = child.GetComponent(typeof(UISprite)) as UISprite;
                m_phyDamageNum[i].enabled = false;
            }
            else
            {
                Util.DebugLog("Not Found Damage Object ");
            }
        }

        m_phyCriDamageNum = new UISprite[4];

        for (int i = 0; i < m_phyCriDamageNum.Length; i++)
        {
            Transform child = this.transform.FindChild(m_objCruDamageName + i.ToString());
            if (child != null)
            {
                m_phyCriDamageNum[i] = child.GetComponent(typeof(UISprite)) as UISprite;
                m_phyCriDamageNum[i].enabled = false;
            }
            else
            {
                Util.DebugLog("Not Found Damage Cri Object ");
            }
        }

        m_prtDamageNum = new UISprite[4];

        for (int i = 0; i < m_prtDamageNum.Length; i++)
        {
            Transform child = this.transform.FindChild(m_objPrtDamageName + i.ToString());
            if (child != null)
            {
                m_prtDamageNum[i] = child.GetComponent(typeof(UISprite)) as UISprite;
                m_prtDamageNum[i].enabled = false;
            }
            else
            {
                Util.DebugLog("Not Found Damage Object ");
            }
        }


        Transform missChild = this.transform.FindChild(m_objMissDamageName);
        if (missChild != null)
        {
            m_missDamage = missChild.GetComponent(typeof(UISprite)) as UISprite;
            m_missDamage.enabled = false;
        }
        else
        {
            Util.DebugLog("Not Found Damage Object ");
        }


        Transform CriticalChild = this.transform.FindChild(m_objCriticalDamageName);
        if (CriticalChild != null)
        {
            m_criticalDamage = CriticalChild.GetComponent(typeof(UISprite)) as UISprite;
            m_criticalDamage.enabled = false;
        }
        else
        {
            Util.DebugLog("Not Found Damage Object ");
        }

        m_ChildTweenColor = gameObject.GetComponentsInChildren<TweenColor>();
    }
    
    /// <summary>
    /// Rewinds every cached TweenColor and re-enables it so the colour fade plays again from its
    /// start.
    /// </summary>
    public void ResetTweenColor()
    {
        if (m_ChildTweenColor != null)
        {
            foreach (TweenColor childTweenColor in m_ChildTweenColor)
            {
                childTweenColor.Reset();
                childTweenColor.enabled = true;
            }
        }
    }

    /// <summary>
    /// Every sprite is hidden first and then only the rows chosen by info are filled, so digits
    /// from an earlier call never stay visible.
    /// </summary>
    public void SetDamage(UIDamageInfo info)
    {
        System.Collections.Hashtable iTweenArgs = new System.Collections.Hashtable();

        iTweenArgs.Add("x", 0.08f);
        iTweenArgs.Add("y", 0.08f);
        iTweenArgs.Add("time", 0.5f);

        // When the 0.08-unit, 0.5 s shake finishes, iTween sends this message to this object,
        // which starts the move in OnComplete.
        iTweenArgs.Add("oncomplete", "OnComplete");

        iTween.ShakePosition(this.gameObject,iTweenArgs);
        
        this.gameObject.active = true;
        
        Vector3 StartPos = this.transform.localPosition;
        this.transform.localPosition= StartPos;
        
        m_DamageType = info.type;
        m_DamageLayer = info.layer;

        m_missDamage.enabled = false;

        m_criticalDamage.enabled = false;

        for (int i = 0; i < m_phyDamageNum.Length; i++)
        {
            m_phyDamageNum[i].enabled = false;
        }

        for (int i = 0; i < m_phyDamageNum.Length; i++)
        {
            m_phyCriDamageNum[i].enabled = false;
        }

        for (int i = 0; i < m_prtDamageNum.Length; i++)
        {
            m_prtDamageNum[i].enabled = false;
        }

        if(m_DamageType == eDAMAGETYPE.Miss)
        {
            m_missDamage.enabled = true;
            m_missDamage.spriteName = "Miss";
            m_missDamage.UpdateUVs(true);
            // Returning here skips the property row, whose digits stay hidden by the loops above.
            return;
        }
        else if (m_DamageType == eDAMAGETYPE.Critical)
        {
            /////death effect를 인식 못해서 넣어둠////
            if (info.phydamage <= 0)
            {
                // Negative values are clamped because ToString would produce a minus sign that
                // Convert.ToInt32 cannot parse as a digit; the 9999 cap keeps the number to at
                // most four digits.
                info.phydamage = 0;
            }
            if (info.phydamage >= 9999)
            {
                info.phydamage = 9999;
            }
            // Critical digits use this prefix for both layers.
            string strDamage = "DamageCount_";

            //DamageNum
            string strNum = info.phydamage.ToString();

            // Splits the number into single digits; for example, 57 gives {5, 7}.
            int[] MyIntArray = new int[strNum.Length];
            int jCount = 0;
            for (int i = 0; i < strNum.Length; i++)
            {
                MyIntArray[i] = Convert.ToInt32(strNum[i].ToString());
            }


            for (int i = 0; i < m_phyCriDamageNum.Length; i++)
            {
                // Right-aligns the digits: for {5, 7}, slots 0 and 1 stay hidden and slots 2 and 3
                // get digit 5 then 7 as jCount goes 0 then 1. A damage of 0 shows one digit, in
                // slot 3.
                if (i >= 4 - MyIntArray.Length)
                {
                    m_phyCriDamageNum[i].enabled = true;

                    string strDamageNum = strDamage + MyIntArray[jCount].ToString();
                    m_phyCriDamageNum[i].spriteName = strDamageNum;
                    m_phyCriDamageNum[i].UpdateUVs(true);
                    jCount++;
                }
                else
                {
                    m_phyCriDamageNum[i].enabled = false;
                }
            }
        }
        else
        {

            /////death effect를 인식 못해서 넣어둠////
            if (info.phydamage <= 0)
            {
                info.phydamage = 0;
            }
            if (info.phydamage >= 9999)
            {
                info.phydamage = 9999;
            }
            string strDamage = "DamageCount_";

            // Mob and Player use different digit sets here, and the property row below swaps them,
            // so the two rows never share a prefix.
            switch (m_DamageLayer)
            {
                case eDAMAGELAYER.Mob:
                    strDamage = "ComboCount_Y_";
                    break;
                case eDAMAGELAYER.Player:
                    strDamage = "DamageCount_";
                    break;
            }


            //DamageNum
            string strNum = info.phydamage.ToString();

            int[] MyIntArray = new int[strNum.Length];
            int jCount = 0;
            for (int i = 0; i < strNum.Length; i++)
            {
                MyIntArray[i] = Convert.ToInt32(strNum[i].ToString());
            }


            for (int i = 0; i < m_phyDamageNum.Length; i++)
            {
                if (i >= 4 - MyIntArray.Length)
                {
                    m_phyDamageNum[i].enabled = true;

                    string strDamageNum = strDamage + MyIntArray[jCount].ToString();
                    m_phyDamageNum[i].spriteName = strDamageNum;
                    m_phyDamageNum[i].UpdateUVs(true);
                    jCount++;
                }
                else
                {
                    m_phyDamageNum[i].enabled = false;
                }
            }
        }
        /////death effect를 인식 못해서 넣어둠////
        bool bIsEnablePrtDamage = true;

        // Zero or negative property damage hides the whole property row and returns before
        // SetPropertiesTypeColor runs.
        if (info.prtdamage <= 0)
        {
            info.prtdamage = 0;
            bIsEnablePrtDamage = false;
        }
        if (info.prtdamage >= 9999)
        {
            info.prtdamage = 9999;
        }

        if (bIsEnablePrtDamage == false)
        {
            for (int i = 0; i < m_prtDamageNum.Length; i++)
            {
                m_prtDamageNum[i].enabled = false;
            }
            return;
        }

        ///////////PropertiesDamage
        string prtDamage = "ComboCount_Y_";
        // The mapping is the reverse of the physical row's: Mob gets "DamageCount_" and Player
        // gets "ComboCount_Y_".
        switch (m_DamageLayer)
        {
            case eDAMAGELAYER.Mob:
                prtDamage = "DamageCount_";
                break;
            case eDAMAGELAYER.Player:
                prtDamage ="ComboCount_Y_";
                break;
        }
           
        //DamageNum
        string strPrtNum = info.prtdamage.ToString();

        int[] PrtIntArray = new int[strPrtNum.Length];
        int prtCount = 0;
        for (int i = 0; i < strPrtNum.Length; i++)
        {
            PrtIntArray[i] = Convert.ToInt32(strPrtNum[i].ToString());
        }


        for (int i = 0; i < m_prtDamageNum.Length; i++)
        {
            if (i >= 4 - PrtIntArray.Length)
            {
                m_prtDamageNum[i].enabled = true;

                string strDamagePrtNum = prtDamage + PrtIntArray[prtCount].ToString();
                m_prtDamageNum[i].spriteName = strDamagePrtNum;
                m_prtDamageNum[i].UpdateUVs(true);
                prtCount++;
            }
            else
            {
                m_prtDamageNum[i].enabled = false;
            }
        }


        ////////컬러 지정
        SetPropertiesTypeColor(info);



    }

    
    

    /// <summary>
    /// Each property digit's TweenColor fades from one RGB at full alpha to the same RGB at zero
    /// alpha, chosen by property type; a type with no case keeps the previous colours.
    /// </summary>
    private void SetPropertiesTypeColor(UIDamageInfo info)
    {
        for (int i = 0; i < m_prtDamageNum.Length; i++)
        {
            if (m_prtDamageNum[i] != null)
            {
                TweenColor tweenColor = m_prtDamageNum[i].transform.GetComponent(typeof(TweenColor)) as TweenColor;

                if (tweenColor == null)
                {
                    Util.DebugLog("m_prtDamageNum[" + i + "] has not tweencolor");
                }

                switch (info.propertytype)
                {
                    case PropertiesType.eFire:
                        tweenColor.from = new Color(0.9f, 0f, 0f, 1f);
                        tweenColor.to = new Color(0.9f, 0f, 0f, 0f);
                        break;
                    case PropertiesType.eWater:
                        tweenColor.from = new Color(0.44f, 0.82f, 1f, 1);
                        tweenColor.to = new Color(0.44f, 0.82f, 1f, 0);
                        break;
                    case PropertiesType.eLight:
                        tweenColor.from = new Color(0.97f, 1f, 0.52f, 1);
                        tweenColor.to = new Color(0.97f, 1f, 0.52f, 0);
                        break;
                    case PropertiesType.eNature:
                        tweenColor.from = new Color(0.53f, 0.94f, 0.41f, 1);
                        tweenColor.to = new Color(0.53f, 0.94f, 0.41f, 0);

                        break;
                    case PropertiesType.eDark:
                        tweenColor.from = new Color(0.34f, 0.34f, 0.34f, 1);
                        tweenColor.to = new Color(0.34f, 0.34f, 0.34f, 0);
                        break;


                    case PropertiesType.eNoting:
                        tweenColor.from = new Color(1f, 1f, 1f, 1);
                        tweenColor.to = new Color(1f, 1f, 1f, 0);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Adds a TweenPosition on first use, then plays it from the current local position for 0.3 s.
    /// Mob rises 100, a Mob critical also shifts 100 left or right, and Player drops 100.
    /// </summary>
    void OnComplete()
    {
        TweenPosition tweenPos = this.gameObject.GetComponent<TweenPosition>();

        if (tweenPos == null)
        {
            tweenPos = this.gameObject.AddComponent(typeof(TweenPosition)) as TweenPosition;
        }
        tweenPos.enabled = true;
       
        switch (m_DamageLayer)
        {
            case eDAMAGELAYER.Mob:
                if (tweenPos != null)
                {

                    if (m_DamageType == eDAMAGETYPE.Critical)
                    {

                        tweenPos.from = this.transform.localPosition;
                        tweenPos.to = this.transform.localPosition;

                        // With int arguments Random.Range excludes the maximum, so the result is 0
                        // or 1 with equal chance.
                        int damageDir = UnityEngine.Random.Range(0, 2);

                        if (damageDir == 0)
                        {
                            tweenPos.to.x += -100;
                        }
                        else
                        {
                            tweenPos.to.x += 100;
                        }
                        tweenPos.to.y += 100;
                        tweenPos.duration = 0.3f;
                        // Reset rewinds the tween, so Play starts from the new from value even if
                        // this tween already ran.
                        tweenPos.Reset();
                        tweenPos.Play(true);

                    }
                    else
                    {
                        tweenPos.from = this.transform.localPosition;
                        tweenPos.to = this.transform.localPosition;
                        tweenPos.to.y += 100;
                        tweenPos.duration = 0.3f;
                        tweenPos.Reset();
                        tweenPos.Play(true);
                    }
                }
                break;

            case eDAMAGELAYER.Player:
                if (tweenPos != null)
                {
                    tweenPos.from = this.transform.localPosition;
                    tweenPos.to = this.transform.localPosition;
                    tweenPos.to.y -= 100;
                    tweenPos.duration = 0.3f;
                    tweenPos.Reset();
                    tweenPos.Play(true);
                }
                break;
        }

    }

    /// <summary>
    /// Clears the physical and property rows and the miss and critical labels; called from
    /// OnDestroy and from OnApplicationQuit.
    /// </summary>
    private void Release()
    {
        if(m_phyDamageNum != null)
        {
            m_phyDamageNum = null;
        }

        if(m_prtDamageNum != null)
        {
            m_prtDamageNum = null;
        }

        if( null != m_missDamage)
        {
            m_missDamage = null;
        }

        if(null != m_criticalDamage)
        {
            m_criticalDamage = null;
        }
    }

    void OnDestroy()
    {
        Release();
    }

    void OnApplicationQuit()
    {
        Release();
    }


}
