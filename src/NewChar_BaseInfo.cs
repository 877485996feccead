/*
 * Fills a character-info panel from the character currently selected in
 * RegistrationCharacterManager. BaseSetCharData is the entry point. It first shows the equipment
 * backdrop that matches the character's job ID. It then shows or hides each equipment slot object
 * according to its inspector flag. Last, it writes HP and MP as "current/max" and the combat stats
 * as plain numbers into their labels. OnDestroy only drops the inspector references.
 */
using UnityEngine;

public class NewChar_BaseInfo : MonoBehaviour
{

	public UILabel m_HP_Label;
    public UILabel m_MP_Label;

    public UISlicedSprite m_Char_HP_Bar;
    public UISlicedSprite m_Char_MP_Bar;

    public UILabel m_Atk_Label;
    public UILabel m_Def_Label;
    public UILabel m_Cri_Label;
    public UILabel m_Hit_Label;
    public UILabel m_Luk_Label;
    public UILabel m_Eva_Label;

    public UISprite m_Berserker_Equip_Base;
    public UISprite m_SteamShoter_Equip_Base;
    public UISprite m_BattleSister_Equip_Base;

    public GameObject m_Equip_A;
    public GameObject m_Equip_B;
    public GameObject m_Equip_C;
    public GameObject m_Equip_H;
    public GameObject m_Equip_N;
    public GameObject m_Equip_P;
    public GameObject m_Equip_R;
    public GameObject m_Equip_W;

    public bool m_isEquip_A;
    public bool m_isEquip_B;
    public bool m_isEquip_C;
    public bool m_isEquip_H;
    public bool m_isEquip_N;
    public bool m_isEquip_P;
    public bool m_isEquip_R;
    public bool m_isEquip_W;

    /// <summary>
    /// Clears every serialized reference when the panel is destroyed; the component holds no other
    /// state, so nothing else needs releasing.
    /// </summary>
    void OnDestroy()
    {
        m_HP_Label = null;
        m_MP_Label = null;
        m_Char_HP_Bar = null;
        m_Char_MP_Bar = null;
        
        m_Atk_Label = null;
        m_Def_Label = null;
        m_Cri_Label = null;
        m_Hit_Label = null;
        m_Luk_Label = null;
        m_Eva_Label = null;

        m_Berserker_Equip_Base = null;
        m_SteamShoter_Equip_Base = null;
        m_BattleSister_Equip_Base = null;

        m_Equip_A = null;
        m_Equip_B = null;
        m_Equip_C = null;
        m_Equip_H = null;
        m_Equip_N = null;
        m_Equip_P = null;
        m_Equip_R = null;
        m_Equip_W = null;
    }

	 /// <summary>
	 /// Reads the selected character once into myCharData; the manager's m_CurSelectCharData must
	 /// be set before this runs, because every stat line dereferences it. For example, hp 80 and
	 /// maxHP 120 produce the HP label "80/120".
	 /// </summary>
	 public void BaseSetCharData()
    {
        CAvatar myCharData = RegistrationCharacterManager.instance.m_CurSelectCharData;
        string TempString = string.Empty;

        // Equipment visuals are updated before the stat text; neither of these two steps reads or
        // writes any label.
        SetCharEquip_Base();
        SetItemParts();

        TempString = myCharData.hp + "/" + myCharData.maxHP;
        SetCharData(m_HP_Label, TempString);
        TempString = myCharData.mp + "/" + myCharData.maxMP;
        SetCharData(m_MP_Label, TempString);

        TempString = myCharData.phyAtk.ToString();
        SetCharData(m_Atk_Label, TempString);
        TempString = myCharData.phyDef.ToString();
        SetCharData(m_Def_Label, TempString);
        TempString = myCharData.phyCri.ToString();
        SetCharData(m_Cri_Label, TempString);
        TempString = myCharData.phyHit.ToString();
        SetCharData(m_Hit_Label, TempString);
        TempString = myCharData.eva.ToString();
        SetCharData(m_Eva_Label, TempString);
    }

    /// <summary>
    /// Public, so any caller can reuse it to put text into a label; tempLabel must not be null, or
    /// the assignment throws.
    /// </summary>
    public void SetCharData(UILabel tempLabel, string tempText)
    {
        tempLabel.text = tempText;
    }

    /// <summary>
    /// For job IDs 1, 4 and 5, exactly one of the three backdrop sprites ends up enabled. Any other
    /// ID changes none of them, so whichever backdrop was enabled before stays visible.
    /// </summary>
    private void SetCharEquip_Base()
    {
        if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 1)
        {
            m_Berserker_Equip_Base.enabled = true;
            m_SteamShoter_Equip_Base.enabled = false;
            m_BattleSister_Equip_Base.enabled = false;
        }
        else if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 4)
        {
            m_Berserker_Equip_Base.enabled = false;
            m_SteamShoter_Equip_Base.enabled = true;
            m_BattleSister_Equip_Base.enabled = false;
        }
        else if (RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() == 5)
        {
            m_Berserker_Equip_Base.enabled = false;
            m_SteamShoter_Equip_Base.enabled = false;
            m_BattleSister_Equip_Base.enabled = true;
        }
    }

    private void SetHPGage()
    {
        float TempRatio = 0.0f;
        float TempScreenX = 0.0f;

        TempRatio = RegistrationCharacterManager.instance.m_CurSelectCharData.hp / RegistrationCharacterManager.instance.m_CurSelectCharData.maxHP;
        TempScreenX = m_Char_HP_Bar.transform.localScale.x*TempRatio;
        m_Char_HP_Bar.transform.localScale = new Vector3( TempScreenX, m_Char_HP_Bar.transform.localScale.y, m_Char_HP_Bar.transform.localScale.z );
    }

    private void SetMPGage()
    {
        float TempRatio = 0.0f;
        float TempScreenX = 0.0f;

        TempRatio = RegistrationCharacterManager.instance.m_CurSelectCharData.mp / RegistrationCharacterManager.instance.m_CurSelectCharData.maxMP;
        TempScreenX = m_Char_MP_Bar.transform.localScale.x*TempRatio;
        m_Char_MP_Bar.transform.localScale = new Vector3(TempScreenX, m_Char_MP_Bar.transform.localScale.y, m_Char_MP_Bar.transform.localScale.z);
    }

    /// <summary>
    /// Slot visibility comes from the inspector flags m_isEquip_*, not from the selected character,
    /// so each slot keeps its configured state on every call; every slot object must be assigned.
    /// </summary>
    private void SetItemParts()
    {
        SetItemPartsState(m_Equip_A, m_isEquip_A);
        SetItemPartsState(m_Equip_B, m_isEquip_B);
        SetItemPartsState(m_Equip_C, m_isEquip_C);
        SetItemPartsState(m_Equip_H, m_isEquip_H);
        SetItemPartsState(m_Equip_N, m_isEquip_N);
        SetItemPartsState(m_Equip_R, m_isEquip_R);
        SetItemPartsState(m_Equip_P, m_isEquip_P);
        SetItemPartsState(m_Equip_W, m_isEquip_W);
    }

    /// <summary>
    /// SetActiveRecursively applies the state to the object and all of its children together, so
    /// hiding a slot also hides its child sprites and labels.
    /// </summary>
    private void SetItemPartsState(GameObject tempObj, bool State)
    {
        tempObj.SetActiveRecursively(State);
    }
}
