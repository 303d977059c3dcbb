using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

namespace Example
{
    /// <summary>The iGUI widget trees that the scenes hold: which container holds which element, one
    /// container a line ("container2: button1 label99 ..."). An element named nowhere stays under its root.</summary>
    public static partial class Tree
    {
        public static void Place(iGUIRoot root, string spec)
        {
            Dictionary<string, iGUIElement> all = Elements(root);
            foreach (string line in spec.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (line.StartsWith("#") || colon < 0) continue;
                iGUIElement parent = Find(all, line.Substring(0, colon).Trim());
                foreach (string name in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    iGUIElement e = Find(all, name);
                    if (e != null && parent != null && e != parent) e.transform.parent = parent.transform;
                }
            }
        }

        /// <summary>The root and its elements by variable name.</summary>
        static Dictionary<string, iGUIElement> Elements(iGUIRoot root)
        {
            Dictionary<string, iGUIElement> all = new Dictionary<string, iGUIElement>();
            foreach (iGUIElement e in root.allItems) all[e.variableName] = e;
            all[root.variableName] = root;
            return all;
        }

        static iGUIElement Find(Dictionary<string, iGUIElement> all, string name)
        {
            iGUIElement e;
            return all.TryGetValue(name, out e) ? e : null;
        }
    }
}
