// Stand-in for Easy Save 2 (ES2): "file?tag=T" names a tag in a file. Each file is kept in the save
// folder (Application.persistentDataPath) as a JSON object of its tags; "&savelocation=resources"
// reads the file from the Resources folder instead.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class ES2
{
    public static void Save<T>(T value, string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        Dictionary<string, string> tags = Read(path);
        tags[tag] = Convert.ToString(value, CultureInfo.InvariantCulture);
        File.WriteAllText(path, JsonSerializer.Serialize(tags));
    }

    public static T Load<T>(string identifier)
    {
        string tag;
        string value = Read(Parse(identifier, out tag))[tag];
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }

    public static bool Exists(string identifier)
    {
        string tag;
        string path = Parse(identifier, out tag);
        return File.Exists(path) && (tag == null || Read(path).ContainsKey(tag));
    }

    /// <summary>The file's path and the tag of an identifier such as "AORQ.DAT?tag=NN&amp;savelocation=resources".</summary>
    static string Parse(string identifier, out string tag)
    {
        string[] parts = identifier.Split('?');
        tag = null;
        string folder = Application.persistentDataPath;
        if (parts.Length > 1)
            foreach (string p in parts[1].Split('&'))
            {
                if (p.StartsWith("tag=")) tag = p.Substring(4);
                if (p == "savelocation=resources") folder = Resources.Folder;
            }
        return Path.Combine(folder, parts[0]);
    }

    static Dictionary<string, string> Read(string path)
    {
        if (!File.Exists(path)) return new Dictionary<string, string>();
        return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
    }
}
