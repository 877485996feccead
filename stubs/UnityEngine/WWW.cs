// Stand-in for the Unity engine (UnityEngine): WWW (file:// and local paths read from disk, http and
// https through System.Net to the URL the code gives, errors in .error), WWWForm, AssetBundle (what
// a bundle holds is built by the host) and Caching. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWW : IDisposable
    {
        readonly string m_url;
        volatile bool m_done;
        byte[] m_bytes = new byte[0];
        string m_error;
        Dictionary<string, string> m_headers = new Dictionary<string, string>();
        AssetBundle m_bundle;
        Texture2D m_texture;

        public WWW(string url) : this(url, null, (Dictionary<string, string>)null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.HeaderDictionary()) { }
        public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null) { }
        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, ToDictionary(headers)) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_url = url ?? "";
            string lower = m_url.ToLowerInvariant();
            if (lower.StartsWith("http://") || lower.StartsWith("https://"))
            {
                ThreadPool.QueueUserWorkItem(_ => Download(postData, headers));
                return;
            }
            // A file:// address is read as a static web server reads it: without its query string.
            string path = lower.StartsWith("file://") ? Uri.UnescapeDataString(m_url.Substring(7).Split('?')[0]) : m_url;
            if (lower.Contains("://") && !lower.StartsWith("file://")) m_error = "Unsupported URL";
            else
            {
                try { m_bytes = File.ReadAllBytes(path); }
                catch (Exception) { m_error = "Couldn't open file " + path; }
            }
            m_done = true;
        }

        static Dictionary<string, string> ToDictionary(Hashtable h)
        {
            if (h == null) return null;
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (DictionaryEntry e in h) d[e.Key.ToString()] = e.Value == null ? "" : e.Value.ToString();
            return d;
        }

        void Download(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(m_url);
                req.Timeout = 30000;
                req.ReadWriteTimeout = 30000;
                if (headers != null)
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) req.ContentType = h.Value;
                        else if (string.Equals(h.Key, "User-Agent", StringComparison.OrdinalIgnoreCase)) req.UserAgent = h.Value;
                        else req.Headers[h.Key] = h.Value;
                    }
                if (postData != null)
                {
                    req.Method = "POST";
                    if (req.ContentType == null) req.ContentType = "application/x-www-form-urlencoded";
                    req.ContentLength = postData.Length;
                    using (Stream s = req.GetRequestStream()) s.Write(postData, 0, postData.Length);
                }
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                    Read(resp);
            }
            catch (WebException e)
            {
                HttpWebResponse resp = e.Response as HttpWebResponse;
                if (resp != null)
                {
                    using (resp)
                    {
                        try { Read(resp); } catch (Exception) { }
                        m_error = (int)resp.StatusCode + " " + resp.StatusDescription;
                    }
                }
                else m_error = e.Message;
            }
            catch (Exception e) { m_error = e.Message; }
            finally { m_done = true; }
        }

        void Read(HttpWebResponse resp)
        {
            Dictionary<string, string> h = new Dictionary<string, string>();
            h["STATUS"] = "HTTP/" + resp.ProtocolVersion + " " + (int)resp.StatusCode + " " + resp.StatusDescription;
            foreach (string k in resp.Headers.AllKeys) h[k.ToUpperInvariant()] = resp.Headers[k];
            MemoryStream ms = new MemoryStream();
            using (Stream s = resp.GetResponseStream()) s.CopyTo(ms);
            m_bytes = ms.ToArray();
            m_headers = h;
        }

        public string url { get { return m_url; } }
        public bool isDone { get { return m_done; } }
        /// <summary>
        /// This stub jumps from 0 to 1 when the request ends, where Unity reports fractional
        /// progress while data arrives.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public float uploadProgress { get { return m_done ? 1f : 0f; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public int bytesDownloaded { get { return bytes.Length; } }
        public Dictionary<string, string> responseHeaders { get { return m_done ? m_headers : new Dictionary<string, string>(); } }
        /// <summary>
        /// This stub stores the value and never uses it, where Unity uses it for the priority of
        /// bundle decompression.
        /// </summary>
        public ThreadPriority threadPriority { get; set; }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public Texture2D texture
        {
            get
            {
                if (m_texture == null)
                {
                    m_texture = new Texture2D(2, 2);
                    if (m_done) m_texture.LoadImage(m_bytes);
                }
                return m_texture;
            }
        }
        public Texture2D textureNonReadable { get { return texture; } }
        public void LoadImageIntoTexture(Texture2D tex) { if (tex != null) tex.LoadImage(bytes); }

        public AssetBundle assetBundle
        {
            get
            {
                if (!m_done || m_error != null) return null;
                if (m_bundle == null) m_bundle = new AssetBundle { name = Path.GetFileName(m_url) };
                return m_bundle;
            }
        }

        public AudioClip audioClip { get { return GetAudioClip(true); } }
        /// <summary>
        /// This stub gives an empty clip named after the URL, ignoring the downloaded bytes and
        /// both flags, where Unity decodes the audio data.
        /// </summary>
        public AudioClip GetAudioClip(bool threeD) { return new AudioClip { name = Path.GetFileName(m_url) }; }
        public AudioClip GetAudioClip(bool threeD, bool stream) { return GetAudioClip(threeD); }

        /// <summary>
        /// This stub does nothing, where Unity's Dispose aborts a download that is still running.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// This stub ignores version and crc and never caches, so each call downloads again, where
        /// Unity keeps versioned bundles in its cache and checks the crc.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return new WWW(url); }

        public static string EscapeURL(string s) { return EscapeURL(s, Encoding.UTF8); }
        public static string EscapeURL(string s, Encoding e)
        {
            if (s == null) return null;
            StringBuilder b = new StringBuilder();
            foreach (byte c in e.GetBytes(s))
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.')
                    b.Append((char)c);
                else if (c == ' ') b.Append('+');
                else b.Append('%').Append(c.ToString("x2"));
            }
            return b.ToString();
        }
        public static string UnEscapeURL(string s) { return s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' ')); }
        /// <summary>
        /// This stub ignores the encoding and always decodes as UTF-8, where Unity uses the
        /// encoding given.
        /// </summary>
        public static string UnEscapeURL(string s, Encoding e) { return UnEscapeURL(s); }
    }

    public sealed class WWWForm
    {
        readonly List<string> m_names = new List<string>();
        readonly List<byte[]> m_values = new List<byte[]>();
        readonly List<string> m_files = new List<string>();
        readonly List<string> m_types = new List<string>();
        readonly string m_boundary = "----StandIn" + Guid.NewGuid().ToString("N");
        bool m_multipart;

        public void AddField(string fieldName, string value) { AddField(fieldName, value, Encoding.UTF8); }
        public void AddField(string fieldName, string value, Encoding e)
        {
            m_names.Add(fieldName); m_values.Add(e.GetBytes(value ?? "")); m_files.Add(null); m_types.Add("text/plain; charset=\"utf-8\"");
        }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_multipart = true;
            m_names.Add(fieldName); m_values.Add(contents ?? new byte[0]);
            m_files.Add(fileName ?? fieldName + ".dat"); m_types.Add(mimeType ?? "application/octet-stream");
        }

        public Hashtable headers
        {
            get
            {
                Hashtable h = new Hashtable();
                h["Content-Type"] = m_multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded";
                return h;
            }
        }
        internal Dictionary<string, string> HeaderDictionary()
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (DictionaryEntry e in headers) d[(string)e.Key] = (string)e.Value;
            return d;
        }

        public byte[] data
        {
            get
            {
                MemoryStream ms = new MemoryStream();
                if (!m_multipart)
                {
                    for (int i = 0; i < m_names.Count; i++)
                    {
                        string part = (i > 0 ? "&" : "") + WWW.EscapeURL(m_names[i]) + "=" + WWW.EscapeURL(Encoding.UTF8.GetString(m_values[i]));
                        byte[] b = Encoding.ASCII.GetBytes(part);
                        ms.Write(b, 0, b.Length);
                    }
                    return ms.ToArray();
                }
                for (int i = 0; i < m_names.Count; i++)
                {
                    string head = "--" + m_boundary + "\r\nContent-Type: " + m_types[i] + "\r\nContent-disposition: form-data; name=\"" + m_names[i] + "\""
                        + (m_files[i] != null ? "; filename=\"" + m_files[i] + "\"" : "") + "\r\n\r\n";
                    byte[] hb = Encoding.UTF8.GetBytes(head);
                    ms.Write(hb, 0, hb.Length);
                    ms.Write(m_values[i], 0, m_values[i].Length);
                    ms.Write(new byte[] { 13, 10 }, 0, 2);
                }
                byte[] end = Encoding.ASCII.GetBytes("--" + m_boundary + "--\r\n");
                ms.Write(end, 0, end.Length);
                return ms.ToArray();
            }
        }
    }

    /// <summary>An asset bundle: what it holds under a name is built by the host (Engine.AssetLoadRequested),
    /// once per bundle and name, as a bundle gives the same asset on each Load.</summary>
    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        /// <summary>
        /// This stub always gives null, where Unity gives the bundle's main asset.
        /// </summary>
        public Object mainAsset { get { return null; } }
        public bool Contains(string name) { return Load(name) != null; }
        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type)
        {
            Object asset;
            if (!m_loaded.TryGetValue(name, out asset) || !asset) m_loaded[name] = asset = Engine.LoadAsset(this.name, name, type);
            return asset;
        }
        public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { m_asset = Load(name, type), m_done = true }; }
        /// <summary>
        /// Both overloads give empty arrays in this stub, where Unity returns every asset the
        /// bundle holds, of the type asked.
        /// </summary>
        public Object[] LoadAll() { return new Object[0]; }
        public Object[] LoadAll(Type type)
        {
            return (Object[])Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), 0);
        }
        /// <summary>With true, the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (Object asset in m_loaded.Values) Object.DestroyImmediate(asset, true);
            m_loaded.Clear();
            m_destroyed = true;
        }

        /// <summary>
        /// This stub never reads the bytes: any non-null array gives an empty, unnamed bundle,
        /// where Unity parses the data as a bundle.
        /// </summary>
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
        {
            return new AssetBundleCreateRequest { m_bundle = binary == null ? null : new AssetBundle(), m_done = true };
        }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return binary == null ? null : new AssetBundle(); }
        public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? new AssetBundle { name = Path.GetFileName(path) } : null; }
    }

    public sealed class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_bundle;
        public AssetBundle assetBundle { get { return m_bundle; } }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        internal Object m_asset;
        public Object asset { get { return m_asset; } }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
        /// <summary>
        /// This stub ignores setting enabled, where Unity turns caching on or off.
        /// </summary>
        public static bool enabled { get { return true; } set { } }
        public static long spaceFree { get { return maximumAvailableDiskSpace; } }
        public static long spaceOccupied { get { return 0; } }
        public static long maximumAvailableDiskSpace { get { return s_max; } set { s_max = value; } }
        static long s_max = 4L << 30;
        public static int expirationDelay { get; set; }
        /// <summary>
        /// This stub always gives false, and its CleanCache clears nothing, since nothing is ever
        /// cached, where Unity checks and empties its bundle cache.
        /// </summary>
        public static bool IsVersionCached(string url, int version) { return false; }
        public static bool CleanCache() { return true; }
    }
}
