/*
 * Singleton component that reads a job's combo template from Combo_BaseDataManager and returns its
 * combo time, effect values and effect names. Every public method reloads the template into
 * m_CurrentComboBaseData, so that field holds whatever the most recent call fetched.
 * GetEffectNameByIndex and GetEffectNameByComboCount turn their input into a zero-based step and
 * hand it to GetEffectName, which clamps the step to 0..4 before indexing the name array.
 */
using UnityEngine;

public class ComboManager : MonoBehaviour
{
    internal bool m_DebugMessage = false;
    internal Combo_BaseData m_CurrentComboBaseData = null;

    private static ComboManager s_instance = null;
    /// <summary>
    /// Lazy accessor: it reuses a component already in the scene and creates a new GameObject
    /// carrying one only when none is found.
    /// </summary>
    public static ComboManager instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(ComboManager)) as ComboManager;
                if (null == s_instance)
                {
                    Util.DebugLog("ComboManager");
                    s_instance = new GameObject("ComboManager").AddComponent(typeof(ComboManager)) as ComboManager;
                }
            }
            return s_instance;
        }
    }

    void Awake()
    {
        if (m_DebugMessage)             Util.DebugLog(name + "Awake");
        // Claims the static slot only when it is empty, so an instance already found or created by
        // the property keeps it.
        if (null == s_instance) 	    s_instance = this;
    }

    void OnApplicationQuit()
    {
        // Clearing the static reference makes the next property access search the scene again
        // instead of returning this component.
        s_instance = null;
        m_CurrentComboBaseData = null;
    }

    public float GetComboTime(int jobID)
    {
        m_CurrentComboBaseData = Combo_BaseDataManager.instance.GetTemplateData(jobID);
        return m_CurrentComboBaseData.float_ComboTime;
    }

    public int GetEffectValue(int jobID, int step)
    {
        m_CurrentComboBaseData = Combo_BaseDataManager.instance.GetTemplateData(jobID);

        if (m_CurrentComboBaseData == null)
        {
            Util.DebugLog("JOBID ERROR ");
            return 0;
        }
        // The step goes straight into the effect-value array with no clamping.
        int nEffectValue = m_CurrentComboBaseData.int_ComboEffectValue[step];
        return nEffectValue;
    }

    public string GetEffectName(int jobID, int step)
    {
        // Clamps the step into 0..4: for example, -1 becomes 0 and 7 becomes 4.
        if (step < 0)
            step = 0;

        if (step > 4)
            step = 4;

        m_CurrentComboBaseData = Combo_BaseDataManager.instance.GetTemplateData(jobID);

        if (m_CurrentComboBaseData == null)
        {
            Util.DebugLog("jobID ERROR ");
            return string.Empty;
        }
        return m_CurrentComboBaseData.text_ComboEffect[step];
    }

    public string GetEffectNameByIndex(int jobID, int Index)
    {
        m_CurrentComboBaseData = Combo_BaseDataManager.instance.GetTemplateData(jobID);

        if (m_CurrentComboBaseData == null)
        {
            Util.DebugLog("JobID ERROR ");
            return "none";
        }

        // Index is one-based, so only 1 to 5 pass. For example, Index 3 becomes step 2 and Index 6
        // returns "none".
        if (Index < 1 || Index > 5)
            return "none";

        return GetEffectName(jobID, Index - 1);
    }

    public string GetEffectNameByComboCount(int jobID, int count)
    {
        m_CurrentComboBaseData = Combo_BaseDataManager.instance.GetTemplateData(jobID);

        if (m_CurrentComboBaseData == null)
        {
            Util.DebugLog("JobID ERROR ");
            return "none";
        }

        // Walks the ascending thresholds; index ends at the last entry not above count. Example: values
        // {3,5,8}, count 5 gives index 1, count 6 gives index 1, count 2 gives "none".
        int index = -1;
        foreach (int combocount in m_CurrentComboBaseData.int_ComboEffectValue)
        {
            if (combocount > count)
            {
                if (index == -1) return "none";
                break;
            }
            else if (combocount == count)
            {
                index++;
                break;
            }
            index++;
        }
        // Any count at or above the last threshold selects the last entry. An empty threshold
        // array leaves index at -1, and GetEffectName clamps that to step 0.
        return GetEffectName(jobID, index);
    }
}
