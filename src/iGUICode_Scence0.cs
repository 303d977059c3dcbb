/*
 * Runs the race screen of a Unity car racing game built with the iGUI widget library. It spawns
 * the player's car and the rival cars, runs the start countdown, turns touch and keyboard input
 * into calls on the player's CarAI_CKIT, and updates the HUD, minimap and result screens. Update
 * drives everything: it waits until XML_DB and gDat_Battle report loaded, runs InitG and the
 * language tables once, calls the per-frame routines every frame, and calls the ranking and result
 * routines only every tenth frame. InitPlaySet creates the cars on the first loaded frame, and the
 * routines after it read gobjs_Car[0], which holds the local player's car. Progress sits in one
 * ES2 string record that GQ_DataLoad parses and GQ_DataLSave rewrites after most state changes.
 * Game mode 10 is the online race, whose room members, rankings and weapon events go through
 * work_ggs and GoogleGPGS.
 */
using UnityEngine;
using iGUI;
using System.IO;
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat;

/// <summary>
/// Scene controller for one race. Awake stores the single instance in the static field, so other
/// scripts reach it through getInstance. Start builds the lookup lists before Update's first InitG,
/// which lets GQ_DataLoad write saved progress into them.
/// </summary>
public class iGUICode_Scence0 : MonoBehaviour
{
	/// <summary>
	/// Application.CaptureScreenshot in Check_FB_Share writes this file name, and
	/// ResultMenu_Anim_Capture and Publish_Image_On_Facebook read the same name back from
	/// Application.persistentDataPath, so all three must use this one value.
	/// </summary>
	public static string screenshotFilename = "FWHD_Screenshot.png";

    /// <summary>
    /// One progress record per scene index. Start creates them locked with rank 7, which is above
    /// any rank the result code can produce from at most six cars, so the first finish always
    /// counts as a new best. GQ_DataLoad then overwrites them from the saved 1000-key entries.
    /// </summary>
    public class clsSceneData
    {
        public int nID;
        public int nRaceType;   //T1,T2,T3
        public int nSceneID;    // 0,1,2,3   表示第幾場Trial
        public int nRank;
        public int nLock;       // 0 ok , 1 lock
        public int nTrial;      // 0 original 1
        public int nScore2;
        public int nScore3;
    }

    /// <summary>
    /// One row of the language XML read by SQL_2_LANG. Name matches a widget's variableName and
    /// supplies its text, VAR matches a widget for its font size only, SEQ picks one of several
    /// texts under the same name, and fDFS is a base font size that is later multiplied by the
    /// screen aspect over 1.777.
    /// </summary>
    public class clsLang
    {
        public string Name;
        public int SEQ;
        public string VAR;
        public float fDFS;
        public string sTEXT;
    }

    /// <summary>
    /// Profile picture shown above another online player's car. The list index is the member index
    /// in work_ggs.g_lis_RoomMemeber, not the car slot, in both Create_Cars_Mode10 and
    /// Multiplayer_Other_Pic_Pos_update.
    /// </summary>
    public class clsGGSGUIItems
    {
        public iGUI.iGUIImage img_Pic;
    }

    /// <summary>
    /// One row of the online result table. Result_Mode_Multiplayer fills fRacLength and
    /// strParticiptant from each car and sorts the rows by distance. Result_Mode_Multiplayer_Come
    /// fills strParticiptant from a received ranking string.
    /// </summary>
    public class clsResultGUIItems
    {
        public iGUI.iGUIImage img_Pic;
        public iGUI.iGUILabel lblName;
        public iGUI.iGUILabel lblScore;
        public string strParticiptant;
        public float fRacLength;
    }

    /// <summary>
    /// The widget fields below are only read in this class. Start and InitG dereference many of
    /// them at once, so every one must be set on the scene object before Start runs.
    /// HideInInspector only hides them from the Unity inspector.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIButton button22;
    [HideInInspector]
    public iGUI.iGUILabel label58;
    [HideInInspector]
    public iGUI.iGUILabel label57;
    [HideInInspector]
    public iGUI.iGUILabel label56;
    [HideInInspector]
    public iGUI.iGUILabel label55;
    [HideInInspector]
    public iGUI.iGUILabel label54;
    [HideInInspector]
    public iGUI.iGUILabel label53;
    [HideInInspector]
    public iGUI.iGUIButton button21;
    [HideInInspector]
    public iGUI.iGUILabel label52;
    [HideInInspector]
    public iGUI.iGUILabel label51;
    [HideInInspector]
    public iGUI.iGUIImage image73;
    /// <summary>
    /// Panel enabled when work_ggs raises g_n_RoomCloseReq, at the same time as the room is left.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container6;
    [HideInInspector]
    public iGUI.iGUILabel label50;
    [HideInInspector]
    public iGUI.iGUILabel label49;
    [HideInInspector]
    public iGUI.iGUILabel label48;
    [HideInInspector]
    public iGUI.iGUILabel label47;
    [HideInInspector]
    public iGUI.iGUILabel label46;
    [HideInInspector]
    public iGUI.iGUILabel label45;
    [HideInInspector]
    public iGUI.iGUILabel label44;
    [HideInInspector]
    public iGUI.iGUILabel label43;
    [HideInInspector]
    public iGUI.iGUILabel label42;
    [HideInInspector]
    public iGUI.iGUILabel label41;
    [HideInInspector]
    public iGUI.iGUILabel label40;
    [HideInInspector]
    public iGUI.iGUILabel label39;
    [HideInInspector]
    public iGUI.iGUIImage image72;
    [HideInInspector]
    public iGUI.iGUIImage image71;
    [HideInInspector]
    public iGUI.iGUIImage image70;
    [HideInInspector]
    public iGUI.iGUIImage image69;
    [HideInInspector]
    public iGUI.iGUIImage image68;
    [HideInInspector]
    public iGUI.iGUIImage image67;
    [HideInInspector]
    public iGUI.iGUILabel label38;
    [HideInInspector]
    public iGUI.iGUILabel label37;
    [HideInInspector]
    public iGUI.iGUILabel label36;
    [HideInInspector]
    public iGUI.iGUILabel label35;
    [HideInInspector]
    public iGUI.iGUILabel label34;
    [HideInInspector]
    public iGUI.iGUILabel label33;
    [HideInInspector]
    public iGUI.iGUILabel label32;
    [HideInInspector]
    public iGUI.iGUILabel label31;
    [HideInInspector]
    public iGUI.iGUILabel label30;
    [HideInInspector]
    public iGUI.iGUIImage image66;
    /// <summary>
    /// Online result panel, enabled together with container2 by both multiplayer result routines.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container5;
    [HideInInspector]
    public iGUI.iGUIImage image65;
    [HideInInspector]
    public iGUI.iGUIImage image64;
    [HideInInspector]
    public iGUI.iGUIImage image63;
    [HideInInspector]
    public iGUI.iGUIImage image62;
    [HideInInspector]
    public iGUI.iGUIImage image61;
    [HideInInspector]
    public iGUI.iGUIImage image60;
    [HideInInspector]
    public iGUI.iGUIImage image59;
    [HideInInspector]
    public iGUI.iGUIImage image58;
    [HideInInspector]
    public iGUI.iGUIImage image57;
    [HideInInspector]
    public iGUI.iGUIImage image56;
    [HideInInspector]
    public iGUI.iGUIImage image55;
    [HideInInspector]
    public iGUI.iGUIImage image54;
    [HideInInspector]
    public iGUI.iGUIImage image53;
    [HideInInspector]
    public iGUI.iGUIImage image52;
    [HideInInspector]
    public iGUI.iGUIImage image51;
    [HideInInspector]
    public iGUI.iGUIImage image50;
    [HideInInspector]
    public iGUI.iGUIImage image49;
    [HideInInspector]
    public iGUI.iGUIImage image48;
    [HideInInspector]
    public iGUI.iGUIImage image47;
    [HideInInspector]
    public iGUI.iGUIImage image46;
    [HideInInspector]
    public iGUI.iGUIImage image45;
    [HideInInspector]
    public iGUI.iGUIImage image44;
    [HideInInspector]
    public iGUI.iGUIImage image43;
    [HideInInspector]
    public iGUI.iGUIImage image42;
    [HideInInspector]
    public iGUI.iGUIImage image41;
    [HideInInspector]
    public iGUI.iGUIImage image40;
    [HideInInspector]
    public iGUI.iGUIImage image39;
    [HideInInspector]
    public iGUI.iGUIImage image38;
    [HideInInspector]
    public iGUI.iGUIImage image37;
    [HideInInspector]
    public iGUI.iGUIImage image36;
    [HideInInspector]
    public iGUI.iGUIImage image35;
    [HideInInspector]
    public iGUI.iGUIImage image34;
    [HideInInspector]
    public iGUI.iGUIImage image33;
    [HideInInspector]
    public iGUI.iGUIImage image32;
    [HideInInspector]
    public iGUI.iGUIImage image31;
    [HideInInspector]
    public iGUI.iGUIImage image30;
    [HideInInspector]
    public iGUI.iGUIImage image29;
    [HideInInspector]
    public iGUI.iGUIImage image28;
    [HideInInspector]
    public iGUI.iGUIImage image27;
    [HideInInspector]
    public iGUI.iGUIImage image26;
    [HideInInspector]
    public iGUI.iGUIImage image25;
    [HideInInspector]
    public iGUI.iGUIImage image24;
    [HideInInspector]
    public iGUI.iGUIImage image23;
    [HideInInspector]
    public iGUI.iGUIImage image22;
    [HideInInspector]
    public iGUI.iGUIImage image21;
    [HideInInspector]
    public iGUI.iGUIImage image20;
    [HideInInspector]
    public iGUI.iGUIImage image19;
    [HideInInspector]
    public iGUI.iGUIImage image18;
    [HideInInspector]
    public iGUI.iGUIImage image17;
    [HideInInspector]
    public iGUI.iGUIImage image16;
    [HideInInspector]
    public iGUI.iGUIImage image15;
    [HideInInspector]
    public iGUI.iGUIImage image14;
    [HideInInspector]
    public iGUI.iGUIImage image13;
    [HideInInspector]
    public iGUI.iGUIImage image12;
    [HideInInspector]
    public iGUI.iGUIImage image11;
    [HideInInspector]
    public iGUI.iGUIImage image10;
    [HideInInspector]
    public iGUI.iGUIImage image9;
    [HideInInspector]
    public iGUI.iGUIImage image8;
    [HideInInspector]
    public iGUI.iGUIImage image7;
    [HideInInspector]
    public iGUI.iGUIImage image6;
    [HideInInspector]
    public iGUI.iGUIImage image5;
    [HideInInspector]
    public iGUI.iGUIImage image4;
    [HideInInspector]
    public iGUI.iGUIImage image3;
    [HideInInspector]
    public iGUI.iGUIImage image2;
    [HideInInspector]
    public iGUI.iGUIImage image1;
    [HideInInspector]
    public iGUI.iGUILabel label29;
    [HideInInspector]
    public iGUI.iGUILabel label28;
    [HideInInspector]
    public iGUI.iGUILabel label27;
    [HideInInspector]
    public iGUI.iGUILabel label26;
    [HideInInspector]
    public iGUI.iGUILabel label25;
    [HideInInspector]
    public iGUI.iGUILabel label24;
    [HideInInspector]
    public iGUI.iGUILabel label23;
    [HideInInspector]
    public iGUI.iGUILabel label22;
    [HideInInspector]
    public iGUI.iGUILabel label21;
    [HideInInspector]
    public iGUI.iGUILabel label20;
    [HideInInspector]
    public iGUI.iGUILabel label19;
    [HideInInspector]
    public iGUI.iGUILabel label18;
    [HideInInspector]
    public iGUI.iGUILabel label17;
    [HideInInspector]
    public iGUI.iGUILabel label16;
    [HideInInspector]
    public iGUI.iGUILabel label15;
    [HideInInspector]
    public iGUI.iGUILabel label14;
    [HideInInspector]
    public iGUI.iGUILabel label13;
    [HideInInspector]
    public iGUI.iGUILabel label12;
    [HideInInspector]
    public iGUI.iGUILabel label11;
    [HideInInspector]
    public iGUI.iGUILabel label10;
    [HideInInspector]
    public iGUI.iGUILabel label9;
    [HideInInspector]
    public iGUI.iGUILabel label8;
    [HideInInspector]
    public iGUI.iGUILabel label7;
    [HideInInspector]
    public iGUI.iGUILabel label6;
    [HideInInspector]
    public iGUI.iGUILabel label5;
    [HideInInspector]
    public iGUI.iGUILabel label4;
    [HideInInspector]
    public iGUI.iGUILabel label3;
    [HideInInspector]
    public iGUI.iGUILabel label2;
    [HideInInspector]
    public iGUI.iGUILabel label1;
    [HideInInspector]
    public iGUI.iGUIButton button20;
    [HideInInspector]
    public iGUI.iGUIButton button19;
    [HideInInspector]
    public iGUI.iGUIButton button18;
    [HideInInspector]
    public iGUI.iGUIButton button17;
    [HideInInspector]
    public iGUI.iGUIButton button16;
    [HideInInspector]
    public iGUI.iGUIButton button15;
    [HideInInspector]
    public iGUI.iGUIButton button14;
    [HideInInspector]
    public iGUI.iGUIButton button13;
    [HideInInspector]
    public iGUI.iGUIButton button12;
    [HideInInspector]
    public iGUI.iGUIButton button11;
    [HideInInspector]
    public iGUI.iGUIButton button10;
    [HideInInspector]
    public iGUI.iGUIButton button9;
    [HideInInspector]
    public iGUI.iGUIButton button8;
    [HideInInspector]
    public iGUI.iGUIButton button7;
    [HideInInspector]
    public iGUI.iGUIButton button6;
    [HideInInspector]
    public iGUI.iGUIButton button5;
    [HideInInspector]
    public iGUI.iGUIButton button4;
    [HideInInspector]
    public iGUI.iGUIButton button3;
    [HideInInspector]
    public iGUI.iGUIButton button2;
    [HideInInspector]
    public iGUI.iGUIButton button1;
    /// <summary>
    /// Opening overlay. Opening_Show lowers its opacity each frame and disables it when the opacity
    /// drops below zero; the restart buttons re-enable it with the fade reset to 1.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container4;
    /// <summary>
    /// Pause menu. While it is enabled, SpeedUP_Menu_Effect returns early, and image5_Click sets
    /// g_nPopUpMenuStage to 1, which blocks input.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container3;
    /// <summary>
    /// Result screen. The result routines enable it once, and AndroidControlling, Running_diff_mode
    /// and Result_Mode test it so that they stop or act only once.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container2;
    /// <summary>
    /// Racing HUD, hidden when a result screen opens and shown again by reStartGame. Car_Moving
    /// updates the wrong-way icon only while it is enabled.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIContainer container1;
    [HideInInspector]
    public iGUI.iGUISwitch switch1;
    /// <summary>
    /// Turbo cooldown bar. SpeedUP_Menu_Effect fills it from the car's cooling count and hides it
    /// when turbo is allowed again.
    /// </summary>
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar2;
    [HideInInspector]
    public iGUI.iGUIProgressBar progressBar1;
    [HideInInspector]
    public iGUI.iGUIRoot root1;

    /// <summary>
    /// Started and looped when the countdown reaches the GO step, but only if g_nSet_SW_Music is 1;
    /// button14 stops it before a restart.
    /// </summary>
    public AudioSource bgmMusic;
    Texture2D Texx2D;

    /// <summary>
    /// Static, so other scripts can read the scene progress; Start rebuilds it with
    /// XML_DB.g_n_Max_Scene records each time this scene starts.
    /// </summary>
    public static List<clsSceneData> lis_SceneData = null;
    /// <summary>
    /// Static language table. The static lookups below search it linearly and fall back to "none"
    /// or 0.5 until SQL_2_LANG has filled it.
    /// </summary>
    public static List<clsLang> g_lis_Lang = null;
    /// <summary>
    /// Prefix of the language resource: SQL_2_LANG loads "xml/" + this + g_str_Lang, so the default
    /// language ENG reads xml/Language_game_ENG.
    /// </summary>
    string g_lang_table_name = "Language_game_";

    /// <summary>
    /// Steering sensitivity index 0-4, turned into 0.5, 0.75, 1.0, 1.25 or 1.5 on the player's car
    /// when cars are built and when button20 cycles it. The default 2 gives 1.0. Saved under key
    /// 44.
    /// </summary>
    int g_nRec_Sensitive = 2;
    int g_n_Car_Color;
    /// <summary>
    /// The player's car color and six part levels, loaded from keys 61-67. Create_Cars copies them
    /// onto the player's car in slot 0, while rival cars get random values.
    /// </summary>
    int g_n_CS0_Color;
    int g_n_CS1_Engine;
    int g_n_CS2_Turbo;
    int g_n_CS3_Gear;
    int g_n_CS4_Wheel;
    int g_n_CS5_brake;
    int g_n_CS6_susp;

    /// <summary>
    /// Six fixed rows wired to image67-72, label39-44 and label45-50 in Start; the online result
    /// code indexes them by final position.
    /// </summary>
    public static List<clsResultGUIItems> g_lis_ResultGUIItems;
    public static List<clsGGSGUIItems> g_lis_GGSGUIItems;

    ObscuredTypes.ObscuredInt g_Rec_nMoney = 0;
    /// <summary>
    /// Opacity of container4 during the opening fade. Opening_Show subtracts 0.01 per frame, and
    /// the restart paths reset it to 1.
    /// </summary>
    float g_f_Open_FadeOutRate = 1.0f;

    /// <summary>
    /// Accelerometer axis swap, 0 or 1, toggled by button22, pushed to the player's car and saved
    /// under key 13.
    /// </summary>
    int g_nSet_Accelero_Axis_Swap = 0;

    ObscuredTypes.ObscuredInt g_obs_Now_nAdvClick = 0; //現在廣告被點選

    int g_Rec_Now_nAdvClick = 0; //廣告被點選

    int g_nSel_PlatformID = 0;

    /// <summary>
    /// Raised by the prize of each online top-three finish in both multiplayer result routines;
    /// saved under key 47.
    /// </summary>
    ObscuredTypes.ObscuredInt g_nRec_Acc_Score_Multi = 0;  //累積分數
    ObscuredTypes.ObscuredInt g_nRec_Daily_Score_Multi = 0;//今日得分
    /// <summary>
    /// Player's money. Get_Award adds race prizes to it, and it is saved under key 0.
    /// </summary>
    ObscuredTypes.ObscuredInt g_obs_nMoney = 0;//現有分數

    /// <summary>
    /// Screen centre of the minimap image image4 and its pixels per world unit. Update_Image_PosMap
    /// sets them, and MapPos_update uses them to place every car's dot.
    /// </summary>
    float g_fMap_Mid_X = 0.0f;
    float g_fMap_Mid_Y = 0.0f;
    float g_fMap_Mid_X_Ratio = 0.0f;
    float g_fMap_Mid_Y_Ratio = 0.0f;

    /// <summary>
    /// Lap-time text built by Racing_Menu_Info as minutes:seconds:hundredths; it stays "none" until
    /// the first HUD refresh.
    /// </summary>
    string g_str_niceTime = "none";

    /// <summary>
    /// Shown in button16's label in parentheses after each retry, and reset to 0 when a post
    /// succeeds.
    /// </summary>
    int g_n_FB_Fail_Post_Count = 0; //post 不成功重來

    int g_n_facebook_wait_Count = 90;

    /// <summary>
    /// One-shot flag: Update runs InitG and the language setup on the first frame after both data
    /// loaders report done, then clears it.
    /// </summary>
    bool g_bReq_Init = true;

    /// <summary>
    /// Number of car slots in use. Create_Cars sets it per scene and mode, Create_Cars_Mode10
    /// counts the fighting room members, and it bounds every loop over gobjs_Car.
    /// </summary>
    int g_nTotalCar = 6;
    int g_nTestValue = 123;

    /// <summary>
    /// Sound and vibration switches, 1 meaning on. They are copied onto each car when it is created
    /// and saved under keys 7 and 9; music is key 8.
    /// </summary>
    int g_nSet_SW_Snd = 1;
    int g_nSet_SW_Music = 1;   //BGM flag
    int g_nSet_SW_Vibra = 1;
    /// <summary>
    /// Player's weapon stock between races. It is copied onto the player's car when the car is
    /// created, read back from the car when a race ends or the player leaves, and saved under keys
    /// 1 to 4.
    /// </summary>
    ObscuredTypes.ObscuredInt g_nRec_Item_Speed = 0;
    ObscuredTypes.ObscuredInt g_nRec_Item_Gun = 0;
    ObscuredTypes.ObscuredInt g_nRec_Item_Missile = 0;
    ObscuredTypes.ObscuredInt g_nRec_Item_Mine = 0;

    /// <summary>
    /// Saved under key 42. Prizes in modes 2 and 3 add to it, and it is cleared by a mode 3 loss
    /// and by every online result.
    /// </summary>
    ObscuredTypes.ObscuredInt g_n_tmp_Acc_Score_Battle_New = 0;//累積分數
    ObscuredTypes.ObscuredInt g_nRec_Item_AutoDrive = 0;

    /// <summary>
    /// Edge flags for the touch weapon icons: AndroidControlling fires a weapon only on the frame a
    /// touch first lands on its icon, and the flag stays set until no touch is on that icon.
    /// </summary>
    bool g_b_Trigger_Gun = false;
    bool g_b_Trigger_Missile = false;
    bool g_b_Trigger_AutoDrive = false;
    bool g_b_Trigger_Mine = false;

    /// <summary>
    /// Count of top-three finishes, raised by each result routine and saved under key 35.
    /// </summary>
    int g_n_BattleCount;
    /// <summary>
    /// Frame counter used while an online host waits at countdown stage 20; Update resends the
    /// countdown each time it passes 60, which is every 61 frames.
    /// </summary>
    int g_nMultiplayer_Start_CountDownCount;
    float g_f_prev_FOV;
    /// <summary>
    /// Share flow stage: 0 idle, 1 screenshot being taken and waited for, 2 preview shown and ready
    /// to post. button16 and ResultMenu_Anim_Capture advance it.
    /// </summary>
    int g_n_Facebook_Stage;
    int g_n_Facebook_logon_status;
    int g_n_FB_wait_login_count;

    /// <summary>
    /// Set to 1 when leaving for track selection and saved under key 43.
    /// </summary>
    int g_n_WordGUIStatus = 0;

    /// <summary>
    /// Widgets whose text and font size come from the language table; Add_LabBtn_To_Bank fills them
    /// and Update_Direct_*_Change walk them.
    /// </summary>
    List<iGUILabel> g_lis_igui_lbl;
    List<iGUIButton> g_lis_igui_btn;
    /// <summary>
    /// Profile picture state: 0 hidden, 1 shown or loading, 2 waiting for a login started by
    /// button18.
    /// </summary>
    int g_n_Show_FB_Profile_Pic;
    /// <summary>
    /// Screenshot sequence: button16 sets 1, Check_FB_Share passes through 2 on the next frame, and
    /// on the frame after that, at 3, it captures and returns to 0.
    /// </summary>
    int g_n_Start_Screen_Capture;
    bool g_b_Monitor_Speed_Start;
    /// <summary>
    /// Frames in a row that the player's car has been below 20 km/h; Repos_icon shows the
    /// reposition button after 30.
    /// </summary>
    int g_n_repos_time_count;
    /// <summary>
    /// Makes the brake sound play once per press: it is set on the first brake frame and cleared on
    /// release.
    /// </summary>
    bool g_b_brake_sound_play;
    int g_n_FB_Logon;
    string g_str_User_ID;
    string g_str_User_Name;
    string g_str_User_Profile;
    int g_n_RecordAllow;
    int g_Race_nLastSetBlock_scene;
    int g_obs_Now_nFBShare;
    int g_nRec_Acc_FBShare;
    int g_nRec_Daily_FBShare;
    /// <summary>
    /// Car instances by slot, allocated with seven entries in InitG. Slot 0 holds the local
    /// player's car, and all code here reads it from that slot.
    /// </summary>
    GameObject[] gobjs_Car;
    /// <summary>
    /// Steering direction from the arrow actions: -1 left, 0 none, 1 right. Car_Moving turns it
    /// into a car command each frame in control type 0.
    /// </summary>
    int g_nPlayerMoveDir;
    bool g_bReqGotoTrackSel;
    bool g_b_Hide_Add_Button;
    bool g_b_Hide_ADC_Button;
    bool g_b_Hide_FB_Button;
    /// <summary>
    /// Frames since the share flow entered stage 1; ResultMenu_Anim_Capture shows a message at 15
    /// and loads the preview after 60.
    /// </summary>
    int g_nScreenCapture_TimeCount;
    bool g_b_AutoRun;
    /// <summary>
    /// Control type, 0 or 1, toggled by image37 and saved under key 6. In type 0, Car_Moving steers
    /// from the arrow direction and the brake icons use the smaller scales in Act_Brake_Left.
    /// </summary>
    int g_nSet_Ctrl;
    /// <summary>
    /// Player's position, 1 being first. The offline and online result routines set it, and it
    /// picks the result banner and the prize.
    /// </summary>
    int g_nPlayer_Rank;
    int g_nFBNew;
    int g_nGlobalRunCount;
    /// <summary>
    /// 0 until the countdown starts the cars, then 1. The brake and left-move actions ignore input
    /// while it is 0, and AndroidControlling runs only at 1.
    /// </summary>
    int g_nBattleStart;
    /// <summary>
    /// 1 while the pause menu is open; almost every click and action handler returns early while it
    /// is 1.
    /// </summary>
    int g_nPopUpMenuStage;
    string g_strPlayer_Time;
    /// <summary>
    /// Fade-in value of the share-done label: Check_FB_Share adds 0.02 per frame, clamps the shown
    /// opacity at 1 and ends the message once the value passes 2.
    /// </summary>
    float g_f_FB_ShareDone_Opacity;
    /// <summary>
    /// Camera view saved before a result screen forces view 3, restored by restart and by moving to
    /// the next scene.
    /// </summary>
    int g_nPrev_View_Type;
    int g_nSpeedUpStage;
    /// <summary>
    /// Post state: 1 posting, 2 success message fading in, 3 done; set to 1 by the second button16
    /// click.
    /// </summary>
    int g_nFB_Share_Status;
    /// <summary>
    /// Growing scale for the pulsing result banner. It rises by 0.05 per frame and wraps from above
    /// 2.5 back to 0.2, and the banner's scale is taken from it only while it is below 1.
    /// </summary>
    float g_f_Anim_Opacity;
    /// <summary>
    /// Frame divider. Update returns early until it reaches 10, so the ranking and result code runs
    /// on one frame in ten.
    /// </summary>
    int g_nRunCount;
    /// <summary>
    /// Seconds since the countdown began, driving the 3-2-1-GO steps in CountDown.
    /// </summary>
    float g_fBattleStartCountDown;
    /// <summary>
    /// Countdown step: 0 to 3 for the numbers, 8 after GO, 9 when finished, and 20 while an online
    /// race waits; CountDown only acts below 9.
    /// </summary>
    int g_nBattleStartCountDownStage;
    int g_nTrackSel;
    int g_nTg_Dist;
    int g_nTg_Award;
    static iGUICode_Scence0 instance;
    /// <summary>
    /// Player's chosen car index into XML_DB.g_lis_Car, loaded from key 48 and used for slot 0 by
    /// Create_Cars.
    /// </summary>
    int g_nCarSel;
    /// <summary>
    /// Smoothed rotation of the wheel icon image22, eased toward a target by Menu_Wheel_Anim.
    /// </summary>
    float g_f_Pic_tiring_angle;
    bool g_bBrake;
    string g_strLabel4content;
    int g_nLang;
    int g_nLoadStep;
    bool g_bWin;

    /// <summary>
    /// Anti slip-out switch, 1 on and 0 off, toggled by image29, pushed to the player's car and
    /// saved under key 49.
    /// </summary>
    int g_nAntiSO = 1;
    /// <summary>
    /// Replaced by XML_DB.g_str_Lang in InitG. BIG5 and GB select localized result banners, and any
    /// other value uses the ENG images.
    /// </summary>
    string g_str_Lang = "ENG";

    /// <summary>
    /// True until InitPlaySet has built the cars once for this scene.
    /// </summary>
    bool g_nInitPlay = true;
    /// <summary>
    /// Loaded from key 54. The value 10 marks the online race and is checked throughout this class.
    /// </summary>
    int g_nGameMode = 1;//0:原始 1:單純比賽 2:計時 3:生存

    /// <summary>
    /// Opacity of the tutorial arrows. Arrow_Anim lowers it by 0.04 per frame, so from 1.5 it goes
    /// below zero after 38 frames and the arrows are disabled.
    /// </summary>
    float g_fEduOpt = 1.5f;

    /// <summary>
    /// World width shown by the minimap, taken from the scene's PosMapSize; it divides the image
    /// size to give pixels per world unit.
    /// </summary>
    float g_fMapWidth = 100.0f;

    /// <summary>
    /// Speed state of the rival cars in Monitor_CPU_Car_Speed: -1 slowed, 1 full speed. The state
    /// change keeps the same factor from being applied again.
    /// </summary>
    int g_n_CPU_CAR_Speed = -1;

    /// <summary>
    /// Returns the instance Awake stored, which is null until Awake has run.
    /// </summary>
    public static iGUICode_Scence0 getInstance()
    {
        return instance;
    }

    /// <summary>
    /// Loads the current scene's minimap texture into image4 and derives the world-to-screen
    /// mapping: the image's centre plus a pixels-per-unit ratio. For example, a 200-pixel wide
    /// image with PosMapSize 100 gives a ratio of 2, so a car at x=10 sits 20 pixels from the
    /// centre. The same size value is used for both axes, so the map image is treated as square.
    /// InitPlaySet calls it after the cars exist.
    /// </summary>
    void Update_Image_PosMap()
    {
        int nSceneID = gDat_Battle.g_s_nSceneID;
        image4.image = Resources.Load("map/" + XML_DB.g_lis_Scene[nSceneID].PosMapName) as Texture;
        g_fMapWidth = XML_DB.g_lis_Scene[nSceneID].PosMapSize;

        Rect rr = image4.getAbsoluteRect();

        g_fMap_Mid_X = rr.x + (rr.width / 2.0f);
        g_fMap_Mid_Y = rr.y + (rr.height / 2.0f);

        g_fMap_Mid_X_Ratio = (rr.width) / g_fMapWidth;
        g_fMap_Mid_Y_Ratio = (rr.height) / g_fMapWidth;

        // Hides the map dots of unused slots. With 4 cars, i runs over 4 and 5, which disables
        // image19 and image20, and slots 0-3 keep image15 to image18.
        for (int i = g_nTotalCar; i < 6; i++)
        {
            switch (i)
            {
                case 2: image17.setEnabled(false); break;
                case 3: image18.setEnabled(false); break;
                case 4: image19.setEnabled(false); break;
                case 5: image20.setEnabled(false); break;
                case 6: image21.setEnabled(false); break;
            }
        }
    }

    /// <summary>
    /// Shows g_nAntiSO on the image29 icon, green for on and grey for off, and hands the value to
    /// the player's car so the change takes effect in the running race.
    /// </summary>
    void AntiSlipOut_Update()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nAntiSO == 1)
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        else
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        ai_player.g_n_AnitSlipOut = g_nAntiSO;
    }

    void Touch_Disp_Update()
    {
    }

    /// <summary>
    /// Sets the singleton before any Start runs, keeps the device screen awake during the race and
    /// targets 30 frames per second.
    /// </summary>
    void Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
    }

    /// <summary>
    /// Cycles the camera view 0, 1, 2 and back to 0 in gDat_Battle, swaps the eye icon to match and
    /// saves the view under key 5. Ignored while the pause menu is open.
    /// </summary>
    public void image3_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        gDat_Battle.g_nSet_View++;
        // Wrapping above 2 keeps these clicks off view 3, which only the result screens set.
        if (gDat_Battle.g_nSet_View > 2)
        {
            gDat_Battle.g_nSet_View = 0;
        }

        if (gDat_Battle.g_nSet_View == 0)
        {
            image3.image = Resources.Load("game/eye_3") as Texture;
        }
        if (gDat_Battle.g_nSet_View == 1)
        {
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        }
        if (gDat_Battle.g_nSet_View == 2)
        {
            image3.image = Resources.Load("game/eye_1_T1") as Texture;
        }
        GQ_DataLSave();
    }

    /// <summary>
    /// Opens the pause menu. It refreshes the sensitivity, mode and axis-swap labels from the
    /// language table using the current values as SEQ, so each label shows the text for the active
    /// setting.
    /// </summary>
    public void image5_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        button20.label.text = iGUICode_Scence0.XML_Get_ITEM_Text("button20", g_nRec_Sensitive);
        XML_DB.SndEffect_Play(4);

        container3.setEnabled(true); //暫停選單
        // Every mode except online mode 10 freezes physics and animation here. button6 or button14
        // restores the time scale, and button15 does so in modes below 5.
        if (g_nGameMode != 10)
            Time.timeScale = 0.0f;

        g_nPopUpMenuStage = 1;

        label29.label.text = XML_Get_ITEM_Text("label29", g_nGameMode);

        button22.label.text = iGUICode_Scence0.XML_Get_ITEM_Text("button22", g_nSet_Accelero_Axis_Swap);
    }
    
    /// <summary>
    /// Toggles the control type between 0 and 1, passes it to the player's car and saves it under
    /// key 6.
    /// </summary>
    public void image37_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play(4);
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (g_nSet_Ctrl == 0)
            g_nSet_Ctrl = 1;
        else
            g_nSet_Ctrl = 0;
        Touch_Disp_Update();
        ai_player.g_PlayerControlType = g_nSet_Ctrl;
        GQ_DataLSave();
    }

    /// <summary>
    /// Clears the steering only if it is still left, so releasing left after pressing right keeps
    /// right steering.
    /// </summary>
    void Act_Move_Left_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nBattleStart == 0)
            return;

        if (g_nPlayerMoveDir == -1)
            g_nPlayerMoveDir = 0;
        image7.setScale(1.0f);
    }

    /// <summary>
    /// Sets left steering and enlarges the left arrow; Car_Moving sends the command each frame.
    /// </summary>
    void Act_Move_Left_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nBattleStart == 0)
            return;

        g_nPlayerMoveDir = -1;
        image7.setScale(1.2f);
    }

    public void button1_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button1_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Same as the left release: steering is cleared only if it is still right.
    /// </summary>
    void Act_Move_Right_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nPlayerMoveDir == 1)
            g_nPlayerMoveDir = 0;
        image6.setScale(1.0f);
    }

    void Act_Move_Right_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        g_nPlayerMoveDir = 1;
        image6.setScale(1.2f);
    }

    public void button2_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button2_ClickDown(iGUI.iGUIButton caller)
    {
    }

    void Act_SpeedUp_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Fires the turbo. It acts only while button10 is enabled, so presses during the cooldown do
    /// nothing. Car_Touch_Ctrl(5) applies it to the local car and the same code goes to online
    /// players. button10 then stays disabled until SpeedUP_Menu_Effect sees g_turbo_b_allow again.
    /// </summary>
    void Act_SpeedUp_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (!button10.enabled)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        ai_player.Car_Touch_Ctrl(5);
        //送訊息
        SendWeapon2Other(5, ai_player.transform.position, ai_player.transform.rotation);

        g_nSpeedUpStage = 1;

        button10.setEnabled(false);
        button10.label.text = string.Empty;
    }

    public void button10_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button10_ClickDown(iGUI.iGUIButton caller)
    {
    }

    void Act_Gun_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Uses a gun charge if the car has any: Car_Touch_Ctrl(2) fires, and the car's count read
    /// afterwards is shown in label54 and sent to online players.
    /// </summary>
    void Act_Gun_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.g_nItem_Gun > 0)
        {
            ai_player.Car_Touch_Ctrl(2);
            label54.label.text = ai_player.g_nItem_Gun.ToString();
            //送訊息
            SendWeapon2Other(2, ai_player.transform.position, ai_player.transform.rotation);
        }
        // Mirrors the car's count into the saved stock and button11 even when nothing was fired.
        g_nRec_Item_Gun = ai_player.g_nItem_Gun;
        button11.label.text = g_nRec_Item_Gun.ToString();
    }

    public void button11_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyUp();
    }

    public void button11_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Gun_KeyDown();
    }

    /// <summary>
    /// Throttle press. It enlarges button9 and sends command 8; unlike the release, it is not
    /// blocked before the race starts.
    /// </summary>
    void Act_Speed_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;
        button9.setScale(1.2f);
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        ai_player.Car_Touch_Ctrl(8);
    }

    /// <summary>
    /// Throttle release, sending command 9. AndroidControlling calls it on every frame without a
    /// throttle touch, so the car keeps receiving the release.
    /// </summary>
    void Act_Speed_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nBattleStart == 0)
            return;
        button9.setScale(1.0f);

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        ai_player.Car_Touch_Ctrl(9);
    }

    /// <summary>
    /// Brake press. The sound plays once per press with its pitch set to speed over max speed:
    /// velocity in m/s times 3.6 is km/h, so 90 km/h with g_f_MaxSpeed 180 gives pitch 0.5. Command
    /// 6 is sent on every call.
    /// </summary>
    void Act_Brake_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nBattleStart == 0)
            return;
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (!g_b_brake_sound_play)
        {
            g_b_brake_sound_play = true;
            float fPitch = ((ai_player.gameObject.rigidbody.velocity.magnitude * 3.6f) / ai_player.g_f_MaxSpeed);
            XML_DB.SndEffect_Play(5, fPitch);
        }

        g_bBrake = true;
        button8.setScale(1.2f);

        ai_player.Car_Touch_Ctrl(6);
    }

    /// <summary>
    /// Brake release: re-arms the brake sound, shrinks the icon and sends command 7.
    /// </summary>
    void Act_Brake_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        if (g_nBattleStart == 0)
            return;
        g_b_brake_sound_play = false;
        g_bBrake = false;
        button8.setScale(1.0f);
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        ai_player.Car_Touch_Ctrl(7);
    }

    public void button8_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button8_ClickDown(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Toggle form of the brake: each call flips g_bBrake and sends 6 or 7. Both pedal icons scale
    /// to 1.2 or 1.0 in control type 0, and to 1.8 or 1.5 in type 1.
    /// </summary>
    void Act_Brake_Left()
    {
        if (g_bBrake == false) g_bBrake = true; else g_bBrake = false;

        if (g_bBrake == true)
        {
            if (g_nSet_Ctrl == 0)
            {
                button8.setScale(1.2f);
                button9.setScale(1.2f);
            }
            else
            {
                button8.setScale(1.8f);
                button9.setScale(1.8f);
            }

            XML_DB.SndEffect_Play(5);

            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            ai_player.Car_Touch_Ctrl(6);
        }
        else
        {
            if (g_nSet_Ctrl == 0)
            {
                button8.setScale(1.0f);
                button9.setScale(1.0f);
            }
            else
            {
                button8.setScale(1.5f);
                button9.setScale(1.5f);
            }
            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            ai_player.Car_Touch_Ctrl(7);
        }
    }

    public void button9_ClickUp(iGUI.iGUIButton caller)
    {
    }

    public void button9_ClickDown(iGUI.iGUIButton caller)
    {
    }

    void Act_Missile_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Same flow as the gun with command 3: fires only if the car has missiles, shows the new count
    /// in label55, sends the event online and mirrors the count into the saved stock.
    /// </summary>
    void Act_Missile_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.g_nItem_Missile > 0)
        {
            ai_player.Car_Touch_Ctrl(3);
            label55.label.text = ai_player.g_nItem_Missile.ToString();
            //送訊息
            SendWeapon2Other(3, ai_player.transform.position, ai_player.transform.rotation);
        }
        g_nRec_Item_Missile = ai_player.g_nItem_Missile;
        button12.label.text = g_nRec_Item_Missile.ToString();
    }

    public void button12_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Missile_KeyUp();
    }

    public void button12_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Missile_KeyDown();
    }
    
    void Act_Mine_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Same flow with command 4 for mines, using label56 and button13.
    /// </summary>
    void Act_Mine_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.g_nItem_Mine > 0)
        {
            ai_player.Car_Touch_Ctrl(4);
            label56.label.text = ai_player.g_nItem_Mine.ToString();
            //送訊息
            SendWeapon2Other(4, ai_player.transform.position, ai_player.transform.rotation);

        }
        g_nRec_Item_Mine = ai_player.g_nItem_Mine;
        button13.label.text = g_nRec_Item_Mine.ToString();
    }

    void Act_AutoDrive_KeyUp()
    {
        if (g_nPopUpMenuStage == 1)
            return;
    }

    /// <summary>
    /// Each press with a speed item adds 15 seconds of automatic driving and uses one
    /// g_nItem_Speed. Menu_Wheel_Anim shows the remaining time in label58 while anti slip-out is
    /// on.
    /// </summary>
    void Act_AutoDrive_KeyDown()
    {
        if (g_nPopUpMenuStage == 1)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (ai_player.g_nItem_Speed > 0)
        {
            ai_player.g_float_Auto_Driving_RemainTime += 15.0f;
            ai_player.g_nItem_Speed--;
            label57.label.text = ai_player.g_nItem_Speed.ToString();
        }

    }

    public void button13_ClickUp(iGUI.iGUIButton caller)
    {
        Act_Mine_KeyUp();
    }

    public void button13_ClickDown(iGUI.iGUIButton caller)
    {
        Act_Mine_KeyDown();
    }

    /// <summary>
    /// Restarts the same scene without reloading it. It saves, hides the profile picture, resets
    /// the follow camera and restores the pre-result view. It then destroys and rebuilds the cars,
    /// shows the HUD, hides the result screen and rewinds the countdown to stage 0. Traps stay off
    /// until CountDown reaches GO again.
    /// </summary>
    void reStartGame()
    {
        GQ_DataLSave();

        g_n_Show_FB_Profile_Pic = 0;

        image34.setEnabled(false);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);


        camfollow.CamFOV = 50;
        camfollow.distance = 9;

        gDat_Battle.g_nSet_View = g_nPrev_View_Type;
        print("setview load 1   " + gDat_Battle.g_nSet_View);
        image13.setEnabled(false);
        image14.setEnabled(false);

        // Trap creation stays off until CountDown enables it at the start signal.
        CreateTraps.g_b_Allow = false;

        // Uses the car count from the last build, before Create_Cars recomputes it, so exactly the
        // cars that exist are destroyed.
        for (int i = 0; i < g_nTotalCar; i++)
        {
            Destroy(gobjs_Car[i]);
        }

        g_n_Facebook_Stage = 0;
        
        button16.label.text = XML_Get_ITEM_Text("button16", 0);

        // Only modes 1-3 are rebuilt here; Create_Cars returns at once for any other mode.
        Create_Cars();
        container1.setEnabled(true);

        container2.setEnabled(false);

        g_fBattleStartCountDown = 0.0f;
        g_nBattleStart = 0;
        // Stage 0 and a zero timer make CountDown play the full 3-2-1-GO sequence again.
        g_nBattleStartCountDownStage = 0;
    }

    /// <summary>
    /// Builds the online field. There is one car per room member whose status is "Fight", placed on
    /// the start marker tagged "Pos" plus the member's nCarPos, using that member's car and part
    /// choices. The local participant's member index is moved to the front of the list, so slot 0
    /// becomes the local player's car and the other slots are remote cars.
    /// </summary>
    void Create_Cars_Mode10()
    {
        if (g_nGameMode != 10)
            return;

        GameObject objPos;

        int i;
        int j = 0;
        int n_CarID = 0;

        g_nTotalCar = 0;

        //加入有的選手
        List<int> lis_MemberIdx = new List<int>();
        g_nTotalCar = 0;

        for (i = 0; i < work_ggs.g_lis_RoomMemeber.Count; i++)
        {
            if (work_ggs.g_lis_RoomMemeber[i].bUse && work_ggs.g_lis_RoomMemeber[i].strStatus == "Fight")
            {
                lis_MemberIdx.Add(i);
                // Moves the local player to the front. For example, members 0, 1 and 2 fight and
                // the local player is member 2: when 2 is added the list is [0,1,2] and
                // g_nTotalCar is 2, so entries 0 and 2 swap to give [2,1,0].
                if (work_ggs.g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId())
                {
                    if (g_nTotalCar != 0)
                    {
                        int nTrans = lis_MemberIdx[0];
                        lis_MemberIdx[0] = lis_MemberIdx[g_nTotalCar];
                        lis_MemberIdx[g_nTotalCar] = nTrans;
                    }
                }

                // Pictures are indexed by member, and only other players' pictures are enabled;
                // the local player's stays hidden.
                g_lis_GGSGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[i].TexProfilePic;
                if (work_ggs.g_lis_RoomMemeber[i].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId())
                {
                    g_lis_GGSGUIItems[i].img_Pic.setEnabled(true);
                }
                g_nTotalCar++;
            }
        }

        //主視角
        if (gDat_Battle.g_s_nSceneID >= 0 && gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count)
        {
            for (j = 0; j < g_nTotalCar; j++)
            {
                int nMember = lis_MemberIdx[j];
                int nPosID;
                objPos = null;
                nPosID = work_ggs.g_lis_RoomMemeber[nMember].nCarPos;
                objPos = GameObject.FindWithTag("Pos" + nPosID.ToString());


                // Cars spawn one unit above the marker with no rotation; Set_Init_Rot below
                // applies the marker's yaw.
                Vector3 v3StartPos = objPos.transform.position;
                Vector3 v3StartRot = new Vector3(0.0f, objPos.transform.eulerAngles.y, 0.0f);

                Vector3 v3Euler = new Vector3(0.0f, 0.0f, 0.0f);
                Quaternion quaEuler = Quaternion.Euler(v3Euler);

                v3StartPos.y += 1.0f;
                n_CarID = work_ggs.g_lis_RoomMemeber[nMember].nSelCar;
                GameObject obj_CarPrefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[n_CarID].PreFabName, typeof(GameObject)) as GameObject;

                gobjs_Car[j] = Instantiate(obj_CarPrefab, v3StartPos, quaEuler) as GameObject;
                
                CarAI_CKIT ai_tmpCarAI = gobjs_Car[j].GetComponent<CarAI_CKIT>();
                work_ggs.g_lis_RoomMemeber[nMember].CAR__AI = gobjs_Car[j].GetComponent<CarAI_CKIT>();

                ai_tmpCarAI.g_str_ParticipantId = work_ggs.g_lis_RoomMemeber[nMember].ParticipantId;
                ai_tmpCarAI.g_n_GGS_id = nMember;
                ai_tmpCarAI.g_n_Car_Sel = n_CarID;
                ai_tmpCarAI.g_n_CS0_Color = work_ggs.g_lis_RoomMemeber[nMember].Car_nColor;
                ai_tmpCarAI.g_n_CS1_Engine = work_ggs.g_lis_RoomMemeber[nMember].Car_nEngine;
                ai_tmpCarAI.g_n_CS2_Turbo = work_ggs.g_lis_RoomMemeber[nMember].Car_nTurbo;
                ai_tmpCarAI.g_n_CS3_Gear = work_ggs.g_lis_RoomMemeber[nMember].Car_nGears;
                ai_tmpCarAI.g_n_CS4_Wheel = work_ggs.g_lis_RoomMemeber[nMember].Car_nWheels;
                ai_tmpCarAI.g_n_CS5_brake = work_ggs.g_lis_RoomMemeber[nMember].Car_nBrake;
                ai_tmpCarAI.g_n_CS6_susp = work_ggs.g_lis_RoomMemeber[nMember].Car_nSusp;
                ai_tmpCarAI.g_n_AnitSlipOut = 1;

                // Remote cars get no gravity, drag or angular drag and have frozen rotation, so
                // the rigidbody alone does not pull them down or turn them.
                if (j == 0)
                {
                    ai_tmpCarAI.g_bPlayerControl = true;
                }
                else
                {
                    ai_tmpCarAI.g_bPlayerControl = false;

                    ai_tmpCarAI.gameObject.rigidbody.useGravity = false;
                    ai_tmpCarAI.gameObject.rigidbody.angularDrag = 0.0f;
                    ai_tmpCarAI.gameObject.rigidbody.drag = 0.0f;
                    ai_tmpCarAI.gameObject.rigidbody.freezeRotation = true;
                }

                ai_tmpCarAI.g_nGameMode = g_nGameMode;
                ai_tmpCarAI.Update_Inside_Property();

                ai_tmpCarAI.g_v3_Start_Pos = v3StartPos;
                ai_tmpCarAI.g_v3_Start_Rot = v3StartRot;
                ai_tmpCarAI.Set_Init_Rot(objPos.transform.eulerAngles.y);

                ai_tmpCarAI.nLine = j + 1;
                ai_tmpCarAI.g_nSet_SW_Snd = g_nSet_SW_Snd;
                ai_tmpCarAI.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                ai_tmpCarAI.SetCarKit_Sound_Flag(g_nSet_SW_Snd);
                // Online races are a single lap.
                ai_tmpCarAI.g_nRace_TotalCircle = 1;  //比賽圈數

                ai_tmpCarAI.nSpeed = (int)XML_DB.g_lis_Car[n_CarID].Speed;

                if (j == 0)
                {
                    ai_tmpCarAI.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap;
                    ai_tmpCarAI.g_PlayerControlType = g_nSet_Ctrl;
                    // Index 0-4 maps to 0.5 to 1.5 in steps of 0.25; any other saved value leaves
                    // the car's own default.
                    switch (g_nRec_Sensitive)
                    {
                        case 0: ai_tmpCarAI.g_f_Sensitive = 0.5f; break;
                        case 1: ai_tmpCarAI.g_f_Sensitive = 0.75f; break;
                        case 2: ai_tmpCarAI.g_f_Sensitive = 1.0f; break;
                        case 3: ai_tmpCarAI.g_f_Sensitive = 1.25f; break;
                        case 4: ai_tmpCarAI.g_f_Sensitive = 1.5f; break;
                    }
                }

                // Remote cars get 1000 of each item, and slot 0 is then given the saved stock
                // below.
                if (j != 0)
                {
                    ai_tmpCarAI.g_nItem_Gun = 1000;
                    ai_tmpCarAI.g_nItem_Speed = 1000;
                    ai_tmpCarAI.g_nItem_Missile = 1000;
                    ai_tmpCarAI.g_nItem_Mine = 1000;
                }

                if (j == 0)
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    ai_tmpCarAI.g_nItem_Gun = (int)g_nRec_Item_Gun;
                    ai_tmpCarAI.g_nItem_Speed = (int)g_nRec_Item_Speed;
                    ai_tmpCarAI.g_nItem_Missile = (int)g_nRec_Item_Missile;
                    ai_tmpCarAI.g_nItem_Mine = (int)g_nRec_Item_Mine;
                    ai_tmpCarAI.g_nAntiSODir = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].AntiSODir;

                    ai_tmpCarAI.g_PlayerControlType = g_nSet_Ctrl;


                    // The main camera's follow script tracks slot 0.
                    camfollow camFollow = Camera.main.GetComponent(typeof(camfollow)) as camfollow;

                    camFollow.target = gobjs_Car[0].transform;
                }
            }
        }
    }

    /// <summary>
    /// Builds the offline field for modes 1-3. Slot 0 is the player's chosen car with the saved
    /// parts, and slots 1 onward are the scene's rival cars. The car count and lap count depend on
    /// the scene ID: scenes 0-1 run 4 cars over 1 lap, 2-3 run 5 cars over 2 laps, scene 4 runs 6
    /// cars over 2 laps, and 5-7 run 6 cars over 3 laps. Mode 3 uses 6 cars and 1 lap.
    /// </summary>
    void Create_Cars()
    {
        if (g_nGameMode != 1 &&
            g_nGameMode != 2 &&
            g_nGameMode != 3)
            return;
        
        GameObject objPos;
        int j = 0;
        int n_CarID = 0;
        string[] strarray;
        int nSlotCarID = 0;
        int nSceneID = gDat_Battle.g_s_nSceneID;

        if (g_nGameMode == 10)
        {
            g_nTotalCar = 6;
        }
        // Survival mode always fields six cars; modes 1 and 2 take their count from the scene
        // switch below.
        if (g_nGameMode == 3)
        {
            g_nTotalCar = 6;
        }
        if (g_b_AutoRun == true)
        {
            g_nTotalCar = 2;

        }


        // Scene IDs outside 0-7 leave g_nTotalCar at its previous value.
        if (g_nGameMode == 1 || g_nGameMode == 2)
        {
            switch (gDat_Battle.g_s_nSceneID)
            {
                case 0: g_nTotalCar = 4; break;
                case 1: g_nTotalCar = 4; break;
                case 2: g_nTotalCar = 5; break;
                case 3: g_nTotalCar = 5; break;
                case 4: g_nTotalCar = 6; break;
                case 5: g_nTotalCar = 6; break;
                case 6: g_nTotalCar = 6; break;
                case 7: g_nTotalCar = 6; break;
            }
        }
        //主視角
        if (gDat_Battle.g_s_nSceneID >= 0 && gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count)
        {
            for (j = 0; j < g_nTotalCar; j++)
            {
                objPos = GameObject.FindWithTag("Pos" + j.ToString());
                Vector3 v3StartPos = objPos.transform.position;
                Vector3 v3StartRot = new Vector3(0.0f, objPos.transform.eulerAngles.y, 0.0f);

                Vector3 v3Euler = new Vector3(0.0f, 0.0f, 0.0f);
                Quaternion quaEuler = Quaternion.Euler(v3Euler);

                v3StartPos.y += 1.0f;

                // NPC_Car lists rival car indices separated by underscores. For example, "2_0_1"
                // gives car 2 to slot 1, car 0 to slot 2 and car 1 to slot 3, so the list needs at
                // least g_nTotalCar-1 entries.
                strarray = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].NPC_Car.Split('_');

                if (j == 0)
                    nSlotCarID = g_nCarSel;
                else
                {
                    string strnpc = strarray[j - 1];
                    n_CarID = int.Parse(strnpc);
                    nSlotCarID = n_CarID;
                }
                GameObject obj_CarPrefab = Resources.Load("PreFab/" + XML_DB.g_lis_Car[nSlotCarID].PreFabName, typeof(GameObject)) as GameObject;

                gobjs_Car[j] = Instantiate(obj_CarPrefab, v3StartPos, quaEuler) as GameObject;

                int nColor = 0;
                CarAI_CKIT ai_tmpCarAI = gobjs_Car[j].GetComponent<CarAI_CKIT>();

                ai_tmpCarAI.g_n_Car_Sel = nSlotCarID;

                if (j == 0)
                {
                    ai_tmpCarAI.g_n_CS0_Color = g_n_CS0_Color;
                    print("Player color " + ai_tmpCarAI.g_n_CS0_Color);
                    ai_tmpCarAI.g_n_CS1_Engine = g_n_CS1_Engine;
                    ai_tmpCarAI.g_n_CS2_Turbo = g_n_CS2_Turbo;
                    ai_tmpCarAI.g_n_CS3_Gear = g_n_CS3_Gear;
                    ai_tmpCarAI.g_n_CS4_Wheel = g_n_CS4_Wheel;
                    ai_tmpCarAI.g_n_CS5_brake = g_n_CS5_brake;
                    ai_tmpCarAI.g_n_CS6_susp = g_n_CS6_susp;
                }
                else
                {
                    // The integer overload of Random.Range excludes its upper bound, so this
                    // yields colors 0-3 and the clamp keeps 3 as the highest.
                    nColor = Mathf.FloorToInt(UnityEngine.Random.Range(0, 4));
                    if (nColor >= 4) nColor = 3;
                    ai_tmpCarAI.g_n_CS0_Color = nColor;


                    // Rival part levels are drawn near the car index but capped by the scene
                    // number. For example, car 2 in scene 1 gives ncb1=1, and ncb2 becomes 3 and
                    // is then capped to 2, so Range(1,2) makes every part level 1.
                    int ncb1 = nSlotCarID - 1,
                        ncb2 = nSlotCarID + 1;
                    if (ncb1 < 0)
                        ncb1 = 0;
                    if (ncb2 >= XML_DB.g_lis_Car.Count)
                        ncb2 = XML_DB.g_lis_Car.Count;

                    if (ncb2 >= gDat_Battle.g_s_nSceneID + 1)
                        ncb2 = gDat_Battle.g_s_nSceneID + 1;

                    ai_tmpCarAI.g_n_CS1_Engine = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                    ai_tmpCarAI.g_n_CS2_Turbo = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                    ai_tmpCarAI.g_n_CS3_Gear = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                    ai_tmpCarAI.g_n_CS4_Wheel = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                    ai_tmpCarAI.g_n_CS5_brake = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                    ai_tmpCarAI.g_n_CS6_susp = Mathf.FloorToInt(UnityEngine.Random.Range(ncb1, ncb2));
                }

                ai_tmpCarAI.Update_Inside_Property();

                ai_tmpCarAI.g_v3_Start_Pos = v3StartPos;
                ai_tmpCarAI.g_v3_Start_Rot = v3StartRot;
                ai_tmpCarAI.Set_Init_Rot(objPos.transform.eulerAngles.y);

                ai_tmpCarAI.nLine = j + 1;

                // Player control is switched on later for slot 0 only.
                ai_tmpCarAI.g_bPlayerControl = false;
                ai_tmpCarAI.g_nSet_SW_Snd = g_nSet_SW_Snd;
                ai_tmpCarAI.g_nSet_SW_Vibra = g_nSet_SW_Vibra;
                ai_tmpCarAI.SetCarKit_Sound_Flag(g_nSet_SW_Snd);


                if (g_nGameMode == 10)
                {
                    ai_tmpCarAI.g_nRace_TotalCircle = 3;  //比賽圈數
                }

                // Modes 1 and 2 take the lap count from the scene, using 3 for scene IDs outside
                // 0-7.
                if (g_nGameMode == 1 || g_nGameMode == 2)
                {
                    ai_tmpCarAI.g_nRace_TotalCircle = 3;  //比賽圈數
                    switch (gDat_Battle.g_s_nSceneID)
                    {
                        case 0: ai_tmpCarAI.g_nRace_TotalCircle = 1; break;
                        case 1: ai_tmpCarAI.g_nRace_TotalCircle = 1; break;
                        case 2: ai_tmpCarAI.g_nRace_TotalCircle = 2; break;
                        case 3: ai_tmpCarAI.g_nRace_TotalCircle = 2; break;
                        case 4: ai_tmpCarAI.g_nRace_TotalCircle = 2; break;
                        case 5: ai_tmpCarAI.g_nRace_TotalCircle = 3; break;
                        case 6: ai_tmpCarAI.g_nRace_TotalCircle = 3; break;
                        case 7: ai_tmpCarAI.g_nRace_TotalCircle = 3; break;
                    }
                }
                else if (g_nGameMode == 3)
                {
                    ai_tmpCarAI.g_nRace_TotalCircle = 1;  //比賽圈數
                }

                if (g_b_AutoRun == true)
                {
                    ai_tmpCarAI.g_nRace_TotalCircle = 1;  //比賽圈數
                    
                }

                if (j == 0)
                {
                    ai_tmpCarAI.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap;

                    ai_tmpCarAI.nSpeed = (int)XML_DB.g_lis_Car[nSlotCarID].Speed;

                    ai_tmpCarAI.g_PlayerControlType = g_nSet_Ctrl;
                    switch (g_nRec_Sensitive)
                    {
                        case 0: ai_tmpCarAI.g_f_Sensitive = 0.5f; break;
                        case 1: ai_tmpCarAI.g_f_Sensitive = 0.75f; break;
                        case 2: ai_tmpCarAI.g_f_Sensitive = 1.0f; break;
                        case 3: ai_tmpCarAI.g_f_Sensitive = 1.25f; break;
                        case 4: ai_tmpCarAI.g_f_Sensitive = 1.5f; break;
                    }

                }
                else
                    ai_tmpCarAI.nSpeed = (int)XML_DB.g_lis_Car[nSlotCarID].Speed;
                    

                // Armor and control come straight from the car table for every slot.
                ai_tmpCarAI.g_nArmor = XML_DB.g_lis_Car[nSlotCarID].Acc;
                ai_tmpCarAI.g_nControl = XML_DB.g_lis_Car[nSlotCarID].Control;


                // Rivals get 1000 of each item; slot 0 is given the saved stock further down.
                if (j != 0)
                {
                    ai_tmpCarAI.g_nItem_Gun = 1000;
                    ai_tmpCarAI.g_nItem_Speed = 1000;
                    ai_tmpCarAI.g_nItem_Missile = 1000;
                    ai_tmpCarAI.g_nItem_Mine = 1000;
                }

                ai_tmpCarAI.g_fRaceTrackLineID = 0;
                ai_tmpCarAI.g_nGameMode = g_nGameMode;
                //************Life
                ai_tmpCarAI.g_nLife = 500;

                //賽道次序點
                strarray = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].Car_LineID.Split('_');

                if (j > 0)
                {
                    ai_tmpCarAI.g_fRaceTrackLineID = float.Parse(strarray[j]) + 0.0f;

                    ai_tmpCarAI.Init_Set_TargetPos();
                }
                else
                {
                    ai_tmpCarAI.g_f_AutoSlip_DrivingRange = float.Parse(strarray[0]);
                }


                if (j == 0)
                {
                    label54.label.text = g_nRec_Item_Gun.ToString();
                    label55.label.text = g_nRec_Item_Missile.ToString();
                    label56.label.text = g_nRec_Item_Mine.ToString();
                    label57.label.text = g_nRec_Item_Speed.ToString();
                    ai_tmpCarAI.g_nItem_Gun = (int)g_nRec_Item_Gun;
                    ai_tmpCarAI.g_nItem_Speed = (int)g_nRec_Item_Speed;
                    ai_tmpCarAI.g_nItem_Missile = (int)g_nRec_Item_Missile;
                    ai_tmpCarAI.g_nItem_Mine = (int)g_nRec_Item_Mine;
                    ai_tmpCarAI.g_nAntiSODir = XML_DB.g_lis_Scene[nSceneID].AntiSODir;

                    // With auto run the player's car is computer-driven like the rivals.
                    if (g_b_AutoRun == true)
                    {
                        ai_tmpCarAI.g_bPlayerControl = false;
                    }
                    else
                    {
                        ai_tmpCarAI.g_bPlayerControl = true;
                    }

                    ai_tmpCarAI.g_PlayerControlType = g_nSet_Ctrl;

                    camfollow camFollow = Camera.main.GetComponent(typeof(camfollow)) as camfollow;

                    camFollow.target = gobjs_Car[0].transform;
                }
            }
        }
    }
    
    /// <summary>
    /// Registers the labels and buttons whose text and size come from the language table.
    /// Update_Direct_*_Change walk only these lists, so label26, labels 33-50 and 53-58, and
    /// button19 keep their designed text.
    /// </summary>
    void Add_LabBtn_To_Bank()
    {
        //Label RT
        g_lis_igui_lbl.Add(label1);
		g_lis_igui_lbl.Add(label2);
		g_lis_igui_lbl.Add(label3);
		g_lis_igui_lbl.Add(label4);
		g_lis_igui_lbl.Add(label5);
		g_lis_igui_lbl.Add(label6);
		g_lis_igui_lbl.Add(label7);
		g_lis_igui_lbl.Add(label8);
		
		g_lis_igui_lbl.Add(label9);
		g_lis_igui_lbl.Add(label10);
		g_lis_igui_lbl.Add(label11);
		g_lis_igui_lbl.Add(label12);
		g_lis_igui_lbl.Add(label13);
		
		g_lis_igui_lbl.Add(label14);
		g_lis_igui_lbl.Add(label15);
		g_lis_igui_lbl.Add(label16);
		g_lis_igui_lbl.Add(label17);
		
        g_lis_igui_lbl.Add(label18);
        
		g_lis_igui_lbl.Add(label19);
		g_lis_igui_lbl.Add(label20);
		g_lis_igui_lbl.Add(label21);
		
        g_lis_igui_lbl.Add(label22);
        
		g_lis_igui_lbl.Add(label23);
		g_lis_igui_lbl.Add(label24);
		g_lis_igui_lbl.Add(label25);
		
        g_lis_igui_lbl.Add(label27);
        g_lis_igui_lbl.Add(label28);
        g_lis_igui_lbl.Add(label29);
        g_lis_igui_lbl.Add(label30);
        
        g_lis_igui_lbl.Add(label31);
        g_lis_igui_lbl.Add(label32);

        g_lis_igui_lbl.Add(label51);
        g_lis_igui_lbl.Add(label52);

        //Btn RT
		g_lis_igui_btn.Add(button1);
		g_lis_igui_btn.Add(button2);
		g_lis_igui_btn.Add(button3);
		g_lis_igui_btn.Add(button4);
		g_lis_igui_btn.Add(button5);
		g_lis_igui_btn.Add(button6);
		
		g_lis_igui_btn.Add(button7);
		g_lis_igui_btn.Add(button8);
		g_lis_igui_btn.Add(button9);
		g_lis_igui_btn.Add(button10);
		g_lis_igui_btn.Add(button11);
		g_lis_igui_btn.Add(button12);
		g_lis_igui_btn.Add(button13);


		g_lis_igui_btn.Add(button14);
		g_lis_igui_btn.Add(button15);
		g_lis_igui_btn.Add(button16);
		g_lis_igui_btn.Add(button17);
		g_lis_igui_btn.Add(button18);


        g_lis_igui_btn.Add(button20);
        g_lis_igui_btn.Add(button21);
        g_lis_igui_btn.Add(button22);
    }

    /// <summary>
    /// One-time race setup from Update. GQ_DataLoad runs first, so the control type, view, item
    /// stock and anti slip-out values used below are the saved ones. It then sets the icons, scales
    /// the HUD labels to the screen width, allocates the car array and fills the item and language
    /// labels.
    /// </summary>
    void InitG()
    {
        GQ_DataLoad();

        g_str_Lang = XML_DB.g_str_Lang;
        print("===========");
        print(g_str_Lang);
        print("game mode   " + g_nGameMode);

        // Refreshes the control-type icon from the loaded value.
        g_nSet_Ctrl = g_nSet_Ctrl;
        if (g_nSet_Ctrl == 1)
            image37.image = Resources.Load("game/zhongli") as Texture;
        else
            image37.image = Resources.Load("game/chuping") as Texture;
        Touch_Disp_Update();

        
        if (gDat_Battle.g_nSet_View == 0)
            image3.image = Resources.Load("game/eye_3") as Texture;
        if (gDat_Battle.g_nSet_View == 1)
            image3.image = Resources.Load("game/eye_1_T0") as Texture;
        if (gDat_Battle.g_nSet_View == 2)
            image3.image = Resources.Load("game/eye_1_T1") as Texture;

        // Sets the frame target to 30 again, as Awake also does.
        Application.targetFrameRate = 30;

        // Label scale grows by 0.5 for every 480 pixels of width beyond 800: 800 pixels gives 1.0,
        // 1280 gives 1.5 and 320 gives 0.5.
        float fScreenW = 1.0f + 0.5f * (Screen.width - 800) / 480.0f;
        label1.setScale(fScreenW);
        label2.setScale(fScreenW);
        label3.setScale(fScreenW);
        label4.setScale(fScreenW);
        label5.setScale(fScreenW);
        label6.setScale(fScreenW);
        label7.setScale(fScreenW);
        label8.setScale(fScreenW);
        label26.setScale(fScreenW);

        label9.setScale(fScreenW);
        label10.setScale(fScreenW);
        label11.setScale(fScreenW);
        label12.setScale(fScreenW);

        // Seven slots. The array is created here, so gobjs_Car is null until the first InitG.
        gobjs_Car = new GameObject[7];


        button11.label.text = g_nRec_Item_Gun.ToString();
        button12.label.text = g_nRec_Item_Missile.ToString();
        button13.label.text = g_nRec_Item_Mine.ToString();

        if (g_nAntiSO == 1)
            image29.image = Resources.Load("game/antislipout_green") as Texture;
        else
            image29.image = Resources.Load("game/antislipout_grey") as Texture;
        //***********************
        if (g_nGameMode == 1)
        {
            label18.label.text = iGUICode_Scence0.XML_Get_ITEM_Text("LB_T_18", 0); //Speed
        }
        else if (g_nGameMode == 2)
        {
            label18.label.text = iGUICode_Scence0.XML_Get_ITEM_Text("LB_T_18", 0); //Speed
        }
        g_n_Facebook_Stage = 0;
        button16.label.text = XML_Get_ITEM_Text("button16", 0);
        button18.label.text = XML_Get_ITEM_Text("button18", 0);


        // Mode 10 parks the countdown at stage 20, which CountDown ignores, until
        // work_ggs.g_n_CountDownStart becomes 1 and Update resets the stage to 0.
        if (g_nGameMode == 10)
        {
            g_nBattleStartCountDownStage = 20;
        }

    }

    /// <summary>
    /// Builds the lookup lists and widget tables before Update's first InitG, so GQ_DataLoad has
    /// scene records to fill. When work_ggs hides Facebook, the share and profile buttons are
    /// disabled here.
    /// </summary>
    void Start()
    {
        if (work_ggs.g_b_Hide_Game_FB == true)
        {
            button16.setEnabled(false);
            button18.setEnabled(false);
        }
        g_lis_Lang = new List<clsLang>();
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();

        Add_LabBtn_To_Bank();

        lis_SceneData = new List<clsSceneData>();

        // Default records are locked with trial 1. nRaceType cycles 1, 2, 3 and nSceneID cycles 0
        // to 3, so scene 5 gets race type 3 and scene ID 1.
        for (int i = 0; i < XML_DB.g_n_Max_Scene; i++)
        {
            clsSceneData sceneData = new clsSceneData();
            sceneData.nID = i;
            sceneData.nRaceType = (i % 3) + 1;
            sceneData.nSceneID = (i % 4);
            sceneData.nRank = 7;
            sceneData.nLock = 1;
            sceneData.nTrial = 1;
            lis_SceneData.Add(sceneData);
        }

        print("max scene " + XML_DB.g_n_Max_Scene);

        // Lets iGUI resize fonts with the screen; the language code then sets the base sizes.
        root1.dynamicFontResizing = true;

        image13.setEnabled(false);
        image14.setEnabled(false);

        // Six picture slots for online members, wired to image60-65 and hidden until
        // Create_Cars_Mode10 shows the other players.
        g_lis_GGSGUIItems = new List<clsGGSGUIItems>();
        for (int i = 0; i < 6; i++)
        {
            clsGGSGUIItems ggsItem = new clsGGSGUIItems();
            g_lis_GGSGUIItems.Add(ggsItem);
        }
		
        g_lis_GGSGUIItems[0].img_Pic = image60;
        g_lis_GGSGUIItems[1].img_Pic = image61;
        g_lis_GGSGUIItems[2].img_Pic = image62;
        g_lis_GGSGUIItems[3].img_Pic = image63;
        g_lis_GGSGUIItems[4].img_Pic = image64;
        g_lis_GGSGUIItems[5].img_Pic = image65;

        for (int i = 0; i < g_lis_GGSGUIItems.Count; i++)
        {
            g_lis_GGSGUIItems[i].img_Pic.setEnabled(false);
        }

        g_lis_ResultGUIItems = new List<clsResultGUIItems>();
        for (int i = 0; i < 6; i++)
        {
            clsResultGUIItems resultItem = new clsResultGUIItems();
            g_lis_ResultGUIItems.Add(resultItem);
        }

        g_lis_ResultGUIItems[0].img_Pic = image67;
        g_lis_ResultGUIItems[1].img_Pic = image68;
        g_lis_ResultGUIItems[2].img_Pic = image69;
        g_lis_ResultGUIItems[3].img_Pic = image70;
        g_lis_ResultGUIItems[4].img_Pic = image71;
        g_lis_ResultGUIItems[5].img_Pic = image72;

        g_lis_ResultGUIItems[0].lblName = label39;
        g_lis_ResultGUIItems[1].lblName = label40;
        g_lis_ResultGUIItems[2].lblName = label41;
        g_lis_ResultGUIItems[3].lblName = label42;
        g_lis_ResultGUIItems[4].lblName = label43;
        g_lis_ResultGUIItems[5].lblName = label44;

        g_lis_ResultGUIItems[0].lblScore = label45;
        g_lis_ResultGUIItems[1].lblScore = label46;
        g_lis_ResultGUIItems[2].lblScore = label47;
        g_lis_ResultGUIItems[3].lblScore = label48;
        g_lis_ResultGUIItems[4].lblScore = label49;
        g_lis_ResultGUIItems[5].lblScore = label50;


        // Result rows start hidden and blank; the online result routines fill only the rows for
        // cars in the race.
        for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
        {
            g_lis_ResultGUIItems[i].img_Pic.setEnabled(false);
            g_lis_ResultGUIItems[i].lblName.label.text = string.Empty;
            g_lis_ResultGUIItems[i].lblScore.label.text = string.Empty;
        }
    }

    /// <summary>
    /// Rotates the rev needle to 58 degrees plus 0.03 per RPM, so 2000 RPM gives 118 degrees; it is
    /// skipped when the car has no gcomp_JCtrl.
    /// </summary>
    void Meter_update()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.gcomp_JCtrl)
        {
            float fRPMTmp = Mathf.Abs(ai_player.gcomp_JCtrl.EngineRPM * 0.03f);
            image41.setRotation(58.0f + fRPMTmp);
        }
    }

    /// <summary>
    /// Places each car's minimap dot. World X and Z are multiplied by the ratios, X is negated, and
    /// half the dot size is subtracted to centre it, so world +X moves a dot left and world +Z
    /// moves it down. Example: ratio 2, car at x=10 and z=5, centre (400,300) and a 10-pixel dot
    /// give position (375,305).
    /// </summary>
    void MapPos_update()
    {
        Rect rr;
        float fmx, fmy;
        Vector2 v2Move = new Vector2();

        rr = image15.getAbsoluteRect();
        for (int i = 0; i < g_nTotalCar; i++)
        {
            switch (i)
            {
                case 0: rr = image15.getAbsoluteRect(); break;
                case 1: rr = image16.getAbsoluteRect(); break;
                case 2: rr = image17.getAbsoluteRect(); break;
                case 3: rr = image18.getAbsoluteRect(); break;
                case 4: rr = image19.getAbsoluteRect(); break;
                case 5: rr = image20.getAbsoluteRect(); break;
                case 6: rr = image21.getAbsoluteRect(); break;
            }

            fmx = gobjs_Car[i].transform.position.x * g_fMap_Mid_X_Ratio;
            fmy = gobjs_Car[i].transform.position.z * g_fMap_Mid_Y_Ratio;
            rr.x = fmx;
            rr.y = fmy;

            v2Move.x = -rr.x + g_fMap_Mid_X - (rr.width / 2.0f);
            v2Move.y = (rr.y + g_fMap_Mid_Y - (rr.height / 2.0f));
			
			switch (i)
            {
                case 0: image15.setPosition(v2Move); break;
                case 1: image16.setPosition(v2Move); break;
                case 2: image17.setPosition(v2Move); break;
                case 3: image18.setPosition(v2Move); break;
                case 4: image19.setPosition(v2Move); break;
                case 5: image20.setPosition(v2Move); break;
                case 6: image21.setPosition(v2Move); break;
            }
        }
    }

    void Sim_Keyboard()
    {
        if (Input.GetKeyDown(KeyCode.V)) Act_Mine_KeyDown();
        if (Input.GetKeyUp(KeyCode.V)) Act_Mine_KeyUp();

        if (Input.GetKeyDown(KeyCode.F)) Act_Gun_KeyDown();
        if (Input.GetKeyUp(KeyCode.F)) Act_Gun_KeyUp();

        if (Input.GetKeyDown(KeyCode.R)) Act_Missile_KeyDown();
        if (Input.GetKeyUp(KeyCode.R)) Act_Missile_KeyUp();

        if (Input.GetKeyDown(KeyCode.E)) Act_AutoDrive_KeyDown();
        if (Input.GetKeyUp(KeyCode.E)) Act_AutoDrive_KeyUp();

        if (Input.GetKeyDown(KeyCode.Q)) Act_SpeedUp_KeyDown();
        if (Input.GetKeyUp(KeyCode.Q)) Act_SpeedUp_KeyUp();

        if (Input.GetKeyDown(KeyCode.W)) Act_Speed_KeyDown();
        if (Input.GetKeyUp(KeyCode.W)) Act_Speed_KeyUp();

        if (Input.GetKeyDown(KeyCode.S)) Act_Brake_KeyDown();
        if (Input.GetKeyUp(KeyCode.S)) Act_Brake_KeyUp();

        if (Input.GetKeyDown(KeyCode.D)) Act_Move_Right_KeyDown();
        if (Input.GetKeyUp(KeyCode.D)) Act_Move_Right_KeyUp();

        if (Input.GetKeyDown(KeyCode.A)) Act_Move_Left_KeyDown();
        if (Input.GetKeyUp(KeyCode.A)) Act_Move_Left_KeyUp();
    }

    /// <summary>
    /// Adjusts rival speed to the player's rank once the player has passed half the waypoints. In
    /// scene 0, rivals return to full speed (1.0) when the player leads, and drop to 0.85 when the
    /// player is 4th or worse. In other scenes the thresholds are 1st or 2nd for full speed and 5th
    /// or worse for 0.9. Ranks in between keep the current factor.
    /// </summary>
    void Monitor_CPU_Car_Speed(int _PlayerRank)
    {
        CarAI_CKIT ai_player;
        if (g_b_Monitor_Speed_Start == false)
        {
            ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            // Integer division: with 40 waypoints, monitoring starts when g_Race_nLastSetBlock
            // passes 20; until then the method returns after this check.
            if (ai_player.g_Race_nLastSetBlock > (gDat_Battle.lis_WayPoint.Count / 2))
            {
                g_b_Monitor_Speed_Start = true;
            }
            return;
        }

        bool bChange = false;
        float fspd = 1.0f;
        if (gDat_Battle.g_s_nSceneID == 0)
        {
            if (g_n_CPU_CAR_Speed == -1)
            {
                if (_PlayerRank < 2)
                {
                    g_n_CPU_CAR_Speed = 1;
                    bChange = true;
                    fspd = 1.0f;
                }
            }
            else if (g_n_CPU_CAR_Speed == 1)
            {
                if (_PlayerRank > 3)
                {
                    g_n_CPU_CAR_Speed = -1;
                    bChange = true;
                    fspd = 0.85f;
                }
            }
        }
        else
        {
            if (g_n_CPU_CAR_Speed == -1)
            {
                if (_PlayerRank < 3)
                {
                    g_n_CPU_CAR_Speed = 1;
                    bChange = true;
                    fspd = 1.0f;
                }
            }
            else if (g_n_CPU_CAR_Speed == 1)
            {
                if (_PlayerRank > 4)
                {
                    g_n_CPU_CAR_Speed = -1;
                    bChange = true;
                    fspd = 0.9f;
                }
            }

        }
        // Only a state change rewrites the factor on every rival, slots 1 onward.
        if (bChange)
        {
            for (int i = 1; i < g_nTotalCar; i++)
            {
                ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                ai_player.g_f_CPU_Car_Speed_T2 = fspd;
            }
        }
    }

    /// <summary>
    /// Per-frame share handling. It steps the screenshot sequence (two settle frames, then the
    /// capture), re-posts after a reported failure, and on success counts the share and saves.
    /// After a success, label23 fades in over 50 frames and disappears once the counter passes 2,
    /// about 100 frames in, when button16 becomes usable again.
    /// </summary>
    void Check_FB_Share()
    {
        if (work_ggs.g_b_Hide_Game_FB == true)
            return;

        if (g_n_Start_Screen_Capture == 1)
        {
            g_n_Start_Screen_Capture = 2;
            image27.setScale(1.0f);
        }
        else if (g_n_Start_Screen_Capture == 2)
        {
            g_n_Start_Screen_Capture = 3;
            image27.setScale(1.0f);
        }
        else if (g_n_Start_Screen_Capture == 3)
        {
            // The capture is written under screenshotFilename; ResultMenu_Anim_Capture reads that
            // file back about 60 frames after the share flow starts.
            Application.CaptureScreenshot(screenshotFilename);
            g_n_Start_Screen_Capture = 0;
        }

        // Each failure reported by the listener is consumed and the image posted again, and the
        // label shows the attempt count, such as "( 2 )".
        if (g_nFB_Share_Status == 1 && FacebookSNSListener.g_n_imagepostfail == 1)
        {
            FacebookSNSListener.g_n_imagepostfail = 0;
            Publish_Image_On_Facebook();
            g_n_FB_Fail_Post_Count++;
            button16.label.text = XML_Get_ITEM_Text("button16", 7) + " ( " + g_n_FB_Fail_Post_Count + " )";
        }

        // Setting the listener's flag to 2 marks the success as handled, so the counters rise once
        // per post.
        if (g_nFB_Share_Status == 1 &&
            FacebookSNSListener.g_n_imagepost == 1)
        {
            g_n_FB_Fail_Post_Count = 0;
            g_nFB_Share_Status = 2;
            FacebookSNSListener.g_n_imagepost = 2;

            g_nRec_Acc_FBShare++;
            g_obs_Now_nFBShare++;
            g_nRec_Daily_FBShare++;

            g_nFBNew++;
            GQ_DataLSave();
            g_f_FB_ShareDone_Opacity = 0.0f;
            label23.setOpacity(0.0f);
            label23.setEnabled(true);

        }
        else if (g_nFB_Share_Status == 2)
        {
            g_f_FB_ShareDone_Opacity += 0.02f;
            if (g_f_FB_ShareDone_Opacity < 1.0f)
                label23.setOpacity(g_f_FB_ShareDone_Opacity);
            else
                label23.setOpacity(1.0f);

            if (g_f_FB_ShareDone_Opacity > 2.0f)
            {
                g_nFB_Share_Status = 3;
                label23.setOpacity(0.0f);
                label23.setEnabled(false);
                button16.passive = false;
            }
            button16.label.text = XML_Get_ITEM_Text("button16", 0);
        }
    }

    void Editor_Input()
    {
    }

    /// <summary>
    /// Runs once per scene: builds the offline or online field (each builder returns at once
    /// outside its modes), then the minimap, and tells work_ggs the current mode.
    /// </summary>
    void InitPlaySet()
    {
        if (g_nInitPlay)
        {
            g_nInitPlay = false;

            Create_Cars();
            Create_Cars_Mode10();
            Update_Image_PosMap();

            work_ggs.g_n_GameMode = g_nGameMode;
            if (g_nSet_Ctrl == 1)
            {
                Touch_Disp_Update();
            }
        }
    }

    /// <summary>
    /// Fades the tutorial arrows. Control type 0 fades image8 and image9, and type 1 fades image2;
    /// each is disabled once the opacity reaches zero.
    /// </summary>
    void Arrow_Anim()
    {
        if (g_fEduOpt > 0.0f)
        {
            g_fEduOpt -= 0.04f;
            if (g_nSet_Ctrl == 0)
            {
                image8.setOpacity(g_fEduOpt);
                image9.setOpacity(g_fEduOpt);

                if (g_fEduOpt <= 0.0f)
                {
                    image8.setEnabled(false);
                    image9.setEnabled(false);
                }
            }
            else
            {
                image2.setOpacity(g_fEduOpt);
                if (g_fEduOpt <= 0.0f)
                {
                    image2.setEnabled(false);
                }
            }
        }
    }

    void AndroidSpecKey()
    {
    }

    /// <summary>
    /// While the result screen is shown, it pulses the banner image27 and, during share stage 1,
    /// runs the capture timeline. The message shows at frame 15, and after frame 60 the captured
    /// PNG is loaded from persistentDataPath into image33 as a preview, button16 becomes usable
    /// with its share text, and the stage moves to 2.
    /// </summary>
    void ResultMenu_Anim_Capture()
    {
        if (container2.enabled)
        {
            g_f_Anim_Opacity += 0.05f;
            if (g_f_Anim_Opacity > 2.5f)
            {
                g_f_Anim_Opacity = 0.2f;
            }

            // The banner pulses only when no capture is running, so screenshots show it at full
            // size.
            if (g_n_Start_Screen_Capture == 0)
            {
                if (g_f_Anim_Opacity < 1.0f)
                {
                    image27.setScale(g_f_Anim_Opacity);
                }
                else
                {
                    image27.setScale(1.0f);
                }
            }
            else
            {
                image27.setScale(1.0f);
            }
            if (g_n_Facebook_Stage == 1)
                image27.setScale(1.0f);

            g_nScreenCapture_TimeCount++;
            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount == 15)
            {
                label23.label.text = XML_Get_ITEM_Text("label23", 1);

                label23.setOpacity(1.0f);
                label23.setEnabled(true);
            }


            if (g_n_Facebook_Stage == 1 && g_nScreenCapture_TimeCount > 60)
            {
                label23.setOpacity(0.0f);
                label23.setEnabled(false);

                g_n_Facebook_Stage = 2;
                button16.passive = false;
                string strScrCap = Application.persistentDataPath + "/" + screenshotFilename;
                byte[] imgBytes = System.IO.File.ReadAllBytes(strScrCap);
                print(imgBytes);
                image33.setEnabled(true);
                // LoadImage replaces the 4x4 placeholder size with the PNG's own size.
                Texture2D tt2d = new Texture2D(4, 4);
                tt2d.LoadImage(imgBytes);
                image33.image = tt2d;
                g_n_Facebook_logon_status = 1;
                button16.label.text = XML_Get_ITEM_Text("button16", 5); //share
            }
        }
    }

    /// <summary>
    /// Start sequence timed with Time.deltaTime. At 2 s it shows "3", in the 3-4 s window "2", and
    /// in 4-5 s "1". In 5-6 s every car gets RunStart(1), traps are enabled and the GO image and
    /// music start. At 8 s the GO image is hidden. The stage checks make each step fire once, and
    /// stage 20 fails the "&lt; 9" test, which keeps an online race waiting.
    /// </summary>
    void CountDown()
    {
        if (g_nBattleStart == 0 && g_nBattleStartCountDownStage < 9)
        {
            // Steering is cleared every frame until the race starts, so arrows held during the
            // countdown have no effect.
            g_nPlayerMoveDir = 0;
            g_fBattleStartCountDown += Time.deltaTime;
            if (g_fBattleStartCountDown >= 2.0f && g_nBattleStartCountDownStage == 0)
            {
                image11.setEnabled(true);
                image11.setOpacity(1.0f);
                image11.image = Resources.Load("game/CoutDown_3") as Texture;
                image11.fadeTo(0.0f, 1.0f);
                g_nBattleStartCountDownStage = 1;
                XML_DB.SndEffect_Play(0);
            }

            if (g_fBattleStartCountDown > 3.0f && g_fBattleStartCountDown < 4.0f)
            {
                if (g_nBattleStartCountDownStage == 1)
                {
                    image11.setOpacity(1.0f);
                    image11.image = Resources.Load("game/CoutDown_2") as Texture;
                    image11.fadeTo(0.0f, 1.0f);
                    g_nBattleStartCountDownStage = 2;
                    XML_DB.SndEffect_Play(1);
                }
                image11.image = Resources.Load("game/CoutDown_2") as Texture;
            }
            else if (g_fBattleStartCountDown > 4.0f && g_fBattleStartCountDown < 5.0f)
            {
                if (g_nBattleStartCountDownStage == 2)
                {
                    image11.setOpacity(1.0f);
                    image11.image = Resources.Load("game/CoutDown_1") as Texture;
                    image11.fadeTo(0.0f, 1.0f);
                    g_nBattleStartCountDownStage = 3;
                    XML_DB.SndEffect_Play(2);
                }
            }
            else if (g_fBattleStartCountDown > 5.0f && g_fBattleStartCountDown < 6.0f)
            {
                if (g_nBattleStartCountDownStage == 3)
                {
                    g_nBattleStartCountDownStage = 8;
                    // Every car starts on the same frame, and g_nBattleStart unlocks the input
                    // handlers.
                    for (int i = 0; i < g_nTotalCar; i++)
                    {
                        CarAI_CKIT ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                        ai_player.RunStart(1);
                        g_nBattleStart = 1;
                    }

                    CreateTraps.g_b_Allow = true;

                    image11.setEnabled(false);
                    image12.setEnabled(true);
                    image12.setOpacity(1.0f);
                    image12.setScale(1.0f);
                    image12.fadeTo(0.0f, 1.0f);
                    image12.scaleTo(3.0f, 1.0f);
                    XML_DB.SndEffect_Play(3);

                    if (g_nSet_SW_Music == 1)
                    {
                        bgmMusic.Play();
                        bgmMusic.loop = true;
                    }
                }
            }
            else if (g_fBattleStartCountDown > 8.0f && g_nBattleStartCountDownStage == 8)
            {
                g_nBattleStartCountDownStage = 9;
                image12.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// The speed-up flash shows image13 on frames that are multiples of 6, and image14 on frames
    /// equal to 3 mod 6.
    /// </summary>
    void SpeedUP_Menu_Effect()
    {
        // Nothing here runs while the pause menu is open, so the flash and the turbo bar freeze
        // under it.
        if (container3.enabled)
            return;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.g_b_SpeedUp == true)
        {
            g_nGlobalRunCount++;
            if (g_nGlobalRunCount % 6 == 0)
            {
                image13.setEnabled(true);
                image14.setEnabled(false);
            }
            else if (g_nGlobalRunCount % 6 == 3)
            {
                image13.setEnabled(false);
                image14.setEnabled(true);
            }
            else
            {
                image13.setEnabled(false);
                image14.setEnabled(false);
            }
        }
        else
        {
            // Resetting the counter makes the next speed-up flash start from its first frame.
            g_nGlobalRunCount = 0;
            image13.setEnabled(false);
            image14.setEnabled(false);
        }


        //Turbo_cooling
        if (ai_player.g_turbo_n_coolingTime_Count != 0 && ai_player.g_turbo_b_allow == false)
        {
            progressBar2.setEnabled(true);
            progressBar2.value = ai_player.g_turbo_n_coolingTime_Count;
        }

        if (button10.enabled == false && ai_player.g_turbo_b_allow == true)
        {
            button10.setEnabled(true);
            progressBar2.setEnabled(false);
        }
    }

    /// <summary>
    /// Shows the reposition button19 after more than 30 consecutive frames below 20 km/h, about one
    /// second at 30 fps, and hides it once the car is faster again. Nothing happens while
    /// g_Race_nLastSetBlock is -1.
    /// </summary>
    void Repos_icon()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (ai_player.g_Race_nLastSetBlock == -1)
            return;

        float fSpeed = Mathf.Round(ai_player.rigidbody.velocity.magnitude * 3.6f);
        if (fSpeed < 20.0f)
        {
            g_n_repos_time_count++;
            if (g_n_repos_time_count > 30)
            {
                button19.setEnabled(true);
            }
        }
        else
        {
            g_n_repos_time_count = 0;
            if (button19.enabled == true)
            {
                button19.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// In control type 0, it turns the arrow direction into Car_Touch_Ctrl 0 (left), 1 (right) or
    /// -1 (none) every frame; in type 1 no steering is sent from here. The wrong-way icon image35
    /// follows the car's flag while the HUD is shown.
    /// </summary>
    void Car_Moving()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (g_nSet_Ctrl == 0)
        {
            if (g_nPlayerMoveDir == -1)
            {
                ai_player.Car_Touch_Ctrl(0);
            }
            if (g_nPlayerMoveDir == 1)
            {
                ai_player.Car_Touch_Ctrl(1);
            }
            if (g_nPlayerMoveDir == 0)
            {
                ai_player.Car_Touch_Ctrl(-1);
            }
        }

        if (container1.enabled == true)
        {
            if (ai_player.g_b_WrongDir == true)
                image35.setEnabled(true);
            else
                image35.setEnabled(false);
        }
    }

    /// <summary>
    /// HUD refresh, every tenth frame. Item counts are copied only when the car raises
    /// g_bReqUIUpdate, and the flag is cleared. Then the lap text, the speed in km/h and the lap
    /// time are written. Time example: 75.437 s gives 1 minute, 15 seconds and 43 hundredths, shown
    /// as "1:15:43".
    /// </summary>
    void Racing_Menu_Info()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (ai_player.g_bReqUIUpdate == true)
        {
            ai_player.g_bReqUIUpdate = false;

            g_nRec_Item_Gun = ai_player.g_nItem_Gun;
            g_nRec_Item_Speed = ai_player.g_nItem_Speed;
            g_nRec_Item_Missile = ai_player.g_nItem_Missile;
            g_nRec_Item_Mine = ai_player.g_nItem_Mine;

            label54.label.text = g_nRec_Item_Gun.ToString();
            label55.label.text = g_nRec_Item_Missile.ToString();
            label56.label.text = g_nRec_Item_Mine.ToString();
            label57.label.text = g_nRec_Item_Speed.ToString();
        }

        label1.label.text = ai_player.g_nCircle.ToString() + "  /  " + ai_player.g_nRace_TotalCircle.ToString();

        //speed
        label4.label.text = Mathf.Round(ai_player.rigidbody.velocity.magnitude * 3.6f).ToString();

        int nMin1, nSec1, nMis1;
        nMin1 = Mathf.FloorToInt(ai_player.g_fCircleTime / 60.0f);
        nSec1 = Mathf.FloorToInt(ai_player.g_fCircleTime - nMin1 * 60);
        nMis1 = Mathf.FloorToInt(((ai_player.g_fCircleTime - nMin1 * 60.0f) - nSec1) * 100.0f);
        g_str_niceTime = string.Format("{0:0}:{1:00}:{2:00}", nMin1, nSec1, nMis1);

		//time
        label3.label.text = g_str_niceTime;
    }

    /// <summary>
    /// Live rank while the player's car runs and the result screen is hidden. It starts from the
    /// car count and subtracts one for every rival whose accumulated distance plus current run
    /// length is below the player's; for example, with 5 cars and 3 rivals behind, the rank is 2. A
    /// tie counts as behind the rival. The rank also drives Monitor_CPU_Car_Speed in modes 1-3.
    /// </summary>
    void Running_diff_mode()
    {
        g_bWin = false;
        int i;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (ai_player.g_bRun == true && container2.enabled == false)
        {
            int nRank = g_nTotalCar;

            float fRaceDistPlayer = ai_player.g_Race_fAccDistance + ai_player.g_Race_fRunLength;

            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3 || g_nGameMode == 10)
            {
                nRank = g_nTotalCar;
                for (i = 1; i < g_nTotalCar; i++)
                {
                    ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                    float fRaceDistCar = ai_player.g_Race_fAccDistance + ai_player.g_Race_fRunLength;

                    if (fRaceDistPlayer > fRaceDistCar)
                        nRank--;
                }
                label2.label.text = nRank.ToString();

                if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
                    Monitor_CPU_Car_Speed(nRank);
                g_nPlayer_Rank = nRank;
            }

            g_strPlayer_Time = g_str_niceTime;
        }
    }

    /// <summary>
    /// Offline end of race, entered once when the player's car stops running while the result
    /// screen is hidden. The final rank counts rivals whose accumulated race time is larger than
    /// the player's. The scene's best rank is kept, top-three finishes pay the scene prize and
    /// unlock the next scene, and the item stocks are copied back and saved.
    /// </summary>
    void Result_Mode()
    {
        int nRank = g_nTotalCar;
        int i;
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        if (!ai_player.g_bRun && container2.enabled == false)
        {
            if (g_nGameMode == 1 || g_nGameMode == 2 || g_nGameMode == 3)
            {
                container1.setEnabled(false);
                container2.setEnabled(true);
                g_nPrev_View_Type = gDat_Battle.g_nSet_View;
                gDat_Battle.g_nSet_View = 3;
                if (g_b_Hide_FB_Button == true)
                {
                    button16.setEnabled(false);
                    button18.setEnabled(false);
                }

                float fRcTime = ai_player.g_faccRaceTime;
                nRank = g_nTotalCar;
                // Example with 4 cars: the player at 95 s and rivals at 90, 100 and 110 s make two
                // larger times, so the rank is 4-2=2. Equal times do not count.
                for (i = 1; i < g_nTotalCar; i++)
                {
                    ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();

                    float fRcTime2 = ai_player.g_faccRaceTime;

                    if (fRcTime2 > fRcTime)
                    {
                        nRank--;
                    }
                }
                g_nPlayer_Rank = nRank;

                // Lower numbers are better, so the stored best only moves toward 1, and each
                // improvement is saved.
                int n_tmpRank = lis_SceneData[gDat_Battle.g_s_nSceneID].nRank;
                if (g_nPlayer_Rank < n_tmpRank)
                {
                    lis_SceneData[gDat_Battle.g_s_nSceneID].nRank = g_nPlayer_Rank;
                    GQ_DataLSave();
                }


                label5.label.text = lis_SceneData[gDat_Battle.g_s_nSceneID].nRank.ToString();
                label6.label.text = g_nPlayer_Rank.ToString();
                label7.label.text = g_strPlayer_Time;

                ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
                if (g_nPlayer_Rank < 4)
                {
                    g_n_BattleCount++;

                    // PrizeType0 holds one prize per rank separated by underscores; "300_200_100"
                    // pays 200 for rank 2. It needs at least three entries.
                    string[] sarr = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
                    label8.label.text = sarr[g_nPlayer_Rank - 1];
                    int nPrize = 0;
                    nPrize = int.Parse(sarr[g_nPlayer_Rank - 1]);

                    Get_Award(nPrize);
                    // Modes 2 and 3 also add the prize to the running battle score shown in
                    // label26.
                    if (g_nGameMode > 1)
                    {
                        g_n_tmp_Acc_Score_Battle_New = g_n_tmp_Acc_Score_Battle_New + int.Parse(sarr[g_nPlayer_Rank - 1]);
                        label26.label.text = g_n_tmp_Acc_Score_Battle_New.ToString();
                    }
                    button5.setEnabled(false);
                    label22.setEnabled(false);

                    // The last scene has nothing to unlock, so button5 stays disabled there.
                    if (gDat_Battle.g_s_nSceneID < (XML_DB.g_lis_Scene.Count - 1))
                    {
                        button5.setEnabled(true);
                        int n_next_stage = gDat_Battle.g_s_nSceneID + 1;

                        int n_nextStageLock = lis_SceneData[n_next_stage].nLock;



                        // The unlock notice appears only the first time the next scene opens; the
                        // lock change is saved below.
                        if (n_nextStageLock == 1)
                        {
                            label22.label.text = XML_Get_ITEM_Text("label22", 0);
                            label22.setEnabled(true);
                            lis_SceneData[n_next_stage].nLock = 0;
                        }
                    }
                    GQ_DataLSave();
                }
                ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

                g_nRec_Item_Gun = ai_player.g_nItem_Gun;
                g_nRec_Item_Speed = ai_player.g_nItem_Speed;
                g_nRec_Item_Missile = ai_player.g_nItem_Missile;
                g_nRec_Item_Mine = ai_player.g_nItem_Mine;

                GQ_DataLSave();

                // Mode 1 hides the retry and continue buttons and the battle-score labels, leaving
                // only the mode title.
                if (g_nGameMode == 1)  //單純
                {
                    GQ_DataLSave();
                    button4.setEnabled(false);
                    button5.setEnabled(false);
                    image38.setEnabled(false);
                    label25.setEnabled(false);
                    label26.setEnabled(false);
                    label27.setEnabled(false);
                    
                    Color modeColor;
                    modeColor = new Color();
                    modeColor.r = 0;
                    modeColor.g = 255;
                    modeColor.b = 255;
                    modeColor.a = 255;

                    label28.label.text = XML_Get_ITEM_Text("label28", 1);
                    label28.setColor(modeColor);
                }
                else if (g_nGameMode == 2)
                {
                    Color modeColor;
                    modeColor = new Color();
                    modeColor.r = 0;
                    modeColor.g = 255;
                    modeColor.b = 132;
                    modeColor.a = 255;
                    label28.label.text = XML_Get_ITEM_Text("label28", 2);
                    label28.setColor(modeColor);
                }
                else if (g_nGameMode == 3)
                {
                    button4.setEnabled(false);
                    Color modeColor;
                    modeColor = new Color();
                    modeColor.r = 255;
                    modeColor.g = 128;
                    modeColor.b = 128;
                    modeColor.a = 255;
                    label28.label.text = XML_Get_ITEM_Text("label28", 3);
                    label28.setColor(modeColor);

                    // In mode 3 a finish outside the top three clears the running battle score.
                    if (g_nPlayer_Rank >= 4)
                    {
                        g_n_tmp_Acc_Score_Battle_New = 0;
                        GQ_DataLSave();
                    }

                    // Finishing the last scene in the top three in mode 3 sets g_n_RecordAllow to
                    // 1, saved under key 60; otherwise it is 0.
                    if (gDat_Battle.g_s_nSceneID + 1 == XML_DB.g_lis_Scene.Count)
                    {
                        g_n_RecordAllow = 0;
                        if (g_nPlayer_Rank < 4)
                        {
                            g_n_RecordAllow = 1;
                            GQ_DataLSave();

                            label22.setEnabled(true);
                            label22.label.text = XML_Get_ITEM_Text("label22", 1);
                        }
                    }
                }
                image27.setEnabled(true);

                // Banner resources end in the language code; any language other than BIG5 or GB
                // uses the ENG images.
                string strF = "ENG";
                if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
                    strF = g_str_Lang;

                // The first-place image is loaded from "ordinary", the second from "perfect" and
                // the third from "good".
                switch (g_nPlayer_Rank)
                {
                    case 1:
                        image27.image = Resources.Load("game/over_ui_ordinary_" + strF) as Texture;
                        image28.image = Resources.Load("track/rank_1") as Texture;
                        break;
                    case 2:
                        image27.image = Resources.Load("game/over_ui_perfect_" + strF) as Texture;
                        image28.image = Resources.Load("track/rank_2") as Texture;
                        break;
                    case 3:
                        image27.image = Resources.Load("game/over_ui_good_" + strF) as Texture;
                        image28.image = Resources.Load("track/rank_3") as Texture;
                        break;
                }

                if (g_nPlayer_Rank > 3)
                {
                    image27.image = Resources.Load("game/over_ui_failure_" + strF) as Texture;
                    image28.setEnabled(false);
                }
            }
        }
    }

    /// <summary>
    /// Applies an online ranking that has arrived over the network: the "~"-separated participant
    /// IDs fill the result rows in order, names and pictures come from matching room members, and
    /// the local participant's row gives the rank. Ranks 1-3 pay the scene prize times the number
    /// of opponents; for example, prize 100 with 4 cars and rank 1 pays 300.
    /// </summary>
    void Result_Mode_Multiplayer_Come()
    {
        if (work_ggs.g_Net_n_Result_Come == 1)
        {
            work_ggs.g_n_Battle_Finish = 2;
            container1.setEnabled(false);
            container2.setEnabled(true);
            container5.setEnabled(true);   //MultiplayerResult
            g_nPrev_View_Type = gDat_Battle.g_nSet_View;
            gDat_Battle.g_nSet_View = 3;
            image49.setEnabled(false);
            label19.setEnabled(false);
            label5.setEnabled(false);

            // The flag is consumed here so the result is applied once.
            work_ggs.g_Net_n_Result_Come = 0;

            //Fill player info
            string[] sarr = work_ggs.g_Net_str_Rank.Split('~');

            for (int i = 0; i < sarr.Length; i++)
            {
                g_lis_ResultGUIItems[i].strParticiptant = sarr[i];
            }
            int j;
            string[] sarr2 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (int i = 0; i < g_lis_ResultGUIItems.Count; i++)
            {
                if (i < g_nTotalCar)
                {
                    for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[j].bUse)
                        {
                            if (g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
                            {
                                g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
                                g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
                                g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;

                                if (g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
                                {
                                    g_nPlayer_Rank = i + 1;
                                }
                            }
                        }
                    }
                    // Only the first three rows show a prize, taken from the scene's PrizeType0.
                    if (i < 3)
                        g_lis_ResultGUIItems[i].lblScore.label.text = sarr2[i];
                }
            }

            // Ranks outside 1-3 pay nothing; the daily and total online scores rise by the same
            // prize.
            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                g_n_BattleCount++;
                GQ_DataLSave();
                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = sarr2[g_nPlayer_Rank - 1];
                int nPrize = 0;
                nPrize = int.Parse(sarr2[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = nPrize;
                Get_Award(nPrize);

                g_nRec_Daily_Score_Multi = g_nRec_Daily_Score_Multi + nPrize;      //今日得分
                g_nRec_Acc_Score_Multi = g_nRec_Acc_Score_Multi + nPrize;          //累積分數

                GQ_DataLSave();
                button5.setEnabled(false);
                label22.setEnabled(false);
            }

            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = ai_player.g_nItem_Gun;
            g_nRec_Item_Speed = ai_player.g_nItem_Speed;
            g_nRec_Item_Missile = ai_player.g_nItem_Missile;
            g_nRec_Item_Mine = ai_player.g_nItem_Mine;
            GQ_DataLSave();

            if (g_nGameMode == 10)
            {
                g_n_tmp_Acc_Score_Battle_New = 0;
                GQ_DataLSave();
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color modeColor;
                modeColor = new Color();
                modeColor.r = 255;
                modeColor.g = 128;
                modeColor.b = 0;
                modeColor.a = 255;

                label28.label.text = XML_Get_ITEM_Text("label28", 10);
                label28.setColor(modeColor);
            }

            image27.setEnabled(true);

            string strF = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
                strF = g_str_Lang;

            switch (g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
            }

            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + strF) as Texture;
                image28.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// Online result when the local race reports finished (g_n_Battle_Finish 1). It ranks all cars
    /// by total distance and, on the room host (g_n_RoomHost 3), sends that order as message 110 in
    /// the "~"-joined form that Result_Mode_Multiplayer_Come splits. It then fills the table and
    /// pays prizes the same way as that routine.
    /// </summary>
    void Result_Mode_Multiplayer()
    {
        if (g_nGameMode == 10 && work_ggs.g_n_Battle_Finish == 1)
        {
            work_ggs.g_n_Battle_Finish = 2;


            int nRank = g_nTotalCar;
            work_ggs.g_n_Battle_Finish = 2;
            container1.setEnabled(false);
            container2.setEnabled(true);
            container5.setEnabled(true);   //MultiplayerResult
            g_nPrev_View_Type = gDat_Battle.g_nSet_View;
            gDat_Battle.g_nSet_View = 3;
            if (g_b_Hide_FB_Button == true)
            {
                button16.setEnabled(false);
                button18.setEnabled(false);
            }


            image49.setEnabled(false);
            label19.setEnabled(false);
            label5.setEnabled(false);

            //和最快的人比
            int i;
            int j;
            CarAI_CKIT ai_player;
            for (i = 0; i < g_nTotalCar; i++)
            {
                ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                g_lis_ResultGUIItems[i].fRacLength = ai_player.g_Race_fAccDistance + ai_player.g_Race_fRunLength;
                g_lis_ResultGUIItems[i].strParticiptant = ai_player.g_str_ParticipantId;
            }
            // Exchange sort, largest distance first, with the participant IDs swapped along;
            // distances 120, 300 and 200 become 300, 200 and 120.
            for (i = 0; i < g_nTotalCar - 1; i++)
            {
                for (j = i + 1; j < g_nTotalCar; j++)
                {
                    if (g_lis_ResultGUIItems[i].fRacLength < g_lis_ResultGUIItems[j].fRacLength)
                    {
                        float f1;
                        string g1;
                        f1 = g_lis_ResultGUIItems[i].fRacLength;
                        g_lis_ResultGUIItems[i].fRacLength = g_lis_ResultGUIItems[j].fRacLength;
                        g_lis_ResultGUIItems[j].fRacLength = f1;
                        g1 = g_lis_ResultGUIItems[i].strParticiptant;
                        g_lis_ResultGUIItems[i].strParticiptant = g_lis_ResultGUIItems[j].strParticiptant;
                        g_lis_ResultGUIItems[j].strParticiptant = g1;
                    }
                }
            }

            if (work_ggs.g_n_RoomHost == 3)
            {
                string strRankList = string.Empty;
                for (i = 0; i < g_nTotalCar; i++)
                {
                    strRankList += g_lis_ResultGUIItems[i].strParticiptant;
                    if (i < g_nTotalCar - 1)
                        strRankList += "~";
                }

                string strJSON = work_ggs.Convert2JSON("110", string.Empty,
                GoogleGPGS.Instance().GetSelfParticipantId(), strRankList);
                work_ggs.Net_Msg_Send_Reliable(strJSON);
            }

            //Fill player info
            string[] sarr2 = XML_DB.g_lis_Scene[gDat_Battle.g_s_nSceneID].PrizeType0.Split('_');
            for (i = 0; i < g_lis_ResultGUIItems.Count; i++)
            {
                if (i < g_nTotalCar)
                {
                    for (j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[j].bUse == true)
                        {
                            if (g_lis_ResultGUIItems[i].strParticiptant == work_ggs.g_lis_RoomMemeber[j].ParticipantId)
                            {
                                g_lis_ResultGUIItems[i].img_Pic.image = work_ggs.g_lis_RoomMemeber[j].TexProfilePic;
                                g_lis_ResultGUIItems[i].img_Pic.setEnabled(true);
                                g_lis_ResultGUIItems[i].lblName.label.text = work_ggs.g_lis_RoomMemeber[j].strName;

                                if (g_lis_ResultGUIItems[i].strParticiptant == GoogleGPGS.Instance().GetSelfParticipantId())
                                {
                                    g_nPlayer_Rank = i + 1;
                                }
                            }
                        }
                    }
                    if (i < 3)
                        g_lis_ResultGUIItems[i].lblScore.label.text = sarr2[i];
                }
            }
            ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            if (g_nPlayer_Rank < 4 && g_nPlayer_Rank > 0)
            {
                g_n_BattleCount++;


                label6.label.text = g_nPlayer_Rank.ToString();
                label8.label.text = sarr2[g_nPlayer_Rank - 1];
                int nPrize = 0;
                // The prize is multiplied by the opponent count: prize 150 with 3 cars at rank 2
                // pays 300.
                nPrize = int.Parse(sarr2[g_nPlayer_Rank - 1]) * (g_nTotalCar - 1);
                work_ggs.g_Result_Score_Got = nPrize;
                Get_Award(nPrize);

                g_nRec_Daily_Score_Multi = g_nRec_Daily_Score_Multi + nPrize;      //今日得分
                g_nRec_Acc_Score_Multi = g_nRec_Acc_Score_Multi + nPrize;          //累積分數

                GQ_DataLSave();
                button5.setEnabled(false);
                label22.setEnabled(false);
            }
            ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

            g_nRec_Item_Gun = ai_player.g_nItem_Gun;
            g_nRec_Item_Speed = ai_player.g_nItem_Speed;
            g_nRec_Item_Missile = ai_player.g_nItem_Missile;
            g_nRec_Item_Mine = ai_player.g_nItem_Mine;

            GQ_DataLSave();

            if (g_nGameMode == 10)
            {
                g_n_tmp_Acc_Score_Battle_New = 0;
                GQ_DataLSave();
                button4.setEnabled(false);
                button5.setEnabled(false);
                image38.setEnabled(false);
                label25.setEnabled(false);
                label26.setEnabled(false);
                label27.setEnabled(false);

                Color modeColor;
                modeColor = new Color();
                modeColor.r = 255;
                modeColor.g = 128;
                modeColor.b = 0;
                modeColor.a = 255;

                label28.label.text = XML_Get_ITEM_Text("label28", 10);
                label28.setColor(modeColor);
            }

            image27.setEnabled(true);


            string strF = "ENG";
            if (g_str_Lang == "BIG5" || g_str_Lang == "GB")
                strF = g_str_Lang;

            switch (g_nPlayer_Rank)
            {
                case 1:
                    image27.image = Resources.Load("game/over_ui_ordinary_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_1") as Texture;
                    break;
                case 2:
                    image27.image = Resources.Load("game/over_ui_perfect_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_2") as Texture;
                    break;
                case 3:
                    image27.image = Resources.Load("game/over_ui_good_" + strF) as Texture;
                    image28.image = Resources.Load("track/rank_3") as Texture;
                    break;
            }

            if (g_nPlayer_Rank > 3)
            {
                image27.image = Resources.Load("game/over_ui_failure_" + strF) as Texture;
                image28.setEnabled(false);
            }
        }
    }

    /// <summary>
    /// With anti slip-out on, the wheel icon eases toward 10 times the auto-slip driving range and
    /// label58 shows the whole seconds of auto driving left; otherwise it eases toward 30 times the
    /// steer angle. Lerp at 0.35 closes 35% of the gap per frame: from 0 toward 30 it goes 10.5,
    /// then 17.3.
    /// </summary>
    void Menu_Wheel_Anim()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (ai_player.g_n_AnitSlipOut == 1)
        {
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 10.0f * ai_player.g_f_AutoSlip_DrivingRange, 0.35f);
            int nRemainTime = (int)ai_player.g_float_Auto_Driving_RemainTime;
            label58.label.text = nRemainTime.ToString();
            label58.setEnabled(true);
            image22.setEnabled(true);
        }
        else
        {
            g_f_Pic_tiring_angle = Mathf.Lerp(g_f_Pic_tiring_angle, 30.0f * ai_player.g_fRT_SteerAngle, 0.35f);
            label58.setEnabled(false);
            image22.setEnabled(false);
        }
        
        image22.setRotation(g_f_Pic_tiring_angle);
    }

    /// <summary>
    /// True when the point is within 300 units of the main camera and less than 90 degrees off its
    /// forward axis, so anything in front of the camera counts; field-of-view edges and occlusion
    /// are not tested.
    /// </summary>
    bool Check_Visible_In_Camera(Vector3 vPosObj)
    {
        Vector3 vCarWithView = vPosObj - Camera.main.transform.position;
        float fAngleDownB = Vector3.Angle(Camera.main.transform.forward, vCarWithView);
        if (Vector3.Magnitude(vCarWithView) > 300.0f)
        {
            return false;
        }
        else
        {
            if (fAngleDownB < 90.0f)
            {
                return true;
            }
            else { return false; }
        }
    }

    /// <summary>
    /// In mode 10, places each other participant's picture above that member's car. For visible
    /// cars, the point is raised by 5 units per 300 of distance, clamped to 1.5-5, projected to the
    /// screen and used as the picture's bottom centre. Cars that are not visible get their picture
    /// hidden.
    /// </summary>
    void Multiplayer_Other_Pic_Pos_update()
	{
        if (g_nGameMode == 10)
        {
            for (int i = 0; i < g_nTotalCar; i++)
            {
                CarAI_CKIT ai_player = gobjs_Car[i].GetComponent<CarAI_CKIT>();
                if (ai_player)
                {
                    for (int j = 0; j < work_ggs.g_lis_RoomMemeber.Count; j++)
                    {
                        if (work_ggs.g_lis_RoomMemeber[j].bUse == true &&
                            work_ggs.g_lis_RoomMemeber[j].ParticipantId == ai_player.g_str_ParticipantId &&
                            work_ggs.g_lis_RoomMemeber[j].ParticipantId != GoogleGPGS.Instance().GetSelfParticipantId()
                            )
                        {
                            Rect rrTmp;
                            Vector3 v3CarPos = (ai_player).transform.position;
                            if (Check_Visible_In_Camera(v3CarPos))
                            {
                                float fDist = Vector3.Magnitude(v3CarPos - Camera.main.transform.position);
                                // Example: a car 150 units away is raised 2.5 units, and one 60
                                // units away gets the 1.5 minimum.
                                float fLift = (5.0f * fDist) / 300.0f;
                                fLift = Mathf.Clamp(fLift, 1.5f, 5.0f);
                                v3CarPos.y += fLift;
                                Vector3 v3Out = Camera.main.WorldToScreenPoint(v3CarPos);

                                if (g_lis_GGSGUIItems[j].img_Pic)
                                {
                                    rrTmp = g_lis_GGSGUIItems[j].img_Pic.getAbsoluteRect();
                                    Vector2 v2Pos;
                                    v2Pos.x = v3Out.x - rrTmp.width / 2.0f;
                                    // WorldToScreenPoint measures y from the bottom and GUI
                                    // positions from the top, so y is flipped and the picture's
                                    // height subtracted to put it above the point.
                                    v2Pos.y = Screen.height - v3Out.y - rrTmp.height;
                                    g_lis_GGSGUIItems[j].img_Pic.setPosition(v2Pos);
                                    g_lis_GGSGUIItems[j].img_Pic.setEnabled(true);
                                }
                            }
                            else
                            {
                                if (g_lis_GGSGUIItems[j].img_Pic)
                                    g_lis_GGSGUIItems[j].img_Pic.setEnabled(false);
                            }
                        }
                    }
                }
            }
        }
    }

    void Update()
    {
        int a;

        // Nothing runs until both data loaders finish, including input handling and car creation.
        if (!XML_DB.g_bLoad_Done || !gDat_Battle.g_bLoad_Done)
            return;

        // Language_Update must fill g_lis_Lang before the two Update_Direct_*_Change calls, which
        // copy texts and sizes from it.
        if (g_bReq_Init == true)
        {
            g_bReq_Init = false;
            InitG();

            if (gDat_Battle.g_nSet_View == 0)
            {
                image3.image = Resources.Load("game/eye_3") as Texture;
            }
            if (gDat_Battle.g_nSet_View == 1)
            {
                image3.image = Resources.Load("game/eye_1_T0") as Texture;
            }
            if (gDat_Battle.g_nSet_View == 2)
            {
                image3.image = Resources.Load("game/eye_1_T1") as Texture;
            }
            print("set view  " + gDat_Battle.g_nSet_View);

            Language_Update();
            Update_Direct_Button_Change();
            Update_Direct_Label_Change();
        }

        // Stage 0 releases an online race from stage 20, so CountDown begins on the next frame.
        if (work_ggs.g_n_CountDownStart == 1) //Already finish car setting
        {
            work_ggs.g_n_CountDownStart = 0;
            g_nBattleStartCountDownStage = 0;

        }

        // While an online race waits at stage 20, the host resends the countdown signal to all
        // players every 61 frames.
        if (g_nBattleStart == 0 && g_nGameMode == 10 &&
            g_nBattleStartCountDownStage == 20 &&
            work_ggs.g_n_RoomHost == 3 &&
            work_ggs.g_n_CountDownStart == 0
            )
        {
            g_nMultiplayer_Start_CountDownCount++;
            if (g_nMultiplayer_Start_CountDownCount > 60)
            {
                work_ggs.Send2AllCountDown();
                g_nMultiplayer_Start_CountDownCount = 0;
            }
        }


        Editor_Input();
        Check_FB_Share();
        Sim_Keyboard();

        AndroidControlling();

        // Creates the cars on the first loaded frame; the routines that follow read gobjs_Car[0].
        InitPlaySet();
        Arrow_Anim();
        AndroidSpecKey();
        ResultMenu_Anim_Capture();
        CountDown();
        MapPos_update();
        Meter_update();
        SpeedUP_Menu_Effect();

        Car_Moving();
        Repos_icon();
        Menu_Wheel_Anim();

        Opening_Show();

        Checking_FB_UserInfo();

        Multiplayer_Other_Pic_Pos_update();

        // Race time is accumulated here for every running car in run stage 1, with the same
        // Time.deltaTime, and Result_Mode compares these times.
        for (a = 0; a < g_nTotalCar; a++)
        {
            CarAI_CKIT ai_player = gobjs_Car[a].GetComponent<CarAI_CKIT>();
            if (ai_player.g_bRun == true)
            {
                if (ai_player.g_nRunStage == 1)
                {
                    ai_player.g_faccRaceTime += Time.deltaTime;
                }
            }
        }

        RandGet_Display();
        // Everything below runs on one frame in ten, three times a second at the 30 fps target.
        g_nRunCount++;
        if (g_nRunCount < 10)
            return;
        g_nRunCount = 0;

        Racing_Menu_Info();

        Running_diff_mode();
        Result_Mode();
        Result_Mode_Multiplayer();
        Result_Mode_Multiplayer_Come();

        // A room close request shows container6, closes the pause menu and leaves the current
        // Google Play Games room if there is one.
        if (work_ggs.g_n_RoomCloseReq == 1)
        {
            g_nRunCount = 0;
            work_ggs.g_n_RoomCloseReq = 0;
            container6.setEnabled(true);
            container3.setEnabled(false);
            GoogleRoom roomToLeave = GoogleGPGS.Instance().GetCurrentRoom();

            if (roomToLeave != null)
            {
                GoogleGPGS.Instance().LeaveRoom(roomToLeave.roomId);
            }
            GoogleGPGSListener.g_n_Allow2Room = 0;
        }
    }

    /// <summary>
    /// Blinks each item icon while the car's pickup counter runs down: scale 1.0 when the counter
    /// is a multiple of 3 and 1.5 otherwise, ending at 1.0 when it reaches 0.
    /// </summary>
    void RandGet_Display()
    {
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();

        if (ai_player.g_n_RandGet_Speed > 0)
        {
            ai_player.g_n_RandGet_Speed--;
            if (ai_player.g_n_RandGet_Speed % 3 == 0)
                image55.setScale(1.0f);
            else
                image55.setScale(1.5f);
        }

        if (ai_player.g_n_RandGet_Gun > 0)
        {
            ai_player.g_n_RandGet_Gun--;
            if (ai_player.g_n_RandGet_Gun % 3 == 0)
                image56.setScale(1.0f);
            else
                image56.setScale(1.5f);
        }

        if (ai_player.g_n_RandGet_Missile > 0)
        {
            ai_player.g_n_RandGet_Missile--;
            if (ai_player.g_n_RandGet_Missile % 3 == 0)
                image57.setScale(1.0f);
            else
                image57.setScale(1.5f);
        }

        if (ai_player.g_n_RandGet_Mine > 0)
        {
            ai_player.g_n_RandGet_Mine--;
            if (ai_player.g_n_RandGet_Mine % 3 == 0)
                image58.setScale(1.0f);
            else
                image58.setScale(1.5f);
        }

    }

    /// <summary>
    /// Adds the prize to the money and saves at once.
    /// </summary>
    void Get_Award(int _Amount)
    {
        g_obs_nMoney += _Amount;
        GQ_DataLSave();
    }

    /// <summary>
    /// Waypoint export. For each object named SB_000 to SB_299 that exists, it casts rays right and
    /// left from 0.2 above the object, up to 1000 units, and writes one WAYPOINT line with the
    /// block position and both hit points to a fixed file path. A side with no hit repeats the
    /// previous block's point, or zero for the first.
    /// </summary>
    public void button7_ClickUp(iGUI.iGUIButton caller)
    {
        System.IO.StreamWriter swScene = System.IO.File.CreateText("e:\\scene000.TXT");
        swScene.WriteLine("<SCENE>");

        Vector3 vHitRight = new Vector3();
        Vector3 vHitLeft = new Vector3();
        Ray rayBlock = new Ray();
        RaycastHit hitInfo;

        for (int i = 0; i < 300; i++)
        {
            GameObject gobjBlock = GameObject.Find("SB_" + i.ToString("000"));
            if (gobjBlock)
            {
                Vector3 vBlockPos = gobjBlock.transform.position;
                vBlockPos.y += 0.2f;
                rayBlock.origin = vBlockPos;

                rayBlock.direction = gobjBlock.transform.right;
                if (Physics.Raycast(rayBlock, out hitInfo, 1000.0f))
                    vHitRight = hitInfo.point;

                rayBlock.direction = -gobjBlock.transform.right;
                if (Physics.Raycast(rayBlock, out hitInfo, 1000.0f))
                    vHitLeft = hitInfo.point;

                string strLine = "<WAYPOINT ID=\"" + i.ToString() +
                    "\" x0=\"" + vBlockPos.x.ToString() + "\" y0=\"" + vBlockPos.y.ToString() + "\" z0=\"" + vBlockPos.z.ToString() +
                    "\" x1=\"" + vHitRight.x.ToString() + "\" y1=\"" + vHitRight.y.ToString() + "\" z1=\"" + vHitRight.z.ToString() +
                    "\" x2=\"" + vHitLeft.x.ToString() + "\" y2=\"" + vHitLeft.y.ToString() + "\" z2=\"" + vHitLeft.z.ToString() +
                    "\" >" + i.ToString() + "</WAYPOINT>";
                swScene.WriteLine(strLine);
            }
        }

        swScene.WriteLine("</SCENE>");
        swScene.Close();
    }

    /// <summary>
    /// Leaves for level 1. Offline modes (below 5) save the item stock and flag track selection,
    /// and mode 10 tells the room the game is complete with stage 5.
    /// </summary>
    public void button3_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        if (g_nGameMode < 5)
        {
            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = ai_player.g_nItem_Gun;
            g_nRec_Item_Speed = ai_player.g_nItem_Speed;
            g_nRec_Item_Missile = ai_player.g_nItem_Missile;
            g_nRec_Item_Mine = ai_player.g_nItem_Mine;
            g_nTestValue = 888;
            g_n_WordGUIStatus = 1;
            GQ_DataLSave();
            g_bReqGotoTrackSel = true;
        }
        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 5;
            work_ggs.Send2All_Back2ChatRoom_CompleteGame();
        }
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Retry: saves the item stock, shows the opening overlay at full opacity and rebuilds the race
    /// in place.
    /// </summary>
    public void button4_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = ai_player.g_nItem_Gun;
        g_nRec_Item_Speed = ai_player.g_nItem_Speed;
        g_nRec_Item_Missile = ai_player.g_nItem_Missile;
        g_nRec_Item_Mine = ai_player.g_nItem_Mine;
        GQ_DataLSave();
        g_f_Open_FadeOutRate = 1.0f;
        container4.setEnabled(true);
        reStartGame();
    }

    /// <summary>
    /// Scene N is at build index N+2, so the next scene is at N+3. If the next scene is still locked,
    /// the player goes back to level 1, track selection.
    /// </summary>
    public void button5_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        int nNextLevel = gDat_Battle.g_s_nSceneID + 3;
        int nNextScene = gDat_Battle.g_s_nSceneID + 1;
        if (nNextScene >= XML_DB.g_lis_Scene.Count)
            nNextScene = XML_DB.g_lis_Scene.Count - 1;

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        g_nRec_Item_Gun = ai_player.g_nItem_Gun;
        g_nRec_Item_Speed = ai_player.g_nItem_Speed;
        g_nRec_Item_Missile = ai_player.g_nItem_Missile;
        g_nRec_Item_Mine = ai_player.g_nItem_Mine;
        gDat_Battle.g_nSet_View = g_nPrev_View_Type;

        // nNextScene is clamped to the last scene, so on the final scene that scene's own lock
        // flag decides.
        int nNextLock = lis_SceneData[nNextScene].nLock;
        if (gDat_Battle.g_s_nSceneID < XML_DB.g_lis_Scene.Count && nNextLock == 0)
        {
            GQ_DataLSave();
            Application.LoadLevel(nNextLevel);
        }
        else
        {
            g_nTestValue = 888;
            g_n_WordGUIStatus = 1;
            gDat_Battle.g_nSet_View = g_nPrev_View_Type;
            GQ_DataLSave();
            g_bReqGotoTrackSel = true;
            Application.LoadLevel(1);
        }
    }

    /// <summary>
    /// Resume: closes the pause menu and restores normal time.
    /// </summary>
    public void button6_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);
        Time.timeScale = 1.0f;
        g_nPopUpMenuStage = 0;
    }

    /// <summary>
    /// Restart from the pause menu. Music stops and the race is rebuilt before time is restored, so
    /// the new countdown runs at normal speed.
    /// </summary>
    public void button14_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        bgmMusic.Stop();
        container3.setEnabled(false);
        g_f_Open_FadeOutRate = 1.0f;
        container4.setEnabled(true);
        reStartGame();
        Time.timeScale = 1.0f;
    }

    /// <summary>
    /// Quit from the pause menu to level 1. Offline modes save the item stock first, and mode 10
    /// tells the room the game is unfinished with stage 2.
    /// </summary>
    public void button15_ClickUp(iGUI.iGUIButton caller)
    {
        g_nPopUpMenuStage = 0;
        XML_DB.SndEffect_Play(4);
        container3.setEnabled(false);
        if (g_nGameMode < 5)
        {
            Time.timeScale = 1.0f;
            g_nTestValue = 888;
            g_n_WordGUIStatus = 1;
            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            g_nRec_Item_Gun = ai_player.g_nItem_Gun;
            g_nRec_Item_Speed = ai_player.g_nItem_Speed;
            g_nRec_Item_Missile = ai_player.g_nItem_Missile;
            g_nRec_Item_Mine = ai_player.g_nItem_Mine;
            GQ_DataLSave();
            g_bReqGotoTrackSel = true;
        }
        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 2;
            work_ggs.Send2All_Back2ChatRoom_UnfinishedGame();
        }
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Applies the SEQ 0 language rows to the registered buttons. A row whose Name matches the
    /// button's variableName sets its text and font size, and a row whose VAR matches sets only the
    /// size. Sizes are scaled by the aspect ratio over 1.777, so a 16:9 screen keeps the base size
    /// and a 4:3 screen gets 75% of it.
    /// </summary>
    void Update_Direct_Button_Change()
    {
        float fAspectRatio = (float)Screen.width / (float)Screen.height / 1.777f;
        for (int i = 0; i < g_lis_igui_btn.Count; i++)
        {
            if (g_lis_igui_btn[i])
            {
                for (int j = 0; j < g_lis_Lang.Count; j++)
                {
                    if (g_lis_Lang[j].Name == g_lis_igui_btn[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_btn[i].label.text = g_lis_Lang[j].sTEXT;
                        g_lis_igui_btn[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fAspectRatio);
                    }
                    if (g_lis_Lang[j].VAR == g_lis_igui_btn[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_btn[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fAspectRatio);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same matching as the button version, applied to the registered labels.
    /// </summary>
    void Update_Direct_Label_Change()
    {
        float fAspectRatio = (float)Screen.width / (float)Screen.height / 1.777f;
        for (int i = 0; i < g_lis_igui_lbl.Count; i++)
        {
            if (g_lis_igui_lbl[i])
            {
                for (int j = 0; j < g_lis_Lang.Count; j++)
                {
                    if (g_lis_Lang[j].Name == g_lis_igui_lbl[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_lbl[i].label.text = g_lis_Lang[j].sTEXT;
                        g_lis_igui_lbl[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fAspectRatio);
                    }
                    if (g_lis_Lang[j].VAR == g_lis_igui_lbl[i].variableName && g_lis_Lang[j].SEQ == 0)
                    {
                        g_lis_igui_lbl[i].setDynamicFontSize(g_lis_Lang[j].fDFS * fAspectRatio);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Toggles anti slip-out, updates the icon and the car, and saves it under key 49.
    /// </summary>
    public void image29_Click(iGUI.iGUIImage caller)
    {
        if (g_nPopUpMenuStage == 1)
            return;

        XML_DB.SndEffect_Play(4);
        if (g_nAntiSO == 0)
            g_nAntiSO = 1;
        else
            g_nAntiSO = 0;
        AntiSlipOut_Update();
        GQ_DataLSave();
    }

    /// <summary>
    /// Reads the captured screenshot from persistentDataPath and posts it with a fixed caption
    /// through FacebookSNS. Check_FB_Share picks up the result from the FacebookSNSListener flags.
    /// </summary>
    void Publish_Image_On_Facebook()
    {
        string strScrCap = Application.persistentDataPath + "/" + screenshotFilename;
        byte[] imgBytes = System.IO.File.ReadAllBytes(strScrCap);
        FacebookSNS.Instance().PostImage(imgBytes, "::: Armored Off-Road Racing :::\nGoogle Play: http://play.example/offroad \nAmazon : http://amazon.example/offroad \nIOS : http://ios.example/offroad");
    }

    /// <summary>
    /// Two-step share. Without network it only shows a message. The first click starts the
    /// screenshot sequence and makes the button passive. The second click, once
    /// ResultMenu_Anim_Capture has shown the preview and reset passive, hides the preview, posts
    /// the image, sets share status 1 for Check_FB_Share and returns to stage 0.
    /// </summary>
    public void button16_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            label23.opacity = 1.0f;
            label23.setEnabled(true);
            label23.label.text = XML_Get_ITEM_Text("label23", 2);
            return;
        }

        label23.setEnabled(false);
        if (g_n_Facebook_Stage == 0)
        {
            g_n_Start_Screen_Capture = 1;
            g_n_Facebook_Stage = 1;
            g_nScreenCapture_TimeCount = 0;
            button16.label.text = XML_Get_ITEM_Text("button16", 1);
            button16.passive = true;
        }
        else
        {
            image33.setEnabled(false);
            button16.passive = true;
            Publish_Image_On_Facebook();
            g_nFB_Share_Status = 1;
            button16.label.text = XML_Get_ITEM_Text("button16", 6);
            g_n_Facebook_Stage = 0;
            if (!work_ggs.g_b_Hide_Ranking)
                label23.label.text = XML_Get_ITEM_Text("label23", 0);
            else
                label23.label.text = XML_Get_ITEM_Text("label23", 3);
            g_n_Facebook_logon_status = 0;
        }
    }

    /// <summary>
    /// Counts any non-empty reply from GetHtmlFromUri as connected.
    /// </summary>
    public bool IsConnected(string hostedURL)
    {
        try
        {
            string strHtml = GetHtmlFromUri(hostedURL);
            if (strHtml == string.Empty)
                return false;
            return true;
        }
        catch (IOException)
        {
            return false;
        }
    }

    /// <summary>
    /// Sends a blocking GET and returns the first 80 characters of a reply with status 200 to 298.
    /// Exceptions, including the ones HttpWebRequest throws for error statuses, give an empty
    /// string. All 80 buffer slots are appended, so a shorter body is padded with '\0' and any
    /// accepted reply is non-empty.
    /// </summary>
    public string GetHtmlFromUri(string resource)
    {
        string strHtml = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                bool bSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (bSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        char[] cs = new char[80];
                        reader.Read(cs, 0, cs.Length);
                        foreach (char ch in cs)
                        {
                            strHtml += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            return string.Empty;
        }
        return strHtml;
    }

    public void button17_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Returns the SHA-256 hash of the input's ASCII bytes as 64 uppercase hex characters, two per
    /// byte from "X2". Characters outside ASCII are encoded as '?' before hashing.
    /// </summary>
    public string Md5Sum(string input)
    {
        SHA256 sha = SHA256.Create();
        byte[] inputBytes = Encoding.ASCII.GetBytes(input);
        byte[] hashBytes = sha.ComputeHash(inputBytes);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hashBytes.Length; i++)
        {
            sb.Append(hashBytes[i].ToString("X2"));
        }
        return sb.ToString();
    }

    /// <summary>
    /// Toggles the Facebook profile picture. From state 0 it loads the picture if logged in;
    /// otherwise it starts a login and waits in state 2, which Checking_FB_UserInfo ends. From
    /// state 1 it hides the picture. Clicks in state 2 are ignored.
    /// </summary>
    public void button18_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_n_Show_FB_Profile_Pic == 2)
            return;

        XML_DB.SndEffect_Play(4);
        if (g_n_Show_FB_Profile_Pic == 0)
        {
            g_n_Show_FB_Profile_Pic = 1;
            button18.label.text = XML_Get_ITEM_Text("button18", 1);
            if (g_n_FB_Logon == 1)
            {
                StartCoroutine(Load_Facebook_Image(g_str_User_ID));
            }
            else
            {
                g_n_Show_FB_Profile_Pic = 2;
                g_n_FB_wait_login_count = 0;
                FacebookSNS.Instance().Login();
            }
        }
        else
        {
            button18.label.text = XML_Get_ITEM_Text("button18", 0);
            g_n_Show_FB_Profile_Pic = 0;
            image34.setEnabled(false);
        }
    }

    /// <summary>
    /// Coroutine that downloads the large profile picture for the given user ID, waits for the
    /// download, then copies it into Texx2D and shows it in image34.
    /// </summary>
    IEnumerator Load_Facebook_Image(string _strFBID)
    {
        Texx2D = new Texture2D(4, 4);
        string url = "http://graph.facebook.com/" + _strFBID + "/picture?type=large";
        WWW www = new WWW(url);
        yield return www;
        www.LoadImageIntoTexture(Texx2D);
        image34.image = Texx2D;
        image34.setEnabled(true);
    }

    /// <summary>
    /// Touch controls while a race runs and no result is shown. Each touch is tested against the
    /// control rects in a fixed order, with y flipped because touch positions start at the bottom
    /// and iGUI rects at the top. Brake wins over throttle, turbo and reposition act every frame
    /// they are held and enabled, and weapons fire once per new touch through the trigger flags.
    /// </summary>
    void AndroidControlling()
    {
        if (container2.enabled)
            return;
        if (gobjs_Car.Length <= 0)
            return;
        if (g_nBattleStart != 1)
            return;

        Vector3 vTouch;
        bool bTouched = false;
        bool bBrake = false;
        bool bSpeed = false;
        bool bSpeedUp = false;
        bool bRepos = false;
        bool bGun = false;
        bool bMissile = false;
        bool bAutoDrive = false;
        bool bMine = false;

        foreach (Touch touch in Input.touches)
        {
            bTouched = true;
            vTouch = touch.position;
            vTouch.y = Screen.height - vTouch.y;
            // The else-if chain lets one touch press only one control; where rects overlap, the
            // earlier test wins. Several fingers can still press several controls.
            if (button8.rect.Contains(vTouch))
                bBrake = true;
            else if (button9.rect.Contains(vTouch))
                bSpeed = true;
            else if (button10.rect.Contains(vTouch))
                bSpeedUp = true;
            else if (button19.rect.Contains(vTouch))
                bRepos = true;
            else if (image56.rect.Contains(vTouch))
                bGun = true;
            else if (image57.rect.Contains(vTouch))
                bMissile = true;
            else if (image58.rect.Contains(vTouch))
                bMine = true;
            else if (image55.rect.Contains(vTouch))
                bAutoDrive = true;
        }

        // Brake press or release runs every frame, so without a brake touch the car receives the
        // release command continuously.
        if (bBrake)
            Act_Brake_KeyDown();
        else
            Act_Brake_KeyUp();

        // While braking, the throttle is neither pressed nor released, so its previous state
        // stays.
        if (!bBrake)
        {
            if (bSpeed)
                Act_Speed_KeyDown();
            else
                Act_Speed_KeyUp();
        }

        if (bSpeedUp && button10.enabled)
            Act_SpeedUp_KeyDown();

        if (bRepos && button19.enabled)
        {
            CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
            ai_player.Reposition_ClosePoint();
        }

        if (bGun && !g_b_Trigger_Gun)
        {
            g_b_Trigger_Gun = true;
            Act_Gun_KeyDown();
        }
        else if (!bGun && g_b_Trigger_Gun)
        {
            g_b_Trigger_Gun = false;
            Act_Gun_KeyUp();
        }

        if (bMissile && !g_b_Trigger_Missile)
        {
            g_b_Trigger_Missile = true;
            Act_Missile_KeyDown();
        }
        else if (!bMissile && g_b_Trigger_Missile)
        {
            g_b_Trigger_Missile = false;
            Act_Missile_KeyUp();
        }

        if (bAutoDrive && !g_b_Trigger_AutoDrive)
        {
            g_b_Trigger_AutoDrive = true;
            Act_AutoDrive_KeyDown();
        }
        else if (!bAutoDrive && g_b_Trigger_AutoDrive)
        {
            g_b_Trigger_AutoDrive = false;
            Act_AutoDrive_KeyUp();
        }

        if (bMine && !g_b_Trigger_Mine)
        {
            g_b_Trigger_Mine = true;
            Act_Mine_KeyDown();
        }
        else if (!bMine && g_b_Trigger_Mine)
        {
            g_b_Trigger_Mine = false;
            Act_Mine_KeyUp();
        }
    }

    public void button19_ClickUp(iGUI.iGUIButton caller)
    {
    }

    /// <summary>
    /// Cycles sensitivity 0 to 4 and back to 0, so a press at 4 gives index 0, which is 0.5 on the
    /// car. The label text and the car are updated and the value is saved.
    /// </summary>
    public void button20_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        g_nRec_Sensitive++;
        if (g_nRec_Sensitive > 4)
            g_nRec_Sensitive = 0;
        button20.label.text = XML_Get_ITEM_Text("button20", g_nRec_Sensitive);

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        switch (g_nRec_Sensitive)
        {
            case 0: ai_player.g_f_Sensitive = 0.5f; break;
            case 1: ai_player.g_f_Sensitive = 0.75f; break;
            case 2: ai_player.g_f_Sensitive = 1.0f; break;
            case 3: ai_player.g_f_Sensitive = 1.25f; break;
            case 4: ai_player.g_f_Sensitive = 1.5f; break;
        }
        GQ_DataLSave();
    }

    /// <summary>
    /// Toggles the accelerometer axis swap between 0 and 1, updates its label and the player's car,
    /// and saves it.
    /// </summary>
    public void button22_ClickUp(iGUI.iGUIButton caller)
    {
        XML_DB.SndEffect_Play(4);
        g_nSet_Accelero_Axis_Swap++;
        if (g_nSet_Accelero_Axis_Swap > 1)
            g_nSet_Accelero_Axis_Swap = 0;
        button22.label.text = XML_Get_ITEM_Text("button22", g_nSet_Accelero_Axis_Swap);

        CarAI_CKIT ai_player = gobjs_Car[0].GetComponent<CarAI_CKIT>();
        ai_player.g_nSet_Accelero_Axis_Swap = g_nSet_Accelero_Axis_Swap;
        GQ_DataLSave();
    }

    /// <summary>
    /// Fades the opening overlay by 0.01 per frame, so from 1.0 it takes about 100 frames, a little
    /// over 3 s at 30 fps, to drop below zero and hide. The fade holds while an online race waits
    /// at stage 20.
    /// </summary>
    void Opening_Show()
    {
        if (container4.enabled == false)
            return;
        if (g_nBattleStartCountDownStage == 20)
            return;
        g_f_Open_FadeOutRate -= 0.01f;
        container4.opacity = g_f_Open_FadeOutRate;

        if (g_f_Open_FadeOutRate < 0.0f)
        {
            container4.setEnabled(false);
        }
    }

    /// <summary>
    /// Sends a weapon use to the other players only in the online mode. The payload is
    /// "type_px_py_pz_qw_qx_qy_qz" as message 140. The floats are written in the invariant
    /// culture, as the receiver parses them.
    /// </summary>
    void SendWeapon2Other(int _nType, Vector3 v3Pos, Quaternion quaRot)
    {
        if (work_ggs.g_n_GameMode != 10)
            return;
        // Example: a gun event (2) at (1.5, 0, -3) with the identity rotation gives
        // "2_1.5_0_-3_1_0_0_0".
        string strPData = _nType.ToString();

        strPData += "_" + v3Pos.x.ToString(CultureInfo.InvariantCulture);
        strPData += "_" + v3Pos.y.ToString(CultureInfo.InvariantCulture);
        strPData += "_" + v3Pos.z.ToString(CultureInfo.InvariantCulture);

        strPData += "_" + quaRot.w.ToString(CultureInfo.InvariantCulture);
        strPData += "_" + quaRot.x.ToString(CultureInfo.InvariantCulture);
        strPData += "_" + quaRot.y.ToString(CultureInfo.InvariantCulture);
        strPData += "_" + quaRot.z.ToString(CultureInfo.InvariantCulture);

        string strJSON = work_ggs.Convert2JSON("140", string.Empty,
            GoogleGPGS.Instance().GetSelfParticipantId(), strPData);
        work_ggs.Net_Msg_Send_Reliable(strJSON);
    }

    /// <summary>
    /// Polls the Facebook listener. When user info arrives (flag 1), it copies the ID, name and
    /// profile, saves them under tags S7-S9, and sets the flag to 2 so this happens once. While
    /// button18 waits for a login (state 2), a flag of 2 starts the picture download; after 120
    /// frames, about 4 s, or a reported login failure, the button goes back to state 0.
    /// </summary>
    void Checking_FB_UserInfo()
    {
        if (FacebookSNSListener.g_n_UserInfoArrived == 1)
        {
            g_n_FB_Logon = 1;
            FacebookSNSListener.g_n_UserInfoArrived = 2;

            g_str_User_ID = FacebookSNSListener.g_str_User_ID;
            g_str_User_Name = FacebookSNSListener.g_str_User_Name;
            g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;

            GQ_DataLSave();
        }

        if (g_n_Show_FB_Profile_Pic == 2)
        {
            if (FacebookSNSListener.g_n_UserInfoArrived == 2)
            {
                g_n_Show_FB_Profile_Pic = 1;
                button18.label.text = XML_Get_ITEM_Text("button18", 1);
                StartCoroutine(Load_Facebook_Image(g_str_User_ID));
            }
            g_n_FB_wait_login_count++;
            if (g_n_FB_wait_login_count >= 120)
            {
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);
            }

            if (FacebookSNSListener.g_n_loginFail == 1)
            {
                FacebookSNSListener.g_n_loginFail = 0;
                g_n_Show_FB_Profile_Pic = 0;
                button18.label.text = XML_Get_ITEM_Text("button18", 0);
            }
        }
    }

    /// <summary>
    /// Leaves for level 1 and raises the room close request; mode 10 first sets stage 12 in
    /// work_ggs.
    /// </summary>
    public void button21_ClickUp(iGUI.iGUIButton caller)
    {
        if (g_nGameMode == 10)
        {
            work_ggs.g_n_Stage_Game = 12;
        }
        Application.LoadLevel(1);
        work_ggs.g_n_RoomCloseReq = 1;
    }

    void Language_Update()
    {
        SQL_2_LANG();
    }

    /// <summary>
    /// Rebuilds g_lis_Lang from the BTN entries of the language resource chosen by g_str_Lang; each
    /// entry's Name, Var, SEQ, DFS and TEXT attributes become one row. The list is cleared first,
    /// so a reload replaces the rows instead of adding to them.
    /// </summary>
    void SQL_2_LANG()
    {
        g_lis_Lang.Clear();

        TextAsset langTextAsset = (TextAsset)Resources.Load("xml/" + g_lang_table_name + g_str_Lang, typeof(TextAsset));
        string xmlLang_toString = langTextAsset.ToString();
        XMLInStream xmlStream = new XMLInStream(xmlLang_toString);

        xmlStream.List("BTN", entryStream =>
        {
            string strname;
            int nseq;
            string strvar;
            float fDFS;
            string strtext;
            entryStream.Attribute("Name", out strname).Attribute("Var", out strvar).Attribute("SEQ", out nseq).Attribute("DFS", out fDFS).Attribute("TEXT", out strtext);
            clsLang langItem = new clsLang();
            langItem.Name = strname;
            langItem.SEQ = nseq;
            langItem.VAR = strvar;
            langItem.fDFS = fDFS;
            langItem.sTEXT = XML_TO_STRING_ADD_LineBreak(strtext);
            g_lis_Lang.Add(langItem);
        });
    }

    /// <summary>
    /// "~" marks a line break: "Lap~Time" becomes "Lap" and "Time" on two lines, and text without
    /// "~" is returned as it is.
    /// </summary>
    string XML_TO_STRING_ADD_LineBreak(string strSource)
    {
        string strdest;
        string[] sarr = strSource.Split('~');
        strdest = sarr[0];
        for (int i = 1; i < sarr.Length; i++)
        {
            strdest = strdest + "\n" + sarr[i];
        }
        return strdest;
    }

    /// <summary>
    /// True if any row has this VAR and SEQ; rows are matched on VAR here, not Name.
    /// </summary>
    public static bool CHK_VAR_Exist(string strVar, int nSeq)
    {
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Text of the first row with this VAR and SEQ, or "none" when there is no match.
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq)
    {
        string strRet = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return strRet;
    }

    /// <summary>
    /// Font size of the first row with this VAR and SEQ, scaled by the aspect ratio over 1.777.
    /// When nothing matches it returns an unscaled 0.5.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq)
    {
        float fRet = 0.5f;
        float fAspectRatio = (float)Screen.width / (float)Screen.height;
        fAspectRatio = fAspectRatio / 1.777f;
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].VAR == strVar && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].fDFS * fAspectRatio;
            }
        }
        return fRet;
    }

    /// <summary>
    /// Text of the first row whose Name and SEQ match; XML_Get_ITEM_Text("button20", 2) gives
    /// button20's text for sensitivity index 2. It returns "none" before the table loads or when no
    /// row matches.
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq)
    {
        string strRet = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++)
        {
            if (g_lis_Lang[i].Name == strName && g_lis_Lang[i].SEQ == nSeq)
            {
                return g_lis_Lang[i].sTEXT;
            }
        }
        return strRet;
    }
	
    /// <summary>
    /// Parses the saved record, made of key_value pairs each followed by '#'. Splitting on both '_'
    /// and '#' gives alternating keys and values: "0_500#1_3#" becomes "0", "500", "1", "3" and an
    /// empty last piece that the Length-1 bound skips, giving money 500 and 3 guns. Every key must
    /// be an integer. Without a record the text stays "none" and the loop does not run.
    /// </summary>
    void GQ_DataLoad()
    {
        string strQuery = "none";
        if (ES2.Exists("AORQ.DAT?tag=NN"))
        {
            strQuery = ES2.Load<string>("AORQ.DAT?tag=NN");
            // A saved record means language selection is not requested again.
            XML_DB.g_b_req_lang_sel = false;
        }

        string[] sarray1 = strQuery.Split('_', '#');
        string[] sarray2;
        string strK;
        string strL;
        int nKey;

        //分析
        for (int i = 0; i < sarray1.Length - 1; i = i + 2)
        {
            strK = sarray1[i];
            nKey = int.Parse(strK);
            strL = sarray1[i + 1];
            sarray2 = strL.Split('@');

            // Key 1000 values are '@'-separated scene records in the order index, rank, lock,
            // trial, score2, score3. Records with an index outside lis_SceneData are ignored.
            if (nKey == 1000)
            {
                if (sarray2.Length > 5)
                {
                    strL = sarray2[0];
                    int nIdx = int.Parse(strL);
                    if (nIdx >= 0 && nIdx < lis_SceneData.Count)
                    {
                        strL = sarray2[1];
                        lis_SceneData[nIdx].nRank = int.Parse(strL);
                        strL = sarray2[2];
                        lis_SceneData[nIdx].nLock = int.Parse(strL);
                        strL = sarray2[3];
                        lis_SceneData[nIdx].nTrial = int.Parse(strL);
                        strL = sarray2[4];                          //score 2
                        lis_SceneData[nIdx].nScore2 = int.Parse(strL);
                        strL = sarray2[5];                          //score 3
                        lis_SceneData[nIdx].nScore3 = int.Parse(strL);
                    }
                }
            }

            // Keys below 1000 without a case here are ignored on load but kept by GQ_DataLSave.
            if (nKey < 1000 && sarray2.Length > 0)
            {
                switch (nKey)
                {
                    case 0: g_obs_nMoney = int.Parse(sarray2[0]); break;
                    case 1: g_nRec_Item_Gun = int.Parse(sarray2[0]); break;
                    case 2: g_nRec_Item_Speed = int.Parse(sarray2[0]); break;
                    case 3: g_nRec_Item_Missile = int.Parse(sarray2[0]); break;
                    case 4: g_nRec_Item_Mine = int.Parse(sarray2[0]); break;
                    case 5: gDat_Battle.g_nSet_View = int.Parse(sarray2[0]); break;
                    case 6: g_nSet_Ctrl = int.Parse(sarray2[0]); break;
                    // The sound switch is written to this class, XML_DB and gDat_Battle in one
                    // assignment.
                    case 7: XML_DB.g_nSet_SW_Snd = g_nSet_SW_Snd = gDat_Battle.g_nSet_SW_Snd = int.Parse(sarray2[0]); break;
                    case 8: g_nSet_SW_Music = int.Parse(sarray2[0]); break;
                    case 9: g_nSet_SW_Vibra = int.Parse(sarray2[0]); break;

                    case 13: g_nSet_Accelero_Axis_Swap = int.Parse(sarray2[0]); break;

                    case 17: g_obs_Now_nAdvClick = int.Parse(sarray2[0]); break; //現在廣告被點選
                    case 18: g_obs_Now_nFBShare = int.Parse(sarray2[0]); break; //現在Facebook分享

                    case 24: g_nRec_Daily_FBShare = int.Parse(sarray2[0]); break; //記錄每日分享FB

                    case 35: g_n_BattleCount = int.Parse(sarray2[0]); break;
                    case 42: g_n_tmp_Acc_Score_Battle_New = int.Parse(sarray2[0]); break;
                    case 43: g_n_WordGUIStatus = int.Parse(sarray2[0]); break;
                    case 44: g_nRec_Sensitive = int.Parse(sarray2[0]); break;


                    case 45: g_n_FB_Logon = int.Parse(sarray2[0]); break;

                    case 46: g_nRec_Daily_Score_Multi = int.Parse(sarray2[0]); break; //今日得分
                    case 47: g_nRec_Acc_Score_Multi = int.Parse(sarray2[0]); break; //累積分數

                    case 48: g_nCarSel = int.Parse(sarray2[0]); break;
                    case 49: g_nAntiSO = int.Parse(sarray2[0]); break;
                    case 53: g_nFBNew = int.Parse(sarray2[0]); break;
                    case 54: g_nGameMode = int.Parse(sarray2[0]); break;

                    case 55: g_nSel_PlatformID = int.Parse(sarray2[0]); break;
                    case 56: g_nTrackSel = int.Parse(sarray2[0]); break;

                    case 59: g_nRec_Acc_FBShare = int.Parse(sarray2[0]); break; //記錄累積分享FB
                    case 60: g_n_RecordAllow = int.Parse(sarray2[0]); break; //允許上傳記錄

                    case 61: g_n_CS0_Color = int.Parse(sarray2[0]); print("load color " + g_n_CS0_Color); break;
                    case 62: g_n_CS1_Engine = int.Parse(sarray2[0]); break;
                    case 63: g_n_CS2_Turbo = int.Parse(sarray2[0]); break;
                    case 64: g_n_CS3_Gear = int.Parse(sarray2[0]); break;
                    case 65: g_n_CS4_Wheel = int.Parse(sarray2[0]); break;
                    case 66: g_n_CS5_brake = int.Parse(sarray2[0]); break;
                    case 67: g_n_CS6_susp = int.Parse(sarray2[0]); break;
                }
            }
        }

        //以下為FB USER 資訊
        if (ES2.Exists("AORQ.DAT?tag=S7"))
        {
            g_str_User_ID = ES2.Load<string>("AORQ.DAT?tag=S7");
        }

        if (ES2.Exists("AORQ.DAT?tag=S8"))
        {
            g_str_User_Name = ES2.Load<string>("AORQ.DAT?tag=S8");
        }

        if (ES2.Exists("AORQ.DAT?tag=S9"))
        {
            g_str_User_Profile = ES2.Load<string>("AORQ.DAT?tag=S9");
        }
    }

    /// <summary>
    /// Rewrites the stored record from its existing keys instead of building it from scratch. Known
    /// keys get the current field value, 1000 records are rebuilt from lis_SceneData, 1001 entries
    /// are copied as they are, and other keys below 1000 keep their stored text. Keys of 1002 and
    /// above are dropped, and keys missing from the record are never added, so with no record an
    /// empty string is saved. The Facebook user fields are written every time.
    /// </summary>
    void GQ_DataLSave()
    {
        string strQuery = "none";

        if (ES2.Exists("AORQ.DAT?tag=NN"))
        {
            strQuery = ES2.Load<string>("AORQ.DAT?tag=NN");
        }
        print("GLSload " + strQuery);

        string[] sarray1 = strQuery.Split('_', '#');
        string[] sarray2;
        string strK;
        string strL;
        int nKey;
        int i;
        string strDes = string.Empty;

        //分析
        for (i = 0; i < sarray1.Length - 1; i = i + 2)
        {
            strK = sarray1[i];
            nKey = int.Parse(strK);
            strL = sarray1[i + 1];
            sarray2 = strL.Split('@');

            if (nKey == 1000)
            {
                if (sarray2.Length > 5)
                {
                    strL = sarray2[0];
                    int nIdx = int.Parse(strL);
                    if (nIdx >= 0 && nIdx < lis_SceneData.Count)
                    {
                        // Scene 2 with rank 1, unlocked and trial 1 is rewritten as
                        // "1000_2@1@0@1@0@0@#". The trailing '@' gives an empty seventh piece,
                        // which the load's "Length > 5" test accepts.
                        strDes += "1000_";        //再寫入
                        strDes += nIdx + "@";

                        sarray2[1] = lis_SceneData[nIdx].nRank.ToString();
                        strDes += sarray2[1] + "@";

                        sarray2[2] = lis_SceneData[nIdx].nLock.ToString();
                        strDes += sarray2[2] + "@";

                        sarray2[3] = lis_SceneData[nIdx].nTrial.ToString();
                        strDes += sarray2[3] + "@";

                        sarray2[4] = lis_SceneData[nIdx].nScore2.ToString();
                        strDes += sarray2[4] + "@";

                        sarray2[5] = lis_SceneData[nIdx].nScore3.ToString();
                        strDes += sarray2[5] + "@";

                        strDes += "#";

                    }
                }
            }

            if (nKey == 1001)
            {
                strDes += strK + "_" + strL + "#";
            }

            if (nKey < 1000 && sarray2.Length > 0)
            {
                switch (nKey)
                {
                    case 0: sarray2[0] = g_obs_nMoney.ToString(); break;
                    case 1: sarray2[0] = g_nRec_Item_Gun.ToString(); break;
                    case 2: sarray2[0] = g_nRec_Item_Speed.ToString(); break;
                    case 3: sarray2[0] = g_nRec_Item_Missile.ToString(); break;
                    case 4: sarray2[0] = g_nRec_Item_Mine.ToString(); break;

                    case 5: sarray2[0] = gDat_Battle.g_nSet_View.ToString(); break;
                    case 6: sarray2[0] = g_nSet_Ctrl.ToString(); break;

                    case 7: sarray2[0] = XML_DB.g_nSet_SW_Snd.ToString(); break;
                    case 8: sarray2[0] = g_nSet_SW_Music.ToString(); break;
                    case 9: sarray2[0] = g_nSet_SW_Vibra.ToString(); break;

                    case 13: sarray2[0] = g_nSet_Accelero_Axis_Swap.ToString(); break;

                    case 17: sarray2[0] = g_obs_Now_nAdvClick.ToString(); break; //現在廣告被點選
                    case 18: sarray2[0] = g_obs_Now_nFBShare.ToString(); break; //現在Facebook分享
                    case 24: sarray2[0] = g_nRec_Daily_FBShare.ToString(); break; //記錄每日分享FB

                    case 35: sarray2[0] = g_n_BattleCount.ToString(); break;
                    case 42: sarray2[0] = g_n_tmp_Acc_Score_Battle_New.ToString(); break;
                    case 43: sarray2[0] = g_n_WordGUIStatus.ToString(); break;
                    case 44: sarray2[0] = g_nRec_Sensitive.ToString(); break;

                    case 45: sarray2[0] = g_n_FB_Logon.ToString(); break;
                    case 46: sarray2[0] = g_nRec_Daily_Score_Multi.ToString(); break; //今日得分
                    case 47: sarray2[0] = g_nRec_Acc_Score_Multi.ToString(); break; //累積分數

                    case 48: sarray2[0] = g_nCarSel.ToString(); break;
                    case 49: sarray2[0] = g_nAntiSO.ToString(); break; //反滑位
                    case 53: sarray2[0] = g_nFBNew.ToString(); break;

                    case 54: sarray2[0] = g_nGameMode.ToString(); break;
                    case 55: sarray2[0] = g_nSel_PlatformID.ToString(); break;
                    case 56: sarray2[0] = g_nTrackSel.ToString(); break;

                    case 59: sarray2[0] = g_nRec_Acc_FBShare.ToString(); break; //記錄累積分享FB
                    case 60: sarray2[0] = g_n_RecordAllow.ToString(); break; //上傳記錄


                    // The default branch keeps the stored text, so keys such as 61-67 (car color
                    // and parts) are written back unchanged.
                    default: break;
                }

                strDes += nKey + "_" + sarray2[0] + "#";
            }
        }
        // Overwrites the whole record under the NN tag with the rebuilt string.
        ES2.Save<string>(strDes, "AORQ.DAT?tag=NN");

        //以下為FB USER 資訊
        ES2.Save<string>(g_str_User_ID, "AORQ.DAT?tag=S7");
        ES2.Save<string>(g_str_User_Name, "AORQ.DAT?tag=S8");
        ES2.Save<string>(g_str_User_Profile, "AORQ.DAT?tag=S9");
    }
}
