// The screen as text, for the input's `show`: each active interface tree (from the first object down
// that has a UIRoot, a UIPanel or a UICamera), indented, one line an object that shows something: its
// enabled labels' text, active sprites' names, checkbox states, input texts, and [tap] where a script
// there takes a tap (OnClick/OnPress). Objects with nothing to show below them are left out. Then what
// OnGUI drew in the last frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class ScreenText
{
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("[show] frame " + Time.frameCount + ", scene " + Application.loadedLevelName);
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
            if (go.transform.parent == null) FindUi(go, sb);
        foreach (string line in GUIHost.Drawn) sb.AppendLine("OnGUI " + line);
        return sb.ToString();
    }

    static void FindUi(GameObject go, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return;
        if (go.GetComponent<UIRoot>() != null || go.GetComponent<UIPanel>() != null || go.GetComponent<UICamera>() != null)
        {
            StringBuilder tree = new StringBuilder();
            if (!Print(go, 0, tree)) tree.AppendLine(go.name);
            sb.Append(tree);
            return;
        }
        foreach (Transform child in go.transform) FindUi(child.gameObject, sb);
    }

    /// <summary>Prints the object and its children; false (and nothing printed) when none shows anything.</summary>
    static bool Print(GameObject go, int depth, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return false;
        string what = What(go);
        StringBuilder below = new StringBuilder();
        bool any = false;
        foreach (Transform child in go.transform) any |= Print(child.gameObject, depth + 1, below);
        if (what.Length == 0 && !any) return false;
        sb.Append(' ', depth * 2).Append(go.name).AppendLine(what);
        sb.Append(below);
        return true;
    }

    static string What(GameObject go)
    {
        StringBuilder sb = new StringBuilder();
        foreach (Component c in go.GetComponents<Component>())
        {
            Behaviour b = c as Behaviour;
            if (b == null || !b.enabled) continue;
            if (c is UILabel && ((UILabel)c).text.Length > 0) sb.Append(" \"").Append(Line(((UILabel)c).text)).Append('"');
            else if (c is CustomUILabel && !string.IsNullOrEmpty(((CustomUILabel)c).text)) sb.Append(" \"").Append(Line(((CustomUILabel)c).text)).Append('"');
            else if (c is UISprite && !string.IsNullOrEmpty(((UISprite)c).spriteName) && ((UISprite)c).alpha > 0f) sb.Append(" sprite:").Append(((UISprite)c).spriteName);
            else if (c is UICheckbox) sb.Append(((UICheckbox)c).isChecked ? " [x]" : " [ ]");
            else if (c is CustomUICheckBox) sb.Append(((CustomUICheckBox)c).isChecked ? " [x]" : " [ ]");
            else if (c is UIInput) sb.Append(" input:\"").Append(Line(((UIInput)c).text)).Append('"');
        }
        if (Tappable(go)) sb.Append(" [tap]");
        return sb.ToString();
    }

    static string Line(string text) { return text.Replace("\r", "").Replace("\n", "\\n"); }

    static readonly Dictionary<Type, bool> s_tappable = new Dictionary<Type, bool>();
    const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    static bool Tappable(GameObject go)
    {
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            if (!b.enabled) continue;
            Type t = b.GetType();
            bool tap;
            if (!s_tappable.TryGetValue(t, out tap))
            {
                tap = false;
                for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                    if (k.GetMethod("OnClick", Methods | BindingFlags.DeclaredOnly) != null || k.GetMethod("OnPress", Methods | BindingFlags.DeclaredOnly) != null)
                        tap = true;
                s_tappable[t] = tap;
            }
            if (tap) return true;
        }
        return false;
    }
}
