// Stand-in for UnityEngine's Input and OnGUI: the input is what the host sets; OnGUI's calls are recorded
// for the host's `screen`, and a GUI.Button answers true once when the host presses its text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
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
            touchList.Add(new Touch { fingerId = fingerId, position = position, phase = pressed ? TouchPhase.Began : TouchPhase.Ended, tapCount = 1 });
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

        public static bool GetKey(KeyCode k) { return held.Contains(k); }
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
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int i) { return touchList[i]; }
        public static bool GetMouseButton(int b) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.white;
    }

    public class GUIContent
    {
        public string text = "";
        public Texture image;
        public string tooltip = "";
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public Font font;
    }

    public static class GUI
    {
        static List<string> shown = new List<string>(), building = new List<string>();
        static string pressed;
        public static Color color = Color.white;

        internal static void Reset() { shown.Clear(); building.Clear(); pressed = null; }
        internal static void BeginFrame() { building = new List<string>(); }
        internal static void EndFrame() { shown = building; }

        /// <summary>What the last frame's OnGUI showed, a line an element.</summary>
        public static IList<string> Shown { get { return shown.AsReadOnly(); } }
        /// <summary>The host presses the button with this text; it answers true once.</summary>
        public static void Press(string text) { pressed = text; }

        public static void Label(Rect r, string text) { building.Add("label " + text); }
        public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
        public static void Box(Rect r, string text) { building.Add("box " + text); }
        public static bool Button(Rect r, string text)
        {
            building.Add("button " + text);
            if (pressed != text) return false;
            pressed = null;
            return true;
        }
        public static bool Button(Rect r, string text, GUIStyle style) { return Button(r, text); }
        public static void DrawTexture(Rect r, Texture t) { }
    }
}
