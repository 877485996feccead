// Stand-in for the Unity engine (UnityEngine): Resources. The game's Resources folder is not here:
// Load asks the host for what the folder holds at that path (Engine.AssetLoadRequested, with no
// bundle), as AssetBundle.Load does; what the host does not build is null, except for art types
// (textures, materials, audio clips, fonts, animation clips, meshes, shaders), for which it gives a
// blank placeholder of that name. Nothing is drawn or played.
using System;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        string m_text = "";
        byte[] m_bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_text = text ?? ""; m_bytes = System.Text.Encoding.UTF8.GetBytes(m_text); }
        public string text { get { return m_text; } }
        public byte[] bytes { get { return m_bytes; } }
        public override string ToString() { return m_text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder for an art asset, or null for anything else (prefabs, data).</summary>
        static Object Placeholder(string path, Type type)
        {
            string name = Path.GetFileName(path ?? "");
            Object o = null;
            if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Diffuse"));
            else if (type == typeof(AudioClip)) o = new AudioClip();
            else if (type == typeof(Font)) o = new Font();
            else if (type == typeof(AnimationClip)) o = new AnimationClip();
            else if (type == typeof(Mesh)) o = new Mesh();
            else if (type == typeof(Shader)) return Shader.Find(name);
            if (o != null) o.name = name;
            return o;
        }

        public static Object Load(string path) { return Engine.LoadAsset(null, path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            return Engine.LoadAsset(null, path, systemTypeInstance) ?? Placeholder(path, systemTypeInstance);
        }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object[] LoadAll(string path) { return new Object[0]; }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return (Object[])Array.CreateInstance(typeof(Object).IsAssignableFrom(systemTypeInstance) ? systemTypeInstance : typeof(Object), 0);
        }
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { m_done = true }; }
        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest { m_asset = Load(path, type), m_done = true }; }

        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation { m_done = true };
        }

        public static Object[] FindObjectsOfTypeAll(Type type) { return Runtime.FindObjects(type, true); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return (T[])Runtime.FindObjects(typeof(T), true); }
    }
}
