// Stand-in for the game's web server (the PHP endpoints under www.wellador.example/app_db/aor/ that
// XML_DB's string table names, and the Google+ profile lookup that work_ggs posts to) and for the
// picture addresses the game downloads. It answers WWW's
// requests in-process (the example sets WWW.Server to Answer), never over a network. Each endpoint
// checks the posted hash as the game computes it (SHA-256 of the posted values and the shared key)
// and refuses a wrong one; what it is posted it keeps in GameServer.json in the save folder, its
// database, so a later run sees it; it answers in the text that the endpoint's caller parses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

public static class GameServer
{
    const string Site = "http://www.wellador.example/app_db/aor/";
    /// <summary>The key shared with the game: the value of its string table's entry 205.</summary>
    const string Key = "YOUR_SECRET_KEY_2";
    const string Refused = "hash error";
    /// <summary>work_ggs's lookup of a room member's Google+ picture, by the posted id.</summary>
    const string Profile = "http://www.appdb.example/app_db/armoredcarhd/ggs/GetGooglePlusProfile.php";

    /// <summary>A player's row: name and device, and each ranking column's value with the second it was posted.</summary>
    class Row
    {
        public string Name = "";
        public string UDID = "";
        public Dictionary<string, long> Values = new Dictionary<string, long>();
        public Dictionary<string, long> Posted = new Dictionary<string, long>();
    }

    class Database
    {
        public int LastUID;
        public Dictionary<int, Row> Players = new Dictionary<int, Row>();
        /// <summary>The devices that ran the daily init, with the second of their last init.</summary>
        public Dictionary<string, long> Devices = new Dictionary<string, long>();
        /// <summary>The purchases, coin adds, texts and device reports posted, one line each.</summary>
        public List<string> Log = new List<string>();
    }

    /// <summary>postIndiv3's strType: its total column and its daily column, as the ranking query names them.</summary>
    static readonly Dictionary<string, string[]> IndivColumns = new Dictionary<string, string[]>
    {
        { "Scenes", new[] { "TScenes", "D_Scene" } },
        { "cars", new[] { "TCars", "D_Cars" } },
        { "addcoins", new[] { "AddCoins", "D_AddCoin" } },
        { "advclicks", new[] { "nAdv", "D_AdvClick" } },
        { "fbshares", new[] { "nFB", "D_FBShare" } },
        { "gift", new[] { "TGift", "D_Gift" } },
        { "multi", new[] { "TMulti", "D_Multi" } },
    };

    static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "GameServer.json"); } }

    /// <summary>The answer to a request for url with the posted form (null for a GET); null when no such server answers.</summary>
    public static string Answer(string url, WWWForm form)
    {
        if (form == null) return IsPicture(url) ? "" : null;
        if (url == Profile) return ProfilePicture(Field(form.Fields, "id"));
        if (!url.StartsWith(Site)) return null;
        IDictionary<string, string> f = form.Fields;
        Database db = File.Exists(FilePath) ? JsonSerializer.Deserialize<Database>(File.ReadAllText(FilePath), Json) : new Database();
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        string answer;
        switch (url.Substring(Site.Length))
        {
            case "postScoreT3.php":
                {
                    if (!Signed(f, "UID", "name", "DScore", "TScore", "CarID")) return Refused;
                    bool career = Field(f, "nType") == "1";
                    Row row;
                    int uid = Player(db, f, out row);
                    Keep(row, career ? "TCareer" : "TScore", Field(f, "TScore"), now);
                    Keep(row, career ? "DCareer" : "DScore", Field(f, "DScore"), now);
                    Keep(row, "CarID", Field(f, "CarID"), now);
                    answer = uid.ToString() == Field(f, "UID") ? "done0" : "done1_" + uid;
                    break;
                }
            case "postIndiv3.php":
                {
                    string[] columns;
                    if (!Signed(f, "UID", "name", "strType", "nTotal", "nDaily")) return Refused;
                    if (!IndivColumns.TryGetValue(Field(f, "strType"), out columns)) return "unknown type";
                    Row row;
                    int uid = Player(db, f, out row);
                    Keep(row, columns[0], Field(f, "nTotal"), now);
                    Keep(row, columns[1], Field(f, "nDaily"), now);
                    answer = "done0_" + uid;
                    break;
                }
            case "getIndvDailyTotal2.php":
                return Ranking(db, f);
            case "InitGameRun2.php":
                {
                    if (!Signed(f, "UDID", "UID", "Platform", "Version", "MY", "AD", "FB", "V0", "V1", "V2", "V3", "V5")) return Refused;
                    string udid = Field(f, "UDID");
                    bool known = db.Devices.ContainsKey(udid);
                    db.Devices[udid] = now;
                    // PassInit<0 known device, 1 new>_server time_latest version_0_four Facebook share texts_coins to take back_0_version
                    // status; the caller splits it at '_', so no part holds one.
                    answer = string.Join("_", "PassInit" + (known ? 0 : 1), now, Field(f, "Version"), "0",
                        "http://www.studio.example", "Armored Off-Road Racing", "http://www.studio.example/logoacarhd2.jpg",
                        "The best battle racing game in the world.", "0", "0", "ok");
                    break;
                }
            case "postAddCoins.php":
                if (!Signed(f, "nCoins")) return Refused;
                answer = Log(db, "coins", f, "UID", "name", "nCoins");
                break;
            case "postPurchased_T2.php":
                if (!Signed(f, "orderID")) return Refused;
                answer = Log(db, "purchase", f, "UID", "orderID", "productID", "PurchaseTime");
                break;
            case "postText.php":
                if (!Signed(f)) return Refused;
                answer = Log(db, "text", f, "strtext");
                break;
            case "postUDID_T2.php":
                if (!Signed(f, "FileUDID", "DeviceUDID")) return Refused;
                answer = Log(db, "udid", f, "UID", "FileUDID", "DeviceUDID", "AppVersion");
                break;
            default:
                return null;
        }
        File.WriteAllText(FilePath, JsonSerializer.Serialize(db, Json));
        return answer;
    }

    /// <summary>The address of the 64-pixel picture of that Google+ id, in the form its caller takes apart
    /// ('/'-separated, with the size part s64-c that it turns to s128-c); empty for no id.</summary>
    static string ProfilePicture(string id)
    {
        if (id == "") return "";
        return "http://www.appdb.example/app_db/armoredcarhd/ggs/picture/" + Uri.EscapeDataString(id) + "/s64-c/photo.jpg";
    }

    static bool IsPicture(string url)
    {
        string path = url.Split('?')[0].ToLowerInvariant();
        return path.EndsWith("/picture") || path.EndsWith(".png") || path.EndsWith(".jpg");
    }

    static string Field(IDictionary<string, string> f, string name)
    {
        string v;
        return f.TryGetValue(name, out v) ? v : "";
    }

    /// <summary>Whether the posted hash is the lower-case SHA-256 hex of those fields' values and the key, in that order.</summary>
    static bool Signed(IDictionary<string, string> f, params string[] names)
    {
        string text = string.Concat(names.Select(n => Field(f, n))) + Key;
        byte[] hash = SHA256.HashData(Encoding.ASCII.GetBytes(text));
        return Convert.ToHexString(hash).ToLowerInvariant() == Field(f, "hash");
    }

    /// <summary>The posted player's UID and row: a UID the server does not hold gets a new one.</summary>
    static int Player(Database db, IDictionary<string, string> f, out Row row)
    {
        int uid;
        if (!int.TryParse(Field(f, "UID"), out uid) || !db.Players.TryGetValue(uid, out row))
        {
            uid = ++db.LastUID;
            row = new Row();
            db.Players[uid] = row;
        }
        row.Name = Field(f, "name");
        row.UDID = Field(f, "UDID");
        return uid;
    }

    static void Keep(Row row, string column, string value, long now)
    {
        long v;
        long.TryParse(value, out v);
        row.Values[column] = v;
        row.Posted[column] = now;
    }

    static string Log(Database db, string what, IDictionary<string, string> f, params string[] names)
    {
        db.Log.Add(what + " " + string.Join(" ", names.Select(n => Field(f, n))));
        return "done";
    }

    /// <summary>
    /// The rows of the asked column (strType), best first, at most limit of them: name, value and
    /// the strType2 column (the car), tab-separated, a line each. "Daily" keeps only the values
    /// posted since BaseTimeStart. "Empty" when no row qualifies.
    /// </summary>
    static string Ranking(Database db, IDictionary<string, string> f)
    {
        string column = Field(f, "strType"), car = Field(f, "strType2");
        bool daily = Field(f, "strGet") == "Daily";
        long since, limit;
        long.TryParse(Field(f, "BaseTimeStart"), out since);
        long.TryParse(Field(f, "limit"), out limit);
        StringBuilder sb = new StringBuilder();
        IEnumerable<KeyValuePair<int, Row>> rows = db.Players
            .Where(p => p.Value.Values.ContainsKey(column) && (!daily || p.Value.Posted[column] >= since))
            .OrderByDescending(p => p.Value.Values[column]).ThenBy(p => p.Key).Take((int)limit);
        foreach (KeyValuePair<int, Row> p in rows)
        {
            long c;
            p.Value.Values.TryGetValue(car, out c);
            sb.Append(p.Value.Name).Append('\t').Append(p.Value.Values[column]).Append('\t').Append(c).Append('\n');
        }
        return sb.Length == 0 ? "Empty" : sb.ToString();
    }
}
