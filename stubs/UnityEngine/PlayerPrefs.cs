// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in memory and written by Save() (and
// at Application.Quit) to PlayerPrefs.txt under Engine.DataFolder, read back from there on first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Holds every preference in one dictionary behind a lock. The dictionary is filled lazily from
    /// the file on first access, and Unload drops it so the next access reads the file again. Each
    /// saved line holds a type tag (i, f or s), the key and the value, separated by tabs.
    /// Backslash, tab and line breaks are escaped so each entry stays on one line. When loading,
    /// lines that do not split into exactly three fields are skipped.
    /// </summary>
    public class PlayerPrefsException : Exception
    {
        public PlayerPrefsException(string error) : base(error) { }
    }

    public sealed class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static readonly object s_lock = new object();

        static string FilePath { get { return Path.Combine(Engine.DataFolder, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, object>();
                string path = FilePath;
                if (!File.Exists(path)) return s_values;
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Unescape(p[1]), val = Unescape(p[2]);
                    if (p[0] == "i") s_values[key] = int.Parse(val, CultureInfo.InvariantCulture);
                    else if (p[0] == "f") s_values[key] = float.Parse(val, CultureInfo.InvariantCulture);
                    else s_values[key] = val;
                }
                return s_values;
            }
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }

        internal static void Unload() { lock (s_lock) s_values = null; }

        static T Get<T>(string key, T defaultValue)
        {
            lock (s_lock)
            {
                object v;
                return key != null && Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
            }
        }
        static void Set(string key, object value)
        {
            if (key == null) throw new ArgumentNullException("key");
            lock (s_lock) Values[key] = value;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static bool HasKey(string key) { lock (s_lock) return key != null && Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (s_lock) if (key != null) Values.Remove(key); }
        public static void DeleteAll() { lock (s_lock) Values.Clear(); }

        public static void Save()
        {
            lock (s_lock)
            {
                if (s_values == null) return;
                StringBuilder b = new StringBuilder();
                foreach (KeyValuePair<string, object> kv in s_values)
                {
                    string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    string val = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture)
                        : kv.Value is int ? ((int)kv.Value).ToString(CultureInfo.InvariantCulture) : (string)kv.Value;
                    b.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
                }
                Directory.CreateDirectory(Engine.DataFolder);
                File.WriteAllText(FilePath, b.ToString(), new UTF8Encoding(false));
            }
        }
    }
}
