/*
 * Spawns the scene object for an item dropped in the world. The template ID is checked first, then
 * the drop's stored position is kept or replaced by the given spawn point. A prefab from
 * m_DropItemTypeList is instantiated and its DropItemObject is bound to the drop data. The class
 * is reached through one shared instance that Awake registers and OnApplicationQuit clears.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ItemPrefabMgr : MonoBehaviour
{
    static ItemPrefabMgr s_instance = null;

    public static ItemPrefabMgr instance
    {
        get
        {
            if( null == s_instance )
            {
                s_instance = FindObjectOfType( typeof( ItemPrefabMgr ) ) as ItemPrefabMgr;

                if( null == s_instance )
                {
                    Debug.LogError( "ItemPrefabMgr" );
                    GameObject obj = new GameObject();
                    obj.name = "ItemPrefabMgr";
                    s_instance = obj.AddComponent( typeof( ItemPrefabMgr) ) as ItemPrefabMgr;
                }
            }

            return s_instance;
        }
    }

    /// DropItem Type Prefabs
    public List<GameObject> m_DropItemTypeList = new List<GameObject>();

    void OnApplicationQuit()
    {
        s_instance   = null;
        m_DropItemTypeList.Clear();
        m_DropItemTypeList = null;
    }

	void Awake()
	{
		if( null == s_instance )
        {
            s_instance = this;
        }
	}

    /// <summary>
    /// Creates the drop item.
    /// </summary>
    /// <returns>
    /// The drop item.
    /// </returns>
    /// <param name='pos'>
    /// Position.
    /// </param>
    public DropItemObject   CreateDropItem( Vector3 pos, TDropedItem  DropedItem )
    {
        ItemTemplateData templateData = ItemTemplateManager.instance.FindItemTemplate( DropedItem.m_nTemplateID );

        if( templateData == null )
        {
            Debug.LogError( "ERROR!!! ItemTemplateID not found : " + DropedItem.m_nTemplateID );
            
            return null;
        }
        
        Vector3 vPos = new Vector3(DropedItem.m_vCurrPos.x, DropedItem.m_vCurrPos.y, DropedItem.m_vCurrPos.z);
		// The drop's stored position is replaced by pos when it is off the ground area, or when
		// Util.CanMoveTo fails for the path from pos to it, both raised 0.1 on y; only the data
		// changes, and the object spawns at pos in every case.
		if( false == MapManager.instance.m_GroundAreaData.CheckGroundArea(vPos) )
		{
			DropedItem.m_vCurrPos.x = pos.x;
			DropedItem.m_vCurrPos.y = pos.y;
			DropedItem.m_vCurrPos.z = pos.z;			
		}else{
			Vector3 vPos1 = new Vector3(pos.x, pos.y, pos.z);
			vPos1.y += 0.1f;
			Vector3 vPos2 = new Vector3(vPos.x, vPos.y, vPos.z);
			vPos2.y += 0.1f;
			if(Util.CanMoveTo(vPos1,vPos2) == false)
			{
				DropedItem.m_vCurrPos.x = pos.x;
				DropedItem.m_vCurrPos.y = pos.y;
				DropedItem.m_vCurrPos.z = pos.z;								
			}
		}
			
        GameObject itemObj = null;
        
        // Gold uses entry 0 and every other type uses entry 2, so the list needs at least three
        // prefabs; entry 1 is not used here.
        if( templateData.int_ItemType == ITEM_TYPE.ITEM_TYPE_GOLD )
        {
            itemObj = Instantiate( m_DropItemTypeList[0], pos, Quaternion.identity  ) as GameObject;
        }
        else
        {
            itemObj = Instantiate( m_DropItemTypeList[2], pos, Quaternion.identity ) as GameObject;
        }
        
        if( null == itemObj )
        {
            Debug.LogError( "m_pfDropItemIcon failed to create : " + DropedItem.m_nTemplateID );
            
            return null;
        }
        
        DropItemObject itemData = itemObj.GetComponent<DropItemObject>();
        
        if( null == itemData )
        {
            Debug.LogError( "DropItemObject failed to GetComponent : " + DropedItem.m_nTemplateID );
            
            return null;
        }
        
		// The next assignment replaces this freshly constructed value, so dropItem ends up as the
		// passed DropedItem with any position adjusted above.
		itemData.dropItem = new TDropedItem();
		itemData.dropItem = DropedItem;
        itemData.m_ItemType = templateData.int_ItemType;

        return itemData;
    }
}
