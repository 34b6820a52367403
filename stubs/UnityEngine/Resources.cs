// Stand-in for the engine's API: Resources (assets as files beside the program), ScriptableObject,
// TextAsset, PlayerPrefs (a file in the working directory), Application and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            Host.SerializedDefaults(o);
            return o;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly JsonSerializerOptions json = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new JsonStringEnumConverter() },
        };

        internal static void Clear() { registered.Clear(); loaded.Clear(); }
        static string Norm(string path) { return path.Replace('\\', '/').Trim('/'); }
        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>A registered asset, else Resources/path.json (ScriptableObject) or .txt (TextAsset); null if none.</summary>
        public static Object Load(string path)
        {
            path = Norm(path);
            Object o;
            if (registered.TryGetValue(path, out o)) return o;
            if (loaded.TryGetValue(path, out o)) return o;
            string file = Path.Combine(Folder, path);
            if (File.Exists(file + ".json")) o = FromJson(file + ".json");
            else if (File.Exists(file + ".txt")) o = new TextAsset { text = File.ReadAllText(file + ".txt"), name = Path.GetFileName(path) };
            if (o != null) loaded[path] = o;
            return o;
        }
        public static T Load<T>(string path) where T : Object { return (T)As(Load(path), typeof(T)); }
        static Object As(Object o, Type type)
        {
            if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            if (o is Component c && type == typeof(GameObject)) return c.gameObject;
            return type.IsInstanceOfType(o) ? o : null;
        }

        /// <summary>Every asset directly in the folder (registered or file), sorted by name.</summary>
        public static Object[] LoadAll(string folder)
        {
            folder = Norm(folder);
            var paths = new SortedSet<string>(StringComparer.Ordinal);
            foreach (string key in registered.Keys)
                if ((key.Contains('/') ? key.Substring(0, key.LastIndexOf('/')) : "") == folder) paths.Add(key);
            string dir = Path.Combine(Folder, folder);
            if (Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (f.EndsWith(".json") || f.EndsWith(".txt"))
                        paths.Add((folder.Length > 0 ? folder + "/" : "") + Path.GetFileNameWithoutExtension(f));
            return paths.OrderBy(p => p.Substring(p.LastIndexOf('/') + 1), StringComparer.Ordinal)
                        .Select(Load).Where(o => o != null).ToArray();
        }
        /// <summary>
        /// Does nothing in this stub, whereas Unity's UnloadUnusedAssets frees assets that nothing
        /// references and returns an AsyncOperation; here everything cached in loaded stays until
        /// Clear.
        /// </summary>
        public static void UnloadUnusedAssets() { }

        static Object FromJson(string file)
        {
            string text = File.ReadAllText(file);
            string script;
            using (JsonDocument doc = JsonDocument.Parse(text))
                script = doc.RootElement.GetProperty("m_Script").GetString();
            Type type = FindType(script);
            if (type == null) throw new InvalidOperationException("No ScriptableObject class named " + script + " (" + file + ")");
            var o = (Object)JsonSerializer.Deserialize(text, type, json);
            o.name = Path.GetFileNameWithoutExtension(file);
            Host.SerializedDefaults(o);
            return o;
        }
        static Type FindType(string name)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                    Type t = types.FirstOrDefault(x => x.Name == name && typeof(ScriptableObject).IsAssignableFrom(x));
                    if (t != null) return t;
                }
                // Not loaded yet: load the assemblies the program references, then look again.
                Assembly entry = Assembly.GetEntryAssembly();
                if (entry != null)
                    foreach (AssemblyName n in entry.GetReferencedAssemblies())
                        try { Assembly.Load(n); } catch (Exception) { }
            }
            return null;
        }
    }

    /// <summary>Saved settings, kept in "PlayerPrefs.txt" in the working directory (one "type key value" a line).</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        internal static void Unload() { prefs = null; }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(FileName))
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length < 3) continue;
                        string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
                        if (p[0] == "i") prefs[key] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") prefs[key] = float.Parse(v, CultureInfo.InvariantCulture);
                        else prefs[key] = v;
                    }
                return prefs;
            }
        }
        public static void Save()
        {
            File.WriteAllLines(FileName, Prefs.Select(kv =>
                (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
                Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
        }
        static void Set(string key, object value)
        {
            object old;
            if (Prefs.TryGetValue(key, out old) && old.Equals(value)) return;
            Prefs[key] = value;
            // Each changed value is written to the file at once, whereas Unity keeps PlayerPrefs
            // changes in memory until Save is called or the application quits; setting a key to
            // the value it already holds skips the write.
            Save();
        }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { object v; return Prefs.TryGetValue(key, out v) && v is float f ? f : 0f; }
        public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) && v is string s ? s : ""; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Application
    {
        internal static int? pendingLevel;
        /// <summary>
        /// Only prints the address to the host's output, whereas Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Out.WriteLine("[URL] " + url); }
        /// <summary>Asks the host to build scene n at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Out.WriteLine(message == null ? "Null" : message.ToString()); }
    }
}
