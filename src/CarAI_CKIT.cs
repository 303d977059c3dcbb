/*
 * Drives one race car, either the player's or a CPU opponent, along the waypoint list in
 * gDat_Battle.lis_WayPoint using Unity wheel physics. Update_Inside_Property and
 * Enable_Wheel_Collider read part-level rows from XML_DB into the CarControllerV1_4 child and
 * every WheelCollider. Start loads sounds and aims at waypoint 0. Each FixedUpdate sets speed caps
 * and handles game-mode-10 transform sync, and once RunStart(1) has been called it also runs CPU
 * steering, tilt steering, auto-drive, turbo and camera, repositioning and wrong-way checks, in
 * that order. Triggers on "SB_" blocks advance targets and laps, collisions are handled by object
 * name, and touch commands arrive through Car_Touch_Ctrl.
 */
using UnityEngine;

using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;

public class CarAI_CKIT : MonoBehaviour
{
    /// <summary>
    /// Spark prefab, instantiated at the contact point and aligned to the contact normal on hits
    /// with "caa", wall, rock, tree and separator objects.
    /// </summary>
    public GameObject Effect_Spark;
    public GameObject Effect_Smoke_Small;
    /// <summary>
    /// Big smoke prefab, spawned on a missile hit with its followObj pointed at this car so the
    /// smoke moves along with it.
    /// </summary>
    public GameObject Effect_Smoke_Big;
    /// <summary>
    /// Crash sound created in Start from "snd/cr0". It plays on "caa" collisions when the sound
    /// switch is 1.
    /// </summary>
    AudioSource SndEffect_Crash;
    /// <summary>
    /// Five sources filled in XML order by SndEffect_Init_T2. mv_Speed_Up plays index 0, wall-type
    /// collisions play index 1.
    /// </summary>
    AudioSource[] as_Snd;
    /// <summary>
    /// Distance moved since the previous physics step. It is only computed for the player car in
    /// game mode 10, where it is sent out with the transform.
    /// </summary>
    public float g_f_Moving_Magnitude;
    /// <summary>
    /// Update_Vibration only vibrates when this is 1 and the vibration switch is on.
    /// </summary>
    public int nLine;

    /// <summary>
    /// Spawn point. A car that jumps more than two blocks before it has passed any block is put
    /// back here.
    /// </summary>
    public Vector3 g_v3_Start_Pos;
    public Vector3 g_v3_Start_Rot;
    /// <summary>
    /// Consecutive Avoid_StickWall_Speed_Up_Down calls with the car more than 80° off the track
    /// direction; past 30 the car is turned.
    /// </summary>
    int g_n_Face2PointCount;
    /// <summary>
    /// Chooses between the player paths (tilt, touch, wrong-way check, camera) and the CPU paths
    /// (auto-steering, random items, lane changes) in nearly every method.
    /// </summary>
    public bool g_bPlayerControl;    
    /// <summary>
    /// Centre of the waypoint currently aimed at. g_v3pos2 is the waypoint after it, and
    /// Check_Wrong_Dir measures the car against the segment between the two.
    /// </summary>
    Vector3 g_v3pos;
    Vector3 g_v3pos2;
    Vector3 g_v3Diff;
    /// <summary>
    /// Cached in Start from the "Light" child. mv_Speed_Up blinks it for the turbo duration, so
    /// Start must run before any turbo request.
    /// </summary>
    blink g_blink_Light;
    
    /// <summary>
    /// For the player car in mode 10 this is the last step's displacement, which is sent out. For a
    /// non-player car in mode 10 FixedUpdate adds it to the position every step.
    /// </summary>
    public Vector3 g_v3_Moving_delta = Vector3.zero;
    /// <summary>
    /// Zero means no sample yet, so the first mode-10 step only records the position and sends
    /// nothing.
    /// </summary>
    Vector3 g_v3_Last_Pos = Vector3.zero;
    /// <summary>
    /// Speed cap compared against velocity × 3.6 in Boost_Speed_FOV. Update_Inside_Property
    /// overwrites it from field 0 of the engine row.
    /// </summary>
    public float g_f_MaxSpeed = 180f;
    Vector3 g_car_last_pos = Vector3.zero;
    
    public bool g_b_Visible = true;
    
    
    /// <summary>
    /// Seconds of auto-driving left. Player_AntiSlipOut_Run subtracts Time.deltaTime each step and
    /// keeps auto-drive on for the player while it is positive.
    /// </summary>
    public float g_float_Auto_Driving_RemainTime;
    /// <summary>
    /// 1 = throttle, 0 = coast, -1 = reverse/brake. Boost_Speed_FOV turns it into motorInput 1, 0
    /// or -1, unless a brake flag overrides it.
    /// </summary>
    public int g_n_Motion_Type;
    /// <summary>
    /// Steps in a row the car has been rolled (z between 90 and 270) or pitched (x between 60 and
    /// 120). Past 30 the roll is cleared.
    /// </summary>
    int g_nFlipCount;
    bool g_bSendFlag;
    /// <summary>
    /// Index+1 of the next "SB_" block the car is expected to enter. Starting at 1 means the first
    /// block expected is SB_0.
    /// </summary>
    public int nColliderID = 1;
    public int nSpeed = 10;
    public int g_n_Result_Rank = -1;
    /// <summary>
    /// Applies the car's part levels. Each loop scans the whole detail list for rows whose nT (part
    /// kind) and nLv (level) match. The last matching row wins, and no match leaves the previous
    /// values. Content is an underscore-separated string, and a matching row with fewer fields than
    /// are read throws.
    /// </summary>
    public void Update_Inside_Property()
    {
        // Each carSkin child receives the car selection and colour index.
        Component[] skinScripts = GetComponentsInChildren(typeof(carSkin));
        foreach (carSkin skin in skinScripts)
        {
            skin.Skin_Change(g_n_Car_Sel, g_n_CS0_Color);
        }
        // Must exist as a child: the engine, gear and brake branches write to it directly.
        CarControllerV1_4 carCtrl = base.GetComponentInChildren<CarControllerV1_4>();

        string detail = string.Empty;
        string[] TotalString;
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            // Engine row: for example "180_50_4000" sets this car's and the controller's max speed
            // to 180, engine torque to 50 and the RPM cap to 4000.
            if ((int)XML_DB.g_lis_cardetail[i].nT == 1 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS1_Engine)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                g_f_MaxSpeed = float.Parse(TotalString[0]);
                carCtrl.maxSpeed = float.Parse(TotalString[0]);
                carCtrl.EngineTorque = float.Parse(TotalString[1]);

                g_f_Max_RPM = float.Parse(TotalString[2]);
            }
        }
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            // Turbo row: field 0 is not read. Field 1 is the boost multiplier, field 2 the boost
            // length in steps and field 3 the cooling decrement per step. For example
            // "x_1.5_100_3" gives a 1.5× cap for about 100 steps.
            if ((int)XML_DB.g_lis_cardetail[i].nT == 2 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS2_Turbo)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                g_turbo_f_boost = float.Parse(TotalString[1]);
                g_turbo_n_lastingTime = int.Parse(TotalString[2]);
                g_turbo_n_coolingTime = int.Parse(TotalString[3]);
            }
        }
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 3 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS3_Gear)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                // Gear row: five ratios, so the controller's GearRatio array needs at least five
                // entries.
                carCtrl.GearRatio[0] = float.Parse(TotalString[0]);
                carCtrl.GearRatio[1] = float.Parse(TotalString[1]);
                carCtrl.GearRatio[2] = float.Parse(TotalString[2]);
                carCtrl.GearRatio[3] = float.Parse(TotalString[3]);
                carCtrl.GearRatio[4] = float.Parse(TotalString[4]);
            }
        }
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 5 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS5_brake)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                carCtrl.Brake = float.Parse(TotalString[0]);
            }
        }
        // Wheel and suspension values default to 1 when no row matches the level.
        float fForwardStiffness = 1f;
        float fSidewaysStiffness = 1f;
        
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 4 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS4_Wheel)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                fForwardStiffness = float.Parse(TotalString[0]);
                fSidewaysStiffness = float.Parse(TotalString[1]);
            }
        }

        float fSuspDistance = 1f, fSpring = 1f, fDamper = 1f;
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 6 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS6_susp)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                fSuspDistance = float.Parse(TotalString[0]);
                fSpring = float.Parse(TotalString[1]);
                fDamper = float.Parse(TotalString[2]);
            }
        }
        
        // WheelFrictionCurve and JointSpring are structs. Each one is copied, changed and assigned
        // back, because changing the copy alone would leave the collider untouched.
        Component[] wheelColliders = GetComponentsInChildren(typeof(WheelCollider));
        foreach (WheelCollider WC in wheelColliders)
        {
            WheelFrictionCurve fcSideways = WC.sidewaysFriction;

            fcSideways.stiffness = fSidewaysStiffness;
            WC.sidewaysFriction = fcSideways;

            WheelFrictionCurve fcForward = WC.forwardFriction;
            fcForward.stiffness = fForwardStiffness;
            WC.forwardFriction = fcForward;

            JointSpring jsSpring = WC.suspensionSpring;
            WC.suspensionDistance = fSuspDistance;
            jsSpring.spring = fSpring;
            jsSpring.damper = fDamper;

            // Non-player cars in game mode 10 get no suspension and disabled wheels; their motion
            // comes from the network branch of FixedUpdate. Enable_Wheel_Collider turns the wheels
            // back on.
            if (g_nGameMode == 10 && !g_bPlayerControl)
            {
                WC.suspensionDistance = 0f;
                jsSpring.spring = 0f;
                jsSpring.damper = 100000f;
                WC.enabled = false;
            }
            // Assigned after the mode-10 override so that both paths reach the collider.
            WC.suspensionSpring = jsSpring;
        }
    }

    /// <summary>
    /// Repeats the wheel and suspension lookups of Update_Inside_Property and always re-enables
    /// every WheelCollider. It has no mode-10 exception and touches no engine, turbo, gear or brake
    /// values.
    /// </summary>
    public void Enable_Wheel_Collider()
    {
        string detail = string.Empty;
        string[] TotalString;
        float fForwardStiffness = 1f;
        float fSidewaysStiffness = 1f;
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 4 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS4_Wheel)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                fForwardStiffness = float.Parse(TotalString[0]);
                fSidewaysStiffness = float.Parse(TotalString[1]);
            }
        }

        float fSuspDistance = 1f, fSpring = 1f, fDamper = 1f;
        for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
        {
            if ((int)XML_DB.g_lis_cardetail[i].nT == 6 && (int)XML_DB.g_lis_cardetail[i].nLv == g_n_CS6_susp)
            {
                detail = (string)XML_DB.g_lis_cardetail[i].strContent;
                TotalString = detail.Split('_');
                fSuspDistance = float.Parse(TotalString[0]);
                fSpring = float.Parse(TotalString[1]);
                fDamper = float.Parse(TotalString[2]);
            }
        }

        Component[] wheelColliders = GetComponentsInChildren(typeof(WheelCollider));
        foreach (WheelCollider WC in wheelColliders)
        {
            WheelFrictionCurve fcSideways = WC.sidewaysFriction;

            fcSideways.stiffness = fSidewaysStiffness;
            WC.sidewaysFriction = fcSideways;

            WheelFrictionCurve fcForward = WC.forwardFriction;
            fcForward.stiffness = fForwardStiffness;
            WC.forwardFriction = fcForward;

            JointSpring jsSpring = WC.suspensionSpring;
            WC.suspensionDistance = fSuspDistance;
            jsSpring.spring = fSpring;
            jsSpring.damper = fDamper;

            WC.enabled = true;
            WC.suspensionSpring = jsSpring;
        }
    }
    #region CarAI

    /// <summary>
    /// Centre of the waypoint at the last passed block. It is the base for run length and for
    /// Reposition_ClosePoint.
    /// </summary>
    private Vector3 g_v3Pos_Curr = Vector3.zero;
    /// <summary>
    /// Centre of the next waypoint. Later fields ending in L2/R2 hold the lateral vectors of the
    /// waypoint after that.
    /// </summary>
    private Vector3 g_v3Pos_Next = Vector3.zero;
    private Vector3 g_v3Pos_Next_L2 = Vector3.zero;
    private Vector3 g_v3Pos_Next_R2 = Vector3.zero;
    /// <summary>
    /// Direction from the previous waypoint to the next one. At the start and on wrap it runs from
    /// the last waypoint to waypoint 0.
    /// </summary>
    private Vector3 g_v3Pos_Next_Dir;
    /// <summary>
    /// Lane-offset target at the waypoint after next. Steering aims at the midpoint between it and
    /// g_v3NexTargetPos.
    /// </summary>
    Vector3 g_v3NexTargetPos2 = new Vector3();

    /// <summary>
    /// Mode-10 snap timer for remote cars. It starts at 0.1 and gains 0.01 per step, so after about
    /// 90 steps it passes 1 and the car snaps to the network position; after the reset to 0 the
    /// next snap comes about 100 steps later.
    /// </summary>
    float g_f_Pos_Lerp = 0.1f;

    /// <summary>
    /// -1 until the first block is passed, then that block's index+1. Distance, repositioning and
    /// the low-speed check all branch on -1.
    /// </summary>
    public int g_Race_nLastSetBlock = -1;
    /// <summary>
    /// 1-based lap. When it would exceed g_nRace_TotalCircle the run stops and the lap is held at
    /// the total.
    /// </summary>
    public int g_nCircle = 1;
    public int g_nRace_TotalCircle = 3;
    /// <summary>
    /// Multiplier on tilt steering in Player_Run.
    /// </summary>
    public float g_f_Sensitive = 1f; 
    public string g_str_Msg;

    private Vector3 g_v3Pos_Next_L = Vector3.zero;
    private Vector3 g_v3Pos_Next_R = Vector3.zero;

    /// <summary>
    /// Shared by CPU_Run and Player_AntiSlipOut_Run. Each steers only when the counter passes 1,
    /// which happens on every second call that reaches it.
    /// </summary>
    private int g_n_TurnCount;
    /// <summary>
    /// Race progress: before the first block it is the negative distance to waypoint 0; afterwards
    /// it is the sum of the segment lengths between passed waypoints.
    /// </summary>
    public float g_Race_fAccDistance;
    public float g_Race_fRunLength = 0f;
    /// <summary>
    /// Cleared at the finish or when life reaches 0. Touch commands, tilt steering and CPU item use
    /// stop while it is false.
    /// </summary>
    public bool g_bRun = true;

    public float g_f_CPU_Car_Speed = 1f;

    /// <summary>
    /// Starts at 100. It is reset to 0 after a far-block reposition, and FixedUpdate applies 1000
    /// front brake torque while it is below 60.
    /// </summary>
    int g_n_StopMove_Count = 100;

    /// <summary>
    /// Extra multiplier on CPU speed and RPM caps in FixedUpdate.
    /// </summary>
    public float g_f_CPU_Car_Speed_T2 = 1f;
    
    /// <summary>
    /// RPM cap, from field 2 of the engine row.
    /// </summary>
    float g_f_Max_RPM = 4000f;

    int g_Race_nPos;

    /// <summary>
    /// Set when the target wraps to waypoint 0. The lap is counted up on the next successful block
    /// pass.
    /// </summary>
    bool g_bNextRoadSet_CircleUp;
    
    /// <summary>
    /// 0 steers with Input.acceleration.x, any other value with .y.
    /// </summary>
    public int g_nSet_Accelero_Axis_Swap;
    
    public int g_Speed_Reduce_nTime;
    public int g_Speed_Reduce_nCount;

    public float g_fCircleTime;
    public int g_nKinectRunCount;

    /// <summary>
    /// Next waypoint centre plus lane offset. CPU steering, auto-drive and Turn_Head_To_WayPoint
    /// aim at it.
    /// </summary>
    private Vector3 g_v3NexTargetPos = new Vector3();

    float g_fFovTarget = 60;


    /// <summary>
    /// Multiplies the speed and RPM caps while g_n_SpeedUp_Count is above 0. At 1.0 turbo changes
    /// nothing.
    /// </summary>
    float g_turbo_f_boost = 1.0f;

    /// <summary>
    /// Turbo length in steps. It is also halved as an integer for the FOV term, so it must be at
    /// least 2 or that division by zero throws.
    /// </summary>
    int g_turbo_n_lastingTime = 100;
    /// <summary>
    /// Amount subtracted from g_turbo_n_coolingTime_Count each step during cooldown.
    /// </summary>
    int g_turbo_n_coolingTime = 3;
 
    /// <summary>
    /// Cooldown: set to 2000 once turbo has fully wound down. With a cooling time of 3 it reaches 5
    /// after 665 steps (2000 − 1995), and then turbo is allowed again.
    /// </summary>
    public int g_turbo_n_coolingTime_Count = 0;
    /// <summary>
    /// Cleared by mv_Speed_Up and set again by Boost_Speed_FOV at the end of the cooldown, so only
    /// one turbo runs per cycle.
    /// </summary>
    public bool g_turbo_b_allow = true;

    /// <summary>
    /// While set, FixedUpdate stops moving this remote car from network values.
    /// </summary>
    public bool g_Net_b_PlayerQuit = false;
    /// <summary>
    /// Set by Check_Wrong_Dir for the player car only.
    /// </summary>
    public bool g_b_WrongDir;
    
    public float g_f_Dir_Log = 1f;

    /// <summary>
    /// 0 before the race: FixedUpdate returns before any driving logic. 1 while running, and
    /// Car_Touch_Ctrl only acts in stage 1.
    /// </summary>
    public int g_nRunStage;

    /// <summary>
    /// 1 means on for this car's sounds; g_nSet_SW_Vibra is the same for vibration.
    /// </summary>
    public int g_nSet_SW_Snd = 1;
    public int g_nSet_SW_Vibra = 1;
    Vector3 g_v3_Play_CurAngles = Vector3.zero;
    /// <summary>
    /// Lane offset: a negative value scales the left vector, a positive value the right vector, and
    /// 0 means the centre line. Rand_LineID picks whole values from -2 to 1.
    /// </summary>
    public float g_fRaceTrackLineID = 3;
    public int g_n_DirFlag;
    /// <summary>
    /// Tilt × 2.5 × the speed factor z from Player_Run, so it shrinks as speed rises.
    /// </summary>
    public float g_fRT_SteerAngle;

    /// <summary>
    /// Auto-drive flag. At 1 the player car steers itself along g_f_AutoSlip_DrivingRange, and tilt
    /// moves that offset instead of the wheels. The finish sets it to 1, so the car keeps driving
    /// itself.
    /// </summary>
    public int g_n_AnitSlipOut = 0;

    #endregion

    /// <summary>
    /// Rewinds lap, block and distance state to the pre-race values and aims at the object tagged
    /// "RoadSet_1". FindWithTag returns null when no such object exists, and the next line would
    /// then throw.
    /// </summary>
    public void ResetParam()
    {
        nColliderID = 1;

        g_Race_fAccDistance = 0;
        g_Race_fRunLength = 0;
        g_Race_nLastSetBlock = -1;
        g_nCircle = 1;

        g_bNextRoadSet_CircleUp = false;

        g_fCircleTime = 0;
        g_fLastAngleY = 0;

        GameObject gobjRoadSet = GameObject.FindWithTag("RoadSet_1");

        Vector3 posCur = base.transform.position + (base.transform.forward / 500);
        g_v3pos = gobjRoadSet.transform.position;
        g_v3Diff = gobjRoadSet.transform.position - posCur;

        g_v3Pos_Next = g_v3pos;
        g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - base.transform.position) * -1;
        g_fLastAngleY = base.transform.eulerAngles.y;
    }
    /// <summary>
    /// Stored here and applied once as a Y rotation in the next FixedUpdate, which then sets the
    /// -999 marker.
    /// </summary>
    public void Set_Init_Rot(float fInitAngle)
    {
        g_f_Init_RotY = fInitAngle;
    }
    /// <summary>
    /// Adds one AudioSource per SND entry in Resources "xml/CAR_Snd", each clip loaded from "snd/"
    /// plus its NAME attribute. The array has five slots, so a sixth entry is out of range.
    /// </summary>
    private void SndEffect_Init_T2()
    {
        as_Snd = new AudioSource[5];
        string sFilePath = "xml/CAR_Snd";

        TextAsset stageList = (TextAsset)Resources.Load(sFilePath, typeof(TextAsset));
        int nAddCount = 0;
        XMLInStream pStream = new XMLInStream(stageList.ToString());

        pStream.List("SND", delegate(XMLInStream entryStream)
        {
            string sAttri_SndName;

            entryStream.Attribute("NAME", out sAttri_SndName);
            as_Snd[nAddCount] = gameObject.AddComponent("AudioSource") as AudioSource;

            as_Snd[nAddCount].clip = (AudioClip)Resources.Load("snd/" + sAttri_SndName, typeof(AudioClip));
            as_Snd[nAddCount].minDistance = 5;
            as_Snd[nAddCount].maxDistance = 500;
            as_Snd[nAddCount].rolloffMode = AudioRolloffMode.Logarithmic;
            as_Snd[nAddCount].volume = 1f;
            nAddCount++;
        }
        );
    }
    /// <summary>
    /// Shows or hides the brake light through the blink component on the "Light" child.
    /// </summary>
    void backLightShow(bool _bShow)
    {
        blink blinkLight = base.transform.Find("Light").GetComponent<blink>();
        blinkLight.VisAllow(_bShow);
    }
    /// <summary>
    /// Indexes as_Snd, so SndEffect_Init_T2 must have filled that slot.
    /// </summary>
    void SndEffect_Play(int _ID)
    {
        if (g_nSet_SW_Snd == 1)
        {
            as_Snd[_ID].Play();
        }
    }

    /// <summary>
    /// Aims at waypoint 0 with the current lane offset, like Start, and also sets both steering
    /// targets to that point. The direction vector wraps from the last waypoint to the first.
    /// </summary>
    public void Init_Set_TargetPos()
    {
        Vector3 posCur = base.transform.position + (base.transform.forward / 500);
        g_v3pos = gDat_Battle.lis_WayPoint[0].v3Centre;
        g_v3Pos_Next_L = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
        g_v3Pos_Next_R = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
        int nTotalPoint = gDat_Battle.lis_WayPoint.Count - 1;
        g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTotalPoint].v3Centre;

        Vector3 v3Set = new Vector3();
        v3Set = Vector3.zero;
        if (g_fRaceTrackLineID < 0)
        {
            // Example: lane -2 gives centre + left vector × 2, and lane 1 gives centre + right
            // vector × 1.
            v3Set = g_v3Pos_Next_L * Mathf.Abs(g_fRaceTrackLineID);
        }
        else if (g_fRaceTrackLineID > 0)
        {
            v3Set = g_v3Pos_Next_R * Mathf.Abs(g_fRaceTrackLineID);
        }
        else
        {
            v3Set = Vector3.zero;
        }

        g_v3NexTargetPos = g_v3pos + v3Set;
        g_v3NexTargetPos2 = g_v3NexTargetPos;
        
        g_v3Pos_Next = g_v3pos;
        g_v3pos2 = g_v3pos;

        g_v3Pos_Next_L2 = g_v3Pos_Next_L;
        g_v3Pos_Next_R2 = g_v3Pos_Next_R;
    }
    /// <summary>
    /// Physics steps in a row a CPU car has stayed under 50 km/h.
    /// </summary>
    int g_n_Low_Speed_Count = 0;
    public int g_nArmor;
    public int g_nControl;

    /// <summary>
    /// Lateral offset for auto-drive. Each touch moves it by 0.5, clamped to ±3.5.
    /// </summary>
    public float g_f_AutoSlip_DrivingRange = 0f;

    public bool g_bReqUIUpdate;
    float g_fLastAngleY;

    
    public Vector3 g_v3LastPos;
    float g_fLastPosY;
    public Component[] spt_shoot_gun;
    public int g_PlayerControlType;
    public int g_nTouchDown;
    public int g_nTurnDir;
    public int g_nScore;

    GameObject gobj_DatBattle;
    gDat_Battle scp_DatBattle;

    /// <summary>
    /// Order matters: the sounds are created before anything can play them, and waypoint 0 plus the
    /// last waypoint must exist in gDat_Battle.lis_WayPoint.
    /// </summary>
    void Start()
    {
        g_bReqUIUpdate = true;
        
        SndEffect_Init_T2();

        gobj_DatBattle = GameObject.FindWithTag("gDatBattle");        
        scp_DatBattle = gameObject.GetComponent("gDat_Battle") as gDat_Battle;        


        Vector3 posCur = base.transform.position + (base.transform.forward / 500);
        g_v3pos = gDat_Battle.lis_WayPoint[0].v3Centre;
        g_v3Pos_Next_L = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
        g_v3Pos_Next_R = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
        int nTotalPoint = gDat_Battle.lis_WayPoint.Count - 1;
        g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTotalPoint].v3Centre;

        g_v3Pos_Next = g_v3pos;
        g_v3pos2 = g_v3pos;

        g_v3Pos_Next_L2 = g_v3Pos_Next_L;
        g_v3Pos_Next_R2 = g_v3Pos_Next_R;

        // Copies whatever g_v3NexTargetPos holds now; Start itself does not set it.
        g_v3_Forward = g_v3NexTargetPos;
        g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - base.transform.position) * -1;
        g_fLastAngleY = base.transform.eulerAngles.y;

        g_fLastPosY = base.transform.position.y;
        g_v3LastPos = base.transform.position;

        gcomp_JCtrl = base.GetComponentInChildren<CarControllerV1_4>();


        SndEffect_Crash = new AudioSource();
        SndEffect_Crash = gameObject.AddComponent("AudioSource") as AudioSource;
        SndEffect_Crash.clip = (AudioClip)Resources.Load("snd/cr0", typeof(AudioClip));
        SndEffect_Crash.minDistance = 5;
        SndEffect_Crash.maxDistance = 500;
        SndEffect_Crash.rolloffMode = AudioRolloffMode.Logarithmic;
        SndEffect_Crash.volume = 1f;
        g_b_SpeedUp = false;
        g_n_SpeedUp_Count = 0;

        int nSoundSW = 0;
        nSoundSW = XML_DB.g_nSet_SW_Snd;

        // The player car starts coasting with auto-drive off.
        if (g_bPlayerControl)
        {
            g_n_Motion_Type = 0;            
            g_n_AnitSlipOut = 0;
        }

        g_blink_Light = base.transform.Find("Light").GetComponent<blink>();

    }
    // 啟動加速功能
    public void mv_Speed_Up()
    {
        // Does nothing until the cooldown in Boost_Speed_FOV sets the allow flag again.
        if (!g_turbo_b_allow)
        {
            return;
        }

        g_turbo_b_allow = false;
        SndEffect_Play(0);
        g_Speed_Reduce_nCount = 0;
        g_Speed_Reduce_nTime = 90;
        g_b_SpeedUp = true;
        // The count rises from 0 in Boost_Speed_FOV until it passes the lasting time.
        g_n_SpeedUp_Count = 0;
        g_blink_Light.BlinkStart(g_turbo_n_lastingTime, false);
    }

    /// <summary>
    /// Touch command dispatcher, acting only in run stage 1 while the car is running. Codes: -1
    /// centres steering, 0/1 steer left/right, 2–4 fire gun, missile, mine, 5 turbo, 6/7 brake
    /// on/off, 8 throttle, 9 throttle release.
    /// </summary>
    public void Car_Touch_Ctrl(int nType)
    {
        if(g_nRunStage != 1)
        {
            return;
        }

        if (!g_bRun)
        {
            return;
        }

        float v = base.rigidbody.velocity.magnitude * 14;
        float z = 1f;
        v = Mathf.Clamp(v, 50, 190);
        z = 1.25f - (v / 200);

        switch (nType)
        {
            case -1:
                gcomp_JCtrl.TouchTurn(0);
                break;
            // 轉向左車道
            case 0:
                
                gcomp_JCtrl.TouchTurn(-1);
                // Each left press also moves the auto-drive offset: three presses from 0 give
                // -1.5, and it stops at -3.5.
                g_f_AutoSlip_DrivingRange -= 0.5f; if (g_f_AutoSlip_DrivingRange < -3.5f) g_f_AutoSlip_DrivingRange = -3.5f;
                break;
            case 1:
                gcomp_JCtrl.TouchTurn(1);
                g_f_AutoSlip_DrivingRange += 0.5f; if (g_f_AutoSlip_DrivingRange > 3.5f) g_f_AutoSlip_DrivingRange = 3.5f;
                break;
            // 開槍
            case 2:
                // One gun charge fires every Shoot_Gun child at once.
                if (g_nItem_Gun > 0)
                {
                    g_nItem_Gun--;
                    spt_shoot_gun = base.GetComponentsInChildren<Shoot_Gun>();
                    foreach (Shoot_Gun script in spt_shoot_gun)
                    {
                        script.Fire_Start();
                    }
                }
                break;
            // 飛彈
            case 3:
                // Missile and mine need a single Shoot_Missile or Shoot_Mine child; one charge is
                // spent per command.
                if (g_nItem_Missile > 0)
                {
                    g_nItem_Missile--;
                    Shoot_Missile shootMissile = base.GetComponentInChildren<Shoot_Missile>();
                    shootMissile.Fire_Start();
                }
                break;
            // 地雷
            case 4:
                if (g_nItem_Mine > 0)
                {
                    g_nItem_Mine--;
                    Shoot_Mine shootMine = base.GetComponentInChildren<Shoot_Mine>();
                    shootMine.Fire_Start();
                }
                break;


            // 加速
            case 5:
                mv_Speed_Up();
                break;
            // 煞車
            case 6:
                g_bBrake = true;
                backLightShow(true);
                // Brake sets motion to reverse and lights the back light; release returns to
                // coast.
                g_n_Motion_Type = -1;
                break;
            // 放開煞車
            case 7:
                g_bBrake = false;
                backLightShow(false);
                g_n_Motion_Type = 0;
                break;
            // 開油門向前走
            case 8:
                
                g_n_Motion_Type = 1;
                break;

            // 放開油門
            case 9:
                // Releasing the throttle only coasts when auto-drive is off, so auto-drive keeps
                // its throttle.
                if (g_n_AnitSlipOut == 0)
                {
                    g_n_Motion_Type = 0;
                }
                
                break;
        }
        // Asks for a UI refresh after every accepted command.
        g_bReqUIUpdate = true;
    }
    /// <summary>
    /// Stage 1 makes the rigidbody dynamic again after FixedUpdate made it kinematic at step 90.
    /// </summary>
    public void RunStart(int _stage)
    {
        g_nRunStage = _stage;

        
        if (_stage == 1)
        {

            base.rigidbody.isKinematic = false;
        }
    }
    void Rand_LineID()
    {
        // CPU only, and at most once per 31 FixedUpdate steps. The integer Random.Range excludes
        // its upper bound, so values 0..3 minus 2 give -2..1.
        if (g_nChangeLineCount > 30 && !g_bPlayerControl)
        {
            g_fRaceTrackLineID = UnityEngine.Random.Range(0, 4) - 2;
            g_nChangeLineCount = 0;
        }
    }
    private float g_fSteerWheel;
    int g_nChangeLineCount;
    /// <summary>
    /// Gives one of four item kinds with equal chance. Speed, missile and mine gain 1–10 and gun
    /// gains 10–50, since the integer range excludes the upper bound. The matching pickup field is
    /// set to 30.
    /// </summary>
    void Rand_GetItem()
    {
        

        int nRand = UnityEngine.Random.Range(0, 4);
        switch (nRand)
        {
            case 0:
                g_nItem_Speed += UnityEngine.Random.Range(1, 11);
                g_n_RandGet_Speed = 30;
                break;
            case 1:
                g_nItem_Gun += UnityEngine.Random.Range(10, 51);
                g_n_RandGet_Gun = 30;
                break;
            case 2:
                g_nItem_Missile += UnityEngine.Random.Range(1, 11);
                g_n_RandGet_Missile = 30;
                break;
            case 3:
                g_nItem_Mine += UnityEngine.Random.Range(1, 11);
                g_n_RandGet_Mine = 30;
                break;
        }
        g_bReqUIUpdate = true;
    }
    public int g_n_RandGet_Speed;
    public int g_n_RandGet_Gun;
    public int g_n_RandGet_Missile;
    public int g_n_RandGet_Mine;
    /// <summary>
    /// Physics steps spent touching a wall-type object; see OnCollisionStay.
    /// </summary>
    int g_n_StickSideWallCount;
    /// <summary>
    /// While set, motorInput is forced to -1 whatever the motion type is.
    /// </summary>
    bool g_bBrake;
    public bool g_b_SpeedUp;    
    /// <summary>
    /// Counts up while turbo is on, then back down to 0 afterwards. Turbo caps apply while it is
    /// above 0.
    /// </summary>
    public int g_n_SpeedUp_Count;
    
    Vector3 g_v3_Forward;

    public CarControllerV1_4 gcomp_JCtrl;

    /// <summary>
    /// -999 marks that the start rotation has already been applied.
    /// </summary>
    float g_f_Init_RotY = 0;
    /// <summary>
    /// Player only. It compares the car's forward direction with the segment from the aimed
    /// waypoint to the following one; above 135° the car is flagged wrong-way. Driving straight
    /// back gives about 180°.
    /// </summary>
    void Check_Wrong_Dir()
    {
        // 檢查是否逆向行駛.
        if (!g_bPlayerControl)
        {
            return;
        }
        if (!g_bPlayerControl && g_nGameMode == 10)
        {
            return;
        }

        Vector3 posNextAxis = g_v3pos2 - g_v3pos;

        Vector3 posNextPoint = Vector3.Normalize(g_v3pos - base.transform.position);
        posNextPoint.y = 0;

        Vector3 v3Base = base.transform.forward;
        float nAngleOffset = Vector3.Angle(v3Base, posNextAxis);
        if (g_bPlayerControl)
        {
            if (nAngleOffset > 135f)
            {
                g_b_WrongDir = true;
            }
            else
            {
                g_b_WrongDir = false;
            }
        }
    }
    int g_n_CPU_Shot_Count = 0;
    float g_f_Local_Speed;
    int g_n_Repos_Low_Speed_Count = 0;
    int g_n_InPath_Out_Count;
    // CPU 執行內容
    void CPU_Run()
    {
        bool bOpen = false;

        if ((!g_bPlayerControl && g_nGameMode < 5) || bOpen)
        {
            g_n_CPU_Shot_Count++;
            if (g_n_CPU_Shot_Count > 30 && g_bRun)
            {
                int nRand = UnityEngine.Random.Range(0, 20 *XML_DB.g_lis_Scene.Count - gDat_Battle.g_s_nSceneID * 10);
                switch (nRand)
                {
                    case 0:
                        Car_Touch_Ctrl(2);
                        break;
                    case 2:
                        Car_Touch_Ctrl(3);
                        break;
                    case 5:
                        Car_Touch_Ctrl(4);
                        break;
                    case 8:
                        mv_Speed_Up();
                        break;
                }
                g_n_CPU_Shot_Count = 0;
            }

            g_n_TurnCount++;
            if (g_n_TurnCount > 1)
            {
                g_n_TurnCount = 0;
            }
            else
            {
                return;
            }
            // 調整車輪軸心
            Vector3 v3Center = (g_v3NexTargetPos + g_v3NexTargetPos2) / 2f;
            Vector3 d_turn = Vector3.Normalize(v3Center - base.transform.position);
            d_turn.y = 0;

            Vector3 d_f = base.transform.forward;
            d_f.y = 0;
            Vector3 d_r = base.transform.right;
            d_r.y = 0;
            float a_ang = Vector3.Angle(d_f, d_turn);
            float b_ang = Vector3.Angle(d_r, d_turn);

            float k_ang = 1;
            if (a_ang < 90)
            {
                // k is the angle to the target divided by 20, capped at 1. An angle above 90° to
                // the right vector means the target is on the left, so the angle is negative.
                // Example: target 10° right gives k = 0.5 and a steer of 3.33°; the maximum is
                // ±6.67°.
                k_ang = a_ang / 20;
                if (k_ang > 1) k_ang = 1;

                if (b_ang > 90)
                {
                    gcomp_JCtrl.Wheel_FL.steerAngle = (-k_ang) * 20f / 3f;
                    gcomp_JCtrl.Wheel_FR.steerAngle = (-k_ang) * 20f / 3f;
                }
                else
                {
                    gcomp_JCtrl.Wheel_FL.steerAngle = (k_ang) * 20f / 3f;
                    gcomp_JCtrl.Wheel_FR.steerAngle = (k_ang) * 20f / 3f;
                }
                
            }

            g_f_Local_Speed = 1f;
            // CPU cars always hold the throttle.
            g_n_Motion_Type = 1;
        }
    }
    
    // 玩家模式下 防飛出賽道功能
    void Player_AntiSlipOut_Run()
    {
        // While running, auto-drive is on only while player time remains. After the finish (g_bRun
        // false) the offset drops to 0 and the flag stays as the trigger left it, so the player
        // car drives itself along the centre line.
        if(g_bRun)
        {
            if (g_float_Auto_Driving_RemainTime > 0 && g_bPlayerControl)
            {
                g_float_Auto_Driving_RemainTime -= Time.deltaTime;
                g_n_AnitSlipOut = 1;                
            }
            else
            {
                g_n_AnitSlipOut = 0;
            }
        }
        else
        {
            g_f_AutoSlip_DrivingRange = 0;
        }
        
        if (g_n_AnitSlipOut == 0)
        {
            return;
        }

        if (!g_bPlayerControl)
        {
            return;
        }

        g_n_TurnCount++;
        if (g_n_TurnCount > 1)
        {
            g_n_TurnCount = 0;
        }
        else
        {
            return;
        }
        

        Vector3 v3Set = Vector3.zero;
        if (g_f_AutoSlip_DrivingRange < 0)
        {
            v3Set = g_v3Pos_Next_L * g_f_AutoSlip_DrivingRange * -1;
        }
        else if (g_f_AutoSlip_DrivingRange > 0)
        {
            v3Set = g_v3Pos_Next_R * g_f_AutoSlip_DrivingRange;
        }

        Vector3 v3Set2 = Vector3.zero;
        if (g_f_AutoSlip_DrivingRange < 0)
        {
            v3Set2 = g_v3Pos_Next_L2 * g_f_AutoSlip_DrivingRange * -1;
        }
        else if (g_f_AutoSlip_DrivingRange > 0)
        {
            v3Set2 = g_v3Pos_Next_R2 * g_f_AutoSlip_DrivingRange;
        }

        // Lane offset: range -1.5 gives next centre + left vector × 1.5 × g_nAntiSODir. The
        // following target uses that waypoint's own vectors.
        g_v3NexTargetPos = g_v3Pos_Next + v3Set * g_nAntiSODir;
        g_v3NexTargetPos2 = g_v3pos2 + v3Set2 * g_nAntiSODir;

        float posRatio = Vector3.Magnitude(base.transform.position - g_v3NexTargetPos) / Vector3.Magnitude(g_v3Pos_Curr - g_v3NexTargetPos);

        Vector3 v3Center = (g_v3NexTargetPos + g_v3NexTargetPos2) / 2f;
        Vector3 d_turn = Vector3.Normalize(v3Center - base.transform.position);
        d_turn.y = 0;

        Vector3 d_f = base.transform.forward;
        d_f.y = 0;
        Vector3 d_r = base.transform.right;
        d_r.y = 0;
        float a_ang = Vector3.Angle(d_f, d_turn);
        float b_ang = Vector3.Angle(d_r, d_turn);

        float k_ang = 1;
        float k_in = 3;
        // Same steering rule as CPU_Run, with divisor k_in = 3, so the maximum is ±6.67°.
        if (a_ang < 90)
        {
            k_ang = a_ang / 20;
            if (k_ang > 1) k_ang = 1;

            if (b_ang > 90)
            {
                gcomp_JCtrl.Wheel_FL.steerAngle = (-k_ang) * 20f / k_in;
                gcomp_JCtrl.Wheel_FR.steerAngle = (-k_ang) * 20f / k_in;
            }
            else
            {
                gcomp_JCtrl.Wheel_FL.steerAngle = (k_ang) * 20f / k_in;
                gcomp_JCtrl.Wheel_FR.steerAngle = (k_ang) * 20f / k_in;
            }
        }

        g_n_Motion_Type = 1;
    }

    

    // 玩家模式下 的基本車輛操控功能
    void Player_Run()
    {
        bool bPlay = true;

        if (g_bPlayerControl && g_bRun && bPlay)
        {
            float v = base.rigidbody.velocity.magnitude * 14;
            float z = 1f;
            v = Mathf.Clamp(v, 50, 190);
            // The speed factor z: velocity × 14 clamped to 50..190 gives z from 1.0 down to 0.3.
            z = 1.25f - (v / 200);

            float nLocal_v = 0;
            if (g_nSet_Accelero_Axis_Swap == 0)
            {
                nLocal_v = Mathf.Clamp(Input.acceleration.x, -0.4f, 0.4f);
            }
            else
            {
                nLocal_v = Mathf.Clamp(Input.acceleration.y, -0.4f, 0.4f);
            }

            if (g_n_AnitSlipOut == 0)
            {
                g_fRT_SteerAngle = nLocal_v * 2.5f * z;
                gcomp_JCtrl.Wheel_FL.steerAngle = nLocal_v * 2.5f * 15f * g_f_Sensitive;
                gcomp_JCtrl.Wheel_FR.steerAngle = nLocal_v * 2.5f * 15f * g_f_Sensitive;
            }
            else
            {
                g_f_AutoSlip_DrivingRange = 3.5f * nLocal_v * 2.5f;
            }
        }
    }


    int g_n_Repos_Check_Hold_Count;

    int g_nGGSStart;
    int g_nSendCount;
    public int g_Net_n_Transform_In;

    /// <summary>
    /// Turns the car's yaw to face g_v3NexTargetPos. The target is levelled to the car's height so
    /// the car does not pitch.
    /// </summary>
    void Turn_Head_To_WayPoint()
    {
        Vector3 n_relativePos = Vector3.Normalize(g_v3NexTargetPos - base.transform.position);
        Vector3 vec = Vector3.Lerp(base.transform.forward, n_relativePos, 0.5f);
        vec.y = 0;
        vec += base.transform.position;

        Vector3 posTarget = g_v3NexTargetPos;       // 計算目標座標
        posTarget.y = base.transform.position.y;
        base.transform.LookAt(posTarget);
    }
    void Avoid_StickWall_Speed_Up_Down()
    {
        Vector3 n_relativePos = Vector3.Normalize(g_v3Pos_Curr - base.transform.position);
        Vector3 Z_axis = base.transform.forward;
        Z_axis.y = 0;
        Vector3 X_axis = base.transform.right;

        n_relativePos.y = 0;
        // Angle to the track direction. Past 80° for more than 30 calls, the car turns toward a
        // point blended 30% from its forward toward that direction.
        float fFaceAngle = Vector3.Angle(Z_axis, g_v3Pos_Next_Dir);

        Vector3 v3Follow = g_v3NexTargetPos - base.transform.position;
        Z_axis = base.transform.forward;
        Vector3 vec = Vector3.Lerp(base.transform.forward, g_v3Pos_Next_Dir, 0.3f);
        vec += base.transform.position;

        if (fFaceAngle > 80f)
        {
            g_n_Face2PointCount++;
            if (g_n_Face2PointCount > 30)
                base.transform.LookAt(vec);
        }
        else
        {
            g_n_Face2PointCount = 0;
        }


        // check the state of local rotation
        Vector3 v3Play_Rotation = base.transform.localRotation.eulerAngles;
        // Rolled between 90° and 270°, or pitched between 60° and 120°, for more than 30 calls:
        // the roll is zeroed and the pitch and yaw are kept.
        if ((v3Play_Rotation.z > 90 && v3Play_Rotation.z < 270) || (v3Play_Rotation.x > 60 && v3Play_Rotation.x < 120))
        {
            g_nFlipCount++;
            if (g_nFlipCount > 30)
            {
                v3Play_Rotation.z = 0;
                base.transform.localRotation = Quaternion.Euler(v3Play_Rotation);
            }
        }
        else
        {
            g_nFlipCount = 0;
        }
    }
    
    /// <summary>
    /// Runs the turbo cycle, camera FOV and distance, and the final motorInput. Cycle: the count
    /// rises to lasting + 1, then turbo ends and the count falls by 1 per step; at 0 the cooldown
    /// starts at 2000 and falls by the cooling time per step; at 5 or below turbo is allowed again.
    /// </summary>
    void Boost_Speed_FOV()
    {
        // 檢查 g_nGameMode, 若是 10 則不執行下列程式
        if (!g_bPlayerControl && g_nGameMode == 10)
        {
            return;
        }

        // Outside stage 1 the turbo count resets.
        if (g_nRunStage != 1)
        {
            g_n_SpeedUp_Count = 0;
            
        }

        if (g_b_SpeedUp)
        {
            g_f_Local_Speed = 1f;
            g_n_SpeedUp_Count++;
            
            if (g_n_SpeedUp_Count > g_turbo_n_lastingTime)
            {
                g_b_SpeedUp = false;
            }
        }
        else
        {

            if (g_n_SpeedUp_Count > 0)
            {
                g_n_SpeedUp_Count--;
            }
            if (g_n_SpeedUp_Count <= 0 && g_turbo_n_coolingTime_Count == 0 && !g_turbo_b_allow)
            {
                g_n_SpeedUp_Count = 0;
                g_turbo_n_coolingTime_Count = 2000;
            }
        }

        // Velocity in m/s × 3.6 gives km/h, capped at the max speed for the FOV and camera math.
        float v = base.rigidbody.velocity.magnitude * 3.6f;
        

        if (v > g_f_MaxSpeed - 1)
        {
            v = g_f_MaxSpeed;
        }
        
        // Integer term: lasting 100 and count 50 give 15 × 50 / 50 = 15. The speed term adds under
        // 1, so the FOV is about 65.
        g_fFovTarget = 50 + (v / (g_f_MaxSpeed * g_turbo_f_boost) + (15 * g_n_SpeedUp_Count / (g_turbo_n_lastingTime / 2)));
        
        if (g_bPlayerControl)
        {
            camfollow.CamFOV = Mathf.Lerp(camfollow.CamFOV, g_fFovTarget, 0.2f);
            // Camera distance runs from 9 when stopped to 13 at max speed.
            camfollow.distance = 9 + 4 * v / g_f_MaxSpeed;
        }

        if (g_n_Motion_Type == 1)
        {
            g_f_Local_Speed = 1f;
        }
        else if (g_n_Motion_Type == 0)
        {
            g_f_Local_Speed = 0f;
        }else if(g_n_Motion_Type == -1)
        {
            g_f_Local_Speed = -1f;
        }

        // Priority: the brake and hit-brake count override the motion type for motorInput. The
        // hit-brake count lasts that many steps.
        if (g_bBrake)
        {
            g_f_Local_Speed = -1f;
        }

        if (g_n_Hit_Brake_Count > 0)
        {
            g_n_Hit_Brake_Count--;
            g_f_Local_Speed = -1f;
        }

        gcomp_JCtrl.motorInput = g_f_Local_Speed;

        // Cooldown runs only after turbo is off and fully wound down.
        if (!g_b_SpeedUp && g_turbo_n_coolingTime_Count > 0 && g_n_SpeedUp_Count == 0 && !g_turbo_b_allow)
        {
            g_turbo_n_coolingTime_Count -= g_turbo_n_coolingTime;
            if (g_turbo_n_coolingTime_Count <= 5)
            {
                g_turbo_b_allow = true;
                g_turbo_n_coolingTime_Count = 0;            
            }
        }

    }
    public int g_n_Hit_Brake_Count;
    bool g_b_InitG = true;
    void FixedUpdate()
    {
        // On the first step it plays the first AudioSource GetComponentInChildren returns, if
        // sound is on.
        if (g_b_InitG)
        {
            g_b_InitG = false;
            AudioSource pAudio = base.GetComponentInChildren<AudioSource>();
            if (g_nSet_SW_Snd == 1)
            {

                pAudio.Play();
            }
        }

        // Non-player cars in mode 10 get no speed caps, since their motion is set directly.
        if (!g_bPlayerControl && g_nGameMode == 10)
        {
        }
        else
        {
            gcomp_JCtrl.g_b_PlayerControl = g_bPlayerControl;
            gcomp_JCtrl.g_nPlayerControlType = g_PlayerControlType;

            if (g_n_SpeedUp_Count > 0)
            {
                if (g_bPlayerControl && g_n_AnitSlipOut == 0)
                {
                    // Player caps = max × road factor, times boost while turbo is on. Both
                    // auto-drive states use the same values.
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_turbo_f_boost * g_f_road_speed_factor;
                }
                else if (g_bPlayerControl && g_n_AnitSlipOut == 1)
                {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_turbo_f_boost * g_f_road_speed_factor;
                }
                gcomp_JCtrl.g_f_TurboBoost = g_turbo_f_boost;
            }
            else
            {
                if (g_bPlayerControl && g_n_AnitSlipOut == 0)
                {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_f_road_speed_factor;
                }
                else if (g_bPlayerControl && g_n_AnitSlipOut == 1)
                {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_road_speed_factor;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_f_road_speed_factor;
                }
                gcomp_JCtrl.g_f_TurboBoost = 1f;
            }



            // 設定 CPU 不同狀態下的行走速度
            if (g_n_SpeedUp_Count > 0)
            {
                if (!g_bPlayerControl)
                {
                    // CPU caps add the g_f_CPU_Car_Speed_T2 multiplier.
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_turbo_f_boost * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_turbo_f_boost * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                    gcomp_JCtrl.g_f_TurboBoost = g_turbo_f_boost;
                }
            }
            else
            {
                if (!g_bPlayerControl)
                {
                    gcomp_JCtrl.maxSpeed = g_f_MaxSpeed * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                    gcomp_JCtrl.MaxEngineRPM = g_f_Max_RPM * g_f_road_speed_factor * g_f_CPU_Car_Speed_T2;
                }
                gcomp_JCtrl.g_f_TurboBoost = 1f;
            }
        }

        

        // Applies the Set_Init_Rot yaw once.
        if (g_f_Init_RotY != -999)
        {
            Vector3 v = new Vector3(0, g_f_Init_RotY, 0);
            base.transform.Rotate(v);

            g_f_Init_RotY = -999;
        }

        if (!g_bPlayerControl && g_nGameMode == 10)
        {

        }
        else
        {
            // The counter keeps rising, so step 1 makes the body dynamic once and step 90 freezes
            // it once. The car settles for 89 steps and then waits for RunStart(1).
            g_nKinectRunCount++;
            if (g_nKinectRunCount == 1)
            {
                base.rigidbody.isKinematic = false;
            }
            else if (g_nKinectRunCount == 90)
            {
                base.rigidbody.isKinematic = true;
            }
        }

        // The player car in mode 10 sends its full transform to the others every step after the
        // first.
        if (g_bPlayerControl && g_nGameMode == 10)
        {

            if (g_v3_Last_Pos != Vector3.zero)
            {
                g_f_Moving_Magnitude = Vector3.Magnitude(base.transform.position - g_v3_Last_Pos);
                g_v3_Moving_delta = base.transform.position - g_v3_Last_Pos;

                Quaternion qua_Rot = base.transform.rotation;
                SendTransform2Other(base.transform.position.x
                                , base.transform.position.y
                                , base.transform.position.z
                                , base.transform.eulerAngles.x
                                , base.transform.eulerAngles.y
                                , base.transform.eulerAngles.z
                                , g_f_Moving_Magnitude
                                , g_v3_Moving_delta.x
                                , g_v3_Moving_delta.y
                                , g_v3_Moving_delta.z
                                , gcomp_JCtrl.MaxEngineRPM
                                , gcomp_JCtrl.Wheel_FR.brakeTorque
                                , qua_Rot.w, qua_Rot.x, qua_Rot.y, qua_Rot.z);

                
                g_v3_Last_Pos = base.transform.position;
            }
            else
            {
                g_v3_Last_Pos = base.transform.position;
            }
        }
        // Remote car in mode 10: physics is cleared, the received rotation is applied, the car
        // moves by the received delta and takes the received height. Before the race it snaps when
        // more than 30 away.
        if (!g_bPlayerControl && g_nGameMode == 10 && !g_Net_b_PlayerQuit)
        {
            base.rigidbody.velocity = Vector3.zero;
            base.rigidbody.angularVelocity = Vector3.zero;
            base.rigidbody.inertiaTensor = Vector3.zero;
            base.rigidbody.inertiaTensorRotation = Quaternion.identity;

            base.transform.rotation = g_Net_Qua_Rot;
            base.transform.position += g_v3_Moving_delta;
            Vector3 tmpPos = base.transform.position;
            tmpPos.y = g_Net_v3_Pos.y;
            base.transform.position = tmpPos;

            float fNetDist = Vector3.Magnitude(g_Net_v3_Pos - base.transform.position);

            if (fNetDist > 30f && g_nRunStage == 0)
            {
                base.transform.position = this.g_Net_v3_Pos;
            }
            g_f_Pos_Lerp += 0.01f;
            if (g_f_Pos_Lerp > 1)
            {
                base.transform.position = this.g_Net_v3_Pos;
                g_f_Pos_Lerp = 0;
            }
        }

        // Stage 0 stops here, so nothing below drives the car before the race.
        if (g_nRunStage == 0)
        {
            return;
        }

        // Feeds Rand_LineID's 31-step limit.
        g_nChangeLineCount++;

        // Order matters: the steering and motion type set by these runs are turned into motorInput
        // by Boost_Speed_FOV in the same step.
        CPU_Run();
        Player_Run();
        Player_AntiSlipOut_Run();
        
        Boost_Speed_FOV();
        Check_Need_Repos();
        Check_Wrong_Dir();
        // 計算跑完距離
        if (g_Race_nLastSetBlock == -1)
        {
            g_Race_fAccDistance = Vector3.Magnitude(g_v3Pos_Next - base.transform.position) * -1;
        }
        else
        {
            // After the first block this is the distance from the last passed waypoint to a point
            // 0.54 ahead of the car.
            g_Race_fRunLength = Vector3.Magnitude((base.transform.position + base.transform.forward * 0.54f) - g_v3Pos_Curr);
        }


        // A CPU car under 50 km/h for more than 90 steps is turned to its target and may change
        // lane.
        if (!g_bPlayerControl && g_nGameMode < 5)
        {
            if (base.rigidbody.velocity.magnitude * 3.6f < 50)
            {
                g_n_Low_Speed_Count++;
                if (g_n_Low_Speed_Count > 90)
                {
                    Turn_Head_To_WayPoint();
                    Rand_LineID();
                    g_n_Low_Speed_Count = 0;
                }
            }
        }


        if (!g_bPlayerControl && g_nGameMode == 10)
        {
        }
        else
        {
            // Wall contact is forgotten once speed is back above 50 km/h.
            if (g_n_StickSideWallCount > 10)
            {
                if (base.rigidbody.velocity.magnitude * 3.6f > 50)
                {
                    g_n_StickSideWallCount = 0;
                }
            }
            // Front brake 1000 for the first 60 steps after a reset of the counter.
            g_n_StopMove_Count++;
            if (g_n_StopMove_Count < 60)
            {
                gcomp_JCtrl.Wheel_FL.brakeTorque = 1000;
                gcomp_JCtrl.Wheel_FR.brakeTorque = 1000;
            }


            
        }
        // Time accumulates only while the run stage is not 0.
        g_fCircleTime += Time.deltaTime;
    }

    /// <summary>
    /// Joins 16 values with "_", then the send counter, then "000". The result goes into JSON as d,
    /// with a = "080", b empty and c this player's participant ID. The counter starts at 1 and
    /// rises after each send.
    /// </summary>
    void SendTransform2Other(float fPx, float fPy, float fPz, float fRx, float fRy, float fRz, float fMoveMagnitude, float fMoveDx, float fMoveDy, float fMoveDz, float MaxEngine, float BrakeTorge, float fQua_w, float fQua_x, float fQua_y, float fQua_z)
    {
        string sMsg;
        // The floats are written in the invariant culture, as receivers parse them.
        sMsg = fPx.ToString(CultureInfo.InvariantCulture) + "_" + fPy.ToString(CultureInfo.InvariantCulture) + "_" + fPz.ToString(CultureInfo.InvariantCulture) + "_" + fRx.ToString(CultureInfo.InvariantCulture) + "_" + fRy.ToString(CultureInfo.InvariantCulture) + "_" + fRz.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fMoveMagnitude.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fMoveDx.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fMoveDy.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fMoveDz.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + MaxEngine.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + BrakeTorge.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fQua_w.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fQua_x.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fQua_y.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + fQua_z.ToString(CultureInfo.InvariantCulture);
        sMsg += "_" + g_Net_n_SendCount.ToString();

        sMsg += "_000";

        string sJson = Convert2JSON("080", string.Empty, GoogleGPGS.Instance().GetSelfParticipantId(), sMsg);
      
        Net_Msg_Send_UnReliable(sJson);
        g_Net_n_SendCount++;
    }
    /// <summary>
    /// Sends unreliably to every joined participant except this one. Nothing is sent without a
    /// room, own ID or participants, and the string is UTF-8 encoded once for all of them.
    /// </summary>
    public static void Net_Msg_Send_UnReliable(string strOut)
    {
        GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
        if (room != null)
        {

            string mParticipantId = GoogleGPGS.Instance().GetSelfParticipantId();

            if (mParticipantId != null && room.participants != null)
            {
                if (room.participants.Count > 0)
                {
                    byte[] toMsg = System.Text.Encoding.UTF8.GetBytes(strOut);

                    for (int i = 0; i < room.participants.Count; i++)
                    {
                        GoogleParticipant p = room.participants[i];

                        if (p != null)
                        {
                            if (p.status == ParticipantStatus.Joined)
                            {
                                string participantId = p.participantId;
                                if (participantId != null && !participantId.Equals(mParticipantId))
                                {
                                    GoogleGPGS.Instance().SendUnreliableMessage(
                                      room.roomId, participantId, toMsg);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a JSON object with the keys a, b, c and d in that order.
    /// </summary>
    public static string Convert2JSON(string _a, string _b, string _c, string _d)
    {
        JSONOutStream pOut = new JSONOutStream();
        pOut.Content("a", _a).Content("b", _b);
        pOut.Content("c", _c).Content("d", _d);
        pOut.End();

        return pOut.Serialize();
    }
    /// <summary>
    /// Multiplies the auto-drive offset: 1 keeps it, -1 mirrors the sides.
    /// </summary>
    public int g_nAntiSODir = 1;        
    /// <summary>
    /// Track blocks are triggers named "SB_&lt;index&gt;", and the index must sit right after the
    /// first underscore. nBlockID becomes index+1 and is compared with nColliderID, the next block
    /// expected. Any other trigger leaves nBlockID at nColliderID, so it neither moves the car back nor
    /// advances a block.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        bool bNext = false;
        int nBlockID = nColliderID;

        if (other.gameObject.name.Contains("SB_"))
        {
            string[] words = other.gameObject.name.Split('_');
            // Example: "SB_4" gives words[1] = "4" and nBlockID = 5.
            nBlockID = int.Parse(words[1]);
            nBlockID++;
        }
        else if (other.gameObject.name.Contains("Sensor_Acc"))
        {
            // 加速
            mv_Speed_Up();
        }
        else if (other.gameObject.name.Contains("Sensor_Item") && g_bRun)
        {
            // 拾取道具
            Rand_GetItem();
        }

        // Only a match counts as a pass. Differences of 1 or 2 are ignored. More than 2 puts the
        // car back: expecting 5 and hitting SB_9 (10) gives 5.
        if (nBlockID - nColliderID == 0)
        {
            bNext = true;
        }
        else if (Mathf.Abs(nBlockID - nColliderID) > 2)
        {
            // 座標修正
            if (g_Race_nLastSetBlock == -1)
            {
                // Before any block is passed the car returns to the spawn point facing waypoint 0.
                base.transform.position = g_v3_Start_Pos;
                base.transform.LookAt(g_v3pos);
            }
            else
            {
                Reposition_ClosePoint();
            }
            // Starts the 60-step brake hold in FixedUpdate.
            g_n_StopMove_Count = 0;
        }

        if (other.gameObject.name.Contains("SB_") && bNext)
        {
            // The lap counts on the first block after the wrap, which is SB_0.
            if (g_bNextRoadSet_CircleUp)
            {
                g_bNextRoadSet_CircleUp = false;
                g_nCircle++;
                Rand_LineID();
                // Finish: the run stops, auto-drive takes over and the lap stays at the total.
                if (g_nCircle > g_nRace_TotalCircle)
                {
                    g_bRun = false;
                    g_n_AnitSlipOut = 1;
                    g_nCircle--;
                    
                    if(g_nGameMode == 10)
                    {
                        // Only in mode 10, and only once: g_n_Battle_Finish is set to 1 when
                        // g_n_RoomHost is 3.
                        if (work_ggs.g_n_RoomHost == 3 && work_ggs.g_n_Battle_Finish == 0)
                        {
                            work_ggs.g_n_Battle_Finish = 1;
                        }
                    }
                }
                
            }

            Vector3 v3NextCentre = new Vector3();
            Vector3 v3NextLeftDir = new Vector3();
            Vector3 v3NextRightDir = new Vector3();

            // The finished segment is added before Curr moves to the passed waypoint.
            g_Race_fAccDistance += (g_v3Pos_Next - g_v3Pos_Curr).magnitude;
            g_v3Pos_Curr = g_v3Pos_Next;
            g_Race_nLastSetBlock = nBlockID;

            if (g_bPlayerControl)
            {
                CreateTraps.g_n_Player_Rech_Block = nBlockID;
            }


            // nBlockID now equals block index+2. Waypoint nBlockID-1 is the point after the block just
            // hit, and nColliderID expects the block with that index+1.
            nBlockID++;            

            // Example with 10 waypoints: SB_4 makes nBlockID 6, waypoint 5 becomes next, and SB_5
            // is expected. SB_9 makes 11, which is past the list, so the target wraps to waypoint
            // 0, SB_0 is expected and the lap flag is set.
            int nTotalPoint = gDat_Battle.lis_WayPoint.Count - 1;
            if (nBlockID - 1 < gDat_Battle.lis_WayPoint.Count && nBlockID - 1 >= 0)
            {
                nColliderID = nBlockID;
                v3NextCentre = gDat_Battle.lis_WayPoint[nBlockID - 1].v3Centre;
                v3NextLeftDir = gDat_Battle.lis_WayPoint[nBlockID - 1].v3Left_Dir;
                v3NextRightDir = gDat_Battle.lis_WayPoint[nBlockID - 1].v3Right_Dir;

                if (nBlockID >= 2)
                {
                    g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[nBlockID - 1].v3Centre - gDat_Battle.lis_WayPoint[nBlockID - 2].v3Centre;
                }
                else
                {
                    g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTotalPoint].v3Centre;
                }
                
            }
            else
            {


                v3NextCentre = gDat_Battle.lis_WayPoint[0].v3Centre;
                nColliderID = 1;
                g_bNextRoadSet_CircleUp = true;
                
                v3NextLeftDir = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
                v3NextRightDir = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
                g_v3Pos_Next_Dir = gDat_Battle.lis_WayPoint[0].v3Centre - gDat_Battle.lis_WayPoint[nTotalPoint].v3Centre;                
            }
            g_v3Pos_Next = v3NextCentre;
            g_v3Pos_Next_L = v3NextLeftDir;
            g_v3Pos_Next_R = v3NextRightDir;



            Vector3 posCur = base.transform.position + (base.transform.forward / 500);
            g_v3pos = v3NextCentre;
            Vector3 v3Set = new Vector3();
            v3Set = Vector3.zero;
            // CPU cars use the lane offset. The player car uses g_fSteerWheel when auto-drive is
            // off and no offset otherwise.
            if (!g_bPlayerControl)
            {
                if (g_fRaceTrackLineID < 0)
                {
                    v3Set = g_v3Pos_Next_L * Mathf.Abs(g_fRaceTrackLineID);
                }
                else if (g_fRaceTrackLineID > 0)
                {
                    v3Set = g_v3Pos_Next_R * Mathf.Abs(g_fRaceTrackLineID);
                }
                else
                {
                    v3Set = Vector3.zero;
                }
            }
            else
            {
                // 人為操控時使用
                if (g_n_AnitSlipOut == 0)
                {
                    if (g_fSteerWheel < 0)
                    {
                        v3Set = g_v3Pos_Next_L * g_fSteerWheel;
                    }
                    else if (g_fSteerWheel > 0)
                    {
                        v3Set = -g_v3Pos_Next_R * g_fSteerWheel;
                    }
                }
            }

            g_v3NexTargetPos = v3NextCentre + v3Set;
            g_v3pos = v3NextCentre;
            // Offset from the car to the new target, lane included.
            g_v3Diff = v3NextCentre - posCur + v3Set;

            // The following waypoint wraps to 0 past the end of the list.
            int nFollowPoint = nBlockID + 1;
            if (nFollowPoint - 1 < gDat_Battle.lis_WayPoint.Count && nFollowPoint - 1 >= 0)
            {
                v3NextCentre = gDat_Battle.lis_WayPoint[nFollowPoint - 1].v3Centre;
                v3NextLeftDir = gDat_Battle.lis_WayPoint[nFollowPoint - 1].v3Left_Dir;
                v3NextRightDir = gDat_Battle.lis_WayPoint[nFollowPoint - 1].v3Right_Dir;
            }
            else
            {
                v3NextCentre = gDat_Battle.lis_WayPoint[0].v3Centre;
                v3NextLeftDir = gDat_Battle.lis_WayPoint[0].v3Left_Dir;
                v3NextRightDir = gDat_Battle.lis_WayPoint[0].v3Right_Dir;
            }

            g_v3Pos_Next_L2 = v3NextLeftDir;
            g_v3Pos_Next_R2 = v3NextRightDir;
            v3Set = Vector3.zero;
            if (!g_bPlayerControl)
            {
                if (g_fRaceTrackLineID < 0)
                {
                    v3Set = g_v3Pos_Next_L2 * Mathf.Abs(g_fRaceTrackLineID);
                }
                else if (g_fRaceTrackLineID > 0)
                {
                    v3Set = g_v3Pos_Next_R2 * Mathf.Abs(g_fRaceTrackLineID);
                }
                else
                {
                    v3Set = Vector3.zero;
                }
            }
            else
            {
                // 人為操控時使用
                if (g_n_AnitSlipOut == 0)
                {
                    if (g_fSteerWheel < 0)
                    {
                        v3Set = g_v3Pos_Next_L2 * g_fSteerWheel;
                    }
                    else if (g_fSteerWheel > 0)
                    {
                        v3Set = -g_v3Pos_Next_R2 * g_fSteerWheel;
                    }
                }
            }

            g_v3NexTargetPos2 = v3NextCentre + v3Set;
            g_v3pos2 = v3NextCentre;
        }
    }

    void Update_Vibration()
    {
        // Vibrates only when nLine is 1 and vibration is on.
        if (nLine == 1 && g_nSet_SW_Vibra == 1)
        {
            Handheld.Vibrate();
        }
    }
    int g_Net_n_SendCount = 1;
    void OnCollisionEnter(Collision collision)
    {

        // Handled by the name of the other object; the first matching branch wins and contactless
        // collisions are ignored.
        if (collision.contacts.Length <= 0)
        {
            return;
        }

        Vector3 v3Position;


        if (collision.gameObject.name.Contains("Bullet"))
        {

            // 方向稍微改變
            float nRandx = UnityEngine.Random.Range(-20f, 20f);
            // Bullet hit: the car yaws by a random ±20°, reverses for 10 steps and blinks its body
            // for 30.
            Vector3 v3Euler = base.transform.eulerAngles;
            v3Euler.y += nRandx;
            base.transform.rotation = Quaternion.Euler(v3Euler);

            gcomp_JCtrl.motorInput = -1f;
            g_n_Hit_Brake_Count = 10;

            blink blinkBody = base.transform.Find("Body").GetComponent<blink>();
            blinkBody.BlinkStart(30, true);

            // Non-Accel
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 10;
        }
        else if (collision.gameObject.name.Contains("Missile"))
        {
            // Non-Accel
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 60;
            // Missile hit: repositioning checks pause for 120 steps, so the car is not teleported
            // while airborne.
            g_n_Repos_Check_Hold_Count = 120;

            v3Position.x = UnityEngine.Random.Range(-0.5f, 0.5f);
            v3Position.y = 0;
            v3Position.z = UnityEngine.Random.Range(-0.5f, 0.5f);
            // The upward force is applied at a random offset of up to ±0.5 on x and z from the car,
            // which tips the car as well as lifting it. The same applies to the mine below with an
            // eighth of the force.
            base.rigidbody.AddForceAtPosition(Vector3.up * 720000f * 2f, base.transform.position + v3Position);

            blink blinkBody = base.transform.Find("Body").GetComponent<blink>();
            blinkBody.BlinkStart(60, true);

            Rand_LineID();

            Quaternion rota = Quaternion.FromToRotation(Vector3.up, Vector3.zero);

            Vector3 posExp = base.transform.position;
            GameObject particles = Instantiate(Effect_Smoke_Big, posExp, rota) as GameObject;
            followObj smokeFollow = particles.GetComponent<followObj>();
            smokeFollow.follow_GObj = gameObject;
        }
        else if (collision.gameObject.name.Contains("caa"))
        {
            // Another car: sparks and the crash sound. If it is less than 60° ahead, this car
            // brakes for 10 steps and may change lane.
            ContactPoint contact = collision.contacts[0];
            Quaternion rota = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 posExp = contact.point;
            GameObject particles = Instantiate(Effect_Spark, posExp, rota) as GameObject;
            

            if (g_nSet_SW_Snd == 1)
            {
                SndEffect_Crash.Play();
            }

            Vector3 v3Diff = collision.gameObject.transform.position - this.transform.position;
            float nAngleDiff = Vector3.Angle(base.transform.forward, v3Diff);
            if (nAngleDiff < 60)
            {
                this.g_n_Hit_Brake_Count = 10;
                Rand_LineID();
            }


            // A remote car in mode 10 snaps back to its network position after any car or wall
            // hit.
            if (!g_bPlayerControl && g_nGameMode == 10)
            {
                base.transform.position = this.g_Net_v3_Pos;
            }
            
        }

        else if (collision.gameObject.name.Contains("COLLIDER_SIDE_OUT") || collision.gameObject.name.Contains("ROCK") || collision.gameObject.name.Contains("TREE") || collision.gameObject.name.Contains("Seperator"))
        {
            ContactPoint contact = collision.contacts[0];
            Quaternion rota = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 posExp = contact.point;
            GameObject particles = Instantiate(Effect_Spark, posExp, rota) as GameObject;



            if (!g_bPlayerControl && g_nGameMode == 10)
            {
                base.transform.position = this.g_Net_v3_Pos;
            }

            if (g_nSet_SW_Snd == 1)
            {
                // Wall-type hit: sparks, and sound 1 when sound is on.
                SndEffect_Play(1);
            }
        }
        else if (collision.gameObject.name.Contains("Mine"))
        {
            // Mine: a 3-step brake and an upward force of 180000, an eighth of the missile's.
            g_n_Hit_Brake_Count = 3;
            //無法加速
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 120;

            v3Position.x = UnityEngine.Random.Range(-0.5f, 0.5f);
            v3Position.y = 0;
            v3Position.z = UnityEngine.Random.Range(-0.5f, 0.5f);
            base.rigidbody.AddForceAtPosition(Vector3.up * 180000f, base.transform.position + v3Position);

            blink blinkBody = base.transform.Find("Body").GetComponent<blink>();
            blinkBody.BlinkStart(90, true);

        }
        else if (collision.gameObject.name.Contains("traps"))
        {
            g_n_Hit_Brake_Count = 10;
            g_n_Non_Accel_Count = 0;
            g_n_Non_Accel_Level = 10;

            if (g_nGameMode == 2)
            {
                // Trap in mode 2: life loses 100 − armor × 10. With armor 3 that is 70, so 500
                // life lasts 7 hits and the 8th stops the run.
                g_nLife -= (100 - g_nArmor * 10);
                if (g_nLife <= 0)
                {
                    g_nLife = 0;
                    g_bRun = false;
                }
            }
        }
        else if (collision.gameObject.name.Contains("treasure") && g_bRun)
        {
            // Treasure gives a random item while running; the player also hears sound 8.
            Rand_GetItem();
            if (g_bPlayerControl)
            {
                XML_DB.SndEffect_Play(8);
            }
        }
        
    }
    /// <summary>
    /// Contact held each step. Contains is case-sensitive, so "_Rock" is checked before "ROCK".
    /// </summary>
    void OnCollisionStay(Collision collision)
    {
        if (collision.contacts.Length <= 0)
        {
            return;
        }

        if (collision.gameObject.name.Contains("PATH_OUT"))
        {
        }
        else if (collision.gameObject.name.Contains("PATH_IN"))
        {
        }
        else if (collision.gameObject.name.Contains("_Rock"))
        {
            Turn_Head_To_WayPoint();
        }
        else if (collision.gameObject.name.Contains("COLLIDER_SIDE_OUT") || collision.gameObject.name.Contains("ROCK") || collision.gameObject.name.Contains("TREE") || collision.gameObject.name.Contains("Seperator"))
        {
            g_n_StickSideWallCount++;

            
            // Stuck on a wall: at 10 steps the car faces its target and may change lane; at 60 it
            // is repositioned and the count restarts. Sparks spawn on every step of contact.
            if (g_n_StickSideWallCount == 10)
            {
                Turn_Head_To_WayPoint();
                Rand_LineID();
            }
            else if (g_n_StickSideWallCount == 60)
            {
                Reposition_ClosePoint();
                g_n_StickSideWallCount = 0;
                Rand_LineID();
            }

            ContactPoint contact = collision.contacts[0];
            Quaternion rota = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 posExp = contact.point;
            GameObject particles = Instantiate(Effect_Spark, posExp, rota) as GameObject;
        }
        
    }
    /// <summary>
    /// Projects vPoint onto the infinite line through vA and vB, with no clamp to the segment.
    /// Example: A(0,0,0), B(10,0,0), P(3,0,4) gives (3,0,0).
    /// </summary>
    Vector3 ClosestPoint(Vector3 vA, Vector3 vB, Vector3 vPoint)
    {
        var vVector1 = vPoint - vA;
        var vVector2 = (vB - vA);

        Vector3 vClosestPoint = Vector3.Project(vVector1, vVector2) + vA;

        return vClosestPoint;
    }
    /// <summary>
    /// Fetches the controller again, so it works before Start.
    /// </summary>
    public void SetCarKit_Sound_Flag(int _Flag)
    {
        gcomp_JCtrl = base.GetComponentInChildren<CarControllerV1_4>();
        gcomp_JCtrl.g_n_Sound = _Flag;
        gcomp_JCtrl.CheckAllowSound();
    }
    /// <summary>
    /// Skipped while the hold count runs. Below y = 0 the car is always put back. After that, only
    /// cars that have passed a block are checked, and for the player only during auto-drive: under
    /// 30 km/h for more than 180 steps means a reposition.
    /// </summary>
    void Check_Need_Repos()
    {
        if (g_n_Repos_Check_Hold_Count > 0)
        {
            g_n_Repos_Check_Hold_Count--;
            return;
        }


        if (!g_bPlayerControl && g_nGameMode == 10)
        {
            return;
        }

        // 落入水中
        if (base.transform.position.y < 0)
        {
            Reposition_ClosePoint();
        }

        if (g_Race_nLastSetBlock == -1)
        {
            return;
        }
        if (g_n_AnitSlipOut != 1 && g_bPlayerControl)
        {
            return;
        }

        float nSpeed_Pro = Mathf.Abs(base.rigidbody.velocity.magnitude * 3.6f);
        if (nSpeed_Pro < 30f)
        {
            g_n_Repos_Low_Speed_Count++;
        }
        else
        {
            g_n_Repos_Low_Speed_Count = 0;
        }

        if (g_n_Repos_Low_Speed_Count > 180)
        {
            Reposition_ClosePoint();
            g_n_Repos_Low_Speed_Count = 0;
        }

    }
    /// <summary>
    /// Puts the car 2 above the last passed waypoint, facing the next one at that height, and cuts
    /// front motor torque. It does nothing before the first block or while the hold count runs.
    /// </summary>
    public void Reposition_ClosePoint()
    {

        if (g_n_Repos_Check_Hold_Count > 0)
            return;

        if (g_Race_nLastSetBlock >= 0)
        {
            Vector3 posPrev = g_v3Pos_Curr;
            posPrev.y += 2f;
            base.transform.position = posPrev;


            Vector3 posTarget = g_v3Pos_Next;
            posTarget.y = posPrev.y;
            base.transform.LookAt(posTarget);

            gcomp_JCtrl.Wheel_FL.motorTorque = 0f;
            gcomp_JCtrl.Wheel_FR.motorTorque = 0f;
        }
        

    }
    /// <summary>
    /// Same as Reposition_ClosePoint, but the car turns before it moves, so it faces from its old
    /// spot toward the next waypoint.
    /// </summary>
    public void Reposition_ClosePoint2()
    {
        if (g_n_Repos_Check_Hold_Count > 0)
            return;

        if (g_Race_nLastSetBlock >= 0)
        {
            Vector3 posPrev = g_v3Pos_Curr;
            Vector3 posTarget = g_v3Pos_Next;
            
            posPrev.y += 2f;
            posTarget.y = posPrev.y;
            base.transform.LookAt(posTarget);
            
            base.transform.position = posPrev;

            gcomp_JCtrl.Wheel_FL.motorTorque = 0f;
            gcomp_JCtrl.Wheel_FR.motorTorque = 0f;
        }
    }
    #region CarKit Net Setting
    
    public string g_str_ParticipantId = string.Empty;
    public int g_n_GGS_id = -1;
    public Vector3 g_Net_v3_Target_Pos = Vector3.zero;
    public Vector3 g_Net_v3_Target_Pos_delta = Vector3.zero;
    public Quaternion g_Net_qua_Target_Rot = Quaternion.identity;
    
    /// <summary>
    /// Received rotation and position read by FixedUpdate for remote cars in mode 10.
    /// </summary>
    public Quaternion g_Net_Qua_Rot = Quaternion.identity;
    public Vector3 g_Net_v3_Rot = Vector3.zero;
    public Vector3 g_Net_v3_Pos = Vector3.zero;

    public Quaternion g_NetB_Qua_Rot = Quaternion.identity;
    public Vector3 g_NetB_v3_Pos = Vector3.zero;

    /// <summary>
    /// Starting item counts, changed by touch commands and pickups.
    /// </summary>
    public int g_nItem_Speed = 2;
    public int g_nItem_Gun = 10;
    public int g_nItem_Missile = 3;
    public int g_nItem_Mine = 3;
    public int g_nItem_AutoDrive = 3;

    /// <summary>
    /// Multiplies every speed and RPM cap set in FixedUpdate.
    /// </summary>
    public float g_f_road_speed_factor = 1;

    #endregion
    /// <summary>
    /// Below 5 the CPU AI runs, 2 enables trap damage, and 10 uses network transform sync.
    /// </summary>
    public int g_nGameMode = 1;
    /// <summary>
    /// Life reduced by traps in mode 2; at 0 the run stops.
    /// </summary>
    public int g_nLife = 500;

    int g_n_Non_Accel_Count = 100;
    int g_n_Non_Accel_Level = 30;

    

    #region Car Color Selected
    // 車殼顏色選取
    public int g_n_Car_Sel;
    /// <summary>
    /// Colour index passed with g_n_Car_Sel to every carSkin. The part levels below are matched
    /// against nLv in the detail rows.
    /// </summary>
    public int g_n_CS0_Color;
    
    // 能源模組
    public int g_n_CS1_Engine;
    // 渦輪系統
    public int g_n_CS2_Turbo;
    // 變速箱
    public int g_n_CS3_Gear;
    // 輪胎
    public int g_n_CS4_Wheel;
    // 煞車
    public int g_n_CS5_brake;
    // 避震器
    public int g_n_CS6_susp;
    #endregion

    public float g_faccRaceTime;

    Vector3 g_v3_DeltaPos = Vector3.zero;
    Vector3 g_v3_DeltaEuler = Vector3.zero;
}
