/*
 * Static helpers that turn a screen point into a ray and report what it hits within
 * GameOptionMgr's picking distance. The overloads differ in the point (mouse position or a given
 * one), the camera (Camera.main or one found by name in CameraMgr), an optional layer mask, and
 * whether one hit or all hits are returned. Each returns false on a miss.
 */
using UnityEngine;

public class Picking
{
	public static bool DebugMessage = false;
	
	//////////////////////////////////////////////////////
	// Enum
	
	// Picking type
	public enum PICKING_TYPE
	{
		MOVE,
		PICK,
		ATTACK
	};
	
	//////////////////////////////////////////////////////
	// Static Function

	/// <summary>
	/// 피킹 검사
	/// </summary>
	public static bool Test( out RaycastHit hit )
	{
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		bool picked = Physics.Raycast( ray, out hit, GameOptionMgr.instance.PickingLimitedDistance );
		if( !picked ) return false;
		if(DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK "+hit.transform.gameObject.name);
		
		return true;
	}

    public static bool Test(out RaycastHit hit, Vector3 position)
    {
        // position is in screen pixels, and its z value does not affect the ray.
        Ray ray = Camera.main.ScreenPointToRay(position);

        bool picked = Physics.Raycast(ray, out hit, GameOptionMgr.instance.PickingLimitedDistance);
        if (!picked) return false;
        if (DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK " + hit.transform.gameObject.name);

        return true;
    }

    public static bool Test(out RaycastHit hit, int cullingMask, Vector3 position, string cameraName)
    {
        CameraCtrl cameraCtrl = CameraMgr.instance.GetCamera(cameraName);

        if (null == cameraCtrl)
        {
            Util.DebugLog("null == cameraCtrl");
            // An out value must be assigned before returning, so a missing camera yields a default
            // RaycastHit with false.
            hit = new RaycastHit();
            return false;
        }


        Ray ray = cameraCtrl.camera.ScreenPointToRay(position);

        bool picked = Physics.Raycast(ray, out hit, GameOptionMgr.instance.PickingLimitedDistance, cullingMask);
        if (!picked) return false;
        if (DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK " + hit.transform.gameObject.name);

        return true;
    }

	public static bool Test( int cullingMask, out RaycastHit hit )
	{
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		// cullingMask is a layer bitmask: 1 << 8 restricts the cast to layer 8, and colliders on
		// other layers are passed through.
		bool picked = Physics.Raycast( ray, out hit, GameOptionMgr.instance.PickingLimitedDistance, cullingMask );
		if( !picked ) return false;
		if(DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK "+hit.transform.gameObject.name);
		
		return true;
	}

	public static bool Test( out RaycastHit[] hit )
	{
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		// RaycastAll returns hits unsorted, so hit[0] in the log is not necessarily the nearest
		// object.
		hit = Physics.RaycastAll(ray, GameOptionMgr.instance.PickingLimitedDistance );
		if( hit == null || hit.Length == 0 ) return false;
		if(DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK "+hit[0].transform.gameObject.name);
		
		return true;
	}

	public static bool Test( int cullingMask, out RaycastHit[] hit )
	{
		Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		hit = Physics.RaycastAll(ray, GameOptionMgr.instance.PickingLimitedDistance, cullingMask );
		if( hit == null || hit.Length == 0 ) return false;
		if(DebugMessage) Util.DebugLog("Picking.Test() Target Picking OK "+hit[0].transform.gameObject.name);
		
		return true;
	}
}
