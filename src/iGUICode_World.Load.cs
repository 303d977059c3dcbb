/*
 * Restores saved game progress and settings from ES2 storage into this component, into the static
 * XML_DB fields and into work_ggs. Q_DataLoad reads one packed string under the NN tag and splits
 * it into tag/field pairs. Tag 1000 fills one entry of lis_SceneData, tag 1001 fills one entry of
 * lis_CarData, and tags below 1000 set single numeric fields. Ten more strings, tagged S0 to S9,
 * are then loaded directly without parsing. Both lists must already hold their entries before the
 * call, because records whose id is out of range are dropped.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using System.Runtime.InteropServices;

public partial class iGUICode_World : MonoBehaviour
{

    /// <summary>
    /// Decodes the packed save string one tag/field pair at a time, then loads the standalone
    /// strings. Example: "0_500#1000_3@2@0@1@10@20" splits into ["0","500","1000","3@2@0@1@10@20"].
    /// The pair (0,"500") sets g_obs_nMoney to 500. The pair (1000, ...) sets scene 3 to rank 2,
    /// lock 0, trial 1, nScore2 10 and nScore3 20. A field missing from the string leaves its
    /// member at its prior value.
    /// </summary>
    void Q_DataLoad()
    {
        // When no packed save exists, "none" splits into a single element, so the loop never runs
        // and no Convert call sees it.
        string str_value = "none";
        if (ES2.Exists("AORQ.DAT?tag=NN"))
        {
            str_value = ES2.Load<string>("AORQ.DAT?tag=NN");
            // The language-selection request is cleared only when a packed save was found, so a
            // first run keeps whatever value XML_DB already holds.
            XML_DB.g_b_req_lang_sel = false;
        }
        // '_' and '#' act the same, so either may join a tag to its field or one pair to the next.
        // Only position decides the role: even indexes are tags and odd indexes are fields.
        char[] sepa_Entry = { '_', '#' };
        char[] sepa_Field = { '@' };
        string[] strEntries = str_value.Split(sepa_Entry);
        string str_prefix;
        string str_field;
        int n_tag;

        // The Length-1 bound with a step of 2 reads whole pairs only. A trailing tag that has no
        // field after it is ignored.
        for (int i = 0; i < strEntries.Length-1; i+=2)
        {
            str_prefix = strEntries[i];
            // A tag that is not numeric makes Convert.ToInt32 throw, which ends the method. Later
            // pairs and the S0–S9 strings are then not loaded.
            n_tag = System.Convert.ToInt32(str_prefix);
            str_field = strEntries[i + 1];
            // A field with no '@' gives a one-element array, which is all that the scalar tags
            // below 1000 use.
            string[] strValue = str_field.Split(sepa_Field);
            // A scene record needs at least six parts: id, rank, lock, trial, nScore2, nScore3.
            // Shorter records are skipped, and parts after index 5 are ignored.
            if (n_tag == 1000 && strValue.Length > 5)
            {
                str_field = strValue[0];
                int nCID = int.Parse(str_field);
                // An id outside the list's current range is dropped silently. A negative id is
                // also dropped, and neither case throws.
                if (nCID >= 0 && nCID < lis_SceneData.Count)
                {
                    str_field = strValue[1];
                    lis_SceneData[nCID].nRank = int.Parse(str_field);

                    str_field = strValue[2];
                    lis_SceneData[nCID].nLock = int.Parse(str_field);

                    str_field = strValue[3];
                    lis_SceneData[nCID].nTrial = int.Parse(str_field);

                    str_field = strValue[4];
                    lis_SceneData[nCID].nScore2 = int.Parse(str_field);

                    str_field = strValue[5];
                    lis_SceneData[nCID].nScore3 = int.Parse(str_field);
                }
            }
            // A car record needs at least sixteen parts: id, lock, trial, color, six L levels
            // (gears, engine, wheels, brake, turbo, suspension), then six B values in the same
            // order. Shorter records are skipped entirely.
            if (n_tag == 1001 && strValue.Length > 15)
            {
                str_field = strValue[0];
                int nCID = int.Parse(str_field);
                // The same range rule as for scenes applies, checked against lis_CarData instead.
                if (nCID >= 0 && nCID < lis_CarData.Count)
                {

                    str_field = strValue[1];
                    lis_CarData[nCID].nLock = int.Parse(str_field);

                    str_field = strValue[2];
                    lis_CarData[nCID].nTrial = int.Parse(str_field);

                    str_field = strValue[3];
                    lis_CarData[nCID].nColor = int.Parse(str_field);

                    str_field = strValue[4];
                    lis_CarData[nCID].nL_Gears = int.Parse(str_field);
                    // Each Sel value is copied from the level just loaded, so after a load the
                    // selected part always equals the saved level for gears, engine, wheels,
                    // brake, turbo and suspension.
                    lis_CarData[nCID].nSel_Gears = lis_CarData[nCID].nL_Gears;

                    str_field = strValue[5];
                    lis_CarData[nCID].nL_Engine = int.Parse(str_field);
                    lis_CarData[nCID].nSel_Engine = lis_CarData[nCID].nL_Engine;

                    str_field = strValue[6];
                    lis_CarData[nCID].nL_Wheels = int.Parse(str_field);
                    lis_CarData[nCID].nSel_Wheels = lis_CarData[nCID].nL_Wheels;

                    str_field = strValue[7];
                    lis_CarData[nCID].nL_Brake = int.Parse(str_field);
                    lis_CarData[nCID].nSel_Brake = lis_CarData[nCID].nL_Brake;

                    str_field = strValue[8];
                    lis_CarData[nCID].nL_Turbo = int.Parse(str_field);
                    lis_CarData[nCID].nSel_Turbo = lis_CarData[nCID].nL_Turbo;

                    str_field = strValue[9];
                    lis_CarData[nCID].nL_Susp = int.Parse(str_field);
                    lis_CarData[nCID].nSel_Susp = lis_CarData[nCID].nL_Susp;

                    str_field = strValue[10];
                    // The six B values have no Sel counterpart and are stored as they are.
                    lis_CarData[nCID].nB_Gears = int.Parse(str_field);

                    str_field = strValue[11];
                    lis_CarData[nCID].nB_Engine = int.Parse(str_field);

                    str_field = strValue[12];
                    lis_CarData[nCID].nB_Wheels = int.Parse(str_field);

                    str_field = strValue[13];
                    lis_CarData[nCID].nB_Brake = int.Parse(str_field);

                    str_field = strValue[14];
                    lis_CarData[nCID].nB_Turbo = int.Parse(str_field);

                    str_field = strValue[15];
                    lis_CarData[nCID].nB_Susp = int.Parse(str_field);
                }
            }

            // Tags below 1000 carry one value in strValue[0]. A tag with no matching case, such as
            // a negative tag or one from 68 to 999, passes through the switch with no effect. Tags
            // above 1001 match none of the three branches and are ignored.
            if (n_tag < 1000 && strValue.Length > 0)
            {
                switch (n_tag)
                {
                    case 0:
                        // Every case converts only the first '@' part. A value out of Int32 range
                        // throws OverflowException and stops the rest of the load.
                        g_obs_nMoney = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 1:
                        g_nRec_Item_Gun = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 2:
                        g_nRec_Item_Speed = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 3:
                        g_nRec_Item_Missile = System.Convert.ToInt32(strValue[0]);
                        break;
                    
                    case 4:
                        g_nRec_Item_Mine = System.Convert.ToInt32(strValue[0]);
                        break;
                    
                    case 5:
                        g_nSet_View = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 6:
                        g_nSet_Ctrl = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 7:
                        XML_DB.g_nSet_SW_Snd = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 8:
                        g_nSet_SW_Music = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 9:
                        g_nSet_SW_Vibra = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 10:
                        g_nSet_3D_Quality = System.Convert.ToInt32(strValue[0]);
                        // The quality setting is written both here and to XML_DB, so both copies
                        // agree after a load.
                        XML_DB.g_nSet_3D_Quality = g_nSet_3D_Quality;
                        break;
                    
                    case 11:
                        g_nSet_SW_fog = System.Convert.ToInt32(strValue[0]);
                        break;
                    
                    case 12:
                        g_nSet_viewrange = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 13:
                        g_nSet_Accelero_Axis_Swap = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 14:
                        g_nRec_Acc_Score_Arcade = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 15:
                        g_nRec_Acc_Score_Career = System.Convert.ToInt32(strValue[0]);
                        break;
                    
                    case 16:
                        g_nRec_Acc_MoneyAdd = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 17:
                        g_obs_Now_nAdvClick = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 18:
                        g_obs_Now_nFBShare = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 19:
                        g_nRec_rank_sel_type = System.Convert.ToInt32(strValue[0]);
                        break;
                
                    case 20:
                        g_nRec_UID = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 21:
                        // Tags 21, 31, 32, 33, 34 and 41 are read as Int64, so they accept values
                        // larger than the Int32 tags allow.
                        g_nSysTimeDelta = System.Convert.ToInt64(strValue[0]);
                        break;
                    case 22:
                        g_nRec_Daily_AddCoin = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 23:
                        g_nRec_Daily_AdvClick = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 24:
                        g_nRec_Daily_FBShare = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 25:
                        g_nRec_Daily_Cars = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 26:
                        g_nRec_Daily_Scene = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 27:
                        g_nRec_Daily_Score_Arcade = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 28:
                        g_nRec_Daily_Score_Career = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 29:
                        g_nRec_Daily_TimeStart = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 30:
                        g_nRec_LastUpdateSystemTime = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 31:
                        g_nLastTime_GetServerInit = System.Convert.ToInt64(strValue[0]);
                        break;

                    case 32:
                        g_l_interstitalAdv = System.Convert.ToInt64(strValue[0]);
                        break;
                    
                    case 33:
                        g_l_interstitalAdvVungle = System.Convert.ToInt64(strValue[0]);
                        break;

                    case 34:
                        g_l_interstitalAdvChartboost = System.Convert.ToInt64(strValue[0]);                        
                        break;
                    case 35:
                        g_n_BattleCount = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 36:
                        g_n_Acc_AdvFBsCoins = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 37:
                        g_n_daily_reward_speed = System.Convert.ToInt32(strValue[0]);
                        // Only tag 37 clears the first-time daily reward flag, so a save that
                        // holds tags 38–40 but lacks 37 leaves the flag unchanged.
                        g_b_DailyRewardFirstTime = false;
                        break;
                    case 38:
                        g_n_daily_reward_mine = System.Convert.ToInt32(strValue[0]);                   
                        break;
                    case 39:
                        g_n_daily_reward_gun = System.Convert.ToInt32(strValue[0]);                    
                        break;
                    case 40:
                        g_n_daily_reward_missile = System.Convert.ToInt32(strValue[0]);                       
                        break;

                    case 41:
                        g_nLastTime_DailyReward = System.Convert.ToInt64(strValue[0]);
                        break;

                    case 42:
                        g_n_tmp_Acc_Score_Battle_New = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 43:
                        g_n_WordGUIStatus = System.Convert.ToInt32(strValue[0]);                       
                        break; 
                    case 44:
                        g_nRec_Sensitive = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 45:
                        g_n_FB_Logon = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 46:
                        g_nRec_Daily_Score_Multi = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 47:
                        g_nRec_Acc_Score_Multi = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 48:
                        g_nCarSel = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 49:
                        g_nAntiSO = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 50:
                        g_nRec_Device_Warn_Level = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 51:
                        g_nRec_GIFT_Total = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 52:
                        g_nRec_GIFT_Daily = System.Convert.ToInt32(strValue[0]);
                        break;
                        
                    case 53:
                        g_nFBNew = System.Convert.ToInt32(strValue[0]);
                        break;
                    
                    case 54:
                        g_nGameMode = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 55:                    
                        g_nSel_PlatformID = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 56:
                        g_nTrackSel = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 57:                        
                        g_nCarSel_battle = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 58:
                        g_nRec_Acc_AdvClick = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 59:
                        g_nRec_Acc_FBShare = System.Convert.ToInt32(strValue[0]);
                        break;

                    case 60:
                        g_n_RecordAllow = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 61:
                        g_n_CS0_Color = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 62:
                        g_n_CS1_Engine = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 63:
                        g_n_CS2_Turbo = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 64:
                        g_n_CS3_Gear = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 65:
                        g_n_CS4_Wheel = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 66:
                        g_n_CS5_brake = System.Convert.ToInt32(strValue[0]);
                        break;
                    case 67:
                        g_n_CS6_susp = System.Convert.ToInt32(strValue[0]);
                        break;

                }
            }
        }
        // The S0–S9 strings are stored under their own keys instead of inside the packed string.
        // They are therefore not split and may contain '_', '#' or '@'. Each one is assigned only
        // when its key exists, so a missing key keeps the current value.
        if (ES2.Exists("AORQ.DAT?tag=S0"))
        {
            g_Rec_Name = ES2.Load<string>("AORQ.DAT?tag=S0");
        }
        if (ES2.Exists("AORQ.DAT?tag=S1"))
        {
            g_strUDID = ES2.Load<string>("AORQ.DAT?tag=S1");
        }
        if (ES2.Exists("AORQ.DAT?tag=S2"))
        {
            g_str_Version_Status = ES2.Load<string>("AORQ.DAT?tag=S2");
        }
        if (ES2.Exists("AORQ.DAT?tag=S3"))
        {
            // A saved language overrides XML_DB.g_str_Lang after the packed data has been applied.
            XML_DB.g_str_Lang = ES2.Load<string>("AORQ.DAT?tag=S3");
        }
        if (ES2.Exists("AORQ.DAT?tag=S4"))
        {
            // The S4 and S5 values go into work_ggs rather than this component. That class must
            // therefore be usable when this method runs.
            work_ggs.g_str_self_GooglePlusID = ES2.Load<string>("AORQ.DAT?tag=S4");
        }
        if (ES2.Exists("AORQ.DAT?tag=S5"))
        {
            work_ggs.g_str_self_GooglePlus_Name = ES2.Load<string>("AORQ.DAT?tag=S5");
        }
        if (ES2.Exists("AORQ.DAT?tag=S6"))
        {
            // S6 fills g_s_InstallVersion, which is separate from the S2 value stored in
            // g_str_Version_Status. Each is restored from its own key.
            g_s_InstallVersion = ES2.Load<string>("AORQ.DAT?tag=S6");
        }
        if (ES2.Exists("AORQ.DAT?tag=S7"))
        {
            // S7, S8 and S9 fill the user id, name and profile as three independent strings, so
            // any subset of them may be present after a load.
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
}
