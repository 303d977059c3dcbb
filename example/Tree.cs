using System;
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
            foreach (string line in spec.Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (line.StartsWith("#") || colon < 0) continue;
                iGUIElement parent = Find(root, line.Substring(0, colon).Trim());
                foreach (string name in line.Substring(colon + 1).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    iGUIElement e = Find(root, name);
                    if (e != null && parent != null && e != parent) e.transform.parent = parent.transform;
                }
            }
        }

        static iGUIElement Find(iGUIRoot root, string name)
        {
            if (name == root.variableName) return root;
            foreach (iGUIElement e in root.allItems) if (e.variableName == name) return e;
            return null;
        }
    }
}
