/*
 * When network mode is off, this builds the stage and zone chosen by the two inspector IDs at
 * start. It then creates that zone's spawners and hands each loaded one's Spawner component to the
 * batch.
 */
using UnityEngine;

// TestSpanwerLoad : 지형을 만들고 스포너를 불러오도록 한다.
public class TestSpanwerLoad : MonoBehaviour {

    public int m_CreateStageTID = 0;
    public int m_CreateZoneTID  = 0;

	// Use this for initialization
	void Start ()
    {
        if (NetworkMng.instance.UseNetworkMode==true)
        {
            return;
        }
        
        {
            Zone_BaseData zoneData = Zone_BaseDataManager.instance.GetTemplateData(m_CreateZoneTID);
            // The zone's start spawner is recorded on the selected character before any of the map
            // is built.
            RegistrationCharacterManager.instance.m_CurSelectCharData.spawnerTID = zoneData.int_StartSpawnerTID;

            MapManager.instance.StageCreate(m_CreateStageTID, m_CreateZoneTID);
            MapManager.instance.CreateZone(m_CreateZoneTID);
            Zone_SpawnerDataManager.instance.LoadTemplate(m_CreateZoneTID);
            SpawnerManager.instance.CreateSpawnerGroup(m_CreateZoneTID);
            foreach (GameObject spawner in SpawnerManager.instance.GetLoadedSpawnerList())
                SpawnerBatch.instance.AddSpawnerPref(spawner.GetComponent<Spawner>());
        }
	}

}
