/*
 * Static helpers for a Unity game: list shuffling, direction and speed lookups, ground raycasts
 * and random ground positions, collision probes, hierarchy searches, rank-to-colour and
 * rank-to-text conversion, time formatting, skill animation timing, gated debug logging, and
 * string encryption and byte-level string encoding. The ground helpers build on each other:
 * GetRandomPos checks MapManager's ground area, reads the height through GetGroundHeight and
 * confirms the path with CanMoveTo, which calls IsRayCollided. Shared state is limited to the
 * cached main camera, the debug-log switch and the two world matrices. The two matrices hold the
 * all-zero struct default until CreateWorldMatrix runs. WriteTemplateString and ReadTemplateString
 * share a flag, length and inverted-byte layout built on EncodingString and DecodingString, so
 * they must be used as a pair.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Globalization;

public class Util
{
    /// <summary>
    /// Transposed localToWorld matrix of the "Ground" child found by CreateWorldMatrix. It is
    /// identity when that object is missing, and the zero matrix before CreateWorldMatrix has run.
    /// </summary>
    private static Matrix4x4 g_WorldLeaningMatrix;
    /// <summary>
    /// Transpose of the inverse of that same matrix, always set together with g_WorldLeaningMatrix.
    /// </summary>
    private static Matrix4x4 g_WorldLeaningInvMatrix;
    /// <summary>
    /// Cached camera object, filled lazily by GetMainCamera.
    /// </summary>
    private static GameObject s_MainCameraObject = null;
    /// <summary>
    /// Switch for the DebugLog and DebugLogWarning wrappers. It is false by default, so nothing is
    /// logged until SetOutputDebugLog(true) is called.
    /// </summary>
    public static bool s_OutputDebugLog;

    /// <summary>
    /// Returns a new list holding the same elements in random order; the input list is not changed.
    /// Each pass picks a random index in the shrinking copy, moves that element to the result and
    /// removes it from the copy. Every element therefore appears exactly once, so [a,b,c] may
    /// become [c,a,b]. An empty input returns an empty list.
    /// </summary>
    public static List<E> ShuffleList<E>(List<E> inputList)
    {
        List<E> randomList = new List<E>();
        List<E> sourceList = new List<E>(inputList);
        System.Random r = new System.Random();

        int randomIndex = 0;

        // The loop stops when the result is as long as the input, so it runs once per element and
        // sourceList is empty at the end.
        while (inputList.Count != randomList.Count)
        {
            // Next's upper bound is exclusive, so the index is always valid for the current copy.
            randomIndex = r.Next(0, sourceList.Count);
            randomList.Add(sourceList[randomIndex]);
            sourceList.RemoveAt(randomIndex);
        }
        return randomList;
    }

    /// <summary>
    /// Maps a move direction to a speed multiplier: 1.0 for horizontal moves and for unknown
    /// values, 3.3 for the four diagonals, and 2.8 for straight up or down.
    /// </summary>
    public static float GetSpeedFactor(AngleType angle, bool IsNpc = true)
    {
        switch (angle)
        {
            case AngleType.eLeft:
            case AngleType.eRight:
                return 1.0f;
            case AngleType.eLeftUp:
            case AngleType.eRightUp:
            case AngleType.eRightDown:
            case AngleType.eLeftDown:
                //RATIO_DIAGONAL_MOVE
                return 3.3f;
            case AngleType.eUp:
            case AngleType.eDown:
                return 2.8f;
            default:
                return 1.0f;
        }
    }

    /// <summary>
    /// Sets the active state of pParent and its whole subtree. It recurses into the children before
    /// calling SetActiveRecursively on the parent itself; a null parent does nothing.
    /// </summary>
    public static void SetActiveObject(GameObject pParent, bool bState)
    {
        if (pParent != null)
        {
            for (int i = 0; i < pParent.transform.GetChildCount(); i++)
            {
                Transform tf = pParent.transform.GetChild(i);
                if (tf != null)
                {
                    GameObject pChildObject = tf.gameObject;
                    if (pChildObject != null)
                    {
                        SetActiveObject(pChildObject, bState);
                    }
                }
            }
            pParent.SetActiveRecursively(bState);
        }
    }

    /// <summary>
    /// Returns the constant 2.25; no terrain data is read.
    /// </summary>
    public static float GetZFactorByTerrainResolution()
    {
        return (2.25f);
    }

    /// <summary>
    /// Picks the facing from the horizontal part of a move: any left-leaning direction faces left
    /// and any right-leaning one faces right. Pure up, down or unknown directions keep currLookDir,
    /// so a character moving straight up keeps the facing it already had.
    /// </summary>
    public static LookDirections CalcLookDirectionFromMoveDirection(AngleType angleType, LookDirections currLookDir)
    {
        switch (angleType)
        {
            case AngleType.eLeft:
            case AngleType.eLeftUp:
            case AngleType.eLeftDown:
                {
                    return LookDirections.eLeft;
                }
            case AngleType.eRightUp:
            case AngleType.eRight:
            case AngleType.eRightDown:
                {
                    return LookDirections.eRight;
                }
            default:
                {
                    return currLookDir;
                }
        }
    }

    /// <summary>
    /// Hashes the ASCII bytes of the input with SHA-1 and returns the 20-byte digest as 40
    /// uppercase hex digits.
    /// </summary>
    public static string EncodingMD5(string input)
    {
        SHA1 sha1 = SHA1.Create();
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);
        byte[] hash = sha1.ComputeHash(inputBytes);

        string result = string.Empty;
        int len = hash.GetLength(0);

        for (int i = 0; i < len; i++)
        {
            // "X2" gives two uppercase hex digits per byte, with a leading zero where needed, so
            // byte 0x0A becomes "0A".
            result += hash[i].ToString("X2");
        }


        return result;
    }

    /// <summary>
    /// Tests whether End lies within Range of Start on the X and Z axes separately; Y is ignored,
    /// and a negative Range component turns off the check on that axis. The limits are inclusive.
    /// Example: Start (0,0,0), End (3,5,-4) and Range (-1,0,4) skip X, find |0-(-4)| = 4 &lt;= 4,
    /// and return true.
    /// </summary>
    public static bool CheckRange(Vector3 Start, Vector3 End, Vector3 Range)
    {
        float range_x = Mathf.Abs(Start.x - End.x);
        float range_z = Mathf.Abs(Start.z - End.z);

        if ((Range.x < 0) || (range_x <= Range.x))
        {
            if ((Range.z < 0) || (range_z <= Range.z))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Casts a ray straight down from height 10 at the given X and Z, up to 15 units, against the
    /// "Ground" layer only. Ground between y = 10 and y = -5 is found this way. Returns the hit
    /// height, or 0 when nothing is hit.
    /// </summary>
    public static float GetGroundHeight(Vector3 pos)
    {
        // pos is a copy of the caller's struct, so overwriting y here does not move the caller's
        // position.
        pos.y = 10f;
        int groundMask = 1 << (LayerMask.NameToLayer("Ground"));
        RaycastHit rayHit;
        if (Physics.Raycast(pos, Vector3.down, out rayHit, 15, groundMask))
        {
            return rayHit.point.y;
        }

        return 0f;
    }

    /// <summary>
    /// Measures the distance from target to the "Ground" object under it by casting from y = 1000
    /// along the target's negative up axis. The result is the 3D distance from the hit point to the
    /// target, made negative when the target lies below that point. It is 0 when no hit is named
    /// "Ground".
    /// </summary>
    public static float GetDistancefromGround(Transform target)
    {
        Vector3 pos = target.position;
        pos.y = 1000f;
        RaycastHit[] rayList = Physics.RaycastAll(pos, -target.up);
        float distance = 0f;

        // RaycastAll does not sort its hits. With several objects named "Ground" on the path, the
        // one used is whichever comes first in the array.
        foreach (RaycastHit ray in rayList)
        {
            if (ray.transform.name == "Ground")
            {
                distance = Vector3.Distance(ray.point, target.position);
                if (target.position.y < ray.point.y)
                    distance *= -1;
                break;
            }
        }

        return distance;
    }

    /// <summary>
    /// Distance in the XZ plane only; Y is ignored. Example: (0,5,0) to (3,-2,4) gives sqrt(9 + 16)
    /// = 5.
    /// </summary>
    public static float Magnitude2D(Vector3 pos, Vector3 tarPos)
    {
        float xDist = tarPos.x - pos.x;
        float zDist = tarPos.z - pos.z;
        float mag2 = (xDist * xDist) + (zDist * zDist);

        // mag2 is a sum of squares, so this branch covers coincident points and returns 0 for
        // them.
        if (mag2 > 0)
        {
            return (Mathf.Sqrt(mag2));
        }
        else
        {
            return (0);
        }
    }

    /// <summary>
    /// Returns false when something blocks a ray from currPos toward destPos on the "Collider"
    /// layer, as judged by IsRayCollided. The ray is exactly as long as the gap between the two
    /// points.
    /// </summary>
    public static bool CanMoveTo(Vector3 currPos, Vector3 destPos)
    {
        List<string> List_Mask = new List<string>();
        List_Mask.Add("Collider");

        Vector3 normalVec;
        normalVec = Vector3.Normalize(destPos - currPos);
        float fMag = Vector3.Magnitude(destPos - currPos);

        if (Util.IsRayCollided(currPos, normalVec, fMag, List_Mask))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Tries up to three random offsets within ±fDist_X and ±fDist_Z of currPos. A candidate is
    /// accepted only when MapManager reports it inside the ground area and CanMoveTo finds the
    /// straight path free. Its height is then set 0.05 above the ground found by GetGroundHeight.
    /// If all three tries fail, currPos is returned unchanged.
    /// </summary>
    public static Vector3 GetRandomPos(Vector3 currPos, float fDist_X, float fDist_Z)
    {
        for (int i = 0; i < 3; i++)
        {
            Vector3 pos = new Vector3(currPos.x, currPos.y, currPos.z);
            float fDistX = UnityEngine.Random.Range(-fDist_X, fDist_X);
            float fDistZ = UnityEngine.Random.Range(-fDist_Z, fDist_Z);
            pos.x += fDistX;
            pos.z += fDistZ;

            if (MapManager.instance.m_GroundAreaData.CheckGroundArea(pos))
            {
                pos.y = Util.GetGroundHeight(pos);
                pos.y += 0.05f;
                if (Util.CanMoveTo(currPos, pos))
                    return pos;
            }
        }

        return currPos;
    }

    /// <summary>
    /// Tries the entries of a direction table in a partly shuffled order and steps a random
    /// distance along each. The first candidate inside the ground area is returned with its Y set
    /// to the ground height. Unlike GetRandomPos, there is no obstacle check and no lift above the
    /// ground. currPos is returned when no candidate is inside the area.
    /// </summary>
    public static Vector3 GetRandomPosToMove(Vector3 currPos, float fDist_X, float fDist_Z)
    {
        AngleType[] TempAngleType = new AngleType[8] { 
            AngleType.eLeft, AngleType.eLeftUp, AngleType.eUp, AngleType.eRightUp,
            AngleType.eRight, AngleType.eRightDown, AngleType.eDown, AngleType.eLeft
        };

        // Six random swaps of table entries. idx1 and idx2 may be equal, in which case that swap
        // changes nothing.
        for (int j = 0; j < 6; j++)
        {
            int idx1 = UnityEngine.Random.Range(0, 8);
            int idx2 = UnityEngine.Random.Range(0, 8);

            AngleType eTemp = TempAngleType[idx1];
            TempAngleType[idx1] = TempAngleType[idx2];
            TempAngleType[idx2] = eTemp;

        }

        for (int i = 0; i < 8; i++)
        {
            {

                // The two random values are combined as a hypotenuse, so the step ranges from 0 up
                // to sqrt(fDist_X² + fDist_Z²). For example, 3 and 4 give a step of 5 along the
                // chosen direction.
                float fDistX = UnityEngine.Random.Range(0, fDist_X);
                float fDistZ = UnityEngine.Random.Range(0, fDist_Z);

                float fDist = Mathf.Sqrt(fDistX * fDistX + fDistZ * fDistZ);
                Vector3 vecDir = MathfEx.AngleTypeToDirection(TempAngleType[i], true);

                Vector3 Pos = currPos + fDist * vecDir;

                if (MapManager.instance.m_GroundAreaData.CheckGroundArea(Pos))
                {
                    Pos.y = Util.GetGroundHeight(Pos);
                    return Pos;
                }
            }
        }

        return currPos;
    }

    /// <summary>
    /// Casts a ray of length fDist against the named layers and returns true on the first hit that
    /// counts as blocking. Hits on objects named "NPC" are skipped when their RuntimeObjectData
    /// holds a tObject whose mob type is not MOB_TYPE_PROP. Props, NPCs lacking that data, and
    /// every other hit all block.
    /// </summary>
    public static bool IsRayCollided(Vector3 pos, Vector3 dir, float fDist, List<string> List_Mask)
    {
        int Filter = 0;

        for (int i = 0; i < List_Mask.Count; i++)
        {
            // The & 0x1F keeps the shift between 0 and 31. An unknown layer name makes NameToLayer
            // return -1, which this turns into bit 31.
            Filter += 1 << (LayerMask.NameToLayer(List_Mask[i]) & 0x1F);
        }

        Ray ray = new Ray(pos, dir);
        RaycastHit[] res = Physics.RaycastAll(ray, fDist, Filter);
        foreach (RaycastHit r in res)
        {
            if (r.transform.name == "NPC")
            {
                RuntimeObjectData runtimeObjectData = r.transform.gameObject.GetComponent<RuntimeObjectData>();

                if (runtimeObjectData != null)
                {
                    TObject tObject = runtimeObjectData.tObject;

                    if (null != tObject)
                    {
                        if (tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_PROP)
                        {
                            continue;
                        }
                    }
                }
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks, in the XZ plane, whether a ray from pos along dir runs into a prop other than the
    /// caller's own object within fDist. Objects in ObjectMgr are tested in dictionary order. Each
    /// must lie closer than fDist, and the ray's closest approach to its bounds centre must fall
    /// inside a circle of squared radius 1.5 × (extents.x² + extents.z²). It must also be a
    /// MOB_TYPE_PROP. The first object passing these tests makes the method return true. ResLen is
    /// then set to the XZ distance to the nearer circle crossing, or left at 0 when the segment
    /// crosses no circle.
    /// </summary>
    public static bool IsRayCollidedFromZone(Vector3 pos, Vector3 dir, float fDist, RuntimeObjectData pRuntimeObjectData, out float ResLen)
    {
        ResLen = 0f;

        // pRuntimeObjectData.tObject must be non-null, because its id is read for every candidate.
        if (null == pRuntimeObjectData)
            return false;

        // Flattening and normalising dir makes the test two-dimensional. A vertical dir becomes
        // the zero vector, so the denom check below then skips every object and the method returns
        // false.
        dir.y = 0.0f;
        dir.Normalize();

        Vector3 p0 = pos;
        p0.y = 0.0f;

        foreach (KeyValuePair<int, ObjectInfo> obj in ObjectMgr.instance.objectInfo)
        {
            ObjectInfo other = obj.Value;

            if (null == other.runtimeObjectData)
                continue;

            if (null == other.runtimeObjectData.tObject)
                continue;

            // Skips the caller's own object by comparing tObject ids.
            if (pRuntimeObjectData.tObject.id == other.runtimeObjectData.tObject.id)
                continue;

            // This range test uses the full 3D positions, Y included, before any flattening.
            Vector3 diff = pos - other.transform.position;
            float distSq = Vector3.Dot(diff, diff);

            if (distSq >= fDist * fDist)
                continue;

            // radius holds a squared length here, so it is compared against squared distances
            // until the square root further down.
            float radius = other.runtimeObjectData.bounds.extents.x * other.runtimeObjectData.bounds.extents.x
                          + other.runtimeObjectData.bounds.extents.z * other.runtimeObjectData.bounds.extents.z;
            // Scaling the squared radius by 1.5 widens the actual radius by a factor of about
            // 1.22.
            radius *= 1.5f;      // reserve collision

            Vector3 p1 = other.transform.position + other.runtimeObjectData.bounds.center;
            p1.y = 0.0f;

            float denom = Vector3.Dot(dir, dir); ;
            if (0 == denom)
                continue;
            // With dir normalised, denom is 1, so tmid is the projection of p1 - p0 onto dir.
            // Example: p0 (0,0,0), dir (1,0,0) and p1 (4,0,3) give tmid 4 and pm (4,0,0), three
            // units from the centre. tmid is not clamped, so an object behind pos can also pass
            // this test.
            float tmid = Vector3.Dot(p1, dir) - Vector3.Dot(p0, dir) / denom;
            Vector3 pm = p0 + tmid * dir;               // the closest point between new ray and other

            diff = p1 - pm;
            distSq = Vector3.Dot(diff, diff);

            if (distSq >= radius)
                continue;

            if (other.runtimeObjectData.tObject.GetMobType() != MOB_TYPE_DEF.MOB_TYPE_PROP)
                continue;

            // From here on, radius is the true radius used for the circle test.
            radius = (float)Mathf.Sqrt(radius);

            // p2 is the segment end, fDist along dir. p0, p2 and p1 all have Y = 0, so the sphere
            // test reduces to a circle in XZ.
            Vector3 p2 = p0 + fDist * dir;
            float[] pSPSIResult = sphere_line_intersection(p0.x, p0.y, p0.z, p2.x, p2.y, p2.z, p1.x, p1.y, p1.z, radius);
            // Index 0 holds the crossing count. Indices 1 and 3 are the first crossing's X and Z,
            // and 4 and 6 are the second crossing's.
            if (pSPSIResult[0] > 0)
            {
                float fXDist = pos.x - pSPSIResult[1];
                float fZDist = pos.z - pSPSIResult[3];
                float fResLen = Mathf.Sqrt(fXDist * fXDist + fZDist * fZDist);

                if (pSPSIResult[0] == 1)
                {
                    ResLen = fResLen;
                }
                else if (pSPSIResult[0] == 2)
                {
                    float fSecondXDist = pos.x - pSPSIResult[4];
                    float fSecondZDist = pos.z - pSPSIResult[6];
                    float fSecondRestLen = Mathf.Sqrt(fSecondXDist * fSecondXDist + fSecondZDist * fSecondZDist);

                    // The nearer of the two crossings is the one reported.
                    if (fSecondRestLen < fResLen)
                    {
                        ResLen = fSecondRestLen;
                    }
                    else
                    {
                        ResLen = fResLen;
                    }
                }
            }
            // The log line and the true result are produced even when the segment misses the
            // circle and ResLen stays 0.
            Util.DebugLog(pRuntimeObjectData.name + "-->" + other.runtimeObjectData.name + "--->" + ResLen.ToString());
            return true;
        }

        return false;
    }

    public static float square(float f)
    {
        return f * f;
    }

    /// <summary>
    /// Intersects the infinite line through points 1 and 2 with the sphere at point 3 of radius r.
    /// It solves a·d² + b·d + c = 0 for d in point1 + d·(point2 - point1). Element 0 of the result
    /// is the crossing count (0, 1 or 2), followed by one or two XYZ triples. d is not limited to
    /// 0..1, so crossings beyond either end are returned too. Example: line (0,0,0)-(10,0,0),
    /// centre (5,0,0), r 2 give a=100, b=-100, c=21, e=1600, d = 0.7 and 0.3, so the crossings are
    /// x = 7 and x = 3.
    /// </summary>
    public static float[] sphere_line_intersection(float x1, float y1, float z1, float x2, float y2, float z2, float x3, float y3, float z3, float r)
    {
        float a, b, c, d, e;
        float[] xyz = new float[7];
        /* line point 1 (x1, y1, z1) line point 2 (x2, y2, z2) sphere center (x3, y3, z3) */
        a = Util.square(x2 - x1) + Util.square(y2 - y1) + Util.square(z2 - z1);
        b = 2 * ((x2 - x1) * (x1 - x3) + (y2 - y1) * (y1 - y3) + (z2 - z1) * (z1 - z3));
        // c is |point1 - centre|² - r², expanded term by term.
        c = Util.square(x3) + Util.square(y3) + Util.square(z3) + Util.square(x1) + Util.square(y1) + Util.square(z1) - 2 * (x3 * x1 + y3 * y1 + z3 * z1) - Util.square(r);
        e = b * b - 4 * a * c;

        // e is the discriminant, and its sign gives the number of crossings.
        if (e < 0)
        {           /* no intersection */
            xyz[0] = 0;
            return (xyz);
        }
        else if (e == 0)
        {	   /*one intersection*/
            xyz[0] = 1;
            d = -b / (2 * a);
            xyz[1] = x1 + d * (x2 - x1);
            xyz[2] = y1 + d * (y2 - y1);
            xyz[3] = z1 + d * (z2 - z1);
            return (xyz);
        }
        else if (e > 0)
        {	  /*two intersection*/
            xyz[0] = 2;
            d = (-b + Mathf.Sqrt(Util.square(b) - 4 * a * c)) / (2 * a);
            xyz[1] = x1 + d * (x2 - x1);
            xyz[2] = y1 + d * (y2 - y1);
            xyz[3] = z1 + d * (z2 - z1);
            d = (-b - Mathf.Sqrt(Util.square(b) - 4 * a * c)) / (2 * a);
            xyz[4] = x1 + d * (x2 - x1);
            xyz[5] = y1 + d * (y2 - y1);
            xyz[6] = z1 + d * (z2 - z1);
            return (xyz);
        }

        // Reached only when e is NaN, since every other value matches one of the three branches.
        // The array then reports 0 crossings.
        return (xyz);
    }

    /// <summary>
    /// Depth-first search below Parent for the first descendant named Name. Each child is compared
    /// before its own children are searched, so an earlier sibling's subtree wins over a later
    /// sibling. Parent itself is not compared, and a null Parent or no match returns null.
    /// </summary>
    public static GameObject FindChildObjectFromParent(GameObject Parent, String Name)
    {
        if (Parent != null)
        {
            for (int i = 0; i < Parent.transform.GetChildCount(); i++)
            {
                Transform tf = Parent.transform.GetChild(i);
                if (tf.gameObject.name.CompareTo(Name) == 0)
                {
                    return tf.gameObject;
                }
                else
                {
                    if (tf.GetChildCount() > 0)
                    {
                        GameObject result = FindChildObjectFromParent(tf.gameObject, Name);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
        }

        return null;
    }

    public static Matrix4x4 GetWorldLeaningMatrix()
    {
        return (g_WorldLeaningMatrix);
    }

    public static Matrix4x4 GetWorldLeaningInvMatrix()
    {
        return (g_WorldLeaningInvMatrix);
    }

    /// <summary>
    /// Builds the world matrices from the "Ground" child of the object tagged "MapCollision". It
    /// stores the transposes of that child's localToWorld matrix and of its inverse. Both matrices
    /// fall back to identity when either object is missing.
    /// </summary>
    public static void CreateWorldMatrix()
    {
        g_WorldLeaningMatrix = Matrix4x4.identity;
        g_WorldLeaningInvMatrix = Matrix4x4.identity;

        GameObject pMapCollisionObj = GameObject.FindGameObjectWithTag("MapCollision");
        if (pMapCollisionObj != null)
        {
            GameObject pGroundObj = (GameObject)Util.FindChildObjectFromParent(pMapCollisionObj, "Ground");
            if (pGroundObj != null)
            {
                g_WorldLeaningMatrix = pGroundObj.transform.localToWorldMatrix;
                g_WorldLeaningInvMatrix = pGroundObj.transform.localToWorldMatrix.inverse;

                // The transpose of an inverse equals the inverse of the transpose, so the two
                // stored matrices remain inverses of each other.
                g_WorldLeaningMatrix = g_WorldLeaningMatrix.transpose;
                g_WorldLeaningInvMatrix = g_WorldLeaningInvMatrix.transpose;
            }
        }
    }

    //CSV파일의 아이템 등급 값을 받아 Color값으로 컨버트
    public static Color ConvertToColor(int itemGrade)
    {
        // Grades 1 to 6 pick a packed 0xRRGGBB value. Any other grade keeps this default, which is
        // the same value as grade 1.
        int color = 0xC0C0C0; // default : normal

        if (itemGrade == 1)
            color = 0xC0C0C0;
        else if (itemGrade == 2)
            color = 0xFFFFFF;
        else if (itemGrade == 3)
            color = 0x0000CD;
        else if (itemGrade == 4)
            color = 0xFFFF00;
        else if (itemGrade == 5)
            color = 0xFF8C00;
        else if (itemGrade == 6)
            color = 0x800080;

        // Masks and shifts unpack each channel, and division by 255 scales it to 0..1 with alpha
        // 1. Grade 5's 0xFF8C00 gives red 255, green 140, blue 0, which is (1, 0.549, 0).
        int red = (color & 0xFF0000) >> 16;
        int green = (color & 0x00FF00) >> 8;
        int blue = (color & 0x0000FF);

        return new Color { a = 1, r = (red / 255.0f), g = (green / 255.0f), b = (blue / 255.0f) };
    }

    /// <summary>
    /// Maps a game rank to a colour; unknown ranks get white, like Easy. VeryHard gives (1, 0.6,
    /// about 0.004).
    /// </summary>
    public static Color ConvertToColor(eGAMERANK rank)
    {
        Color returnColor;
        returnColor = new Color();
        switch (rank)
        {
            case eGAMERANK.Easy:
                returnColor = Color.white;
                break;

            case eGAMERANK.Normal:
                returnColor = Color.green;
                break;

            case eGAMERANK.Hard:
                returnColor = new Color(1.0f,0.2f,0.6f);
                break;

            case eGAMERANK.VeryHard:
                returnColor = new Color(1.0f,0.6f,1.0f/255);
                break;

            default:
                returnColor = Color.white;
                break;
        }

        return returnColor;

    }

    /// <summary>
    /// Returns the text for a game rank from MessageStringManager's template table. When the
    /// template is missing, it falls back to the numeric template id as text, and unknown ranks
    /// return "Error". MessageStringManager.instance is dereferenced for every known rank, so it
    /// must exist.
    /// </summary>
    public static string ConvertToString(eGAMERANK rank)
    {
        string returnString = string.Empty;
        MessageStringData temp = null;
        switch (rank)
        {
            case eGAMERANK.Easy:
                temp = MessageStringManager.instance.FindMessageTemplate(102007);
                returnString = temp == null ? "102007" : temp.text_String;
                break;

            case eGAMERANK.Normal:
                temp = MessageStringManager.instance.FindMessageTemplate(102008);
                returnString = temp == null ? "102008" : temp.text_String;
                break;

            case eGAMERANK.Hard:
                temp = MessageStringManager.instance.FindMessageTemplate(102009);
                returnString = temp == null ? "102009" : temp.text_String;
                break;

            case eGAMERANK.VeryHard:
                temp = MessageStringManager.instance.FindMessageTemplate(102010);
                returnString = temp == null ? "102010" : temp.text_String;
                break;

            default:
                returnString = "Error";
                break;
        }

        return returnString;
    }

    /// <summary>
    /// Uses the same lookup pattern for result ranks, except that D returns the literal "D" without
    /// any lookup. C through SSS use consecutive template ids 111006 to 111011.
    /// </summary>
    public static string ConvertToString(eRESULTRANK rank)
    {
        string returnString = string.Empty;
        MessageStringData temp = null;
        switch (rank)
        {
            //D
            case eRESULTRANK.D:
                returnString = "D";
                break;
            case eRESULTRANK.C:
                temp = MessageStringManager.instance.FindMessageTemplate(111006);
                returnString = temp == null ? "111006" : temp.text_String;
                break;
            case eRESULTRANK.B:
                temp = MessageStringManager.instance.FindMessageTemplate(111007);
                returnString = temp == null ? "111007" : temp.text_String;
                break;
            case eRESULTRANK.A:
                temp = MessageStringManager.instance.FindMessageTemplate(111008);
                returnString = temp == null ? "111008" : temp.text_String;
                break;
            case eRESULTRANK.S:
                temp = MessageStringManager.instance.FindMessageTemplate(111009);
                returnString = temp == null ? "111009" : temp.text_String;
                break;
            case eRESULTRANK.SS:
                temp = MessageStringManager.instance.FindMessageTemplate(111010);
                returnString = temp == null ? "111010" : temp.text_String;
                break;
            case eRESULTRANK.SSS:
                temp = MessageStringManager.instance.FindMessageTemplate(111011);
                returnString = temp == null ? "111011" : temp.text_String;
                break;

            default:
                returnString = "Error";
                break;
        }

        return returnString;
    }

    /// <summary>
    /// Uses the same pattern for the random and ordered stage distribution types; any other value
    /// returns "Error".
    /// </summary>
    public static string ConvertToString(STAGE_DISTRIBUTE_TYPE type)
    {
        string returnString = string.Empty;
        MessageStringData temp = null;
        switch (type)
        {
            case STAGE_DISTRIBUTE_TYPE.STAGE_DISTRIBUTE_TYPE_RANDOM:
                temp = MessageStringManager.instance.FindMessageTemplate(102017);
                returnString = temp == null ? "102017" : temp.text_String;
                break;

            case STAGE_DISTRIBUTE_TYPE.STAGE_DISTRIBUTE_TYPE_ORDER:
                temp = MessageStringManager.instance.FindMessageTemplate(102018);
                returnString = temp == null ? "102018" : temp.text_String;
                break;

            default:
                returnString = "Error";
                break;
        }

        return returnString;
    }

    /// <summary>
    /// Parses a six-character RRGGBB hex string into an opaque colour; any other length returns
    /// white. Example: "FF8000" gives 255, 128, 0, which is (1, 0.502, 0). A leading '#' makes the
    /// length 7, so that input returns white. Non-hex characters in a six-character string make
    /// int.Parse throw a FormatException.
    /// </summary>
    public static Color HexStringToColor(string hexColor)
    {
        if (hexColor.Length != 6)
            return Color.white;

        string R = hexColor.Substring(0, 2);
        string G = hexColor.Substring(2, 2);
        string B = hexColor.Substring(4, 2);

        Color rgbColor = Color.white;

        int colR = int.Parse(R, NumberStyles.HexNumber);
        int colG = int.Parse(G, NumberStyles.HexNumber);
        int colB = int.Parse(B, NumberStyles.HexNumber);

        rgbColor = new Color(colR / 255.0f, colG / 255.0f, colB / 255.0f);

        return rgbColor;
    }

    /// <summary>
    /// Pauses or resumes the client state machine of the objects in ObjectMgr. Each object with a
    /// full data chain is given an IDLE message through MakeFsmMessage, and then SetPause is called
    /// with the enable flag. Resuming is skipped entirely while PartyMgr reports the zone not ready
    /// to run, whereas pausing always proceeds. Objects missing their data or state machine manager
    /// are logged and skipped.
    /// </summary>
    public static void SetAllPlayFamManager(bool enable)
    {
        if (enable && !PartyMgr.instance.IsZoneReadyToRun())
        {
            return;
        }

        Dictionary<int, ObjectInfo> List = ObjectMgr.instance.GetObjectList();

        if (List == null)
        {
            AndroidManager.instance.AndroidLog("ObjectMgr list is null");
            return;
        }

        // One message object is reused for all objects; MakeFsmMessage rewrites it before each
        // SetPause call.
        ClientFsmMessage msg = new ClientFsmMessage();
        foreach (KeyValuePair<int, ObjectInfo> element in List)
        {
            if (element.Value == null) AndroidManager.instance.AndroidLog("element.ObjectInfo is null");
            else if (element.Value.runtimeObjectData == null) AndroidManager.instance.AndroidLog("element.ObjectInfo.runtimeObjectData is null");
            else if (element.Value.runtimeObjectData.m_ClientFsmManager == null)
                AndroidManager.instance.AndroidLog("element.ObjectInfo.runtimeObjectData.m_ClientFsmManager is null");
            else
            {
                if (element.Value == null) AndroidManager.instance.AndroidLog("!!element.ObjectInfo is null");
                if (element.Value.runtimeObjectData == null) AndroidManager.instance.AndroidLog("!!element.ObjectInfo.runtimeObjectData is null");
                if (element.Value.runtimeObjectData.m_ClientFsmManager == null) AndroidManager.instance.AndroidLog("!!element.ObjectInfo.runtimeObjectData.m_ClientFsmManager is null");
                if (msg == null) AndroidManager.instance.AndroidLog("!!msg is null");
                element.Value.runtimeObjectData.m_ClientFsmManager.MakeFsmMessage(msg, COMMAND_TYPE.IDLE, -1);
                element.Value.runtimeObjectData.m_ClientFsmManager.SetPause(enable, element.Value.runtimeObjectData, msg);
            }
        }

        if (enable)
            AndroidManager.instance.AndroidLog("Move Play");
        else
            AndroidManager.instance.AndroidLog("Stop Play");
    }

    /// <summary>
    /// Looks up name under Target with Transform.Find, which also accepts slash-separated paths,
    /// and stores the result in tf. Returns whether it was found; a miss is logged through DebugLog
    /// and leaves tf null.
    /// </summary>
    public static bool FindChild(ref Transform tf, string name, Transform Target)
    {
        tf = Target.Find(name);
        if (null == tf)
        {
            Util.DebugLog("Not found Transform : " + name);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks direct children only, not deeper descendants, and returns the first one whose name
    /// matches exactly under ordinal comparison. Returns null when none matches.
    /// </summary>
    public static Transform FindTransform(GameObject gameobj, string Name)
    {
        for (int i = 0; i < gameobj.transform.GetChildCount(); i++)
        {
            Transform tf = gameobj.transform.GetChild (i);
            if (tf != null && tf.gameObject != null )
            {
                if(tf.gameObject.name.Equals(Name))
                {
                    return (tf.gameObject.transform);
                }
            }
        }

        return (null);
    }

    /// <summary>
    /// Performs the same direct-children search as FindTransform, but returns the GameObject
    /// instead of the Transform.
    /// </summary>
    public static GameObject FindGameObject(GameObject gameobj, string Name)
    {
        for (int i = 0; i < gameobj.transform.GetChildCount(); i++)
        {
            Transform tf = gameobj.transform.GetChild(i);
            if (tf != null && tf.gameObject != null)
            {
                if (tf.gameObject.name.Equals(Name))
                {
                    return (tf.gameObject);
                }
            }
        }

        return (null);
    }

    /// <summary>
    /// Sets Layer on ModLayerObj and, by recursion, on every descendant.
    /// </summary>
    public static void ModifyChildLayer(GameObject ModLayerObj, int Layer)
    {
        ModLayerObj.layer = Layer;

        for( int i = 0, nChildCount = ModLayerObj.transform.GetChildCount(); i < nChildCount; ++i )
        {
            Transform tf = ModLayerObj.transform.GetChild(i);
            if( tf != null )
            {
                GameObject Child = tf.gameObject;
                if (Child != null)
                {
                    ModifyChildLayer(Child, Layer);
                    Child.layer = Layer;
                }
            }
        }
    }

    //assetbundle로 받아온 이미지를 적용하는 함수
    public static void ChangeUIAtlasTexture(GameObject pObject, Texture texData)
    {
        // A null object ends this branch of the recursion.
        if( null == pObject )
        {
            return;
        }

        // Children are processed first. Then the UISprite and UISlicedSprite materials of this
        // object get texData as their main texture. An object lacking either component, or that
        // component's material, is left alone.
        for (int i = 0; i < pObject.transform.GetChildCount(); ++i)
        {
            Transform tf = pObject.transform.GetChild(i);

            ChangeUIAtlasTexture(tf.gameObject, texData);
        }

        UISprite UISpriteData = pObject.GetComponent<UISprite>();
        if ( null != UISpriteData && null != UISpriteData.material)
        {
            UISpriteData.material.mainTexture = texData;
        }

        UISlicedSprite UISlicedSpriteData = pObject.GetComponent<UISlicedSprite>();
        if ( null != UISlicedSpriteData && null != UISlicedSpriteData.material)
        {
            UISlicedSpriteData.material.mainTexture = texData;
        }
    }

    /// <summary>
    /// Formats a count of seconds as HH:MM:SS when it is an hour or more, and as MM:SS otherwise,
    /// with at least two digits per field. Example: 3725 gives 1 h 2 min 5 s, so "01:02:05", and
    /// 125 gives "02:05". Zero or negative input returns "00:00". More than 99 hours prints extra
    /// digits, because D2 sets only a minimum width.
    /// </summary>
    public static string TimeToSec(int time)
    {
        string outputTime = "00:00";

        int hour = 0, minute = 0, second = 0;

        if (time >= 3600)
        {
            hour = time / 3600;
            minute = (time % 3600) / 60;
            second = (time % 3600) % 60;

            outputTime = hour.ToString() + ":" + minute.ToString() + ":" + second.ToString();
            outputTime = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
        }
        else if (time > 0)
        {
            minute = (time) / 60;
            second = (time) % 60;
            outputTime = string.Format("{0:D2}:{1:D2}", minute, second);
        }

        return outputTime;
    }

    /// <summary>
    /// Returns the total play time of a skill's animations, following its chain of follow-up
    /// skills. The summed pause time is returned through fPauseTime. SKILL buffs start from the
    /// skill table, ITEM buffs start from the item's linked skill, and other buff types log an
    /// error and return 0. Each animation's length is divided by its skill's speed, so a 2 s
    /// animation at speed 2 adds 1 s.
    /// </summary>
    public static float CalculatTotalSkillAniTime(RuntimeObjectData data, int nTransposerTID, BUFF_TYPE buffType, out float fPauseTime)
    {
        // -1 means there is no source template. The out value must still be assigned before
        // returning.
        if ( nTransposerTID == -1 || null == data )
        {
            fPauseTime = 0f;
            return 0f;
        }

        Animation_BaseData pAni = null;
        Character_SkillData pSD = null;

        fPauseTime = 0f;

        if (buffType == BUFF_TYPE.SKILL)
        {
            pSD = Character_SkillDataManager.instance.GetTemplateData(nTransposerTID);
        }
        else if (buffType == BUFF_TYPE.ITEM)
        {
            ItemTemplateData itemData = ItemTemplateManager.instance.FindItemTemplate(nTransposerTID);
            // itemData is used without a null check, so the item TID must exist in the item table.
            pSD = Character_SkillDataManager.instance.GetTemplateData(itemData.int_SkillTID);
        }
        else
        {
            Debug.LogError("buffType ...");
            return 0f;
        }

        // A starting skill without an animation group returns 0 even if later skills in the chain
        // have one. fPauseTime stays 0 in that case.
        if (pSD.int_AniGroupTID == -1)
            return 0f;

        float fTotalTime = 0.0f;
        bool bloop = false;

        // Single-skill case: the pause counts only when positive, and the result is that one
        // animation's time divided by its speed.
        if (pSD.int_NextSkillTID == -1)
        {
            pAni = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(pSD.int_AniGroupTID);
            if (pSD.float_PauseTimeValue > 0)
                fPauseTime = pSD.float_PauseTimeValue;

            return pAni.float_TotalTime / pSD.float_AnimationSpeed;
        }

        // Chained case: each pass adds the skill's scaled animation time and positive pause, then
        // moves to int_NextSkillTID. The last skill, whose next id is -1, is added before the loop
        // ends. Example: A (2 s at speed 2) chained to B (1.5 s at speed 1) gives 1 + 1.5 = 2.5 s.
        // The chain must end in -1, because the loop has no other exit.
        while (!bloop)
        {
            if (pSD.int_NextSkillTID != -1)
            {
                if (pSD.int_AniGroupTID != -1)
                {
                    pAni = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(pSD.int_AniGroupTID);
                    fTotalTime += pAni.float_TotalTime / pSD.float_AnimationSpeed;
                }

                if (pSD.float_PauseTimeValue > 0)
                    fPauseTime += pSD.float_PauseTimeValue;

                pSD = Character_SkillDataManager.instance.GetTemplateData(pSD.int_NextSkillTID);

            }
            else
            {
                if (pSD.int_AniGroupTID != -1)
                {
                    pAni = data.m_AnimationCtrl.GetAnimationTemplateData().FindAnimationTemplate(pSD.int_AniGroupTID);
                    fTotalTime += pAni.float_TotalTime / pSD.float_AnimationSpeed;
                }

                if (pSD.float_PauseTimeValue > 0)
                    fPauseTime += pSD.float_PauseTimeValue;

                bloop = true;
            }
        }

        return fTotalTime;
    }

    /// <summary>
    /// Returns the transform of the object tagged "MainCamera", caching the object and searching
    /// again only while the cache is null. Unity's null comparison also treats a destroyed object
    /// as null, so a replacement camera is found again. Returns null when no such object exists.
    /// </summary>
    public static UnityEngine.Transform GetMainCamera()
    {
        if (null == s_MainCameraObject)
        {
            s_MainCameraObject = GameObject.FindGameObjectWithTag("MainCamera");
        }

        if (null != s_MainCameraObject)
        {
            return (s_MainCameraObject.transform);
        }

        return (null);
    }

    public static void SetOutputDebugLog(bool bActive)
    {
        s_OutputDebugLog = bActive;
    }

    public static bool GetOutputDebugLog()
    {
        return (s_OutputDebugLog);
    }

    /// <summary>
    /// Forwards to Debug.Log only while s_OutputDebugLog is true. The caller still builds the
    /// message either way.
    /// </summary>
    public static void DebugLog(System.Object message)
    {
        if (s_OutputDebugLog)
        {
            UnityEngine.Debug.Log(message);
        }
    }

    public static void DebugLog(System.Object message, UnityEngine.Object context)
    {
        if (s_OutputDebugLog)
        {
            UnityEngine.Debug.Log(message, context);
        }
    }

    /// <summary>
    /// Warning variant, gated by the same switch.
    /// </summary>
    public static void DebugLogWarning(System.Object message)
    {
        if (s_OutputDebugLog)
        {
            UnityEngine.Debug.LogWarning(message);
        }
    }

    public static void DebugLogWarning(System.Object message, UnityEngine.Object context)
    {
        if (s_OutputDebugLog)
        {
            UnityEngine.Debug.LogWarning(message, context);
        }
    }

    /// <summary>
    /// Encrypts the UTF-8 bytes of strKey with DES in ECB mode with PKCS7 padding and returns
    /// Base64 text. The key is a fixed ASCII string. The IV is set to the same bytes, but ECB mode
    /// does not use it. DecryptString reverses this with the same settings.
    /// </summary>
    public static string EncryptString(string strKey)
    {
        byte[] InitCipherKey = Encoding.ASCII.GetBytes("CHANGEME");
        DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
        DCSP.Mode = CipherMode.ECB;
        DCSP.Padding = PaddingMode.PKCS7;
        DCSP.Key = InitCipherKey;
        DCSP.IV = InitCipherKey;
        MemoryStream MS = new MemoryStream();
        CryptoStream CS = new CryptoStream(MS, DCSP.CreateEncryptor(), CryptoStreamMode.Write);
        byte[] Buffer = Encoding.UTF8.GetBytes(strKey.ToCharArray());
        CS.Write(Buffer, 0, Buffer.Length);
        // FlushFinalBlock writes the padded last block; without it, decryption would fail on the
        // missing padding. PKCS7 always adds 1 to 8 bytes, so a 5-byte input encrypts to 8 bytes,
        // which is 12 Base64 characters.
        CS.FlushFinalBlock();
        string returnVal = Convert.ToBase64String(MS.ToArray());
        CS = null;
        MS = null;
        DCSP = null;

        return returnVal;
    }

    /// <summary>
    /// Reverses EncryptString: it decodes the Base64, decrypts with the same DES key and mode, and
    /// reads the result as UTF-8. Input that is not valid Base64 throws a FormatException, and
    /// input whose padding fails to check throws a CryptographicException.
    /// </summary>
    public static string DecryptString(string strKey)
    {
        byte[] InitCipherKey = Encoding.ASCII.GetBytes("CHANGEME");
        DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
        DCSP.Mode = CipherMode.ECB;
        DCSP.Padding = PaddingMode.PKCS7;
        DCSP.Key = InitCipherKey;
        DCSP.IV = InitCipherKey;
        MemoryStream MS = new MemoryStream();
        CryptoStream CS = new CryptoStream(MS, DCSP.CreateDecryptor(), CryptoStreamMode.Write);
        // Base64 passed through URL form encoding can arrive with '+' turned into spaces. Base64
        // itself never contains spaces, so putting the '+' back restores the original text.
        strKey = strKey.Replace(" ", "+");
        byte[] Buffer = Convert.FromBase64String(strKey);
        CS.Write(Buffer, 0, Buffer.Length);
        CS.FlushFinalBlock();
        string returnVal = Encoding.UTF8.GetString(MS.ToArray());
        CS = null;
        MS = null;
        DCSP = null;

        return returnVal;
    }

    /// <summary>
    /// Returns true when any character is in the Unicode OtherLetter category, which covers
    /// caseless scripts such as Hangul syllables and CJK ideographs. Latin letters, digits and
    /// punctuation are outside it, so "abc" gives false, and an empty string also gives false.
    /// </summary>
    public static bool OtherLanguage(string s)
    {
        char[] ch = s.ToCharArray();

        foreach (char c in ch)
        {
            if (Char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
            {
                return true;
            }
        }
        return false;
    }

    //! To Return UTF8 Char to Byte
    public static byte[] EncodingString(string strKey, ref bool IsEng)
    {
        // Uses ASCII for text with no OtherLetter characters and UTF-8 otherwise, reporting the
        // choice through IsEng, then inverts every byte. The caller must pass IsEng on to
        // DecodingString.
        byte[] arrByte;
        //utf-8 4자국 한글깨짐으로
        if (OtherLanguage(strKey) == false)
        {
            arrByte = Encoding.ASCII.GetBytes(strKey);
            IsEng = true;
        }
        else
        {
            arrByte = System.Text.Encoding.GetEncoding("utf-8").GetBytes(strKey);
            IsEng = false;
        }

        // Takes the bitwise NOT of each byte, so 'A' (0x41) becomes 0xBE. Applying NOT again
        // restores the original byte, which DecodingString relies on.
        for (int Count = 0; Count < arrByte.Length; Count++)
        {
            int tmp = arrByte[Count];
            tmp = ~tmp;
            arrByte[Count] = (byte)tmp;
        }

        return arrByte;
    }

    //! To Return UTF8 Byte to Char
    public static string DecodingString(byte[] strKey, bool IsEng)
    {
        // Undoes EncodingString: it inverts each byte back, then decodes with ASCII or UTF-8
        // according to IsEng.
        string returnVal = string.Empty;
        //우선 반전된 것을 뒤집어 놓음
        for (int Count = 0; Count < strKey.Length; Count++)
        {
            // The inversion is done in place, so the caller's array holds the plain bytes
            // afterwards.
            int tmp = strKey[Count];
            tmp = ~tmp;
            strKey[Count] = (byte)tmp;
        }

        if (IsEng)
        {
            returnVal = Encoding.ASCII.GetString(strKey);
        }
        else
        {
            returnVal = System.Text.Encoding.GetEncoding("utf-8").GetString(strKey);
        }

        return returnVal;
    }

    /// <summary>
    /// Returns today's local date as year, month and day joined by underscores. There is no zero
    /// padding, so single-digit months and days give shorter strings.
    /// </summary>
    public static string GetCurrentDate()
    {
        string millisec = string.Empty;

        DateTime ct = DateTime.Today;
        millisec = ct.Year.ToString() + "_" + ct.Month.ToString() + "_" + ct.Day.ToString();

        return millisec;
    }

    /// <summary>
    /// Creates each directory level of MakePath in turn, splitting on both '\\' and '/'. Returns
    /// the path rebuilt with '/' separators and a trailing '/'. Example: "data\\save/x" creates
    /// "data", "data/save" and "data/save/x" and returns "data/save/x/". Levels that already exist
    /// are left as they are.
    /// </summary>
    public static string MakeDiectory(string MakePath)
    {
        string[] strPath = MakePath.Split(new char[] { '\\', '/' });

        string rootDir = string.Empty;

        foreach (string path in strPath)
        {
            rootDir += path;

            // An empty first segment, as from a path starting with '/', is skipped here. The '/'
            // appended after it keeps the rebuilt path rooted.
            if (rootDir.Length > 0 && !Directory.Exists(rootDir))
            {
                Directory.CreateDirectory(rootDir);
            }

            rootDir += "/";
        }

        return rootDir;
    }

    /// <summary>
    /// Writes a string as a bool encoding flag, a four-byte little-endian length, and the inverted
    /// bytes from EncodingString. ReadTemplateString reads the same three fields back in the same
    /// order. An empty string writes length 0 and no bytes.
    /// </summary>
    public static void WriteTemplateString(System.IO.BinaryWriter BW, string WriteText)
    {
        bool IsEng = false;
        byte[] temp = EncodingString(WriteText, ref IsEng);
        int TotalSize = temp.Length;

        BW.Write(IsEng);
        BW.Write(TotalSize);
        BW.Write(temp);
    }

    public static string ReadTemplateString(System.IO.BinaryReader BR)
    {
        int TotalSize = 0;
        bool IsEng = false;
        IsEng = BR.ReadBoolean();
        TotalSize = BR.ReadInt32();
        // A length of zero or less returns an empty string after reading only the flag and the
        // length. This matches what WriteTemplateString produces for an empty string.
        if (TotalSize <= 0)
            return string.Empty;

        // ReadBytes returns fewer bytes at the end of the stream rather than throwing, so a
        // truncated record decodes only what was read.
        byte[] temp = BR.ReadBytes(TotalSize);

        return DecodingString(temp, IsEng);
    }
}
