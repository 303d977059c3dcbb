using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using iGUI;
using UnityEngine;

namespace Example
{
    /// <summary>Plays the engine's part: builds the scenes, runs the frames and takes a player's commands.</summary>
    public class Host
    {
        /// <summary>
        /// Every report goes here. A missing element or object is written as a message rather than
        /// thrown, and the command returns false.
        /// </summary>
        readonly TextWriter output;
        /// <summary>
        /// The last build index the scene builder could not find, so repeated requests for it print
        /// once. A successful build clears it: asking 7, 7, 3 prints two lines.
        /// </summary>
        int? lastMissing;

        public Host(TextWriter output)
        {
            this.output = output;
            // The phone's language and number format: English (United States).
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("en-US");
            // The last run's scene goes and the stand-ins close what it left open; then the statics go back.
            Player.Reset();
            Statics.Restore();
            // Returning null tells Player that the index has no scene.
            Player.SceneBuilder = index =>
            {
                Action build;
                if (Scenes.ByIndex.TryGetValue(index, out build)) { lastMissing = null; output.WriteLine("build index " + index + " loaded"); return build; }
                if (lastMissing != index) output.WriteLine("build index " + index + " asked for; this example does not hold it");
                lastMissing = index;
                return null;
            };
            Player.PrefabBuilder = Prefabs.Build;
            // The game's web server and the picture addresses answer in-process.
            WWW.Server = GameServer.Answer;
        }

        /// <summary>Starts the game at build index 0.</summary>
        public void Start() { Player.LoadLevel(0); }

        bool quit;
        public bool Quit { get { return quit || Application.HasQuit; } } // `quit`, or the game's own Application.Quit

        /// <summary>Runs one command line; false when it is not understood.</summary>
        public bool Run(string line)
        {
            // Everything after '#' is dropped, so "load 1 # menu" runs as "load 1".
            int hash = line.IndexOf('#');
            if (hash >= 0) line = line.Substring(0, hash);
            string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            // The words after the command with their inner spacing kept. For "type name1 hello
            // world", rest is "name1 hello  world", and type then cuts off the element name.
            string rest = w.Length > 1 ? line.Trim().Substring(w[0].Length).Trim() : "";
            // Only wait, swipe and ad fall through to the unknown-command message when their
            // arguments don't match.
            switch (w[0])
            {
                case "load": Player.LoadLevel(int.Parse(w[1])); return true;
                // Stops early once Quit turns true, so frames after a quit are not run.
                case "frames": for (int i = int.Parse(w[1]); i > 0 && !Quit; i--) Player.Frame(); return true;
                // Without a fourth word the wait gives up after 60 seconds.
                case "wait": if (w.Length < 3) break; Wait(w[1], w[2], w.Length > 3 ? F(w[3]) : 60f); return true;
                case "click": return Element(w[1], e => e.Click());
                case "select":
                    return Element(w[1], e =>
                    {
                        ((iGUIDropDownList)e).selectedIndex = int.Parse(w[2]);
                        // Raise's result is returned, so Element prints "did nothing" when no
                        // handler answers.
                        return e.Raise("ValueChange");
                    });
                case "type":
                    return Element(w[1], e =>
                    {
                        // The text is entered whether or not the code listens for the change.
                        ((iGUITextfield)e).value = rest.Substring(w[1].Length).Trim();
                        e.Raise("ValueChange");
                        return true;
                    });
                // The key name must spell a KeyCode member exactly; "down" presses it and any
                // other word releases it.
                case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w[2] == "down"); return true;
                case "tilt": Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3])); return true;
                case "touch":
                    return Element(w[1], e =>
                    {
                        Rect r = e.getAbsoluteRect();
                        // Touches the rect's centre, flipping y because iGUI rects count from the
                        // top and touches from the bottom. With a screen height of 480, y 100 and
                        // height 40 give 480 - 120 = 360.
                        Input.SetTouch(0, new Vector2(r.x + r.width / 2, UnityEngine.Screen.height - (r.y + r.height / 2)), w[2] == "down");
                        return true;
                    });
                case "gui": GUI.Press(rest); return true;
                case "swipe":
                    if (w.Length < 2 || (w[1] != "left" && w[1] != "right")) break;
                    // The swipe angle is 180 degrees for left and 0 for right.
                    Gesture.Swipe(w[1] == "left" ? 180f : 0f);
                    return true;
                case "ad":
                    // The player closes the shown interstitial, or clicks an ad and comes back after SECONDS.
                    if (w.Length == 2 && w[1] == "close") { SmartAd.Close(); return true; }
                    if (w.Length < 4 || w[1] != "click" || (w[2] != "banner" && w[2] != "interstitial")) break;
                    // The last word is the number of seconds before the player comes back.
                    if (!SmartAd.Click(w[2] == "interstitial", int.Parse(w[3]))) output.WriteLine("no " + w[2] + " shown");
                    return true;
                case "move":
                    {
                        GameObject go = Object(w[1]);
                        if (go != null) go.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
                        // False when the object is not found; Object has already printed why.
                        return go != null;
                    }
                case "trigger": return Contact(w[1], w[2], false);
                case "collide": return Contact(w[1], w[2], true);
                case "screen": ShowScreen(); return true;
                case "get": output.WriteLine(rest + " = " + Show(Get(rest))); return true;
                case "quit": quit = true; return true;
            }
            output.WriteLine("unknown command: " + line.Trim());
            return false;
        }

        /// <summary>
        /// The invariant culture makes "1.5" parse the same whatever the thread culture is.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>Runs frames in real time (one each 1/50 s) until get TARGET shows VALUE (or one of VALUE|VALUE...),
        /// at most SECONDS: so that a run waits for what another run sends it.</summary>
        void Wait(string target, string value, float seconds)
        {
            // "a|b" accepts either value.
            string[] values = value.Split('|');
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            string now;
            // now is set inside the condition, so the last value read is printed even when no
            // frame runs. With the 20 ms sleep, at most 50 frames run per second.
            while (!values.Contains(now = Show(Get(target))) && clock.Elapsed.TotalSeconds < seconds && !Quit)
            {
                Player.Frame();
                System.Threading.Thread.Sleep(20);
            }
            output.WriteLine(target + " = " + now + (values.Contains(now) ? "" : " (not " + value + " after " + seconds + " s)"));
        }

        bool Element(string name, Func<iGUIElement, bool> act)
        {
            iGUIElement e = iGUIRoot.Named(name);
            if (e == null) { output.WriteLine("no element " + name); return false; }
            // Only a missing element gives false; an action that did nothing still counts as run.
            if (!act(e)) output.WriteLine(name + " did nothing");
            return true;
        }

        GameObject Object(string name)
        {
            // The scene name is tried first, then a Get path, so an object held in a field (such
            // as "gobjs_Car.1") can be moved or touched. A plain class path yields a Type or a
            // string, which the cast turns to null.
            GameObject go = GameObject.Find(name) ?? Get(name) as GameObject;
            if (go == null) output.WriteLine("no object " + name);
            return go;
        }

        bool Contact(string a, string b, bool collision)
        {
            GameObject ga = Object(a), gb = Object(b);
            if (ga == null || gb == null) return false;
            // Both directions are sent, so each side's scripts receive the other as the argument.
            Touch(ga, gb, collision);
            Touch(gb, ga, collision);
            return true;
        }

        static void Touch(GameObject self, GameObject other, bool collision)
        {
            // A trigger passes the other's Collider and adds one when it has none; a collision
            // passes a Collision wrapping the other object.
            object arg = collision ? (object)new Collision(other) : other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            // As in Unity, a child collider's contact reaches the Rigidbody's object above it too (a car's "caa").
            GameObject body = self;
            while (body.GetComponent<Rigidbody>() == null && body.transform.parent != null) body = body.transform.parent.gameObject;
            // When self holds the Rigidbody, or no ancestor does, only self is called, so no
            // object gets the event twice.
            foreach (GameObject go in body != self && body.GetComponent<Rigidbody>() != null ? new[] { self, body } : new[] { self })
                foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
                    Player.Call(m, collision ? "OnCollisionEnter" : "OnTriggerEnter", arg);
        }

        /// <summary>The shown iGUI elements (a label only with its text) with their text, image, value, opacity and passive state, then the OnGUI buttons and the shown ads.</summary>
        void ShowScreen()
        {
            foreach (iGUIElement e in (iGUIElement[])UnityEngine.Object.FindObjectsOfType(typeof(iGUIElement)))
            {
                // Hidden elements and labels with no text are skipped.
                if (!e.Visible || (e is iGUILabel && string.IsNullOrEmpty(e.label.text))) continue;
                StringBuilder sb = new StringBuilder(e.variableName);
                if (!string.IsNullOrEmpty(e.label.text)) sb.Append(" \"").Append(e.label.text).Append('"');
                if (e.image != null && !string.IsNullOrEmpty(e.image.name)) sb.Append(" image=").Append(e.image.name);
                if (e is iGUIProgressBar) sb.Append(" value=").Append(Show(((iGUIProgressBar)e).value));
                if (e is iGUITextfield) sb.Append(" value=\"").Append(((iGUITextfield)e).value).Append('"');
                if (e is iGUIDropDownList) sb.Append(" selected=").Append(((iGUIDropDownList)e).selectedIndex);
                // Opacity is printed only when it is not exactly 1.
                if (e.opacity != 1f) sb.Append(" opacity=").Append(Show(e.opacity));
                if (e.passive) sb.Append(" passive");
                output.WriteLine(sb.ToString());
            }
            foreach (string s in GUI.Shown) output.WriteLine("gui " + s);
            if (SmartAd.BannerLoaded && SmartAd.BannerShown) output.WriteLine("ad banner");
            if (SmartAd.InterstitialShown) output.WriteLine("ad interstitial");
        }

        /// <summary>A value by path: Class.staticField.member... or ObjectName/Component.field...; on an object a
        /// member may name one of its components.</summary>
        public static object Get(string path)
        {
            string[] parts;
            object v;
            // The last slash splits the path, so the object part may be a hierarchy path.
            // "Car/caa/BoxCollider.size" finds "Car/caa", then its BoxCollider, then size.
            int slash = path.LastIndexOf('/');
            if (slash >= 0)
            {
                GameObject go = GameObject.Find(path.Substring(0, slash));
                // Failures come back as text rather than null, so get prints the reason.
                if (go == null) return "(no object " + path.Substring(0, slash) + ")";
                parts = path.Substring(slash + 1).Split('.');
                // Components are matched by simple type name, and the first match is used.
                v = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0]);
                if (v == null) return "(no component " + parts[0] + ")";
            }
            else
            {
                parts = path.Split('.');
                // Every loaded assembly is searched, first for the name as given and then with
                // "UnityEngine." in front. The Type itself becomes the start, so the next part
                // reads a static member.
                Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(parts[0]) ?? a.GetType("UnityEngine." + parts[0])).FirstOrDefault(x => x != null);
                if (t == null) return "(no class " + parts[0] + ")";
                v = t;
            }
            for (int i = 1; i < parts.Length; i++)
            {
                // A null part way along ends the walk, and the path shows as "null".
                if (v == null) return null;
                // A "(no member …)" string from one step goes on as the value, so the following
                // names are looked up on that string.
                v = Member(v, parts[i]);
            }
            return v;
        }

        static object Member(object v, string name)
        {
            int index;
            // A numeric part indexes a list; on anything that is not an IList it yields null.
            if (int.TryParse(name, out index))
                return v is IList ? ((IList)v)[index] : null;
            Type t = v as Type ?? v.GetType();
            object target = v is Type ? null : v;
            // A Type reads only statics; an instance reads instance or static members.
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance | BindingFlags.Static);
            // Each base type is searched with DeclaredOnly, which finds private fields of base
            // classes that a single lookup would miss. At each level a field wins over a property.
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                // Indexers are skipped because they cannot be read without arguments.
                if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(target);
            }
            // On an object, a component by its class name: "gobjs_Car.1.CarAI_CKIT.g_nCircle".
            Component c = v is GameObject ? ((GameObject)v).GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == name) : null;
            if (c != null) return c;
            return "(no member " + name + ")";
        }

        static string Show(object v)
        {
            if (v == null) return "null";
            if (v is float) return ((float)v).ToString(CultureInfo.InvariantCulture);
            if (v is string) return (string)v;
            if (v is IList && !(v is string))
            {
                IList l = (IList)v;
                // Each list item is shown recursively, so a list of floats prints as "[1.5, 2]".
                return "[" + string.Join(", ", l.Cast<object>().Select(Show)) + "]";
            }
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
