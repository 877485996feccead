/*
 * Finds named box colliders under a map-collision object and works out the inner X/Z bounds
 * between the Left/Right and Back/Front walls. CheckGroundArea then tests a position against those
 * bounds with a 0.5 margin. Init must run first, because the bounds stay at zero until then.
 */
using UnityEngine;

public class GroundAreaData
{
    public BoxCollider Top;
    public BoxCollider Bottom;
    public BoxCollider Ground;
    public BoxCollider Left;
    public BoxCollider Right;
    public BoxCollider Front;
    public BoxCollider Back;

    public float minX;
    public float maxX;
    public float minZ;
    public float maxZ;

    public void Init(GameObject mapCollision)
    {
        if (mapCollision == null)
        {
            Util.DebugLog("Not found MapCollision .... ");
            return;
        }
        BoxCollider[] childrens = mapCollision.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider child in childrens)
        {
            // Matches exact child names. Names not listed are ignored, and a later duplicate
            // overwrites an earlier one.
            switch (child.name)
            {
                case "Back":
                    Back = child;
                    break;
                case "Bottom":
                    Bottom = child;
                    break;
                case "front":
                    Front = child;
                    break;
                case "Ground":
                    Ground = child;
                    break;
                case "Left":
                    Left = child;
                    break;
                case "Right":
                    Right = child;
                    break;
                case "Top":
                    Top = child;
                    break;
            }
        }
        // Takes each wall's inner face as its centre plus or minus half its size. For example,
        // Left at x = -10 with size 2 gives minX = -9. The size is in local units and the
        // collider's centre offset is not added, so this holds for unscaled colliders centred on
        // their transforms.
        minX = Left.transform.position.x + (Left.size.x * 0.5f);
        maxX = Right.transform.position.x - (Right.size.x * 0.5f);
        minZ = Back.transform.position.z + (Back.size.z * 0.5f);
        maxZ = Front.transform.position.z - (Front.size.z * 0.5f);
    }

    public bool CheckGroundArea(Vector3 pos)
    {
        // Keeps accepted positions 0.5 inside each wall; for example, with minX = -9, any x below
        // -8.5 is rejected.
        float fMin = 0.5f;

        if (pos.x < minX + fMin)
            return false;

        if (pos.x > maxX - fMin)
            return false;

        if(pos.z < minZ + fMin)
            return false;

        if (pos.z > maxZ - fMin)
            return false;
        return true;
    }
}
