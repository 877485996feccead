// Stand-in for the Unity engine (UnityEngine): cameras, renderers, materials, shaders, textures,
// meshes, lights, fonts and gizmos. Nothing is drawn: these hold their values; the camera's
// projection math (world to screen and back) is real.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps rendering objects as plain value holders. Materials store properties in a name-keyed
    /// dictionary, textures keep an in-memory Color array sized width times height, and meshes keep
    /// vertices and one index array per submesh. Renderers swap a shared material for their own
    /// copy on first access. Cameras register themselves in a static list, which Camera.main and
    /// allCameras filter for live, enabled ones. They convert between world, viewport and screen
    /// space through the transform, field of view and pixel rect.
    /// </summary>
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12,
        RGBA4444 = 13, BGRA32 = 14, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33,
        ETC_RGB4 = 34, ATC_RGB4 = 35, ATC_RGBA8 = 36
    }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2 }
    public enum TransparencySortMode { Default, Perspective, Orthographic }
    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }

    // ---------------- shaders, materials, textures ----------------
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();

        Shader() { }
        /// <summary>The shader of that name (one object per name).</summary>
        public static Shader Find(string name)
        {
            // Any non-null name, known or not, yields a shader here, created on first request;
            // Unity returns null for a shader it cannot find.
            if (name == null) return null;
            lock (s_shaders)
            {
                Shader s;
                if (!s_shaders.TryGetValue(name, out s) || !s) s_shaders[name] = s = new Shader { name = name };
                return s;
            }
        }
        /// <summary>
        /// Always true and always a queue of 2000 here, whatever the shader; in Unity both depend
        /// on the shader itself.
        /// </summary>
        public bool isSupported { get { return true; } }
        public int maximumLOD { get; set; }
        public int renderQueue { get { return 2000; } }
        public static int globalMaximumLOD { get; set; }
        public static int PropertyToID(string name)
        {
            lock (s_ids)
            {
                int id;
                if (!s_ids.TryGetValue(name, out id)) s_ids[name] = id = s_ids.Count + 1;
                return id;
            }
        }
        /// <summary>
        /// The global setters store nothing here, while Unity keeps these values for every shader
        /// that uses the property.
        /// </summary>
        public static void SetGlobalColor(string propertyName, Color color) { }
        public static void SetGlobalVector(string propertyName, Vector4 vec) { }
        public static void SetGlobalFloat(string propertyName, float value) { }
        public static void SetGlobalTexture(string propertyName, Texture tex) { }
        public static void SetGlobalMatrix(string propertyName, Matrix4x4 mat) { }
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        Dictionary<string, object> m_props = new Dictionary<string, object>();
        Shader m_shader;
        int m_renderQueue = -1;

        public Material(Shader shader) { m_shader = shader; }
        public Material(Material source)
        {
            if (source == null) return;
            m_shader = source.m_shader;
            m_props = new Dictionary<string, object>(source.m_props);
            m_renderQueue = source.m_renderQueue;
            shaderKeywords = source.shaderKeywords;
            name = source.name;
        }
        /// <summary>
        /// The shader source passed in contents is ignored and the Diffuse shader is used instead;
        /// Unity builds the material from that source.
        /// </summary>
        public Material(string contents) { m_shader = Shader.Find("Diffuse"); }

        internal override Object CloneObject()
        {
            Material m = (Material)base.CloneObject();
            m.m_props = new Dictionary<string, object>(m_props);
            return m;
        }

        public Shader shader { get { return m_shader; } set { m_shader = value; } }
        public int renderQueue
        {
            get { return m_renderQueue >= 0 ? m_renderQueue : m_shader != null ? m_shader.renderQueue : 2000; }
            set { m_renderQueue = value; }
        }
        public string[] shaderKeywords { get; set; }
        public int passCount { get { return 1; } }

        T Get<T>(string name, T def)
        {
            object v;
            return name != null && m_props.TryGetValue(name, out v) && v is T ? (T)v : def;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public bool HasProperty(string propertyName)
        {
            // Answers true for _Color and _MainTex and for any name set before, whatever the
            // shader; Unity checks the properties the shader declares.
            return m_props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex";
        }
        public void SetColor(string propertyName, Color color) { m_props[propertyName] = color; }
        public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
        public void SetVector(string propertyName, Vector4 vector) { m_props[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { return Get(propertyName, Vector4.zero); }
        public void SetFloat(string propertyName, float value) { m_props[propertyName] = value; }
        public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
        public void SetInt(string propertyName, int value) { m_props[propertyName] = (float)value; }
        public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
        public void SetTexture(string propertyName, Texture texture) { m_props[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
        public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_props[propertyName] = matrix; }
        public Matrix4x4 GetMatrix(string propertyName) { return Get(propertyName, Matrix4x4.identity); }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_props[propertyName + "#offset"] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "#offset", Vector2.zero); }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_props[propertyName + "#scale"] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "#scale", Vector2.one); }
        public void CopyPropertiesFromMaterial(Material mat) { if (mat != null) m_props = new Dictionary<string, object>(mat.m_props); }
        /// <summary>
        /// Keywords are ignored here, so shaderKeywords does not change; in Unity, enabling or
        /// disabling a keyword adds it to or removes it from that list.
        /// </summary>
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }
        public bool SetPass(int pass) { return true; }
    }

    public class Texture : Object
    {
        internal int m_width, m_height;
        public virtual int width { get { return m_width; } set { m_width = value; } }
        public virtual int height { get { return m_height; } set { m_height = value; } }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public float mipMapBias { get; set; }
        public Vector2 texelSize { get { return new Vector2(m_width > 0 ? 1f / m_width : 0f, m_height > 0 ? 1f / m_height : 0f); } }
        public static int masterTextureLimit { get; set; }
        public IntPtr GetNativeTexturePtr() { return IntPtr.Zero; }
        public int GetNativeTextureID() { return 0; }
    }

    /// <summary>Holds its pixels in memory; LoadImage reads the size of a PNG or JPEG but does not decode it.</summary>
    public sealed class Texture2D : Texture
    {
        Color[] m_pixels;
        TextureFormat m_format;
        int m_mips;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = width; m_height = height; m_format = format; m_mips = mipmap ? 1 : 0;
            filterMode = FilterMode.Bilinear;
        }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }

        internal override Object CloneObject()
        {
            Texture2D t = (Texture2D)base.CloneObject();
            if (m_pixels != null) t.m_pixels = (Color[])m_pixels.Clone();
            return t;
        }

        public TextureFormat format { get { return m_format; } }
        public int mipmapCount { get { return m_mips > 0 ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_width, m_height)), 2)) : 1; } }
        public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
        public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.black)); return t; } }

        static Color[] Fill(int n, Color c)
        {
            Color[] a = new Color[n];
            for (int i = 0; i < n; i++) a[i] = c;
            return a;
        }
        Color[] Pixels
        {
            get
            {
                int n = Math.Max(0, m_width * m_height);
                if (m_pixels == null || m_pixels.Length != n) m_pixels = new Color[n];
                return m_pixels;
            }
        }

        public Color GetPixel(int x, int y)
        {
            if (m_width <= 0 || m_height <= 0) return Color.clear;
            // Out-of-range coordinates are always clamped to the edge here; Unity clamps or
            // repeats them according to wrapMode.
            x = Mathf.Clamp(x, 0, m_width - 1); y = Mathf.Clamp(y, 0, m_height - 1);
            return Pixels[y * m_width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_width && y < m_height) Pixels[y * m_width + x] = color;
        }
        /// <summary>
        /// Point-samples the texel at the truncated position with no blending, so u = 0.5 on a
        /// 4-wide texture reads x = 2 alone; Unity interpolates between neighbouring texels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * m_width), (int)(v * m_height)); }
        public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
        /// <summary>
        /// The mip level is ignored here and the full-size pixels are returned; Unity returns the
        /// pixels of that mip level.
        /// </summary>
        public Color[] GetPixels(int miplevel) { return GetPixels(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] colors) { SetPixels(0, 0, m_width, m_height, colors); }
        /// <summary>
        /// The mip level is ignored and the full-size pixels are written.
        /// </summary>
        public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    if (j * blockWidth + i < colors.Length) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public Color32[] GetPixels32()
        {
            Color[] p = Pixels;
            Color32[] r = new Color32[p.Length];
            for (int i = 0; i < p.Length; i++) r[i] = p[i];
            return r;
        }
        public void SetPixels32(Color32[] colors)
        {
            Color[] p = Pixels;
            for (int i = 0; i < p.Length && i < colors.Length; i++) p[i] = colors[i];
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { m_width = width; m_height = height; m_pixels = null; return true; }
        public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            m_format = format; m_mips = hasMipMap ? 1 : 0;
            return Resize(width, height);
        }
        /// <summary>
        /// Both overloads copy nothing here; in Unity they copy pixels from the active render
        /// target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Compress(bool highQuality) { }

        /// <summary>Takes the size from a PNG or JPEG header; the pixels stay blank (nothing is drawn).</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            Resize(w, h);
            return true;
        }

        static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_width = width; m_height = height; this.depth = depth; this.format = format;
        }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public bool isPowerOfTwo { get; set; }
        public bool useMipMap { get; set; }
        public bool isCubemap { get; set; }
        public int antiAliasing { get; set; }
        public static RenderTexture active { get; set; }
        bool m_created;
        public bool Create() { m_created = true; return true; }
        public void Release() { m_created = false; }
        public bool IsCreated() { return m_created; }
        public void DiscardContents() { }
        /// <summary>
        /// Each call makes a new texture and ReleaseTemporary keeps none, so there is no pooling as
        /// in Unity.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) { return new RenderTexture(width, height, 0); }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    // ---------------- meshes ----------------
    public sealed class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0];
        List<int[]> m_submeshes = new List<int[]> { new int[0] };

        internal override Object CloneObject()
        {
            Mesh m = (Mesh)base.CloneObject();
            m.m_vertices = (Vector3[])m_vertices.Clone();
            m.m_submeshes = m_submeshes.ConvertAll(t => (int[])t.Clone());
            return m;
        }

        public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; } }
        public Vector3[] normals { get; set; }
        public Vector4[] tangents { get; set; }
        public Vector2[] uv { get; set; }
        public Vector2[] uv1 { get { return uv2; } set { uv2 = value; } }
        public Vector2[] uv2 { get; set; }
        public Color[] colors { get; set; }
        public Color32[] colors32 { get; set; }
        public BoneWeight[] boneWeights { get; set; }
        public Matrix4x4[] bindposes { get; set; }
        public Bounds bounds { get; set; }
        public int vertexCount { get { return m_vertices.Length; } }
        public int subMeshCount
        {
            get { return m_submeshes.Count; }
            set
            {
                while (m_submeshes.Count < value) m_submeshes.Add(new int[0]);
                if (value >= 1 && m_submeshes.Count > value) m_submeshes.RemoveRange(value, m_submeshes.Count - value);
            }
        }
        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] t in m_submeshes) all.AddRange(t);
                return all.ToArray();
            }
            set { m_submeshes = new List<int[]> { value != null ? (int[])value.Clone() : new int[0] }; }
        }
        public int[] GetTriangles(int submesh) { return (int[])m_submeshes[submesh].Clone(); }
        public void SetTriangles(int[] triangles, int submesh)
        {
            subMeshCount = Math.Max(subMeshCount, submesh + 1);
            m_submeshes[submesh] = (int[])triangles.Clone();
        }
        public int[] GetIndices(int submesh) { return GetTriangles(submesh); }

        public void Clear() { Clear(true); }
        public void Clear(bool keepVertexLayout)
        {
            m_vertices = new Vector3[0];
            m_submeshes = new List<int[]> { new int[0] };
            normals = null; tangents = null; uv = null; uv2 = null; colors = null; colors32 = null;
            bounds = new Bounds();
        }
        public void RecalculateBounds()
        {
            if (m_vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_vertices[0], Vector3.zero);
            foreach (Vector3 v in m_vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>Vertex normals as the sum of the normals of the faces around each vertex.</summary>
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_vertices.Length];
            foreach (int[] tris in m_submeshes)
                for (int i = 0; i + 2 < tris.Length; i += 3)
                {
                    int a = tris[i], b = tris[i + 1], c = tris[i + 2];
                    if (a >= n.Length || b >= n.Length || c >= n.Length) continue;
                    Vector3 f = Vector3.Cross(m_vertices[b] - m_vertices[a], m_vertices[c] - m_vertices[a]);
                    n[a] += f; n[b] += f; n[c] += f;
                }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            normals = n;
        }
        public void Optimize() { }
        public void MarkDynamic() { }
    }

    public struct BoneWeight
    {
        public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
        public float weight0, weight1, weight2, weight3;
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        Mesh m_shared;
        /// <summary>The object's own copy of the shared mesh, made on first use (as the engine does).</summary>
        public Mesh mesh
        {
            get
            {
                if (!m_mesh && m_shared) { m_mesh = (Mesh)Instantiate(m_shared); m_mesh.name = m_shared.name + " Instance"; m_shared = m_mesh; }
                return m_mesh ? m_mesh : m_shared;
            }
            set { m_mesh = value; m_shared = value; }
        }
        public Mesh sharedMesh { get { return m_shared; } set { m_shared = value; m_mesh = null; } }
    }

    // ---------------- renderers ----------------
    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        bool[] m_own = new bool[0];
        bool m_enabled = true;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public bool useLightProbes { get; set; }
        public int lightmapIndex { get; set; }
        public Vector4 lightmapTilingOffset { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingLayerID { get; set; }
        public Transform probeAnchor { get; set; }

        public Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { SetAt(0, value, false); }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set { m_materials = value != null ? (Material[])value.Clone() : new Material[0]; m_own = new bool[m_materials.Length]; }
        }
        /// <summary>This renderer's own copy of its first material, made on first use (as the engine does).</summary>
        public Material material
        {
            get { return Own(0); }
            set { SetAt(0, value, true); }
        }
        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_materials.Length; i++) Own(i);
                return (Material[])m_materials.Clone();
            }
            set { sharedMaterials = value; for (int i = 0; i < m_own.Length; i++) m_own[i] = true; }
        }

        void SetAt(int i, Material m, bool own)
        {
            if (m_materials.Length <= i)
            {
                Array.Resize(ref m_materials, i + 1);
                Array.Resize(ref m_own, i + 1);
            }
            m_materials[i] = m;
            m_own[i] = own;
        }
        Material Own(int i)
        {
            if (m_materials.Length <= i || !m_materials[i]) return null;
            if (!m_own[i])
            {
                Material copy = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
                m_materials[i] = copy;
                m_own[i] = true;
            }
            return m_materials[i];
        }

        public virtual Bounds bounds
        {
            get
            {
                MeshFilter mf = GetComponent<MeshFilter>();
                Mesh m = mf != null ? mf.sharedMesh : null;
                if (m == null) return new Bounds(transform.position, Vector3.zero);
                Bounds b = m.bounds;
                // The mesh size is only scaled by lossyScale, so the transform's rotation is left
                // out. A 2×1×1 mesh turned 90° about Y keeps size (2, 1, 1) here, where Unity's
                // world bounds would be (1, 1, 2).
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
            }
        }

        /// <summary>True when the renderer's centre is inside the view of an enabled camera that draws its layer.</summary>
        public bool isVisible
        {
            get
            {
                if (!m_enabled || !gameObject.activeInHierarchy) return false;
                foreach (Camera c in Camera.allCameras)
                    if ((c.cullingMask & (1 << gameObject.layer)) != 0 && c.InView(bounds.center)) return true;
                return false;
            }
        }
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; }
        public Transform rootBone { get; set; }
        public Bounds localBounds { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public SkinQuality quality { get; set; }
        public void BakeMesh(Mesh mesh) { }
    }

    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; }
        public float startWidth { get; set; }
        public float endWidth { get; set; }
        public bool autodestruct { get; set; }
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[0];
        public bool useWorldSpace { get; set; }
        public void SetVertexCount(int count) { Array.Resize(ref m_positions, Math.Max(0, count)); }
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < m_positions.Length) m_positions[index] = position; }
        public void SetWidth(float start, float end) { }
        public void SetColors(Color start, Color end) { }
    }

    public sealed class ParticleSystem : Component
    {
        bool m_playing, m_paused;
        float m_start;

        public ParticleSystem()
        {
            loop = true; playOnAwake = true; duration = 5f; startLifetime = 5f; startSpeed = 5f; startSize = 1f;
            startColor = Color.white; emissionRate = 10f; enableEmission = true; playbackSpeed = 1f; maxParticles = 1000;
        }

        public float duration { get; internal set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float startDelay { get; set; }
        public float startLifetime { get; set; }
        public float startSpeed { get; set; }
        public float startSize { get; set; }
        public float startRotation { get; set; }
        public Color startColor { get; set; }
        public float gravityModifier { get; set; }
        public float emissionRate { get; set; }
        public bool enableEmission { get; set; }
        public float playbackSpeed { get; set; }
        public int maxParticles { get; set; }
        public uint randomSeed { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        /// <summary>
        /// Always 0, and Emit and Simulate do nothing, so no particles ever exist here; Unity
        /// counts the live particles.
        /// </summary>
        public int particleCount { get { return 0; } }
        public float time { get { return m_playing ? Time.time - m_start : 0f; } set { m_start = Time.time - value; } }

        /// <summary>Playing from Play until Stop, or until its duration has passed when it does not loop.</summary>
        public bool isPlaying { get { return m_playing && !m_paused && (loop || Time.time - m_start < startDelay + duration); } }
        public bool isPaused { get { return m_paused; } }
        public bool isStopped { get { return !isPlaying && !m_paused; } }

        IEnumerable<ParticleSystem> All(bool withChildren)
        {
            if (!withChildren) return new[] { this };
            return GetComponentsInChildren<ParticleSystem>(true);
        }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) { if (!p.m_paused) p.m_start = Time.time; p.m_playing = true; p.m_paused = false; } }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) { p.m_playing = false; p.m_paused = false; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem p in All(withChildren)) if (p.m_playing) p.m_paused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
        public void Emit(int count) { }
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }
    }

    // ---------------- camera and light ----------------
    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> s_cameras = new List<Camera>();
        float m_aspect = -1f;
        Matrix4x4? m_projection;

        public Camera()
        {
            fieldOfView = 60f; nearClipPlane = 0.3f; farClipPlane = 1000f; orthographicSize = 5f;
            rect = new Rect(0f, 0f, 1f, 1f); cullingMask = -1; clearFlags = CameraClearFlags.Skybox;
            backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f); eventMask = -1;
            lock (s_cameras) s_cameras.Add(this);
        }

        static List<Camera> Live()
        {
            lock (s_cameras)
            {
                s_cameras.RemoveAll(c => c.m_destroyed);
                return s_cameras.FindAll(c => !c.m_destroyed && c.m_gameObject != null && c.m_enabled && c.m_gameObject.activeInHierarchy);
            }
        }
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Live()) if (c.m_gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera mainCamera { get { return main; } }
        public static Camera current { get { return null; } }
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> l = Live();
                l.Sort((a, b) => a.depth.CompareTo(b.depth));
                return l.ToArray();
            }
        }
        public static int allCamerasCount { get { return Live().Count; } }

        public float fieldOfView { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
        public float far { get { return farClipPlane; } set { farClipPlane = value; } }
        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
        public float orthographicSize { get; set; }
        public float depth { get; set; }
        public int cullingMask { get; set; }
        public int eventMask { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; }
        public RenderTexture targetTexture { get; set; }
        public bool hdr { get; set; }
        public bool useOcclusionCulling { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderingPath renderingPath { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        public float[] layerCullDistances { get; set; }
        public bool layerCullSpherical { get; set; }
        /// <summary>
        /// Always zero here; Unity reports the camera's velocity from its movement.
        /// </summary>
        public Vector3 velocity { get { return Vector3.zero; } }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
            set
            {
                float w = Screen.width, h = Screen.height;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }
        public float pixelWidth { get { return pixelRect.width; } }
        public float pixelHeight { get { return pixelRect.height; } }
        public float aspect
        {
            get { Rect p = pixelRect; return m_aspect > 0f ? m_aspect : p.height > 0f ? p.width / p.height : 1f; }
            set { m_aspect = value; }
        }
        public void ResetAspect() { m_aspect = -1f; }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_projection.HasValue) return m_projection.Value;
                if (!orthographic) return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
                float h = orthographicSize, w = h * aspect;
                return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
            }
            set { m_projection = value; }
        }
        public void ResetProjectionMatrix() { m_projection = null; }
        /// <summary>World to camera space; the camera looks down its -Z there, as in the engine.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
        }
        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }
        public void ResetWorldToCameraMatrix() { }

        // view-space half extents at a distance in front of the camera
        void HalfSize(float distance, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * distance;
            hw = hh * aspect;
        }

        /// <summary>
        /// Uses only fieldOfView or orthographicSize with aspect. A projectionMatrix set by hand
        /// therefore changes none of the conversions here, whereas Unity converts through the
        /// camera's projection matrix.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float hw, hh;
            HalfSize(local.z, out hw, out hh);
            if (Mathf.Abs(hh) < 1e-12f || Mathf.Abs(hw) < 1e-12f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3(local.x / hw * 0.5f + 0.5f, local.y / hh * 0.5f + 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hw, hh;
            HalfSize(position.z, out hw, out hh);
            Vector3 local = new Vector3((position.x * 2f - 1f) * hw, (position.y * 2f - 1f) * hh, position.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 b = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }
        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        internal bool InView(Vector3 world)
        {
            Vector3 v = WorldToViewportPoint(world);
            return v.z >= nearClipPlane && v.z <= farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
        }

        /// <summary>
        /// Render draws nothing, and the replacement shader calls keep no state.
        /// </summary>
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void ResetReplacementShader() { }
        public void CopyFrom(Camera other)
        {
            if (other == null) return;
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; depth = other.depth;
            cullingMask = other.cullingMask; clearFlags = other.clearFlags; backgroundColor = other.backgroundColor;
            rect = other.rect; targetTexture = other.targetTexture;
            transform.position = other.transform.position; transform.rotation = other.transform.rotation;
        }
    }

    public sealed class Light : Behaviour
    {
        public Light() { color = Color.white; intensity = 1f; range = 10f; spotAngle = 30f; cullingMask = -1; type = LightType.Point; }
        public LightType type { get; set; }
        public Color color { get; set; }
        public float intensity { get; set; }
        public float range { get; set; }
        public float spotAngle { get; set; }
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; }
        public int cullingMask { get; set; }
        public LightRenderMode renderMode { get; set; }
        public Texture cookie { get; set; }
    }

    // ---------------- fonts ----------------
    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
        public Rect vert;
        public float width;
        public int size;
        public FontStyle style;
        public bool flipped;
    }

    public sealed class Font : Object
    {
        public delegate void FontTextureRebuildCallback();

        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public string[] fontNames { get; set; }
        public CharacterInfo[] characterInfo { get; set; }
        public FontTextureRebuildCallback textureRebuildCallback { get; set; }
        /// <summary>
        /// These are fixed values, and HasCharacter and GetCharacterInfo always report false, so no
        /// glyph data is ever available; Unity answers from the actual font.
        /// </summary>
        public bool dynamic { get { return true; } }
        public int fontSize { get { return 16; } }
        public int lineHeight { get { return 16; } }
        public int ascent { get { return 13; } }

        public bool HasCharacter(char c) { return false; }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { info = new CharacterInfo(); return false; }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { info = new CharacterInfo(); return false; }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style) { info = new CharacterInfo(); return false; }
        /// <summary>
        /// Returns no names here, unlike Unity, which lists the fonts installed on the system.
        /// </summary>
        public static string[] GetOSInstalledFontNames() { return new string[0]; }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return new Font(fontname); }
    }

    // ---------------- gizmos (nothing is drawn) ----------------
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static Matrix4x4 matrix { get; set; }
        static Gizmos() { color = Color.white; matrix = Matrix4x4.identity; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawIcon(Vector3 center, string name) { }
        public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
        public static void DrawGUITexture(Rect screenRect, Texture texture) { }
        public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { }
    }
}
