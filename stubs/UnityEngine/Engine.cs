// Stand-in for the Unity engine (UnityEngine): the host side. Engine (not an engine type) is what the
// start example and the tests call: one RunFrame() runs one frame in the engine's order. Runtime holds
// the object lists and does what the engine does inside: messages by name, activation, Instantiate,
// Destroy and level loading. Nothing is drawn, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds one frame advances Time.time (before Time.timeScale).</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Raised when a requested level load happens, after the old scene's objects are gone:
        /// the host puts that scene's objects in.</summary>
        public static event Action<string> LevelLoadRequested;

        internal static bool s_quit;
        /// <summary>Application.Quit() was called (OnApplicationQuit has been sent to all).</summary>
        public static bool QuitRequested { get { return s_quit; } }

        static string s_dataFolder;
        /// <summary>Root of the Application paths and of the PlayerPrefs file.</summary>
        public static string DataFolder
        {
            get { return s_dataFolder ?? Path.Combine(Directory.GetCurrentDirectory(), "appdata"); }
            set { s_dataFolder = value; PlayerPrefs.Unload(); }
        }

        static readonly List<Touch> s_touches = new List<Touch>();
        /// <summary>What Input.touches reports; tests fill it.</summary>
        public static List<Touch> Touches { get { return s_touches; } }

        /// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, Invoke timers, LateUpdate,
        /// OnGUI, end of frame (WaitForEndOfFrame, pending Destroy), then a requested level load.</summary>
        public static void RunFrame()
        {
            Time.Advance(FrameTime);
            Phone.Deliver(); // answers from the phone side (Phone.cs), as UnitySendMessage

            foreach (MonoBehaviour b in Runtime.s_behaviours.ToArray())
                if (!b.m_destroyed && b.m_awoken && !b.m_started && b.m_enabled && b.gameObject.activeInHierarchy)
                {
                    b.m_started = true;
                    Runtime.Message(b, "Start");
                }

            int steps = 0;
            while (Time.s_fixedTime + Time.fixedDeltaTime <= Time.time && steps++ < 10)
            {
                Time.s_fixedTime += Time.fixedDeltaTime;
                Time.s_inFixed = true;
                try { Runtime.Broadcast("FixedUpdate"); }
                finally { Time.s_inFixed = false; }
                Coroutines.Run(Coroutines.Pass.Fixed);
            }
            // Unity limits catch-up through Time.maximumDeltaTime, but here at most 10 fixed steps
            // run per frame, and any backlog left after them is dropped by moving the fixed clock
            // to Time.time. The steps++ runs only while time is behind, so steps passes 10 only
            // when that cap was hit. Example: 0.5 s behind with a 0.02 s fixed step runs 10 steps
            // and skips the remaining 0.3 s.
            if (steps > 10) Time.s_fixedTime = Time.time;

            Runtime.Broadcast("Update");
            Coroutines.Run(Coroutines.Pass.AfterUpdate);
            Coroutines.RunTimers();
            Runtime.Broadcast("LateUpdate");
            // Unity calls OnGUI several times per frame: a Layout event, a Repaint event and one
            // call per input event. This stub sends it once, with a Repaint event, and
            // Event.current is null outside that pass.
            Event.s_current = new Event { type = EventType.Repaint };
            try { Runtime.Broadcast("OnGUI"); }
            finally { Event.s_current = null; }

            Coroutines.Run(Coroutines.Pass.EndOfFrame);
            Runtime.RunPendingDestroys();
            Runtime.LoadPendingLevel();
        }

        /// <summary>Asks the host for what an asset bundle holds: (bundle file name, asset name, type) to
        /// the object, or null. As with LevelLoadRequested, the host builds the engine's content.</summary>
        public static Func<string, string, Type, Object> AssetLoadRequested;

        internal static Object LoadAsset(string bundle, string name, Type type)
        {
            Func<string, string, Type, Object> h = AssetLoadRequested;
            return h == null ? null : h(bundle, name, type);
        }

        internal static void RaiseLevelLoad(string name)
        {
            Action<string> h = LevelLoadRequested;
            if (h != null) h(name);
        }

        /// <summary>For tests: destroys all objects, clears pending loads, time and the quit flag.</summary>
        public static void Reset()
        {
            // Objects the scripts make while theirs are destroyed (a singleton found anew) go as well.
            for (int pass = 0; pass < 10 && Runtime.s_objects.Exists(g => !g.m_destroyed); pass++)
                foreach (GameObject g in Runtime.s_objects.ToArray())
                    if (!g.m_destroyed && g.transform.m_parent == null) Runtime.DestroyNow(g);
            Runtime.s_objects.Clear();
            Runtime.s_behaviours.Clear();
            Runtime.ClearPending();
            Coroutines.Clear();
            Application.ResetState();
            Time.ResetState();
            s_quit = false;
            s_touches.Clear();
            Input.ResetState();
            Phone.Reset();
        }
    }

    internal static class Runtime
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();

        class Pending { public Object obj; public float due; }
        static readonly List<Pending> s_pendingDestroy = new List<Pending>();

        // ---------------- hierarchy and activation ----------------
        internal static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            AddTree(root.transform, list);
            return list;
        }
        static void AddTree(Transform t, List<GameObject> list)
        {
            list.Add(t.m_gameObject);
            foreach (Transform c in t.m_children) AddTree(c, list);
        }

        internal static bool[] ActiveStates(List<GameObject> tree)
        {
            bool[] a = new bool[tree.Count];
            for (int i = 0; i < a.Length; i++) a[i] = tree[i].activeInHierarchy;
            return a;
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to the objects whose activeInHierarchy changed.</summary>
        internal static void ApplyActivation(List<GameObject> tree, bool[] before)
        {
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                if (g.m_destroyed) continue;
                bool now = g.activeInHierarchy;
                if (now && !before[i]) Activate(g);
                else if (!now && before[i]) Deactivate(g);
            }
        }

        static void Activate(GameObject g)
        {
            foreach (Component c in g.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.m_destroyed || !g.activeInHierarchy) continue;
                if (!b.m_awoken)
                {
                    b.m_awoken = true;
                    Message(b, "Awake");
                }
                if (b.m_enabled && !b.m_destroyed && g.activeInHierarchy) Message(b, "OnEnable");
            }
        }

        static void Deactivate(GameObject g)
        {
            foreach (Component c in g.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_destroyed) continue;
                Coroutines.Stop(b, x => true);
                if (b.m_awoken && b.m_enabled) Message(b, "OnDisable");
            }
        }

        // ---------------- components ----------------
        internal static Component AddComponent(GameObject go, Type type)
        {
            if (!go) { Debug.LogError("AddComponent on a destroyed GameObject"); return null; }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                Debug.LogError("AddComponent: cannot add '" + type + "' to " + go.name);
                return null;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && go.GetComponent(req) == null && !req.IsAbstract) AddComponent(go, req);
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            Attach(go, c);
            Behaviour b = c as Behaviour;
            if (b != null && go.activeInHierarchy)
            {
                b.m_awoken = true;
                Message(b, "Awake");
                if (b.m_enabled && !b.m_destroyed && go.activeInHierarchy) Message(b, "OnEnable");
            }
            return c;
        }

        static void Attach(GameObject go, Component c)
        {
            c.m_gameObject = go;
            go.m_components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) s_behaviours.Add(mb);
        }

        static readonly Dictionary<string, Type> s_typeByName = new Dictionary<string, Type>();
        internal static Type FindComponentType(string name)
        {
            Type found;
            if (s_typeByName.TryGetValue(name, out found) && found != null) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
                    {
                        found = t;
                        if (t.FullName == name) break;
                    }
                if (found != null && found.FullName == name) break;
            }
            s_typeByName[name] = found;
            return found;
        }

        internal static bool TypeNamed(Type t, string name) { return t.Name == name || t.FullName == name; }

        internal static void Collect(GameObject go, Type type, bool recurse, bool includeInactive, List<Component> list)
        {
            if (!recurse)
            {
                foreach (Component c in go.m_components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
                return;
            }
            foreach (GameObject g in Tree(go))
                if (includeInactive || g.activeInHierarchy)
                    Collect(g, type, false, true, list);
        }

        internal static Component[] ToArray(Type type, List<Component> list)
        {
            Type el = typeof(Component).IsAssignableFrom(type) ? type : typeof(Component);
            Array a = Array.CreateInstance(el, list.Count);
            for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i);
            return (Component[])a;
        }

        internal static Object[] FindObjects(Type type, bool includeInactive)
        {
            List<Object> list = new List<Object>();
            bool wantGo = type.IsAssignableFrom(typeof(GameObject));
            foreach (GameObject g in s_objects)
            {
                if (g.m_destroyed || !(includeInactive || g.activeInHierarchy)) continue;
                if (wantGo) list.Add(g);
                foreach (Component c in g.m_components)
                    if (type.IsInstanceOfType(c)) list.Add(c);
            }
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                lock (Object.s_assets)
                {
                    Object.s_assets.RemoveAll(w => { Object o = w.Target as Object; return o == null || o.m_destroyed; });
                    foreach (WeakReference w in Object.s_assets)
                    {
                        Object o = w.Target as Object;
                        if (o != null && type.IsInstanceOfType(o)) list.Add(o);
                    }
                }
            }
            Type el = typeof(Object).IsAssignableFrom(type) ? type : typeof(Object);
            Array a = Array.CreateInstance(el, list.Count);
            for (int i = 0; i < list.Count; i++) a.SetValue(list[i], i);
            return (Object[])a;
        }

        // ---------------- messages ----------------
        static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

        static MethodInfo[] Methods(Type type, string name)
        {
            Dictionary<string, MethodInfo[]> byName;
            if (!s_methods.TryGetValue(type, out byName)) s_methods[type] = byName = new Dictionary<string, MethodInfo[]>();
            MethodInfo[] ms;
            if (byName.TryGetValue(name, out ms)) return ms;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
            return byName[name] = list.ToArray();
        }

        static MethodInfo Pick(MethodInfo[] ms, object value)
        {
            if (ms.Length == 0) return null;
            if (value != null)
            {
                foreach (MethodInfo m in ms)
                {
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value)) return m;
                }
            }
            foreach (MethodInfo m in ms)
                if (m.GetParameters().Length == 0) return m;
            return ms[0];
        }

        /// <summary>Calls the method of that name on the script (private ones and base classes' too).
        /// False when the script has no such method. An exception inside is logged.</summary>
        internal static bool Call(MonoBehaviour b, string name, object value, bool runEnumerator, out object result)
        {
            result = null;
            MethodInfo m = Pick(Methods(b.GetType(), name), value);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object v = value;
                Type pt = ps[0].ParameterType;
                if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
                else if (v != null && !pt.IsInstanceOfType(v))
                {
                    try { v = Convert.ChangeType(v, pt); }
                    catch (Exception)
                    {
                        Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": wrong parameter type");
                        return true;
                    }
                }
                args = new[] { v };
            }
            try { result = m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, b); return true; }
            IEnumerator routine = result as IEnumerator;
            if (runEnumerator && routine != null && b) Coroutines.Start(b, routine, name);
            return true;
        }

        internal static void Message(Behaviour b, string name)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            object ignored;
            if (mb != null) Call(mb, name, null, true, out ignored);
        }

        internal static void Message(Behaviour b, string name, object value)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            object ignored;
            if (mb != null) Call(mb, name, value, true, out ignored);
        }

        /// <summary>Sends a per-frame message to every started, enabled script on an active object.</summary>
        internal static void Broadcast(string name)
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
                if (!b.m_destroyed && b.m_started && b.m_enabled && b.m_gameObject.activeInHierarchy)
                    Message(b, name);
        }

        /// <summary>Sends a message to every awake script on an active object, enabled or not.</summary>
        internal static void SendToAll(string name, object value)
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
                if (!b.m_destroyed && b.m_awoken && b.m_gameObject.activeInHierarchy)
                    Message(b, name, value);
        }

        internal static void Send(List<GameObject> targets, string name, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (GameObject g in targets)
            {
                if (g.m_destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.m_components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    object ignored;
                    if (mb != null && !mb.m_destroyed && Call(mb, name, value, true, out ignored)) found = true;
                }
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---------------- Instantiate ----------------
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
            if (srcGo == null) return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(new RefEq());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyTree(srcGo.transform, null, map, pairs);
            root.name = srcGo.name + "(Clone)";
            root.transform.localPosition = position ?? srcGo.transform.position;
            root.transform.localRotation = rotation ?? srcGo.transform.rotation;
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            List<GameObject> tree = Tree(root);
            ApplyActivation(tree, new bool[tree.Count]);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject s = src.gameObject;
            GameObject g = new GameObject(s.name);
            g.m_activeSelf = s.m_activeSelf;
            g.tag = s.tag;
            g.layer = s.layer;
            g.isStatic = s.isStatic;
            g.hideFlags = s.hideFlags;
            Transform t = g.transform;
            if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
            t.localPosition = src.localPosition;
            t.localRotation = src.localRotation;
            t.localScale = src.localScale;
            map[s] = g;
            map[src] = t;
            foreach (Component c in s.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                Component copy;
                try { copy = (Component)Activator.CreateInstance(c.GetType(), true); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); continue; }
                Attach(g, copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in src.m_children) CopyTree(child, t, map, pairs);
            return g;
        }

        class RefEq : IEqualityComparer<Object>
        {
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }

        static Object CloneAsset(Object original)
        {
            Object copy = original.CloneObject();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        /// <summary>Copies a component's field values as the engine's serializer does (for the game's
        /// scripts the serialized fields; for engine components all their state), pointing references
        /// into the copied tree at their copies.</summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour) ((Behaviour)dst).m_enabled = ((Behaviour)src).m_enabled;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                CopyDeclaredFields(t, src, dst, map, 0);
        }

        static void CopyDeclaredFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            bool engine = IsEngineType(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly && !engine) continue;
                if (!engine && !IsSerialized(f)) continue;
                object v = f.GetValue(src);
                object copy;
                if (CopyValue(v, f.FieldType, map, depth, engine, out copy)) f.SetValue(dst, copy);
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return SerializableType(f.FieldType, 0);
        }

        static bool SerializableType(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (IsEngineType(t) && (t.IsValueType || t.IsSerializable)) return true;
            if (t.IsArray) return depth == 0 && t.GetArrayRank() == 1 && SerializableType(t.GetElementType(), 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return depth == 0 && SerializableType(t.GetGenericArguments()[0], 1);
            return PlainSerializable(t);
        }

        static bool PlainSerializable(Type t)
        {
            return !t.IsAbstract && !t.IsGenericType && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(Object).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly;
        }

        /// <summary>The copy of one value; false when the field is left as the new object made it.</summary>
        static bool CopyValue(object v, Type ft, Dictionary<Object, Object> map, int depth, bool engine, out object copy)
        {
            copy = v;
            if (v == null) return true;
            Object uo = v as Object;
            if (uo != null)
            {
                Object m;
                if (map.TryGetValue(uo, out m)) copy = m;
                return true;
            }
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || (vt.IsValueType && (engine || IsEngineType(vt)))) return true;
            if (depth > 7) return false;
            Array arr = v as Array;
            if (arr != null)
            {
                Array na = Array.CreateInstance(vt.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    object e;
                    if (CopyValue(arr.GetValue(i), vt.GetElementType(), map, depth + 1, engine, out e)) na.SetValue(e, i);
                }
                copy = na;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList nl = (IList)Activator.CreateInstance(vt);
                Type et = vt.GetGenericArguments()[0];
                foreach (object o in src)
                {
                    object e;
                    nl.Add(CopyValue(o, et, map, depth + 1, engine, out e) ? e : null);
                }
                copy = nl;
                return true;
            }
            IDictionary dict = v as IDictionary;
            if (dict != null && engine)
            {
                IDictionary nd = (IDictionary)Activator.CreateInstance(vt);
                foreach (DictionaryEntry de in dict)
                {
                    object e;
                    nd[de.Key] = CopyValue(de.Value, typeof(object), map, depth + 1, engine, out e) ? e : null;
                }
                copy = nd;
                return true;
            }
            if (IsEngineType(vt) && !vt.IsValueType && (engine || vt.IsSerializable) && !typeof(Delegate).IsAssignableFrom(vt))
            {
                object n = FormatterServices.GetUninitializedObject(vt);
                for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                    CopyDeclaredFields(t, v, n, map, depth + 1);
                copy = n;
                return true;
            }
            if (!engine && PlainSerializable(vt))
            {
                object n;
                try { n = Activator.CreateInstance(vt, true); }
                catch (Exception) { n = FormatterServices.GetUninitializedObject(vt); }
                for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                        object e;
                        if (CopyValue(f.GetValue(v), f.FieldType, map, depth + 1, false, out e)) f.SetValue(n, e);
                    }
                copy = n;
                return true;
            }
            return engine;
        }

        // ---------------- Destroy ----------------
        internal static void DestroyLater(Object obj, float delay)
        {
            if (!obj) return;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            s_pendingDestroy.Add(new Pending { obj = obj, due = Time.time + delay });
        }

        internal static void RunPendingDestroys()
        {
            for (int round = 0; round < 10 && s_pendingDestroy.Count > 0; round++)
            {
                List<Pending> due = s_pendingDestroy.FindAll(p => p.due <= Time.time);
                if (due.Count == 0) break;
                s_pendingDestroy.RemoveAll(p => p.due <= Time.time);
                foreach (Pending p in due) DestroyNow(p.obj);
            }
            s_pendingDestroy.RemoveAll(p => !p.obj);
        }

        internal static void ClearPending()
        {
            s_pendingDestroy.Clear();
            Application.s_pendingLevel = null;
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null) { DestroyGameObject(go); return; }
            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            Component c = obj as Component;
            if (c != null) { DestroyComponent(c); return; }
            obj.m_destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> tree = Tree(go);
            foreach (GameObject g in tree)
                if (g.activeInHierarchy)
                    foreach (Component c in g.m_components.ToArray())
                    {
                        MonoBehaviour b = c as MonoBehaviour;
                        if (b != null && !b.m_destroyed && b.m_awoken && b.m_enabled) Message(b, "OnDisable");
                    }
            foreach (GameObject g in tree)
                foreach (Component c in g.m_components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && !b.m_destroyed && b.m_awoken) Message(b, "OnDestroy");
                }
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.m_components) Forget(c);
                g.m_destroyed = true;
                s_objects.Remove(g);
            }
            Transform t = go.transform;
            if (t.m_parent != null) { t.m_parent.m_children.Remove(t); t.m_parent = null; }
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.m_awoken)
            {
                if (b.m_enabled && c.m_gameObject.activeInHierarchy) Message(b, "OnDisable");
                if (!b.m_destroyed) Message(b, "OnDestroy");
            }
            if (c.m_gameObject != null) c.m_gameObject.m_components.Remove(c);
            Forget(c);
        }

        static void Forget(Component c)
        {
            c.m_destroyed = true;
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            s_behaviours.Remove(b);
            Coroutines.Stop(b, x => true);
            Coroutines.CancelInvoke(b, null);
        }

        // ---------------- levels ----------------
        internal static void LoadPendingLevel()
        {
            string level = Application.s_pendingLevel;
            if (level == null) return;
            Application.s_pendingLevel = null;
            foreach (GameObject g in s_objects.ToArray())
                if (!g.m_destroyed && g.transform.m_parent == null && !g.m_keepOnLoad) DestroyNow(g);
            Application.SetLoadedLevel(level);
            Time.s_levelStart = Time.time;
            Engine.RaiseLevelLoad(level);
            Application.CompleteLoads();
            SendToAll("OnLevelWasLoaded", Application.loadedLevel);
        }
    }
}
