/*
 * Reacts to any object carrying RuntimeObjectData that enters this object's box trigger. When
 * PartyMgr's party check passes it sends the boss trigger message, then spawns a boss entry effect
 * and opens the Boss_Emerge UI. Stop and Run switch the trigger off and on through the cached
 * collider.
 */
using UnityEngine;

public class Boss_TriggerEvent : MonoBehaviour {
    public bool m_DebugMessage = false;
    public BoxCollider m_Collider;    
    public int int_TargetZoneID = 0; 
    public int int_TargetSpawnerID = 0;    
    public int int_MobTID;
    
    // Use this for initialization
    //=========================================
    void Awake()
    {
        // Stop and Run both test this for null, so they do nothing if the object has no
        // BoxCollider.
        m_Collider = this.gameObject.GetComponent<BoxCollider>();
        // Any values set in the inspector are replaced by zero here; afterwards only Set changes
        // the zone ID.
        int_TargetZoneID = 0;
        int_TargetSpawnerID = 0;
    }

   void OnDestroy() 
    {
        m_Collider = null;
    }

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {        
	}

    public void Stop()
    {
        if (m_Collider != null)
        {
            m_Collider.enabled = false;
        }
    }

    public void Run()
    {
        if (m_Collider != null)
        {
            m_Collider.enabled = true;
        }
    }

    public void Set(int targetZoneID, int mobTID)
    {
        this.int_TargetZoneID = targetZoneID;        
        this.int_MobTID = mobTID;
    }


    void OnTriggerEnter(Collider other)
    {
        if (this.m_DebugMessage)
        {
            Util.DebugLog("OnTriggerEnter In");
        }

        // Colliders without RuntimeObjectData are ignored.
        RuntimeObjectData thisRuntimeObjectData = other.GetComponent<RuntimeObjectData>();
        if (thisRuntimeObjectData == null)
        {
            return;
        } 

        // 보스 진입 패킷
        if(PartyMgr.instance.GetPartyUserCheck())
        {
            // The message goes out before the UI lookup, so it is sent even when Boss_Emerge is
            // missing and the method returns early.
            MessageGenerator.instance.AckP2PBossTrigger();
        }
       

        // 보스 진입 메세지
        Boss_Emerge _Boss_Emerge = NGUIMgr.instance.FindUIComponent("Boss_Emerge") as Boss_Emerge;
        if (_Boss_Emerge == null)
        {
            Debug.LogError("Boss_Emerge is null");
            return;
        }
        
        // 보스 진입 이펙트
        PrefabInfo info = new PrefabInfo();
        info.shapeName = "fx_BossTriggerTime";
        EffectPrefabMgr.instance.CreateObject(info);
        // The effect is created first and then the UI is opened; both are skipped when Boss_Emerge
        // cannot be found.
        _Boss_Emerge.Open();

    }
}
