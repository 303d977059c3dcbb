// Stand-in for UnityEngine's Input and OnGUI: the input is what the host sets; OnGUI's calls are recorded
// for the host's `screen`, and a GUI.Button answers true once when the host presses its text.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32,
        A = 97, D = 100, E, F, K = 107, L, P = 112, Q, R, S, V = 118, W,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    public enum TouchPhase { Began, Stationary = 2, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        public static Vector3 acceleration;

        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); acceleration = Vector3.zero; }

        /// <summary>The host presses or releases a key; GetKeyDown/Up see it during the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }

        /// <summary>The host puts a finger down, or lifts it, at a screen point.</summary>
        public static void SetTouch(int fingerId, Vector2 position, bool pressed)
        {
            touchList.RemoveAll(t => t.fingerId == fingerId);
            touchList.Add(new Touch { fingerId = fingerId, position = position, phase = pressed ? TouchPhase.Began : TouchPhase.Ended });
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear();
            for (int i = touchList.Count - 1; i >= 0; i--)
            {
                Touch t = touchList[i];
                if (t.phase == TouchPhase.Ended) touchList.RemoveAt(i);
                else { t.phase = TouchPhase.Stationary; touchList[i] = t; }
            }
        }

        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        public static bool anyKey { get { return held.Count > 0; } }

        /// <summary>Horizontal: A/D or the arrows; Vertical: W/S or the arrows.</summary>
        public static float GetAxis(string axis)
        {
            if (axis == "Horizontal") return (Pressed(KeyCode.D, KeyCode.RightArrow) ? 1 : 0) - (Pressed(KeyCode.A, KeyCode.LeftArrow) ? 1 : 0);
            if (axis == "Vertical") return (Pressed(KeyCode.W, KeyCode.UpArrow) ? 1 : 0) - (Pressed(KeyCode.S, KeyCode.DownArrow) ? 1 : 0);
            return 0;
        }
        static bool Pressed(KeyCode a, KeyCode b) { return held.Contains(a) || held.Contains(b); }
        public static bool GetButton(string button) { return button == "Jump" && held.Contains(KeyCode.Space); }

        public static Touch[] touches { get { return touchList.ToArray(); } }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIContent
    {
        public string text = "";
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState();
        public TextAnchor alignment;
    }

    public static class GUI
    {
        static List<string> shown = new List<string>(), building = new List<string>();
        static string pressed;

        internal static void Reset() { shown.Clear(); building.Clear(); pressed = null; }
        internal static void BeginFrame() { building = new List<string>(); }
        internal static void EndFrame() { shown = building; }

        /// <summary>What the last frame's OnGUI showed, a line an element.</summary>
        public static IList<string> Shown { get { return shown.AsReadOnly(); } }
        /// <summary>The host presses the button with this text; it answers true once.</summary>
        public static void Press(string text) { pressed = text; }

        public static bool Button(Rect r, string text)
        {
            building.Add("button " + text);
            if (pressed != text) return false;
            pressed = null;
            return true;
        }
    }
}
