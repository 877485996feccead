// The start's input: it plays the device from a list of commands, one a line, run one at a time from
// the frame loop. Before each frame the running command puts its touches, held keys and typed
// characters on the engine stand-in (Engine.Touches, InputDevice); a command spanning frames goes on
// until it is done, then the next starts. Taps go through NGUI's own path (UICamera).
//
//   wait N                   run N frames
//   click NAME               tap the active object of that name, or path A/B/C (NAME#N: the N-th of them): OnPress, OnClick
//   type NAME TEXT           select that UIInput, set its text (and its open on-screen keyboard's) and press Enter
//   touch X Y FRAMES         hold a finger at screen pixels (X, Y) for FRAMES frames, then lift it
//   drag X1 Y1 X2 Y2 FRAMES  put a finger down at (X1, Y1), move it to (X2, Y2) over FRAMES frames, lift it
//   key NAME FRAMES          hold the key (a KeyCode name) for FRAMES frames, then release it
//   mouse BUTTON X Y [KEY]   press the mouse button (0 left, 1 right, 2 middle) at pixels (X, Y), KEY held, for a frame
//   button TEXT              the next OnGUI button drawn with that text is pressed
//   show                     print the screen as text (ScreenText)
//   find NAME                print each active object of that name: its path, position and playing clips and sounds
//   drop                     the phone's network drops under the game server connection
//   quit                     close the player
// Names and texts with spaces may be written in double quotes; lines starting with # are left out.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;

public class DeviceInput
{
    readonly BlockingCollection<string> m_lines = new BlockingCollection<string>();
    readonly TextWriter m_out;
    IEnumerator<bool> m_command;
    readonly List<KeyCode> m_held = new List<KeyCode>();
    string m_typed = "";

    /// <summary>The input asked to close the player.</summary>
    public bool Quit { get; private set; }

    /// <summary>Reads the commands from a reader: a file at once, standard input (live) as it comes while frames go on.</summary>
    public DeviceInput(TextReader commands, TextWriter output, bool live)
    {
        m_out = output;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = commands.ReadLine()) != null) m_lines.Add(line);
        });
        reader.IsBackground = true;
        reader.Start();
        if (!live) reader.Join();
    }

    /// <summary>Called before every frame: runs commands until one needs this frame.</summary>
    public void BeforeFrame()
    {
        m_held.Clear();
        m_typed = "";
        Engine.Touches.Clear();
        while (!Quit)
        {
            if (m_command != null && m_command.MoveNext()) break;
            m_command = null;
            string line;
            if (!m_lines.TryTake(out line)) break;
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            m_out.WriteLine("[input] " + line);
            m_command = Run(line);
        }
        InputDevice.SetFrame(m_held, m_typed);
    }

    /// <summary>A command: each `yield` is one frame that it needs.</summary>
    IEnumerator<bool> Run(string line)
    {
        int space = line.IndexOf(' ');
        string name = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        float[] n = Numbers(rest);
        switch (name)
        {
            case "wait":
                if (n == null || n.Length != 1) break;
                for (int i = 0; i < n[0]; i++) yield return true;
                yield break;
            case "click":
            {
                GameObject go = Find(Unquote(rest));
                if (go == null) yield break;
                UICamera.Click(go);
                yield return true;
                yield break;
            }
            case "type":
            {
                int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
                string field = end <= 0 ? rest : rest.Substring(0, end);
                GameObject go = Find(Unquote(field));
                if (go == null) yield break;
                UIInput input = go.GetComponentInChildren<UIInput>();
                if (input == null) { m_out.WriteLine("[input] " + go.name + " has no UIInput"); yield break; }
                UICamera.selectedObject = input.gameObject;
                input.text = Unquote(rest.Substring(field.Length).Trim());
                m_typed = "\n";
                yield return true;
                yield break;
            }
            case "touch":
                if (n == null || n.Length != 3) break;
                for (int i = 0; i < n[2]; i++)
                {
                    Finger(i == 0 ? TouchPhase.Began : TouchPhase.Stationary, new Vector2(n[0], n[1]), Vector2.zero);
                    yield return true;
                }
                Finger(TouchPhase.Ended, new Vector2(n[0], n[1]), Vector2.zero);
                yield return true;
                yield break;
            case "drag":
            {
                if (n == null || n.Length != 5) break;
                Vector2 from = new Vector2(n[0], n[1]), to = new Vector2(n[2], n[3]), at = from;
                Finger(TouchPhase.Began, from, Vector2.zero);
                yield return true;
                for (int i = 1; i <= n[4]; i++)
                {
                    Vector2 next = Vector2.Lerp(from, to, i / n[4]);
                    Finger(TouchPhase.Moved, next, next - at);
                    at = next;
                    yield return true;
                }
                Finger(TouchPhase.Ended, to, Vector2.zero);
                yield return true;
                yield break;
            }
            case "key":
            {
                string[] a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                KeyCode key;
                int frames;
                if (a.Length != 2 || !int.TryParse(a[1], out frames)) break;
                if (!Enum.TryParse(a[0], true, out key) || !Enum.IsDefined(typeof(KeyCode), key)) { m_out.WriteLine("[input] no key " + a[0]); yield break; }
                for (int i = 0; i < frames; i++)
                {
                    m_held.Add(key);
                    yield return true;
                }
                yield return true;
                yield break;
            }
            case "mouse":
            {
                string[] a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float[] at = a.Length == 3 || a.Length == 4 ? Numbers(string.Join(" ", a, 0, 3)) : null;
                KeyCode key = KeyCode.None;
                if (at == null) break;
                if (a.Length == 4 && (!Enum.TryParse(a[3], true, out key) || !Enum.IsDefined(typeof(KeyCode), key))) { m_out.WriteLine("[input] no key " + a[3]); yield break; }
                InputDevice.SetMouse(new Vector3(at[1], at[2], 0f));
                m_held.Add(KeyCode.Mouse0 + (int)at[0]);
                if (key != KeyCode.None) m_held.Add(key);
                yield return true;
                yield return true;
                yield break;
            }
            case "button":
                GUIHost.Press = Unquote(rest);
                yield return true;
                if (GUIHost.Press != null) m_out.WriteLine("[input] no button \"" + GUIHost.Press + "\" was drawn");
                GUIHost.Press = null;
                yield break;
            case "show":
                if (rest.Length > 0) break;
                m_out.Write(ScreenText.Show());
                yield break;
            case "find":
            {
                bool found = false;
                foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
                    if (go.name == Unquote(rest) && go.activeInHierarchy) { m_out.WriteLine("[find] " + Described(go)); found = true; }
                if (!found) m_out.WriteLine("[find] no active object " + Unquote(rest));
                yield break;
            }
            case "drop":
                if (rest.Length > 0) break;
                if (NetworkMng.instance.GameCon == null) { m_out.WriteLine("[input] no game server connection"); yield break; }
                NetworkMng.instance.GameCon.netClient.LoseLink();
                yield return true;
                yield break;
            case "quit":
                if (rest.Length > 0) break;
                Quit = true;
                yield break;
        }
        m_out.WriteLine("[input] unknown command: " + line);
    }

    GameObject Find(string name)
    {
        // NAME#N: the N-th active object of that name or path, in the order the screen lists them
        int hash = name.LastIndexOf('#'), n;
        GameObject go = hash > 0 && int.TryParse(name.Substring(hash + 1), out n) ? Nth(name.Substring(0, hash).Split('/'), ref n) : GameObject.Find(name);
        if (go == null) m_out.WriteLine("[input] no active object " + name);
        return go;
    }

    static GameObject Nth(string[] path, ref int n)
    {
        foreach (GameObject root in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
            if (root.transform.parent == null)
                foreach (GameObject go in Tree(root))
                {
                    Transform t = go.transform;
                    int i = path.Length - 1;
                    while (i >= 0 && t != null && t.name == path[i]) { t = t.parent; i--; }
                    if (i < 0 && go.activeInHierarchy && --n == 0) return go;
                }
        return null;
    }

    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        foreach (Transform child in go.transform)
            foreach (GameObject below in Tree(child.gameObject)) yield return below;
    }

    static string Described(GameObject go)
    {
        string path = go.name;
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        Vector3 p = go.transform.position;
        string text = path + string.Format(System.Globalization.CultureInfo.InvariantCulture, " at ({0:0.##}, {1:0.##}, {2:0.##})", p.x, p.y, p.z);
        foreach (Animation animation in go.GetComponentsInChildren<Animation>())
            foreach (AnimationState state in animation)
                if (animation.IsPlaying(state.name)) text += " playing " + state.name;
        foreach (AudioSource audio in go.GetComponentsInChildren<AudioSource>())
            if (audio.isPlaying) text += " playing " + audio.clip.name;
        return text;
    }

    void Finger(TouchPhase phase, Vector2 at, Vector2 delta)
    {
        Engine.Touches.Add(new Touch { fingerId = 0, phase = phase, position = at, rawPosition = at, deltaPosition = delta, deltaTime = Engine.FrameTime, tapCount = 1 });
    }

    static float[] Numbers(string text)
    {
        string[] a = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        float[] n = new float[a.Length];
        for (int i = 0; i < a.Length; i++)
            if (!float.TryParse(a[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n[i])) return null;
        return n;
    }

    static string Unquote(string s)
    {
        return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
    }
}
