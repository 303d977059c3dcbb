using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

namespace Example
{
    /// <summary>The game's scenes by build index, as the scene files would hold them: the objects with
    /// the game's components and the names, tags, children and inspector values its scripts look up.</summary>
    public static class Scenes
    {
        public static readonly Dictionary<int, Action> ByIndex = new Dictionary<int, Action>
        {
            { 0, Splash },
            { 1, Menu },
        };

        /// <summary>Build index 0: the splash screen.</summary>
        static void Splash()
        {
            GameObject gui = new GameObject("iGUI");
            gui.AddComponent<iGUIRoot>();
            gui.AddComponent<iGUICode_Welcome>();
        }

        /// <summary>Build index 1: the menu; here its game data (XML_DB) and the camera it is given.</summary>
        static void Menu()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameObject data = new GameObject("XML_DB");
            data.AddComponent<XML_DB>().g_obj_camera = camera;
        }
    }

    /// <summary>The prefabs that the scripts load from Resources by path.</summary>
    public static class Prefabs
    {
        public static GameObject Build(string path)
        {
            switch (path)
            {
                case "PreFab/GlobalParam":
                    GameObject go = new GameObject("GlobalParam");
                    go.AddComponent<GlobalParam>();
                    return go;
            }
            return null;
        }
    }
}
