/*
 * Starts a zone change when the object tagged "Me" enters this object's box trigger, but only for
 * the dungeon master. It halts that object's FSM with an IDLE command. Then, unless input is
 * paused, it asks MessageGenerator to move to the current zone template's next zone. Stop and Run
 * switch the trigger off and on through the cached collider.
 */
using UnityEngine;

public class ZoneMoveEvent : MonoBehaviour {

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
        int_TargetZoneID = 0;
        int_TargetSpawnerID = 0;
    }

   void OnDestroy() 
    {
        m_Collider = null;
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

        // Only the object tagged "Me" triggers the move; other colliders are ignored.
        if (other.gameObject.tag.Equals("Me"))
        {
			// Party members who are not the dungeon master return here, so only the master sends
			// the portal event.
			if(PartyMgr.instance.IsIamDungeonMaster() == false)
            {
                return ;
            }

            if (MapManager.instance.m_CurrentZoneData == null)
            {
				Debug.LogError("MapManager.instance.m_CurrentZoneData == null ");
                return;
            }

            RuntimeObjectData thisRuntimeObjectData = other.GetComponent<RuntimeObjectData>();
            if (thisRuntimeObjectData == null)
            {
                return;
            }

            // Skips objects whose FSM manager is not in play.
            if (thisRuntimeObjectData.m_ClientFsmManager.IsPlayFSMManager() == false)
                return;

            ClientFsmMessage clientFSMMessage = new ClientFsmMessage();

            // Builds an IDLE command with argument -1 and passes it while turning play off, which
            // halts the player before the move.
            thisRuntimeObjectData.m_ClientFsmManager.MakeFsmMessage(clientFSMMessage, COMMAND_TYPE.IDLE, -1);
            thisRuntimeObjectData.m_ClientFsmManager.SetPlayFamManager(false, thisRuntimeObjectData, clientFSMMessage);
            // The player has already been halted before this check, so when input is paused it
            // stays idle and no portal event is sent.
            if (MessageGenerator.instance.m_IsInputPause == true)
            {
                return ;
            }

            // The target is the current zone template's next-zone ID, not int_TargetZoneID set by
            // Set.
            MessageGenerator.instance.OnPortalTriggerEvent(MapManager.instance.m_CurrentZoneData.m_TemplateData.int_NextZoneTID);   
        }
    }
}
