/*
 * On Start it builds a GroundAreaData from the parent object and publishes it to MapManager for
 * bounds checks.
 */
using UnityEngine;

public class Ground : MonoBehaviour {

    private GroundAreaData areaData;

    void Start()
    {
        areaData = new GroundAreaData();

        Transform MapCollider = transform.parent;
        // With no parent, it returns before MapManager is updated.
        if (MapCollider == null )
        {
            Debug.LogError("Map Collider GameObject == null");
            return;
        }

        if (MapCollider.gameObject.CompareTag("MapCollision") == false)
        {
            // A wrong tag is only logged; Init and the MapManager assignment still run.
            Debug.LogError("MapCollider TagNameError : MapCollision != " + MapCollider.gameObject.tag);
        }

        areaData.Init(MapCollider.gameObject);
        MapManager.instance.m_GroundAreaData = areaData;
    }

    void OnDestory()
    {
        MapManager.instance.m_GroundAreaData = null;
    }
}
