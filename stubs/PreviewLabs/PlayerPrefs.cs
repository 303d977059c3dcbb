// Stand-in for PreviewLabs.PlayerPrefs (a faster PlayerPrefs kept in a file): kept in the save folder,
// one "key\tvalue" a line.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PreviewLabs
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "PreviewLabsPrefs.txt"); } }
        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int v) { Values[key] = v.ToString(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int def) { string v; int r; return Values.TryGetValue(key, out v) && int.TryParse(v, out r) ? r : def; }
        public static void SetString(string key, string v) { Values[key] = v; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string def) { string v; return Values.TryGetValue(key, out v) ? v : def; }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void Flush()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in Values) sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
