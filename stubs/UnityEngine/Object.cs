// Stand-in for the Unity engine (UnityEngine): the base of every engine object. A destroyed object
// compares equal to null and converts to false, as in the engine. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags
    {
        None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8,
        DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61
    }

    public class Object
    {
        static int s_nextId;
        // Objects that are neither GameObjects nor components (materials, textures, clips ...), held weakly.
        internal static readonly List<WeakReference> s_assets = new List<WeakReference>();
        static int s_purgeAt = 4096;

        internal int m_id;
        internal bool m_destroyed;
        string m_name = "";

        public Object()
        {
            m_id = ++s_nextId;
            if (!(this is GameObject) && !(this is Component)) Register(this);
        }

        static void Register(Object o)
        {
            lock (s_assets)
            {
                if (s_assets.Count >= s_purgeAt)
                {
                    s_assets.RemoveAll(w => !w.IsAlive);
                    s_purgeAt = Math.Max(4096, s_assets.Count * 2);
                }
                s_assets.Add(new WeakReference(o));
            }
        }

        /// <summary>Instantiate of an asset (not a GameObject): a new object with the same values.</summary>
        internal virtual Object CloneObject()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = ++s_nextId;
            o.m_destroyed = false;
            Register(o);
            return o;
        }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }
        internal virtual string GetName() { return m_name; }
        internal virtual void SetName(string value) { m_name = value ?? ""; }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID() { return m_id; }
        public override int GetHashCode() { return m_id; }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return Same(this, (Object)other);
        }

        static bool IsGone(Object o) { return (object)o == null || o.m_destroyed; }

        static bool Same(Object a, Object b)
        {
            bool an = IsGone(a), bn = IsGone(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) { return Same(a, b); }
        public static bool operator !=(Object a, Object b) { return !Same(a, b); }
        public static implicit operator bool(Object o) { return !IsGone(o); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // ---- creation and destruction ----
        public static Object Instantiate(Object original) { return Runtime.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Runtime.Clone(original, position, rotation);
        }

        public static void Destroy(Object obj) { Runtime.DestroyLater(obj, 0f); }
        public static void Destroy(Object obj, float t) { Runtime.DestroyLater(obj, t); }
        public static void DestroyObject(Object obj) { Runtime.DestroyLater(obj, 0f); }
        public static void DestroyObject(Object obj, float t) { Runtime.DestroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { Runtime.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, so DestroyImmediate destroys whatever it is
        /// given, whereas Unity refuses to destroy an asset unless this flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Runtime.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if ((object)go == null && target is Component) go = ((Component)target).gameObject;
            if (go) go.transform.root.gameObject.m_keepOnLoad = true;
        }

        // ---- finding ----
        public static Object FindObjectOfType(Type type)
        {
            Object[] all = Runtime.FindObjects(type, false);
            return all.Length > 0 ? all[0] : null;
        }
        public static Object[] FindObjectsOfType(Type type) { return Runtime.FindObjects(type, false); }
        public static Object[] FindSceneObjectsOfType(Type type) { return Runtime.FindObjects(type, false); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return Runtime.FindObjects(type, true); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])Runtime.FindObjects(typeof(T), false); }
    }
}
