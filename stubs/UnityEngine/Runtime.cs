// Stand-in for UnityEngine's runtime services (Time, Random, Application, Resources,
// Screen, Debug, SystemInfo, Handheld, the yield instructions and attributes), written from what the
// game's scripts call. Settings come from the environment (README.md).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Every frame is one fixed step of 1/50 s, so a run repeats.</summary>
        public const float Step = 0.02f;
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get { return Step * timeScale; } }
        internal static void Advance() { time += deltaTime; }
        internal static void Reset() { time = 0; timeScale = 1f; }
    }

    /// <summary>Seeded from GAME_SEED (default 1), so a run repeats.</summary>
    public static class Random
    {
        static System.Random rng;
        /// <summary>Made on first use, so a fresh start draws the same numbers again.</summary>
        static System.Random Rng
        {
            get
            {
                int seed;
                if (rng == null) rng = new System.Random(int.TryParse(Environment.GetEnvironmentVariable("GAME_SEED"), out seed) ? seed : 1);
                return rng;
            }
        }
        internal static void Reset() { rng = null; }
        /// <summary>An int from min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return max <= min ? min : Rng.Next(min, max); }
        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) { return min + (float)Rng.NextDouble() * (max - min); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int loadedLevel { get { return Player.LoadedLevel; } }

        /// <summary>The save folder: GAME_SAVE_DIR, or saves/ under the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "saves");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void LoadLevel(int index) { Player.RequestLevel(index); }
        /// <summary>The level loads at the end of the next frame, so the old scene runs one frame more, as an
        /// asynchronous load never ends in the frame that asks for it; then the operation is done.</summary>
        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation { isDone = false, progress = 0.9f };
            Player.RequestLevel(index, op);
            return op;
        }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void CaptureScreenshot(string file) { File.WriteAllBytes(Path.Combine(persistentDataPath, file), new byte[0]); }
        public static bool HasQuit { get; private set; }
        public static void Quit() { HasQuit = true; Debug.Log("Application.Quit"); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The folder of the game's Resources: GAME_RESOURCES, or src/Resources found above the working folder.</summary>
        public static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_RESOURCES");
                if (!string.IsNullOrEmpty(dir)) return dir;
                for (string d = Directory.GetCurrentDirectory(); d != null; d = Path.GetDirectoryName(d))
                    if (Directory.Exists(Path.Combine(d, "src", "Resources"))) return Path.Combine(d, "src", "Resources");
                return Path.Combine(AppContext.BaseDirectory, "Resources");
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        /// <summary>Text from src/Resources, prefabs from the host, and a blank placeholder for art and sound.</summary>
        public static Object Load(string path, Type type)
        {
            foreach (string ext in new[] { ".xml", ".txt", ".bytes", ".json" })
            {
                string f = Path.Combine(Folder, path + ext);
                if (File.Exists(f) && (type == typeof(Object) || type == typeof(TextAsset)))
                    return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(f) };
            }
            if (type == typeof(TextAsset)) return null;
            GameObject prefab = Player.Prefab(path);
            if (prefab != null) return prefab;
            if (type == typeof(GameObject)) return null;
            if (type == typeof(AudioClip)) return new AudioClip { name = Path.GetFileName(path) };
            if (type == typeof(Material)) return new Material { name = Path.GetFileName(path) };
            return new Texture2D(1, 1) { name = Path.GetFileName(path) };
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
        /// <summary>The text, as the engine gives it.</summary>
        public override string ToString() { return text; }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
        public static int sleepTimeout;
    }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Debug
    {
        /// <summary>Where the game's log goes; the host may point it elsewhere.</summary>
        public static TextWriter Out = Console.Error;
        public static void Log(object message) { Out.WriteLine(message); }
        public static void LogException(Exception e) { Out.WriteLine("exception: " + e); }
    }

    public static class SystemInfo
    {
        /// <summary>A hash of this machine's name and user, the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = Environment.MachineName + "/" + Environment.UserName;
                byte[] h = SHA1.HashData(Encoding.UTF8.GetBytes(id));
                return Convert.ToHexString(h).ToLowerInvariant();
            }
        }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}

