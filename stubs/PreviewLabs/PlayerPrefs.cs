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

        public static void SetInt(string key, int v)
        {
            if (values == null)
            {
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
            }
            values[key] = v.ToString();
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in values) sb.Append(kv.Key).Append('\t').Append(kv.Value).Append('\n');
            // Each SetInt rewrites the whole file here, while PreviewLabs.PlayerPrefs keeps
            // changes in memory and writes them on Flush.
            File.WriteAllText(FilePath, sb.ToString());
        }
    }
}
