/*
 * Holds the HUD's buff slots; Refresh unbinds and hides every slot so each can be given a new
 * buff.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDBuffManager : MonoBehaviour
{
    public List<BuffObject> m_BuffObjectList = new List<BuffObject>();

    void OnDestroy()
    {
        m_BuffObjectList.Clear();
        m_BuffObjectList = null;
    }

    public void Refresh()
    {
        foreach (BuffObject buffObj in m_BuffObjectList)
        {
            buffObj.Init();
            buffObj.gameObject.SetActiveRecursively(false);
        }
    }
}
