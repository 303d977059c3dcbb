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
            { 2, () => RaceScene.Race(0) },
            { 3, () => RaceScene.Race(1) },
            { 4, () => RaceScene.Race(2) },
            { 5, () => RaceScene.Race(3) },
            { 20, RaceScene.CarChangeScene },
        };

        /// <summary>Build index 0: the splash screen.</summary>
        static void Splash()
        {
            GameObject gui = new GameObject("iGUI");
            gui.AddComponent<iGUIRoot>();
            gui.AddComponent<iGUICode_Welcome>();
        }

        /// <summary>Build index 1: the menu, with its game data, listeners, music, garage cars and camera.</summary>
        static void Menu()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<cam_world>();
            GameObject data = new GameObject("XML_DB");
            data.AddComponent<XML_DB>().g_obj_camera = camera;
            Listeners();
            // The Google Play Games listener with the room logic beside it: the listener keeps its object
            // (RetainGameObject), so both go on into the race and back.
            GameObject ggs = new GameObject("GoogleGPGSListener");
            ggs.AddComponent<GoogleGPGSListener>();
            ggs.AddComponent<work_ggs>();

            GameObject gui = new GameObject("iGUI");
            gui.AddComponent<iGUIRoot>();
            iGUICode_World world = gui.AddComponent<iGUICode_World>();
            world.bgmMusic = gui.AddComponent<AudioSource>();
            iGUIRoot root = gui.GetComponent<iGUIRoot>();
            root.Load();
            Tree.Place(root, Tree.Menu);
            for (int i = 0; i < 18; i++) world.dropDownList1.options.Add(new GUIContent());
            // The tuning panels (tabs, colours, part levels) start hidden: button74 and the tabs show them.
            world.container32.setEnabled(false);
            world.container33.setEnabled(false);
            world.container35.setEnabled(false);

            // The multiplayer screen (root2), hidden until the menu's button112 shows it.
            GameObject lobby = new GameObject("iGUI_ggs");
            iGUIRoot lobbyRoot = lobby.AddComponent<iGUIRoot>();
            lobby.AddComponent<iGUICode_ggs>();
            lobbyRoot.Load();
            Tree.Place(lobbyRoot, Tree.Lobby);
            lobbyRoot.setEnabled(false);

            // The garage's cars, found by the tags car0, car1, ...; each body wears a carSkin.
            for (int i = 0; i < XML_DB.g_n_Max_Car; i++)
            {
                GameObject car = new GameObject("car" + i);
                car.tag = "car" + i;
                GameObject body = new GameObject("Body");
                body.transform.parent = car.transform;
                body.AddComponent<MeshRenderer>();
                body.AddComponent<carSkin>();
            }
            GameObject light = new GameObject("Light");
            light.tag = "Light";
            light.AddComponent<Light>().enabled = false;
        }

        /// <summary>The listeners of the plugins' callbacks, as each scene that calls the plugins holds them.</summary>
        internal static void Listeners()
        {
            new GameObject("SmartAdListener").AddComponent<SmartAdListener>();
            new GameObject("SmartIAPListener").AddComponent<SmartIAPListener>();
            new GameObject("FacebookSNSListener").AddComponent<FacebookSNSListener>();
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
            return RaceScene.Prefab(path);
        }
    }
}
