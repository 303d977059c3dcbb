/*
 * Holds battle-wide static settings and the track's waypoint list. Start reads WAYPOINT entries
 * from the text asset xml/SCENE<id>_DAT through XMLInStream and derives side vectors for each
 * point. Update waits until XML_DB.g_bLoad_Done is true, then parses saved settings once through
 * Q_DataLoad. Other components read the statics; for example, camfollow reads g_nSet_View and
 * bullet reads g_nSet_SW_Snd.
 */
using UnityEngine;
using System.Collections.Generic;


public class gDat_Battle : MonoBehaviour {



    public static int ntest = 0;

    public int g_nSceneID = 0;

    public static int g_s_nSceneID = 0;

    public static float g_fLen_Track = 0;   // 赛道长度

    public static int g_nSet_SW_Snd = 1;
    public static int g_nSet_SW_Music = 1;
    public static int g_nSet_SW_Vibra = 1;
    public static int g_nSet_View = 0;      // 0 是后方视角 1是前方视角
    public static int g_nSet_Ctrl = 0;      // 0 是左手指  1 左右手指


    /// <summary>
    /// Start sets this false and Update sets it true after Q_DataLoad, so settings are parsed once
    /// for each time this component starts.
    /// </summary>
    public static bool g_bLoad_Done = false;

    private int g_nGameMode = 1;        // 0--- 职业 1--竞速模式 , 初始化是竞速模式


    /// <summary>
    /// This is the divisor that scales side offsets into each waypoint's direction vectors, so it
    /// must be nonzero.
    /// </summary>
    public float g_f_Sep = 5.0f;

    public static List<clsWayPoint> lis_WayPoint;

    /// <summary>
    /// Holds one track sample: the centre plus left and right boundary points, each side offset
    /// divided by g_f_Sep, and the lengths of those offsets.
    /// </summary>
    public class clsWayPoint
    {

        public Vector3 v3Centre;
        public Vector3 v3Left;          // 左侧隔离带
        public Vector3 v3Right;         // 右侧隔离带

        public Vector3 v3Left_Dir;
        public Vector3 v3Right_Dir;

        public float fLen_Left;
        public float fLen_Right;

    }

    void Start()
    {
        g_bLoad_Done = false;

        // Copies the inspector value into the static, so code without this instance can read the
        // scene id.
        g_s_nSceneID = g_nSceneID;


        // 路段点集合
        lis_WayPoint = new List<clsWayPoint>();

        //WAYPOINT
        TextAsset textAsset = (TextAsset)Resources.Load("xml/SCENE" + g_nSceneID + "_DAT", typeof(TextAsset));
        XMLInStream inStream = new XMLInStream(textAsset.ToString());

        // The lambda runs once per WAYPOINT entry, and waypoints are appended in the order entries
        // are visited. The ID attribute is read but not stored.
        inStream.List("WAYPOINT", (XMLInStream entryStream) =>
        {
            int ID;

            float x0;
            float y0;
            float z0;
            float x1;
            float y1;
            float z1;
            float x2;
            float y2;
            float z2;



            entryStream
              .Attribute("ID", out ID)

              .Attribute("x0", out x0)
              .Attribute("y0", out y0)
              .Attribute("z0", out z0)

              .Attribute("x1", out x1)
              .Attribute("y1", out y1)
              .Attribute("z1", out z1)

              .Attribute("x2", out x2)
              .Attribute("y2", out y2)
              .Attribute("z2", out z2);


            clsWayPoint wayPoint = new clsWayPoint();
            wayPoint.v3Centre.x = x0;
            wayPoint.v3Centre.y = y0;
            wayPoint.v3Centre.z = z0;

            wayPoint.v3Left.x = x1;
            wayPoint.v3Left.y = y1;
            wayPoint.v3Left.z = z1;
            wayPoint.v3Right.x = x2;
            wayPoint.v3Right.y = y2;
            wayPoint.v3Right.z = z2;

            // For example, centre (0,0,0), right point (10,0,0) and g_f_Sep 5 give v3Right_Dir
            // (2,0,0) and fLen_Right 2.
            wayPoint.v3Right_Dir = (wayPoint.v3Right - wayPoint.v3Centre) / g_f_Sep;
            wayPoint.fLen_Right = Vector3.Magnitude(wayPoint.v3Right_Dir);

            wayPoint.v3Left_Dir = (wayPoint.v3Left - wayPoint.v3Centre) / g_f_Sep;
            wayPoint.fLen_Left = Vector3.Magnitude(wayPoint.v3Left_Dir);

            lis_WayPoint.Add(wayPoint);

        });


    }


    void Update()
    {
        if ( g_bLoad_Done == true ) return;

        if ( XML_DB.g_bLoad_Done == false )
        {
            return;
        }

        Q_DataLoad();
        g_bLoad_Done = true;
    }

    private void Q_DataLoad()
    {
        // 如果文件存在
        string strFileTxt = "none";

        // Without a saved entry, strFileTxt stays "none". That splits to a single element, so the
        // loop runs no pass and the defaults remain.
        if (ES2.Exists("AORQ.DAT?tag=NN"))
        {

            strFileTxt = ES2.Load<string>("AORQ.DAT?tag=NN");

            XML_DB.g_b_req_lang_sel = false;        // 语言选择
        }

        print("load ");

        // The saved text is key and value pairs separated by '_' or '#'. For example, "5_1#9_0"
        // sets view 1 and vibration 0. The Length - 1 bound skips a trailing unpaired element, and
        // a non-numeric key or value makes int.Parse throw.
        string[] strSet = strFileTxt.Split('_', '#');


        string sKey = "";
        string sValue = "";
        int nKey = 0;
        string[] strParameters;
        for (int i = 0; i < strSet.Length - 1; i += 2)
        {
            sKey = strSet[i];
            nKey = int.Parse(sKey);

            sValue = strSet[i + 1];
            // A value may hold several '@'-separated parameters, but only the first is used. Keys
            // of 1000 or more, and keys not listed below, are ignored.
            strParameters = sValue.Split('@');

            if (nKey < 1000)
            {
                if (strParameters.Length > 0)
                {
                    switch (nKey)
                    {

                        // 视角模式
                        case 5:
                            g_nSet_View = int.Parse(strParameters[0]);
                            break;

                        // 触屏模式
                        case 6:
                            g_nSet_Ctrl = int.Parse(strParameters[0]);
                            break;

                        // 音乐控制 -- 部分地图使用
                        case 7:
                            // Key 7 sets XML_DB's sound switch, not g_nSet_SW_Snd in this class.
                            XML_DB.g_nSet_SW_Snd = int.Parse(strParameters[0]);
                            break;


                        case 8:
                            g_nSet_SW_Music = int.Parse(strParameters[0]);
                            break;

                        // 震动
                        case 9:
                            g_nSet_SW_Vibra = int.Parse(strParameters[0]);
                            break;


                        case 54:
                            g_nGameMode = int.Parse(strParameters[0]);
                            break;
                    }
                }
            }

        }



    }

}
