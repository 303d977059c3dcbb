/*
 * Restores saved game state in stages: DataLoad takes a part number and, for that part only, reads
 * each stored value whose key exists into fields of iGUICode_World, plus a few copies on XML_DB
 * and work_ggs. Every key is XML_DB.g_obs_SaveFile followed by a string from
 * XML_DB.g_lis_BaseValue_S, and per-scene and per-car keys also append the list index. Part 0
 * decides whether a save exists and sets g_b_newbie; while that flag is true every call returns
 * before loading anything, so part 0 has to run first for the flag to reflect the save. Part 6
 * relies on g_nCarSel from part 5, the share counters fall back to totals loaded in part 4, and
 * part 8 finishes by refreshing the rank dropdown and the car selection.
 */
using UnityEngine;

public partial class iGUICode_World : MonoBehaviour
{
    /// <summary>
    /// Loads one slice of the save, chosen by _PartLoad, with 0 to 8 handled; the blocks are
    /// independent if statements, so one call runs at most one block and any other value loads
    /// nothing. Each value is read only after its key is checked, and a missing key leaves the
    /// field at whatever it already held, so defaults must be set before this runs. The caller is
    /// expected to step through the parts in ascending order, since later parts read fields that
    /// earlier ones fill.
    /// </summary>
    void DataLoad(int _PartLoad)
    {
        // Scratch strings reused by every per-index key: sSubKey is the field suffix plus the
        // index, and sKey prefixes it with the shared string at index 13.
        string sSubKey;
        string sKey;

        // Part 0 is the only block that can decide whether a save exists; the money key at index 0
        // serves as the marker for a whole save.
        if (_PartLoad == 0)
        {
            //================================================================
            // 存檔
            //================================================================

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue) == true)
            {
                // Money comes from the save rather than the configured starting amount, and
                // finding this key is what marks the player as returning.
                int nCoin1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[0].sValue);
                g_obs_nMoney = nCoin1;

                // Clearing the flag lets calls for parts 1 to 8 get past the early return below.
                g_b_newbie = false;
            }
            else
            {
                //新手指引
                g_b_newbie = true;
                // With no save, the fields that parts 5 and 7 would otherwise restore get fresh
                // values here: the install version becomes the running platform version and the
                // battle count starts at zero.
                g_s_InstallVersion = g_str_PlatformVer;
                g_n_BattleCount = 0;
                // Starting money is the first integer base value from XML_DB, not a value from the
                // save.
                g_obs_nMoney = XML_DB.g_lis_BaseValue_I[0].nValue;
                // Seeds the hash from base value 213; for a returning player part 7 restores it
                // from key 102 instead.
                g_str_hash = XML_DB.g_lis_BaseValue_S[213].sValue;
                // Part 8 also calls this, but a new player never reaches part 8, so this is the
                // only refresh of the rank dropdown they get from this method.
                RankSelType_2_DropDownList();
            }
        }

        // Runs for every part, part 0 included; for a new player every later call ends here and
        // loads nothing, so their fields keep the defaults set above.
        if (g_b_newbie == true)
            return;

        // Part 1 restores equipment counts and user settings.
        if (_PartLoad == 1)
        {
            //================================================================
            // 設備
            //================================================================

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[1].sValue) == true)
            {
                // Index 1 holds the saved gun count; if it is missing the current value of
                // g_nRec_Item_Gun stays.
                g_nRec_Item_Gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[1].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[2].sValue) == true)
            {
                g_nRec_Item_Speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[2].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[3].sValue) == true)
            {
                g_nRec_Item_Missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[3].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[4].sValue) == true)
            {
                g_nRec_Item_Mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[4].sValue);
            }


            // Index 7 is not read in this block; the settings keys skip from 6 to 8.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[5].sValue) == true)
            {
                g_nSet_View = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[5].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[6].sValue) == true)
            {
                g_nSet_Ctrl = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[6].sValue);
            }


            // sound opiton
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[8].sValue) == true)
            {
                g_nSet_SW_Music = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[8].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[9].sValue) == true)
            {
                g_nSet_SW_Vibra = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[9].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[69].sValue) == true)
            {
                // The quality level is stored on this object and also copied to the static
                // XML_DB.g_nSet_3D_Quality, so code that reads XML_DB sees the loaded value.
                g_nSet_3D_Quality = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[69].sValue);
                XML_DB.g_nSet_3D_Quality = g_nSet_3D_Quality;
            }


            // 環境狀態
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[10].sValue) == true)
            {
                // The fog switch is kept as an int like the other switches, not a bool.
                g_nSet_SW_fog = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[10].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[11].sValue) == true)
            {
                g_nSet_viewrange = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[11].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[250].sValue) == true)
            {
                // This key sits far from the other settings (index 250), but it is loaded in the
                // same block and follows the same check-then-load rule.
                g_nSet_Accelero_Axis_Swap = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[250].sValue);
            }
        }


        // Part 2 restores progress for each scene in lis_SceneData; the list must already hold its
        // entries, because only existing indices are probed.
        if (_PartLoad == 2)
        {
            //================================================================
            // 關卡
            //================================================================

            for (int nPos = 0; nPos < lis_SceneData.Count; nPos++)
            {
                // Key for scene nPos is base[13] + base[14] + nPos; for nPos = 3 the appended
                // number is "3", so every scene and field pair gets its own key.
                sSubKey = XML_DB.g_lis_BaseValue_S[14].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Only scenes below lis_SceneData.Count are checked, so values saved for
                    // higher indices are ignored and scenes with no saved key keep their current
                    // values.
                    lis_SceneData[nPos].nRank = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[15].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_SceneData[nPos].nLock = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[16].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_SceneData[nPos].nTrial = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                // The two score fields use base strings 198 and 197, and they are read in that
                // order, nScore2 before nScore3.
                sSubKey = XML_DB.g_lis_BaseValue_S[198].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_SceneData[nPos].nScore2 = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[197].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_SceneData[nPos].nScore3 = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }
            }
        }

        // Part 3 restores per-car state for each entry of lis_CarData, using the same base[13] +
        // field string + index key scheme as the scenes.
        if (_PartLoad == 3)
        {
            //================================================================
            // 車輛
            //================================================================
            for (int nPos = 0; nPos < lis_CarData.Count; nPos++)
            {
                // Lock and trial flags for car nPos come from the suffixes at indices 17 and 18.
                sSubKey = XML_DB.g_lis_BaseValue_S[17].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nLock = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[18].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nTrial = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[19].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // The colour index is copied as stored; no range check against available
                    // colours happens here.
                    lis_CarData[nPos].nColor = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[20].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Each loaded upgrade level (nL_*) is also copied into the matching selection
                    // field (nSel_*), so the chosen level starts at the highest saved level; if
                    // the key is missing, neither field changes.
                    lis_CarData[nPos].nL_Gears = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Gears = lis_CarData[nPos].nL_Gears;
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[21].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Same level-to-selection copy as the gears above, here for the engine.
                    lis_CarData[nPos].nL_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Engine = lis_CarData[nPos].nL_Engine;
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[22].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Same level-to-selection copy, for wheels.
                    lis_CarData[nPos].nL_Wheels = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Wheels = lis_CarData[nPos].nL_Wheels;
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[23].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Same level-to-selection copy, for brakes.
                    lis_CarData[nPos].nL_Brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Brake = lis_CarData[nPos].nL_Brake;
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[24].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // Same level-to-selection copy, for turbo.
                    lis_CarData[nPos].nL_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Turbo = lis_CarData[nPos].nL_Turbo;
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[221].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // The suspension level uses base string 221 instead of following on from 24,
                    // but it keeps the same copy into nSel_Susp.
                    lis_CarData[nPos].nL_Susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                    lis_CarData[nPos].nSel_Susp = lis_CarData[nPos].nL_Susp;
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[229].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // The nB_* fields come from indices 229 to 234 and are loaded on their own,
                    // with no copy into a selection field.
                    lis_CarData[nPos].nB_Gears = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[230].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nB_Engine = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[231].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nB_Wheels = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[232].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nB_Brake = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }


                sSubKey = XML_DB.g_lis_BaseValue_S[233].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    lis_CarData[nPos].nB_Turbo = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }

                sSubKey = XML_DB.g_lis_BaseValue_S[234].sValue + nPos;
                sKey = XML_DB.g_lis_BaseValue_S[13].sValue + sSubKey;
                if (ES2.Exists(XML_DB.g_obs_SaveFile + sKey) == true)
                {
                    // nB_Susp, from index 234, is the last per-car field read in each pass of the
                    // loop.
                    lis_CarData[nPos].nB_Susp = ES2.Load<int>(XML_DB.g_obs_SaveFile + sKey);
                }
            }
        }


        // Part 4 restores the player name and running totals.
        if (_PartLoad == 4)
        {
            //================================================================
            // 紀錄
            //================================================================
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[25].sValue) == true)
            {
                // The name is the only string in this block; every other value here is an int.
                g_Rec_Name = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[25].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[26].sValue) == true)
            {
                g_nRec_Acc_Score_Arcade = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[26].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[215].sValue) == true)
            {
                g_nRec_Acc_Score_Career = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[215].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[27].sValue) == true)
            {
                // Accumulated totals are loaded before the "current" counters below, which rely on
                // them as a fallback.
                g_nRec_Acc_MoneyAdd = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[27].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[28].sValue) == true)
            {
                g_nRec_Acc_AdvClick = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[28].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[29].sValue) == true)
            {
                g_nRec_Acc_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[29].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue) == true)
            {
                // When the current ad-click count was saved it is used as is.
                int nCoin1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[30].sValue);
                g_obs_Now_nAdvClick = nCoin1;
            }
            else
            {
                // Without a saved current count it starts equal to the accumulated total read from
                // index 28 above; moving this block above that load would copy a stale value.
                g_obs_Now_nAdvClick = g_nRec_Acc_AdvClick;
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue) == true)
            {
                int nCoin1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue);
                // The current share count follows the same rule: the saved value if present.
                g_obs_Now_nFBShare = nCoin1;
            }
            else
            {
                // Otherwise it starts from the accumulated share total loaded from index 29.
                g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
            }
        }

        // Part 5 restores identity, timing and daily counters, along with the selected car that
        // part 6 needs.
        if (_PartLoad == 5)
        {
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[32].sValue) == true)
            {
                // The rank selection type is restored here; part 8 later calls
                // RankSelType_2_DropDownList after all loads.
                g_nRec_rank_sel_type = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[32].sValue);
            }


            // These three single-line checks restore a device identifier string, a numeric user id
            // and a time delta stored as long.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[200].sValue) == true)
                g_strUDID = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[200].sValue);

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[34].sValue) == true)
                g_nRec_UID = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[34].sValue);

            // g_nSysTimeDelta is read as long, so the value must have been saved as long; the
            // daily times below are read as int.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[35].sValue) == true)
                g_nSysTimeDelta = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[35].sValue);

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[37].sValue) == true)
            {
                // The daily counters mirror the accumulated ones from part 4 but are separate keys
                // and separate fields.
                g_nRec_Daily_AddCoin = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[37].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[38].sValue) == true)
            {
                g_nRec_Daily_AdvClick = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[38].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[39].sValue) == true)
            {
                g_nRec_Daily_FBShare = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[39].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue) == true)
            {
                g_nRec_Daily_Cars = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[40].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue) == true)
            {
                g_nRec_Daily_Scene = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[41].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[42].sValue) == true)
            {
                g_nRec_Daily_Score_Arcade = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[42].sValue);
            }
            // The career daily score uses index 216, read right after the arcade daily score at
            // 42.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[216].sValue) == true)
            {
                g_nRec_Daily_Score_Career = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[216].sValue);
            }
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[43].sValue) == true)
            {
                // The daily start time and the last system-time update are both read as int,
                // unlike the long timestamps in parts 6 and 7.
                g_nRec_Daily_TimeStart = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[43].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[44].sValue) == true)
            {
                g_nRec_LastUpdateSystemTime = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[44].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[45].sValue) == true)
            {
                // g_nCarSel must be restored before part 6, which builds the name of the car to
                // show from it.
                g_nCarSel = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[45].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[46].sValue) == true)
            {
                // These last two values in part 5 are plain ints with the same check-then-load
                // rule.
                g_nAntiSO = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[46].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[47].sValue) == true)
            {
                g_nRec_Device_Warn_Level = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[47].sValue);
            }
        }


        // Part 6 restores server timing and the four social-account strings, then updates which
        // car object is shown.
        if (_PartLoad == 6)
        {
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[36].sValue) == true)
            {
                // The last server init time is read as long.
                g_nLastTime_GetServerInit = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[36].sValue);
            }

            // The four strings at indices 49 to 52 are loaded one by one; any missing key leaves
            // its field unchanged.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[49].sValue) == true)
                g_str_facebook_0 = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[49].sValue);

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[50].sValue) == true)
                g_str_facebook_1 = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[50].sValue);

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[51].sValue) == true)
                g_str_facebook_2 = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[51].sValue);

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[52].sValue) == true)
                g_str_facebook_3 = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[52].sValue);

            // The version status string is stored at index 48, ahead of the social strings in key
            // order but loaded after them.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[48].sValue) == true)
                g_str_Version_Status = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[48].sValue);


            // Every car object named base[78] + index is passed to Show_Car with false first; the
            // loop runs over XML_DB.g_lis_Car.Count, not over lis_CarData.
            for (int nPos = 0; nPos < XML_DB.g_lis_Car.Count; nPos++)
            {
                sKey = XML_DB.g_lis_BaseValue_S[78].sValue + nPos;
                Show_Car(sKey, false);
            }

            // Then only the selected car, from g_nCarSel loaded in part 5, is passed with true;
            // for g_nCarSel = 2 the name is base[78] + "2". The hide-all-then-show-one order
            // leaves a single car shown.
            sKey = XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
            Show_Car(sKey, true);


            // This repeats the current-share load from part 4, with the same fallback to
            // g_nRec_Acc_FBShare, so part 4 must already have run for the fallback value to be
            // loaded.
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue) == true)
            {
                int nCoin1 = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[31].sValue);
                g_obs_Now_nFBShare = nCoin1;
            }
            else
            {
                g_obs_Now_nFBShare = g_nRec_Acc_FBShare;
            }
        }


        // Part 7 restores ad timers, install data, daily-reward state, the hash and login details.
        if (_PartLoad == 7)
        {
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[58].sValue) == true)
            {
                // The three ad timers at indices 58 to 60 are read as long.
                g_l_interstitalAdv = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[58].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[59].sValue) == true)
            {
                g_l_interstitalAdvVungle = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[59].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[60].sValue) == true)
            {
                g_l_interstitalAdvChartboost = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[60].sValue);
            }


            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[57].sValue) == true)
            {
                // The ad hash string sits at index 57, just before the timers in key order.
                g_str_interstitalAdvHash = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[57].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[61].sValue) == true)
            {
                // For a returning player the install version comes from the save; only part 0's
                // new-player path sets it from the platform version.
                g_s_InstallVersion = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[61].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[62].sValue) == true) 
            {
                g_n_BattleCount = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[62].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[63].sValue) == true)
            {
                g_n_Acc_AdvFBsCoins = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[63].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[217].sValue) == true)
            {
                g_n_Total2Money = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[217].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[64].sValue) == true)
            {
                // g_b_DailyRewardFirstTime is cleared only when the speed reward key exists; the
                // other reward keys do not affect it.
                g_b_DailyRewardFirstTime = false;
                g_n_daily_reward_speed = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[64].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[65].sValue) == true)
            {
                // The mine, gun and missile rewards are loaded independently of the speed reward
                // and of one another.
                g_n_daily_reward_mine = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[65].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[66].sValue) == true)
            {
                g_n_daily_reward_gun = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[66].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[67].sValue) == true)
            {
                g_n_daily_reward_missile = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[67].sValue);
            }


            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[68].sValue) == true)
            {
                // The last daily-reward time is read as long.
                g_nLastTime_DailyReward = ES2.Load<long>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[68].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[84].sValue) == true)
            {
                g_n_tmp_Acc_Score_Battle_New = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[84].sValue);
            }
            
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue) == true)
            {
                g_n_WordGUIStatus = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[86].sValue);
            }
            
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue) == true)
            {
                // Replaces the hash that part 0 would have set for a new player; returning players
                // skip that default, so without this key the field keeps its earlier value.
                g_str_hash = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[102].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[33].sValue) == true)
            {
                // Sensitivity is stored at index 33 but loaded here in part 7.
                g_nRec_Sensitive = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[33].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[235].sValue) == true)
            {
                // Only the login flag's key at index 235 is checked; the user id, name and profile
                // strings at 236 to 238 are then loaded under that one check.
                g_n_FB_Logon = ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[235].sValue);
                g_str_User_ID = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[236].sValue);
                g_str_User_Name = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[237].sValue);
                g_str_User_Profile = ES2.Load<string>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[238].sValue);
            }
            else
            {
                // With no saved login flag, the FacebookSNS instance is logged out, so the login
                // state matches the save.
                FacebookSNS.Instance().Logout();
            }
        }


        // Part 8 restores gift counters and multiplayer scores, then refreshes controls that
        // depend on everything loaded so far.
        if (_PartLoad == 8)
        {
            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[244].sValue) == true)
            {
                // Gift totals use indices 244 and 245.
                g_nRec_GIFT_Total =
                    ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[244].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[245].sValue) == true)
            {
                g_nRec_GIFT_Daily =
                    ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[245].sValue);
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[248].sValue) == true)
            {
                // The daily multiplayer score is kept here and also copied to
                // work_ggs.g_nRec_Daily_Score_Multi, so both hold the loaded value.
                g_nRec_Daily_Score_Multi =
                    ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[248].sValue);

                work_ggs.g_nRec_Daily_Score_Multi = g_nRec_Daily_Score_Multi;
            }

            if (ES2.Exists(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[249].sValue) == true)
            {
                // The accumulated multiplayer score gets the same copy into work_ggs.
                g_nRec_Acc_Score_Multi =
                    ES2.Load<int>(XML_DB.g_obs_SaveFile + XML_DB.g_lis_BaseValue_S[249].sValue);

                work_ggs.g_nRec_Acc_Score_Multi = g_nRec_Acc_Score_Multi;
            }

            // Called after all parts have loaded, so the dropdown is built from the restored rank
            // type and other loaded fields; new players get this call in part 0 instead.
            RankSelType_2_DropDownList();

            // sel_car runs last of all, after the car data and g_nCarSel from the earlier parts
            // are in place; a new player never reaches this call.
            sel_car();
        }
    }
}
