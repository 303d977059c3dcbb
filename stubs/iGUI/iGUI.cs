// Stand-in for the iGUI plugin (a GUI toolkit): its elements keep what the code sets, a root fills its
// code script's empty element fields (standing in for the widget tree the scene keeps), and an event
// calls the code script's <variableName>_<Event>(caller) on an enabled element that is not passive.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
    public class iGUIElement : MonoBehaviour
    {
        public string variableName = "";
        public bool passive;
        public GUIContent label = new GUIContent();
        public GUIStyle style = new GUIStyle();
        public Texture image;
        public float opacity = 1f;
        public float scale = 1f;
        public float rotation;
        public Color color = Color.white;
        public Rect positionAndSize;
        public Vector2 position;
        public bool dynamicFontResizing;
        public float dynamicFontSize;
        public int layer;
        bool shown = true;

        /// <summary>Whether the element shows and takes events (iGUI's own flag, not the script's).</summary>
        public new bool enabled { get { return shown; } set { shown = value; } }
        public void setEnabled(bool value) { shown = value; }

        public Rect rect { get { return positionAndSize; } }
        public Rect getAbsoluteRect() { return positionAndSize; }
        public void setPosition(Vector2 p) { position = p; positionAndSize.x = p.x; positionAndSize.y = p.y; }
        public void moveTo(Rect from, Rect to, float delay, float time) { positionAndSize = to; position = new Vector2(to.x, to.y); }
        public void setWidth(float w) { positionAndSize.width = w; }
        public void setHeight(float h) { positionAndSize.height = h; }
        public void setDynamicFontSize(float value) { dynamicFontSize = value; }
        public void setOpacity(float value) { opacity = value; }
        public void fadeTo(float value, float time) { opacity = value; }
        public void setScale(float value) { scale = value; }
        public void scaleTo(float value, float time) { scale = value; }
        public void setRotation(float value) { rotation = value; }
        public void setColor(Color value) { color = value; }
        public void focus() { }

        /// <summary>Shown: this element and each container above it are enabled.</summary>
        public bool Visible
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    iGUIElement e = t.GetComponent<iGUIElement>();
                    if (e != null && !e.shown) return false;
                }
                return true;
            }
        }

        /// <summary>Takes events: shown, and neither it nor a container above it is passive.</summary>
        public bool Active
        {
            get
            {
                if (!Visible) return false;
                for (Transform t = transform; t != null; t = t.parent)
                {
                    iGUIElement e = t.GetComponent<iGUIElement>();
                    if (e != null && e.passive) return false;
                }
                return true;
            }
        }

        /// <summary>Calls the code script's handler for an event of this element, as iGUI does.</summary>
        public bool Raise(string evt)
        {
            if (!Active) return false;
            iGUIRoot root = Root;
            if (root == null) return false;
            bool handled = false;
            foreach (MonoBehaviour m in root.GetComponents<MonoBehaviour>())
            {
                if (m is iGUIElement) continue;
                MethodInfo mi = m.GetType().GetMethod(variableName + "_" + evt, BindingFlags.Public | BindingFlags.Instance);
                if (mi == null) continue;
                try { mi.Invoke(m, new object[] { this }); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                handled = true;
            }
            return handled;
        }

        /// <summary>A press and release: ClickDown, ClickUp, then Click.</summary>
        public bool Click()
        {
            bool a = Raise("ClickDown");
            bool b = Raise("ClickUp");
            bool c = Raise("Click");
            return a || b || c;
        }

        public iGUIRoot Root
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    iGUIRoot r = t.GetComponent<iGUIRoot>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }

    public class iGUIContainer : iGUIElement
    {
        /// <summary>Every element below this one.</summary>
        public iGUIElement[] allItems
        {
            get
            {
                List<iGUIElement> r = new List<iGUIElement>();
                foreach (iGUIElement e in GetComponentsInChildren<iGUIElement>(true)) if (e != this) r.Add(e);
                return r.ToArray();
            }
        }
        public iGUIElement addElement(Type type, string variableName)
        {
            GameObject go = new GameObject(variableName);
            go.transform.parent = transform;
            iGUIElement e = (iGUIElement)go.AddComponent(type);
            e.variableName = variableName;
            e.positionAndSize = iGUIRoot.Cell(iGUIRoot.cells++);
            return e;
        }
    }

    public class iGUIRoot : iGUIContainer
    {
        internal static int cells;

        /// <summary>A small square of its own for each element, so a touch finds one element.</summary>
        internal static Rect Cell(int i)
        {
            int cols = Screen.width / 10;
            return new Rect(i % cols * 10, i / cols % (Screen.height / 10) * 10, 10, 10);
        }

        void Awake() { Load(); }

        /// <summary>Fills each empty element field of the code scripts on this object, statics too.</summary>
        public void Load()
        {
            variableName = variableName == "" ? "root" : variableName;
            foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
            {
                if (m is iGUIElement) continue;
                foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!typeof(iGUIElement).IsAssignableFrom(f.FieldType) || f.GetValue(m) as iGUIElement != null) continue;
                    if (f.FieldType == typeof(iGUIRoot)) { f.SetValue(m, this); variableName = f.Name; continue; }
                    f.SetValue(m, addElement(f.FieldType, f.Name));
                }
            }
        }

        /// <summary>The element with that variable name under any root in the scene, or null.</summary>
        public static iGUIElement Named(string variableName)
        {
            foreach (iGUIElement e in (iGUIElement[])FindObjectsOfType(typeof(iGUIElement)))
                if (e.variableName == variableName) return e;
            return null;
        }
    }

    public class iGUIScrollView : iGUIContainer
    {
        public Vector2 scrollPosition;
        public void setVerticalScrollPosition(float y) { scrollPosition.y = y; }
    }
    public class iGUIImage : iGUIElement { public ScaleMode scaleMode; }
    public class iGUIButton : iGUIElement { }
    public class iGUILabel : iGUIElement { }
    public class iGUISwitch : iGUIElement { }
    public class iGUIProgressBar : iGUIElement { public float value; }
    public class iGUITextfield : iGUIElement
    {
        public string value = "";
    }
    public class iGUIDropDownList : iGUIElement
    {
        public List<GUIContent> options = new List<GUIContent>();
        int index;
        public int selectedIndex
        {
            get { return index; }
            set { index = value; }
        }
    }
}

