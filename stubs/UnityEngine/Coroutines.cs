// Stand-in for the Unity engine (UnityEngine): coroutines (StartCoroutine and the yield rules: null,
// WaitForSeconds, WaitForFixedUpdate, WaitForEndOfFrame, a nested Coroutine, WWW, AsyncOperation)
// and Invoke timers, run by the frame loop in Engine.cs. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_waitFrame;
        internal int m_waitPass;
        internal float m_waitUntil;
        internal bool m_done;
        internal List<Coroutine> m_waiters;
        internal Coroutine() { }
    }

    /// <summary>A background operation; done when the work (a level load, an unload ...) has finished.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_done;
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// Progress jumps from 0 to 1 when the work ends, whereas Unity reports fractions in
        /// between while loading.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; }
        public AsyncOperation() { allowSceneActivation = true; }
    }

    internal static class Coroutines
    {
        internal enum Pass { Fixed, AfterUpdate, EndOfFrame }

        static readonly List<Coroutine> s_running = new List<Coroutine>();
        static int s_pass;

        class Timer { public MonoBehaviour owner; public string name; public float due; public float repeat; }
        static readonly List<Timer> s_timers = new List<Timer>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner || owner.gameObject == null || !owner.gameObject.activeInHierarchy)
            {
                string n = owner && owner.gameObject != null ? owner.gameObject.name : "(destroyed)";
                Debug.LogError("Coroutine couldn't be started because the game object '" + n + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            c.m_stack.Push(routine);
            s_running.Add(c);
            Step(c);
            return c;
        }

        /// <summary>Runs the coroutine until its next yield (or its end).</summary>
        static void Step(Coroutine c)
        {
            c.m_wait = null;
            while (!c.m_done)
            {
                IEnumerator top = c.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.m_owner);
                    Finish(c);
                    return;
                }
                if (c.m_done) return; // stopped from inside
                if (!moved)
                {
                    c.m_stack.Pop();
                    if (c.m_stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { c.m_stack.Push(nested); continue; }
                Coroutine child = y as Coroutine;
                if (child != null)
                {
                    if (child.m_done) continue;
                    if (child.m_waiters == null) child.m_waiters = new List<Coroutine>();
                    child.m_waiters.Add(c);
                }
                c.m_wait = y;
                c.m_waitFrame = Time.frameCount;
                c.m_waitPass = s_pass;
                WaitForSeconds ws = y as WaitForSeconds;
                if (ws != null) c.m_waitUntil = Time.time + ws.m_seconds;
                return;
            }
        }

        static void Finish(Coroutine c)
        {
            c.m_done = true;
            s_running.Remove(c);
            if (c.m_waiters == null) return;
            List<Coroutine> waiters = c.m_waiters;
            c.m_waiters = null;
            foreach (Coroutine w in waiters)
                if (!w.m_done && w.m_wait == c && w.m_owner) Step(w);
        }

        static bool Ready(Coroutine c, Pass pass)
        {
            object w = c.m_wait;
            if (w is WaitForFixedUpdate) return pass == Pass.Fixed && s_pass > c.m_waitPass;
            if (w is WaitForEndOfFrame) return pass == Pass.EndOfFrame && s_pass > c.m_waitPass;
            if (pass != Pass.AfterUpdate) return false;
            if (w is WaitForSeconds) return Time.frameCount > c.m_waitFrame && Time.time >= c.m_waitUntil;
            if (w is Coroutine) return ((Coroutine)w).m_done;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is WWW) return ((WWW)w).isDone;
            return Time.frameCount > c.m_waitFrame;
        }

        internal static void Run(Pass pass)
        {
            s_pass++;
            foreach (Coroutine c in s_running.ToArray())
            {
                if (c.m_done) continue;
                if (!c.m_owner) { c.m_done = true; s_running.Remove(c); continue; }
                if (Ready(c, pass)) Step(c);
            }
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_running.ToArray())
                if (ReferenceEquals(c.m_owner, owner) && which(c))
                {
                    c.m_done = true;
                    s_running.Remove(c);
                }
        }

        // ---- Invoke timers ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            s_timers.Add(new Timer { owner = owner, name = name, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            s_timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && (name == null || t.name == name));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return s_timers.Exists(t => ReferenceEquals(t.owner, owner) && (name == null || t.name == name));
        }

        internal static void RunTimers()
        {
            foreach (Timer t in s_timers.ToArray())
            {
                if (!t.owner) { s_timers.Remove(t); continue; }
                if (Time.time < t.due || !s_timers.Contains(t)) continue;
                if (t.repeat >= 0f) t.due = t.repeat > 0f ? t.due + t.repeat : Time.time;
                else s_timers.Remove(t);
                object ignored;
                if (!Runtime.Call(t.owner, t.name, null, true, out ignored))
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.name + " couldn't be called.");
            }
        }

        internal static void Clear()
        {
            s_running.Clear();
            s_timers.Clear();
        }
    }
}
