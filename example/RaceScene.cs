using System;
using System.Collections.Generic;
using iGUI;
using UnityEngine;

namespace Example
{
    /// <summary>The race scenes (build index 2 + T for track T of tlb_scenes.xml), CarChange's scene (build index 20)
    /// and the race's prefabs, as the scene and prefab files would hold them: the objects with the game's
    /// components and the names, tags, children and inspector values its scripts look up.</summary>
    public static class RaceScene
    {
        /// <summary>Build index 2 + track: the race on that track.</summary>
        public static void Race(int track)
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioListener>();
            camera.AddComponent<camfollow>();
            XML_DB data = new GameObject("XML_DB").AddComponent<XML_DB>();
            data.g_obj_camera = camera;
            data.g_snd_table_name = "SND_Game";
            GameObject battle = new GameObject("gDat_Battle");
            battle.tag = "gDatBattle";
            battle.AddComponent<gDat_Battle>().g_nSceneID = track;
            Scenes.Listeners();

            GameObject gui = new GameObject("iGUI");
            iGUIRoot root = gui.AddComponent<iGUIRoot>();
            iGUICode_Scence0 code = gui.AddComponent<iGUICode_Scence0>();
            code.bgmMusic = gui.AddComponent<AudioSource>();
            root.Load();
            Tree.Place(root, Tree.Race);
            Tree.Hide(root, Tree.RaceHidden);

            Track(track);
            CreateTraps traps = new GameObject("CreateTraps").AddComponent<CreateTraps>();
            traps.g_go_traps000 = Player.Prefab("PreFab/traps000");
            traps.g_go_traps001 = Player.Prefab("PreFab/traps001");
            traps.g_go_traps002 = Player.Prefab("PreFab/traps002");
            traps.g_go_traps003 = Player.Prefab("PreFab/traps003");
            traps.g_go_treasure0 = Player.Prefab("PreFab/treasure0");
            Scenery();
        }

        /// <summary>The track's sensors, built where its waypoint file says (the file was written from them): SB_000,
        /// SB_001, ... at the waypoints, by which the cars count progress and laps; a speed-up pad and an item
        /// pickup; and the start grid Pos0..Pos5 before SB_000, facing along the track.</summary>
        static void Track(int track)
        {
            List<Vector3> points = new List<Vector3>();
            TextAsset file = (TextAsset)Resources.Load("xml/SCENE" + track + "_DAT", typeof(TextAsset));
            new XMLInStream(file.text).List("WAYPOINT", w =>
            {
                float x, y, z;
                w.Attribute("x0", out x).Attribute("y0", out y).Attribute("z0", out z);
                points.Add(new Vector3(x, y, z));
            });
            int n = points.Count;
            for (int i = 0; i < n; i++) Sensor("SB_" + i.ToString("000"), points[i], points[(i + 1) % n]);
            Sensor("Sensor_Acc_0", points[n / 4], points[n / 4 + 1]);
            Sensor("Sensor_Item_0", points[n / 2], points[n / 2 + 1]);

            Vector3 dir = (points[0] - points[n - 1]).normalized;
            Vector3 right = new Vector3(dir.z, 0f, -dir.x);
            Quaternion facing = Quaternion.Euler(0f, Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg, 0f);
            for (int j = 0; j < 6; j++)
            {
                GameObject pos = new GameObject("Pos" + j);
                pos.tag = "Pos" + j;
                pos.transform.position = points[0] - dir * (10f + 8f * (j / 2)) + right * (j % 2 == 0 ? -3f : 3f);
                pos.transform.rotation = facing;
            }
        }

        static void Sensor(string name, Vector3 at, Vector3 next)
        {
            GameObject sensor = new GameObject(name);
            sensor.transform.position = at;
            sensor.transform.LookAt(next);
            BoxCollider box = sensor.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(20f, 4f, 1f);
        }

        /// <summary>The track's scenery, each piece with the script its kind wears: shaders by quality, a side wall,
        /// a rock and a tree (names the cars' contacts test), road signs, a fan, the sun and a pointer.</summary>
        static void Scenery()
        {
            Part(null, "Terrain", typeof(shader_norm));
            Part(null, "Ground_LM", typeof(shader_lm));
            Part(null, "Fence", typeof(shader_trans));
            Part(null, "TREE_0", typeof(Shader_Tree)).AddComponent<MeshCollider>();
            Part(null, "ROCK_0", typeof(FS_ShadowSimple), typeof(shader_shadow)).AddComponent<MeshCollider>();
            new GameObject("COLLIDER_SIDE_OUT").AddComponent<BoxCollider>();
            Part(Part(null, "Building", typeof(shader_window)), "Fan", typeof(Fan_Rot));
            RoadSign sign = Part(null, "Roadsign", typeof(RoadSign)).GetComponent<RoadSign>();
            sign.texture0 = Texture("sign_0");
            sign.texture1 = Texture("sign_1");
            sign.texture2 = Texture("sign_2");
            RoadSign5 sign5 = Part(null, "Roadsign5", typeof(RoadSign5)).GetComponent<RoadSign5>();
            sign5.texture0 = Texture("sign5_0");
            sign5.texture1 = Texture("sign5_1");
            sign5.texture2 = Texture("sign5_2");
            sign5.texture3 = Texture("sign5_3");
            sign5.texture4 = Texture("sign5_4");
            GameObject sun = new GameObject("Directional light");
            sun.AddComponent<Light>();
            sun.AddComponent<lightctrl>();
            Part(null, "testdir", typeof(testdir));
        }

        static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }

        /// <summary>Build index 20: CarChange's scene, a car, a bus and a police car, each driven by its
        /// CarControllerV1_4, and the main camera with SmoothFollow.</summary>
        public static void CarChangeScene()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.AddComponent<SmoothFollow>();
            CarChange change = new GameObject("CarChange").AddComponent<CarChange>();
            change.car = Vehicle("Car", new Vector3(-6f, 0.5f, 0f));
            change.bus = Vehicle("Bus", new Vector3(0f, 0.5f, 0f));
            change.polCar = Vehicle("PoliceCar", new Vector3(6f, 0.5f, 0f));
        }

        /// <summary>The prefabs that the race scripts load as PreFab/NAME or hold in their fields.</summary>
        public static GameObject Prefab(string path)
        {
            if (!path.StartsWith("PreFab/")) return null;
            string name = path.Substring("PreFab/".Length);
            if (name.StartsWith("Car_")) return Car(name);
            switch (name)
            {
                case "Bullet": return Thrown(name, typeof(bullet));
                case "Missile":
                    GameObject missile = Thrown(name, typeof(Missile));
                    Part(missile, "Flame", typeof(Shoot));
                    Part(missile, "Blink", typeof(MissileBlink));
                    return missile;
                case "Mine": return Thrown(name, typeof(Mine));
                case "traps000":
                case "traps001":
                case "traps002":
                case "traps003":
                    return Thrown(name, typeof(traps));
                case "treasure0": return Thrown(name, typeof(treasure));
                case "Hit000": return Part(null, name, typeof(AudioSource), typeof(Hit000), typeof(SndControl));
                case "Effect_Spark":
                case "Effect_Smoke_Small":
                    return new GameObject(name);
                case "Effect_Smoke_Big":
                    GameObject smoke = new GameObject(name);
                    smoke.AddComponent<followObj>();
                    return smoke;
            }
            return null;
        }

        /// <summary>A race car (PreFab/Car_N): a vehicle with CarAI_CKIT, its body and back lights (blink), the
        /// collider that others hit ("caa"), the dust, and the gun (on its turning mount), missile and mine.</summary>
        static GameObject Car(string name)
        {
            GameObject car = Vehicle(name, Vector3.zero);
            Part(car, "Body", typeof(blink), typeof(carSkin), typeof(FS_ShadowSimple), typeof(shader_car));
            Part(car, "Light", typeof(blink));
            Child(car, "caa", Vector3.zero).AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4.5f);
            Part(car, "Dust", typeof(dust));
            GameObject mount = Child(car, "GunMount", new Vector3(0f, 1.2f, 0.5f));
            mount.AddComponent<gun_archor>();
            Part(mount, "Gun", typeof(Shoot_Gun)).GetComponent<Shoot_Gun>().gobj_Bullet = Player.Prefab("PreFab/Bullet");
            Part(car, "MissileLauncher", typeof(Shoot_Missile)).GetComponent<Shoot_Missile>().gobj_Missile = Player.Prefab("PreFab/Missile");
            Part(car, "MineDropper", typeof(Shoot_Mine)).GetComponent<Shoot_Mine>().gobj_Mine = Player.Prefab("PreFab/Mine");
            CarAI_CKIT ai = car.AddComponent<CarAI_CKIT>();
            ai.Effect_Spark = Player.Prefab("PreFab/Effect_Spark");
            ai.Effect_Smoke_Small = Player.Prefab("PreFab/Effect_Smoke_Small");
            ai.Effect_Smoke_Big = Player.Prefab("PreFab/Effect_Smoke_Big");
            return car;
        }

        /// <summary>A vehicle as CarControllerV1_4 drives it: a Rigidbody, the engine and skid sounds, the centre of
        /// mass and four wheels, each a WheelCollider and the wheel's model that WheelRot turns.</summary>
        static GameObject Vehicle(string name, Vector3 position)
        {
            GameObject car = new GameObject(name);
            car.transform.position = position;
            car.AddComponent<Rigidbody>().mass = 1500f;
            car.AddComponent<AudioSource>().loop = true;
            AudioSource skid = car.AddComponent<AudioSource>();
            CarControllerV1_4 c = car.AddComponent<CarControllerV1_4>();
            c.GearRatio = new[] { 4.3f, 2.7f, 1.9f, 1.4f, 1.1f };
            c.skidAudio = skid;
            c.COM = Child(car, "COM", new Vector3(0f, -0.3f, 0.2f)).transform;
            c.Wheel_FL = Wheel(car, "FL", -0.8f, 1.3f, out c.FrontLeftWheelT);
            c.Wheel_FR = Wheel(car, "FR", 0.8f, 1.3f, out c.FrontRightWheelT);
            c.Wheel_RL = Wheel(car, "RL", -0.8f, -1.3f, out c.RearLeftWheelT);
            c.Wheel_RR = Wheel(car, "RR", 0.8f, -1.3f, out c.RearRightWheelT);
            return car;
        }

        static WheelCollider Wheel(GameObject car, string side, float x, float z, out Transform model)
        {
            WheelCollider w = Child(car, "WheelCollider_" + side, new Vector3(x, 0.4f, z)).AddComponent<WheelCollider>();
            w.radius = 0.4f;
            w.suspensionDistance = 0.2f;
            WheelFrictionCurve f = new WheelFrictionCurve { stiffness = 1f };
            w.forwardFriction = f;
            w.sidewaysFriction = f;
            GameObject m = Part(car, "Wheel_" + side, typeof(WheelRot));
            m.transform.localPosition = new Vector3(x, 0.4f, z);
            m.GetComponent<WheelRot>().g_nYTurn = side[0] == 'F' ? 1 : 0;
            model = m.transform;
            return w;
        }

        /// <summary>A child object (or a root one when parent is null) at a local position.</summary>
        static GameObject Child(GameObject parent, string name, Vector3 local)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.transform.localPosition = local;
            return go;
        }

        /// <summary>A shown piece: a renderer and the components given.</summary>
        static GameObject Part(GameObject parent, string name, params Type[] components)
        {
            GameObject go = Child(parent, name, Vector3.zero);
            go.AddComponent<MeshRenderer>();
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        /// <summary>A thrown or dropped thing: a shown piece with a Rigidbody, a collider, its sound and its script,
        /// whose gobj_Hit000 is the hit effect it leaves.</summary>
        static GameObject Thrown(string name, Type script)
        {
            GameObject go = Part(null, name, typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource), script);
            script.GetField("gobj_Hit000").SetValue(go.GetComponent(script), Player.Prefab("PreFab/Hit000"));
            return go;
        }
    }
}
