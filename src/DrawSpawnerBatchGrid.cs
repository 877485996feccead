/*
 * Builds a flat, textured grid of square tiles on this object's MeshFilter and places it just
 * above the Ground-layer object under the object tagged MapCollision. OnEnable builds the grid at
 * once when GroundCollider is already set. Otherwise Update searches every frame until
 * FindGroundCollider succeeds, then builds. CreatePlane fills vertex, index, normal and UV lists
 * through static helpers that share a running vertex index, then assigns the lists to a new Mesh.
 * The singleton accessor finds or creates an instance, and Awake keeps the first instance across
 * scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class DrawSpawnerBatchGrid : MonoBehaviour
{
    /// <summary>
    /// Assigned to the material's _MainTex when the mesh is built.
    /// </summary>
    public Texture2D Texture;
    /// <summary>
    /// Tile size and tile counts; the grid is centred on the object's origin using half of its
    /// total extent.
    /// </summary>
    public float TileWidth = 1;
    public float TileHeight = 1;
    public float TileGridWidth = 30;
    public float TileGridHeight = 30;
    public GameObject GroundCollider;
    public GameObject ViewMesh;

    private static DrawSpawnerBatchGrid s_instance = null;
    public static DrawSpawnerBatchGrid instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = FindObjectOfType(typeof(DrawSpawnerBatchGrid)) as DrawSpawnerBatchGrid;
                if (null == s_instance)
                {
                    Debug.LogError("DrawSpawnerBatchGrid");
                    s_instance = new GameObject("DrawSpawnerBatchGrid").AddComponent(typeof(DrawSpawnerBatchGrid)) as DrawSpawnerBatchGrid;
                }
            }
            return s_instance;
        }
    }

    void Awake()
    {
        if (null == s_instance)
        {
            // Only the instance that claims the static slot survives scene loads.
            DontDestroyOnLoad(this);

            s_instance = this;
        }
    }

    public void OnApplicationQuit()
    {
        s_instance = null;
        Texture = null;
        GroundCollider = null;
        ViewMesh = null;
    }

	// Use this for initialization
	private void OnEnable ()
	{
	    if (GroundCollider == null) return;
        CreatePlane(TileWidth, TileHeight, TileGridWidth, TileGridHeight);
	}
	
	// Update is called once per frame
	private void Update () 
    {
	    // Does work only while no ground object is known; once it is found and the grid is built,
	    // Update returns immediately.
	    if (GroundCollider == null)
	    {
	        if (FindGroundCollider())
	        {
	            CreatePlane(TileWidth, TileHeight, TileGridWidth, TileGridHeight);
	        }
	        return;
	    }
	}

    private bool FindGroundCollider()
    {
        bool bResult = false;
        GameObject MapCollision = GameObject.FindGameObjectWithTag("MapCollision");
        if (MapCollision == null)
        {
            return false;
        }
        Transform[] children = MapCollision.GetComponentsInChildren<Transform>();
        // The loop does not stop at the first match, so the last object on the Ground layer wins.
        // GetComponentsInChildren also returns the tagged root itself.
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].gameObject.layer == LayerMask.NameToLayer("Ground"))
            {
                GroundCollider = children[i].gameObject;
                bResult = true;   
            }
        }
        return bResult;
    }

    void CreatePlane(float tileHeight, float tileWidth, float gridHeight, float gridWidth)
    {
        var generatedMesh = new Mesh();
        var meshFilter = GetComponent<MeshFilter>();
        // Reading renderer.material gives this renderer its own material instance, so the texture
        // and shader changes affect only this object.
        meshFilter.renderer.material.SetTexture("_MainTex", Texture);
        meshFilter.mesh = generatedMesh;
        meshFilter.renderer.material.shader = Shader.Find("Transparent/Diffuse");

        var vertices = new List<Vector3>();
        var triangles = new List<int>();
        var normals = new List<Vector3>();
        var uvs = new List<Vector2>();

        var currentTriangle = 0;
        
        // Each tile adds 4 vertices, 6 triangle indices, 4 normals and 4 UVs. For example, a 30 by
        // 30 grid gives 900 tiles, 3600 vertices and 5400 indices. The bounds are floats, so a
        // count of 2.5 yields 3 tiles along that axis.
        for (var y = 0; y < gridWidth; y++)
        {
            for (var x = 0; x < gridHeight; x++)
            {
                // The offsets are half the grid's total size. For example, tile size 1 with 30
                // tiles gives an offset of 15, so corners run from -15 to 15.
                AddVertices(tileHeight, tileWidth, x, y, vertices, tileWidth * gridWidth * 0.5f, tileHeight * gridHeight * 0.5f);
                currentTriangle = AddTriangles(currentTriangle, triangles);
                AddNormals(normals);

                // Every tile maps the full 0..1 texture range, so the texture repeats once per
                // tile.
                uvs.Add(new Vector2(0f, 0f));
                uvs.Add(new Vector2(1f, 0f));
                uvs.Add(new Vector2(1f, 1f));
                uvs.Add(new Vector2(0f, 1f));
            }
        }
        
        generatedMesh.vertices = vertices.ToArray();
        generatedMesh.normals = normals.ToArray();
        // Vertices are assigned before triangles because Unity rejects triangle indices that refer
        // past the current vertex count.
        generatedMesh.triangles = triangles.ToArray();
        generatedMesh.uv = uvs.ToArray();
        generatedMesh.RecalculateNormals();

        gameObject.transform.rotation = Quaternion.AngleAxis(-90.0f,Vector3.left);
        Vector3 position = GroundCollider.transform.position;
        // Lifts the grid 0.6 units above the ground object; for example, ground at y = 0 puts the
        // grid at y = 0.6.
        position.y += 0.6f;
        gameObject.transform.position = position;
    }

    private static void AddVertices(int tileHeight, int tileWidth, int y, int x, ICollection<Vector3> vertices, float addXpos, float addYpos)
    {
        vertices.Add(new Vector3(x * tileWidth - addXpos, 0, y * tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos + tileWidth, 0, y * tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos + tileWidth, 0, y * tileHeight + tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos, 0, y * tileHeight + tileHeight - addYpos));
    }
    /// <summary>
    /// Emits one tile's four corners on the y = 0 plane in the order (x0,z0), (x1,z0), (x1,z1),
    /// (x0,z1), shifted by the centring offsets.
    /// </summary>
    private static void AddVertices(float tileHeight, float tileWidth, float y, float x, ICollection<Vector3> vertices, float addXpos, float addYpos)
    {
        vertices.Add(new Vector3(x * tileWidth - addXpos, 0, y * tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos + tileWidth, 0, y * tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos + tileWidth, 0, y * tileHeight + tileHeight - addYpos));
        vertices.Add(new Vector3(x * tileWidth - addXpos, 0, y * tileHeight + tileHeight - addYpos));
    }

    /// <summary>
    /// Makes two triangles, (2,1,0) and (0,3,2), over the quad that starts at index, whose winding
    /// decides which side Unity renders. It returns the next tile's base index, for example 0
    /// becomes 4.
    /// </summary>
    private static int AddTriangles(int index, ICollection<int> triangles)
    {
        triangles.Add(index + 2);
        triangles.Add(index + 1);
        triangles.Add(index);
        triangles.Add(index);
        triangles.Add(index + 3);
        triangles.Add(index + 2);
        index += 4;
        return index;
    }

    /// <summary>
    /// Adds one normal per vertex, so the normal count stays equal to the vertex count.
    /// </summary>
    private static void AddNormals(ICollection<Vector3> normals)
    {
        normals.Add(Vector3.forward);
        normals.Add(Vector3.forward);
        normals.Add(Vector3.forward);
        normals.Add(Vector3.forward);
    }

    
}
