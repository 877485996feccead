/*
 * Opens the minimap only when a current zone exists and its template type is Dungeon; other zone
 * types are ignored.
 */
using UnityEngine;

public class MainPanelReceiver : MonoBehaviour {

    void MiniMapClickOpen()   
    {
        if (null == MapManager.instance.m_CurrentZoneData)
            return;

        switch (MapManager.instance.m_CurrentZoneData.m_TemplateData.int_ZoneType)
        {
            case Zone_BaseData.ZoneType.Dungeon:
                MiniMapMgr.instance.OnOpen();
                break;
        }
    }

}
