/*
 * Drives a track-purchase screen, the rank-list widget tables, a start-up sequence run one step
 * per call, Unity's Start set-up and three summary text lines. Scene_Action with the buy action
 * type only refreshes button labels and states for the selected track g_nTrackSel. With the used
 * action type it checks and spends money, ad clicks and shares, unlocks the track, saves, and then
 * calls itself with the buy type to redraw. OneByFrame_Start advances the counter
 * g_n_OneByFrame_Start on each call: step 1 builds default track, car and rank lists before
 * loading saved data, and later steps depend on those lists. The shared balances g_obs_nMoney,
 * g_obs_Now_nAdvClick and g_obs_Now_nFBShare are read and written across these methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
    //---------------- FB Score 2015-07-08 -----------------
    void Scene_Action( string _actType , string _PriceType )
    {
        // Each action type and price type is matched against a configured string in
        // XML_DB.g_lis_BaseValue_S rather than a literal. This buy branch only changes labels and
        // enabled or passive states; it spends nothing. In lis_SceneData, nLock 0 marks an
        // unlocked track, because the purchase branch below sets it to 0.
        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_BtnType_SceneBuy].sValue)
        {
            // The text fetched for button68 is also used as the prefix of button69's label, so
            // both purchase buttons share one caption.
            string strTmp4 = XML_Get_ITEM_Text("button68", 0);
            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeFBOnly].sValue)
            {
                // PriceT0 holds '_'-separated fields that are compared later with money, ad clicks
                // and shares, in that order. For example "500_3_2" shows "$500", then the
                // configured separator, then "3", then " FBs: 2". A string with fewer than three
                // fields throws IndexOutOfRangeException here.
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                string[] items = str.Split('_');
                button68.label.text = strTmp4 + " $" + items[0] + XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_between_Plat_FB].sValue + items[1] + " FBs: " + items[2];
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeAdvFBOnly].sValue)
            {
                // PriceT1 needs only two fields, money and ad clicks, and its text goes on
                // button69 instead of button68.
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                string[] items = str.Split('_');
                button69.label.text = strTmp4 + " $" + items[0] + XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_between_Plat_FB].sValue + items[1];
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyCash].sValue)
            {
                // Format "c0" adds the current culture's currency symbol and drops decimals, so a
                // price of 1500 shows as something like "$1,500".
                button68.label.text = strTmp4 + " " + XML_DB.g_lis_Scene[g_nTrackSel].Price.ToString("c0");
            }
            else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyAdv].sValue)
            {
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                string[] items = str.Split('_');
                // The money field is parsed so it can take the same "c0" currency format as the
                // cash price. A non-numeric field throws FormatException.
                int iTmp = int.Parse(items[0]);

                button69.label.text = strTmp4 + " " + iTmp.ToString("c0") + XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_between_Plat_FB].sValue + items[1];
            }

            // An unlocked track hides every purchase control and enables button16 in place of
            // button18.
            if (lis_SceneData[g_nTrackSel].nLock == 0)
            {
                button68.setEnabled(false);
                button69.setEnabled(false);
                label123.setEnabled(false);

                button18.setEnabled(false);
                button16.setEnabled(true);
            }

            // A locked track enables button18 unless the add button is hidden, and disables
            // button16. nLock values other than 0 and 1 leave all these buttons as they are.
            if (lis_SceneData[g_nTrackSel].nLock == 1)
            {
                if (!g_b_Hide_Add_Button)
                {
                    button18.setEnabled(true);
                }
                button16.setEnabled(false);

                // For cash-only prices the button is always shown, but it stays passive unless the
                // player can afford it.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyCash].sValue)
                {
                    button68.setEnabled(true);
                    button68.passive = true;

                    // The Price > 0 test means a zero or negative price never activates the
                    // button. For example, price 1000 with money 800 leaves it passive, and money
                    // 1200 activates it.
                    if (g_obs_nMoney >= XML_DB.g_lis_Scene[g_nTrackSel].Price && XML_DB.g_lis_Scene[g_nTrackSel].Price > 0)
                    {
                        button68.passive = false;
                    }
                }
                // For the money-plus-ad-clicks price, button69 and label123 are shown first, and
                // button69 stays passive unless both balances cover the parsed cost.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyAdv].sValue)
                {
                    button69.passive = true;
                    button69.setEnabled(true);
                    label123.setEnabled(true);
                    string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                    string[] items = str.Split('_');
                    int iMoney = int.Parse(items[0]);
                    int iAdv = int.Parse(items[1]);

                    if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && iMoney > 0)
                    {
                        button69.passive = false;
                        // label123 stays enabled only when button68 is also enabled. If the
                        // balance check above fails, label123 stays enabled from the earlier call.
                        if (button68.enabled)
                        {
                            label123.setEnabled(true);
                        }
                        else
                        {
                            label123.setEnabled(false);
                        }
                    }
                }

                // The share-based price needs all three balances to reach their parsed values
                // before button68 becomes active. For example, "500_3_2" against money 600, clicks
                // 3 and shares 1 stays passive because shares fall short.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeFBOnly].sValue)
                {
                    button68.setEnabled(true);
                    button68.passive = true;

                    string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                    string[] items = str.Split('_');
                    int iMoney = int.Parse(items[0]);
                    int iAdv = int.Parse(items[1]);
                    int iShare = int.Parse(items[2]);

                    if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && g_obs_Now_nFBShare >= iShare && iMoney > 0)
                    {
                        button68.passive = false;
                    }
                }
                // This repeats the button69 logic for PriceT1 (money and ad clicks) instead of
                // Price_PLAY.
                if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeAdvFBOnly].sValue)
                {
                    button69.passive = true;
                    button69.setEnabled(true);
                    label123.setEnabled(true);
                    string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                    string[] items = str.Split('_');
                    int iMoney = int.Parse(items[0]);
                    int iAdv = int.Parse(items[1]);

                    if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && iMoney > 0)
                    {
                        button69.passive = false;
                        if (button68.enabled)
                        {
                            label123.setEnabled(true);
                        }
                        else
                        {
                            label123.setEnabled(false);
                        }
                    }
                }
            }
        }

        // scene use ---------------

        if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_ActType_SceneUsed].sValue && lis_SceneData[g_nTrackSel].nLock == 1)
        {
            // Only a locked track reaches this point. Each price-type branch checks the balances,
            // then needs SecureCheck_value(0) to return true, and then spends, unlocks, counts the
            // daily unlock, refreshes the map, optionally opens rank input and saves. Because &&
            // short-circuits, SecureCheck_value(0) runs only when the checks to its left pass.
            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyCash].sValue)
            {
                // Here SecureCheck_value(0) sits between the money test and the positive-price
                // test, so it is called whenever the money suffices, even for a zero price.
                if (g_obs_nMoney >= XML_DB.g_lis_Scene[g_nTrackSel].Price && SecureCheck_value(0) && XML_DB.g_lis_Scene[g_nTrackSel].Price > 0)
                {
                    // For example, money 1500 and price 1000 leave 500. The balance is changed
                    // before the unlock flag.
                    g_obs_nMoney -= XML_DB.g_lis_Scene[g_nTrackSel].Price;
                    // Clearing the lock also makes the buy-branch redraw at the end of this method
                    // disable the purchase buttons.
                    lis_SceneData[g_nTrackSel].nLock = 0;
                    g_nRec_Daily_Scene++;
                    sel_track_show_map();
                    // When ranking is shown, the screen switches to rank input: every container is
                    // made passive, container19 is shown and active, container26 is hidden, and
                    // the banner ad is hidden with g_b_Adv_Hide_Banner recording that.
                    if (!g_b_Hide_Ranking)
                    {
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);

                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;
                    }
                    // In this branch the save comes before SecureCheck_value(2); the PriceT0
                    // branch calls them in the opposite order.
                    Q_DataSave();
                    SecureCheck_value(2);
                }
            }

            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_PriceTypeOnlyAdv].sValue)
            {
                // Price_PLAY is split again here because the buy branch's parsed values are local
                // to that branch.
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].Price_PLAY;
                string[] items = str.Split('_');
                int iMoney = int.Parse(items[0]);
                int iAdv = int.Parse(items[1]);

                // All three balance tests and the positive-money test must pass before
                // SecureCheck_value(0) is evaluated.
                if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && iMoney > 0 && SecureCheck_value(0))
                {
                    g_obs_nMoney -= iMoney;
                    // Both currencies are spent. For example, cost "300_2" with money 1000 and
                    // clicks 5 leaves 700 and 3.
                    g_obs_Now_nAdvClick -= iAdv;

                    lis_SceneData[g_nTrackSel].nLock = 0;
                    g_nRec_Daily_Scene++;
                    sel_track_show_map();
                    if (!g_b_Hide_Ranking)
                    {
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);

                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;
                    }
                    Q_DataSave();
                    SecureCheck_value(2);
                }
            }

            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeFBOnly].sValue)
            {
                // PriceT0 is parsed as money, ad clicks and shares; fewer than three fields throws
                // before any balance changes.
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT0;
                string[] items = str.Split('_');
                int iMoney = int.Parse(items[0]);
                int iAdv = int.Parse(items[1]);
                int iShare = int.Parse(items[2]);

                if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && g_obs_Now_nFBShare >= iShare &&
                    iMoney > 0 && SecureCheck_value(0))
                {
                    g_obs_nMoney -= iMoney;
                    g_obs_Now_nAdvClick -= iAdv;
                    // Shares are spent together with money and clicks. For example, "500_3_2"
                    // against 600, 4 and 2 leaves 100, 1 and 0.
                    g_obs_Now_nFBShare -= iShare;

                    lis_SceneData[g_nTrackSel].nLock = 0;
                    g_nRec_Daily_Scene++;
                    sel_track_show_map();

                    // This branch calls SecureCheck_value(2) and saves before opening rank input,
                    // where the cash branch opens rank input first.
                    SecureCheck_value(2);
                    Q_DataSave();

                    if (!g_b_Hide_Ranking)
                    {
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);

                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;
                    }
                }
            }

            if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_PriceTypeAdvFBOnly].sValue)
            {
                string str = (string)XML_DB.g_lis_Scene[g_nTrackSel].PriceT1;
                string[] items = str.Split('_');
                int iMoney = int.Parse(items[0]);
                int iAdv = int.Parse(items[1]);

                // Same test as the Price_PLAY branch, but the cost is read from PriceT1.
                if (g_obs_nMoney >= iMoney && g_obs_Now_nAdvClick >= iAdv && iMoney > 0 && SecureCheck_value(0))
                {
                    g_obs_nMoney -= iMoney;
                    g_obs_Now_nAdvClick -= iAdv;

                    lis_SceneData[g_nTrackSel].nLock = 0;
                    g_nRec_Daily_Scene++;
                    sel_track_show_map();
                    Q_DataSave();
                    SecureCheck_value(2);

                    if (!g_b_Hide_Ranking)
                    {
                        g_n_Rank_Input_Type = 1;
                        Update_Rank_Input_UI();
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);

                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;
                    }
                }
            }

            // The redraw runs after every used action on a locked track, whether or not a purchase
            // went through. Passing the buy action type sends the recursive call into the first
            // branch only, so it does not recurse again.
            Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_str_BtnType_SceneBuy].sValue, _PriceType);
            Update_Label_moeny_now();
        }
    }
    //--------------------------------------------------------------------------
    void IGUI_ITEM_Binding()
    {
        // Fills four arrays indexed by e_rank with the widgets for three pages of ten rank rows:
        // number labels 161–190, name labels 191–220, value labels 221–250 and images 233–262.
        // Each array must be large enough for every e_rank index used.
        g_rank_iGUI_Num[(int)e_rank.PAGE1_1] = this.label161;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_2] = this.label162;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_3] = this.label163;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_4] = this.label164;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_5] = this.label165;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_6] = this.label166;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_7] = this.label167;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_8] = this.label168;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_9] = this.label169;
        g_rank_iGUI_Num[(int)e_rank.PAGE1_10] = this.label170;

        g_rank_iGUI_Num[(int)e_rank.PAGE2_1] = this.label171;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_2] = this.label172;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_3] = this.label173;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_4] = this.label174;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_5] = this.label175;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_6] = this.label176;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_7] = this.label177;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_8] = this.label178;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_9] = this.label179;
        g_rank_iGUI_Num[(int)e_rank.PAGE2_10] = this.label180;

        g_rank_iGUI_Num[(int)e_rank.PAGE3_1] = this.label181;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_2] = this.label182;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_3] = this.label183;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_4] = this.label184;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_5] = this.label185;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_6] = this.label186;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_7] = this.label187;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_8] = this.label188;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_9] = this.label189;
        g_rank_iGUI_Num[(int)e_rank.PAGE3_10] = this.label190;

        // Name labels continue the same page and row order, starting at label191.
        g_rank_iGUI_Name[(int)e_rank.PAGE1_1] = this.label191;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_2] = this.label192;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_3] = this.label193;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_4] = this.label194;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_5] = this.label195;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_6] = this.label196;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_7] = this.label197;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_8] = this.label198;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_9] = this.label199;
        g_rank_iGUI_Name[(int)e_rank.PAGE1_10] = this.label200;

        g_rank_iGUI_Name[(int)e_rank.PAGE2_1] = this.label201;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_2] = this.label202;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_3] = this.label203;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_4] = this.label204;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_5] = this.label205;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_6] = this.label206;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_7] = this.label207;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_8] = this.label208;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_9] = this.label209;
        g_rank_iGUI_Name[(int)e_rank.PAGE2_10] = this.label210;

        g_rank_iGUI_Name[(int)e_rank.PAGE3_1] = this.label211;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_2] = this.label212;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_3] = this.label213;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_4] = this.label214;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_5] = this.label215;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_6] = this.label216;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_7] = this.label217;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_8] = this.label218;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_9] = this.label219;
        g_rank_iGUI_Name[(int)e_rank.PAGE3_10] = this.label220;

        // Value labels follow the same order, starting at label221.
        g_rank_iGUI_Value[(int)e_rank.PAGE1_1] = this.label221;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_2] = this.label222;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_3] = this.label223;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_4] = this.label224;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_5] = this.label225;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_6] = this.label226;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_7] = this.label227;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_8] = this.label228;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_9] = this.label229;
        g_rank_iGUI_Value[(int)e_rank.PAGE1_10] = this.label230;

        g_rank_iGUI_Value[(int)e_rank.PAGE2_1] = this.label231;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_2] = this.label232;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_3] = this.label233;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_4] = this.label234;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_5] = this.label235;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_6] = this.label236;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_7] = this.label237;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_8] = this.label238;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_9] = this.label239;
        g_rank_iGUI_Value[(int)e_rank.PAGE2_10] = this.label240;

        g_rank_iGUI_Value[(int)e_rank.PAGE3_1] = this.label241;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_2] = this.label242;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_3] = this.label243;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_4] = this.label244;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_5] = this.label245;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_6] = this.label246;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_7] = this.label247;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_8] = this.label248;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_9] = this.label249;
        g_rank_iGUI_Value[(int)e_rank.PAGE3_10] = this.label250;

        // Row images run from image233 in the same page and row order.
        g_rank_iGUImage[(int)e_rank.PAGE1_1] = this.image233;
        g_rank_iGUImage[(int)e_rank.PAGE1_2] = this.image234;
        g_rank_iGUImage[(int)e_rank.PAGE1_3] = this.image235;
        g_rank_iGUImage[(int)e_rank.PAGE1_4] = this.image236;
        g_rank_iGUImage[(int)e_rank.PAGE1_5] = this.image237;
        g_rank_iGUImage[(int)e_rank.PAGE1_6] = this.image238;
        g_rank_iGUImage[(int)e_rank.PAGE1_7] = this.image239;
        g_rank_iGUImage[(int)e_rank.PAGE1_8] = this.image240;
        g_rank_iGUImage[(int)e_rank.PAGE1_9] = this.image241;
        g_rank_iGUImage[(int)e_rank.PAGE1_10] = this.image242;

        g_rank_iGUImage[(int)e_rank.PAGE2_1] = this.image243;
        g_rank_iGUImage[(int)e_rank.PAGE2_2] = this.image244;
        g_rank_iGUImage[(int)e_rank.PAGE2_3] = this.image245;
        g_rank_iGUImage[(int)e_rank.PAGE2_4] = this.image246;
        g_rank_iGUImage[(int)e_rank.PAGE2_5] = this.image247;
        g_rank_iGUImage[(int)e_rank.PAGE2_6] = this.image248;
        g_rank_iGUImage[(int)e_rank.PAGE2_7] = this.image249;
        g_rank_iGUImage[(int)e_rank.PAGE2_8] = this.image250;
        g_rank_iGUImage[(int)e_rank.PAGE2_9] = this.image251;
        g_rank_iGUImage[(int)e_rank.PAGE2_10] = this.image252;

        g_rank_iGUImage[(int)e_rank.PAGE3_1] = this.image253;
        g_rank_iGUImage[(int)e_rank.PAGE3_2] = this.image254;
        g_rank_iGUImage[(int)e_rank.PAGE3_3] = this.image255;
        g_rank_iGUImage[(int)e_rank.PAGE3_4] = this.image256;
        g_rank_iGUImage[(int)e_rank.PAGE3_5] = this.image257;
        g_rank_iGUImage[(int)e_rank.PAGE3_6] = this.image258;
        g_rank_iGUImage[(int)e_rank.PAGE3_7] = this.image259;
        g_rank_iGUImage[(int)e_rank.PAGE3_8] = this.image260;
        g_rank_iGUImage[(int)e_rank.PAGE3_9] = this.image261;
        g_rank_iGUImage[(int)e_rank.PAGE3_10] = this.image262;
    }
    //-------------------------------
    //--------------------------------------------------------------------------
    void OneByFrame_Start()
    {
        // Each call runs one start-up step chosen by g_n_OneByFrame_Start and then increments it.
        // The default case sets the counter to 1000, and this guard then makes every later call
        // return at once. Steps with empty cases only advance the counter and the progress bar.
        if (g_n_OneByFrame_Start > 800)
        {
            return;
        }
        // The bar moves two units per step from 60: step 0 gives 60 and step 20 gives 100. Counter
        // 21 sets 102 before the default case ends the sequence.
        progressBar2.value = 60 + (g_n_OneByFrame_Start * 2);
        print("oneframe " + g_n_OneByFrame_Start.ToString());
        switch(g_n_OneByFrame_Start)
        {
            case 0:
                g_strUDID = XML_DB.g_obs_UDID;
                
                break;
            case 1:
                // Money and the four item counters are copied from the XML base values. They act
                // as defaults that the load below can replace.
                g_obs_nMoney = XML_DB.g_lis_BaseValue_I[(int)e_BaseValue_I.bv_nMoney].nValue;
                g_nRec_Item_Gun = XML_DB.g_lis_BaseValue_I[(int)e_BaseValue_I.bv_nRec_Item_Gun].nValue;
                g_nRec_Item_Speed = XML_DB.g_lis_BaseValue_I[(int)e_BaseValue_I.bv_nRec_Item_Speed].nValue;
                g_nRec_Item_Missile = XML_DB.g_lis_BaseValue_I[(int)e_BaseValue_I.bv_nRec_Item_Missile].nValue;
                g_nRec_Item_Mine = XML_DB.g_lis_BaseValue_I[(int)e_BaseValue_I.bv_nRec_Item_Mine].nValue;

                // Fresh lists replace any earlier ones. The Clear calls that follow act on lists
                // that are already empty.
                lis_SceneData = new List<clsSceneData>();
                lis_SceneData_tmp = new List<clsSceneData>();
                lis_CarData = new List<clsCarData>();
                lis_RankData = new List<clsRankData>();
                lis_SceneData.Clear();
                lis_SceneData_tmp.Clear();
                lis_CarData.Clear();
                lis_RankData.Clear();

                // getLimitScore placeholder rank entries are created with bUse false, so the load
                // has slots to fill.
                for (int i = 0; i < getLimitScore; i++)
                {
                    clsRankData tmpRank = new clsRankData();
                    tmpRank.bUse = false;
                    lis_RankData.Add(tmpRank);
                }
                for (int i = 0; i < g_nMax_Scene; i++)
                {
                    clsSceneData tmpScene = new clsSceneData();
                    tmpScene.nID = i;
                    // Tracks cycle their race type through 1–3 and their scene ID through 0–3. For
                    // example, i = 5 gives race type 3 and scene ID 1. Every track starts locked
                    // with nRank 4.
                    tmpScene.nRaceType = i%3+1;
                    tmpScene.nSceneID = i%4;
                    tmpScene.nRank = 4;
                    tmpScene.nLock = 1;
                    tmpScene.nTrial = 1;

                    lis_SceneData.Add(tmpScene);
                }
                // The first track is always unlocked by default, so at least one track can be
                // played before any data is loaded.
                lis_SceneData[0].nLock = 0;

                for (int i = 0; i < g_nMax_Car; i++)
                {
                    clsCarData tmpCar = new clsCarData();
                    tmpCar.nID = i;
                    // Stats come from XML_DB.g_lis_Car by index, so g_nMax_Car must not exceed
                    // that list's count. Every level and base field starts at the car's own index.
                    tmpCar.nSpeed = (int)XML_DB.g_lis_Car[i].Speed;
                    tmpCar.nAcc = XML_DB.g_lis_Car[i].Acc;
                    tmpCar.nControl = XML_DB.g_lis_Car[i].Control;
                    tmpCar.nPrice = (int)XML_DB.g_lis_Car[i].Price;
                    tmpCar.nLock = 1;
                    tmpCar.nTrial = 1;
                    tmpCar.nColor = -1;
                    tmpCar.nL_Gears = i;
                    tmpCar.nL_Engine = i;
                    tmpCar.nL_Wheels = i;
                    tmpCar.nL_Brake = i;
                    tmpCar.nL_Turbo = i;
                    tmpCar.nL_Susp = i;
                    tmpCar.nB_Gears = i;
                    tmpCar.nB_Engine = i;
                    tmpCar.nB_Wheels = i;
                    tmpCar.nB_Brake = i;
                    tmpCar.nB_Turbo = i;
                    tmpCar.nB_Susp = i;
                    lis_CarData.Add(tmpCar);

                }

                // The first car is unlocked by default, like the first track.
                lis_CarData[0].nLock = 0;
                // If the ES2 save file exists, it is loaded as a whole with Q_DataLoad. Otherwise
                // each data type is loaded separately and Q_DataSave writes the file, so the next
                // start takes the first path. Both paths start from the defaults built above.
                if (ES2.Exists("AORQ.DAT?tag=NN"))
                {
                    Q_DataLoad();
                }
                else
                {
                    DataLoad((int)e_DataType.Money);
                    DataLoad((int)e_DataType.SceneData);
                    DataLoad((int)e_DataType.CarData);
                    DataLoad((int)e_DataType.RankData);
                    DataLoad((int)e_DataType.Gun);
                    DataLoad((int)e_DataType.Speed);
                    DataLoad((int)e_DataType.Missile);
                    DataLoad((int)e_DataType.Mine);
                    DataLoad(8);

                    Q_DataSave();
                }

                break;
            case 2:
                //---------- init car list ---------------------------
                for (int i = 0; i < XML_DB.g_lis_Car.Count; i++)
                {
                    // Each car's tag is the module path string with the car's index appended. All
                    // cars are hidden first, and then only the one at g_nCarSel is shown.
                    string strCarTag = XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_strCarModulePath].sValue + i;
                    Show_Car(strCarTag, false);

                }
                string strSelCarTag = XML_DB.g_lis_BaseValue_S[(int)e_BaseValue_S.bv_strCarModulePath].sValue + g_nCarSel;
                Show_Car(strSelCarTag, true);
                
                //-------------- set last selected car -----------------
                RankSelType_2_DropDownList();
                sel_car();

                break;
            case 3:
                
                break;
            case 4:
                break;
            case 5:

                break;
            case 6:
               
                break;
            case 7:
                
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 11:

                // sel_car runs again before the skins are set up. Every container in
                // g_lis_igui_Container is then disabled, made non-passive and set to full opacity.
                sel_car();
                Car_Skin_Init();
                for (int i = 0; i < g_lis_igui_Container.Count; i++)
                {
                    g_lis_igui_Container[i].enabled = false;
                    g_lis_igui_Container[i].passive = false;
                    g_lis_igui_Container[i].opacity = 1f;

                }
                break;
            case 12:

                // Language text is refreshed only for a returning player and only once, while
                // g_b_LangUpdated is false.
                if (g_b_newbie == false)
                {
                    if (g_b_LangUpdated == false)
                    {
                        //-------------------- Language_Update 2014_11_10
                        Language_Update();
                        Update_IGUI_ITEMS();
                    }
                }

                // button83 stays passive until step 16 decides whether an interstitial may be
                // offered.
                this.button83.passive = true;
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:

                // Dividing Ticks by TicksPerSecond gives whole seconds of local time, which are
                // compared with g_l_interstitalAdv. A gap of more than 1800 seconds (30 minutes)
                // selects stage 1 and activates button83. For example, a gap of 1200 seconds keeps
                // stage 2 and leaves the button passive.
                if (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond - g_l_interstitalAdv > 1800)
                {
                    g_n_InterAdv_Stage = 1;
                    button83.passive = false;
                }
                else
                {
                    g_n_InterAdv_Stage = 2;
                    button83.passive = true;
                }
                // An interstitial is preloaded only in stage 1, when Admob is not disabled and the
                // player is not a newbie.
                if (g_n_InterAdv_Stage == 1)
                {
                    if (!g_b_Disable_Admob)
                    {
                        if (!g_b_newbie)
                        {
                            SmartAd.Instance().LoadInterstitialAd(true);
                        }
                    }
                }
                // Hiding the add button also disables button34 and button32 together with
                // button18.
                if (g_b_Hide_Add_Button)
                {
                    button34.setEnabled(false);
                    button18.setEnabled(false);
                    button32.setEnabled(false);
                }
                // The result of SecureCheck_value(0) is not used at this step.
                SecureCheck_value(0);
                break;
            case 17:
                break;
            case 18:
                setup_message_sound_update();
                break;
            case 19:
                break;
            case 20:
                // A final save at step 20 stores whatever the earlier steps changed. The next call
                // reaches the default case.
                Q_DataSave();
                break;
            default:
                // Setting 1000, above the 800 guard, ends the sequence. The increment below makes
                // it 1001.
                g_n_OneByFrame_Start = 1000;
                break;
        }
        g_n_OneByFrame_Start++;
    }
    //--------------------------------------------------------------------------
    void Start()
    {
        // Unity calls Start once before the first frame update. Ranking buttons are hidden first,
        // and the hide flags are copied into work_ggs so both places read the same setting.
        if (g_b_Hide_Ranking)
        {
            button6.setEnabled(false);
            button70.setEnabled(false);
            button73.setEnabled(false);
        }
        work_ggs.g_b_Hide_Ranking = g_b_Hide_Ranking;
        work_ggs.g_b_Hide_Game_FB = g_b_Hide_Game_FB;

        // XML_DB receives the track and car limits and g_lis_Lang is reset before any language
        // text is filled.
        XML_DB.g_n_Max_Scene = g_nMax_Scene;
        XML_DB.g_n_Max_Car = g_nMax_Car;
        // The label, button and container lists are created empty here. Step 11 of
        // OneByFrame_Start goes through g_lis_igui_Container, so Start must run before that step.
        g_lis_Lang = new List<clsLang>();
        
        root1.setEnabled(true);
        g_lis_igui_lbl = new List<iGUILabel>();
        g_lis_igui_btn = new List<iGUIButton>();
        g_lis_igui_Container = new List<iGUIContainer>();
        // Only containers 1 and 2 start visible, and all others listed are hidden.
        this.container1.setEnabled(true);
        this.container2.setEnabled(true);
        this.container3.setEnabled(false);
        this.container4.setEnabled(false);
        this.container5.setEnabled(false);
        this.container6.setEnabled(false);
        this.container7.setEnabled(false);
        this.container8.setEnabled(false);
        this.container9.setEnabled(false);
        this.container10.setEnabled(false);
        this.container11.setEnabled(false);
        this.container12.setEnabled(false);
        this.container15.setEnabled(false);
        this.container19.setEnabled(false);
        this.container20.setEnabled(false);

        this.container21.setEnabled(false);
        this.container22.setEnabled(false);
        this.container23.setEnabled(false);
        this.container24.setEnabled(false);
        this.container25.setEnabled(false);
        this.container26.setEnabled(false);

        root1.dynamicFontResizing = true;

        // The platform ID chooses the platform name and its version string. An ID outside 0–5
        // leaves both fields as they were.
        switch (g_nSel_PlatformID)
        {
            case 0: 
                g_str_PlatformType = "google";
                g_str_PlatformVer = g_str_0_ver_platform_google;
                break;
            case 1:
                g_str_PlatformType = "china";
                g_str_PlatformVer = g_str_1_ver_platform_china;
                break;
            case 2:
                g_str_PlatformType = "ios";
                g_str_PlatformVer = g_str_2_ver_platform_ios;
                break;
            case 3:
                g_str_PlatformType = "wp";
                g_str_PlatformVer = g_str_3_ver_platform_wp;
                break;
            case 4:
                g_str_PlatformType = "amazon";
                g_str_PlatformVer = g_str_4_ver_platform_amazon;
                break;
            case 5:
                g_str_PlatformType = "samsung";
                g_str_PlatformVer = g_str_5_ver_platform_samsung;
                break;
        }
        // label99 shows the version, then two spaces, then the platform name.
        label99.label.text = g_str_PlatformVer + "  " + g_str_PlatformType;
        // The Facebook button and its image are hidden by setting enabled directly rather than
        // calling setEnabled.
        if (g_b_Hide_FB_Button)
        {
            button57.enabled = false;
            image178.enabled = false;
        }
    }
    //--------------------------------------------------------------------------
    void Update_RankShow_Total_Daily_Remain_Text()
    {
        // Builds three text lines: career totals on label18, daily counts on label43 and current
        // balances on label46. Each line starts and ends with the same heading. Unlocked tracks
        // and cars are those with nLock 0. For example, three unlocked tracks add "3" after the
        // tracks prefix.
        int i = 0;
        int iTotalScene = 0;
        for (i = 0; i < lis_SceneData.Count; i++)
        {
            if (lis_SceneData[i].nLock == 0)
            {
                iTotalScene++;
            }
        }
        int iTotalCar = 0;
        for (i = 0; i < lis_CarData.Count; i++)
        {
            if (lis_CarData[i].nLock == 0)
            {
                iTotalCar++;
            }
        }

        // XML_Get_ITEM_Text with key "LB_T_18" and an index returns the prefix for each stat, and
        // the number is appended to it.
        string strArcade = XML_Get_ITEM_Text("LB_T_18", 0) + g_nRec_Acc_Score_Arcade;
        string strCareer = XML_Get_ITEM_Text("LB_T_18", 8) + g_nRec_Acc_Score_Career;
        string strCars = XML_Get_ITEM_Text("LB_T_18", 1) + iTotalCar;
        string strTracks = XML_Get_ITEM_Text("LB_T_18", 2) + iTotalScene;
        string strMoneyAdd = XML_Get_ITEM_Text("LB_T_18", 3) + g_nRec_Acc_MoneyAdd.ToString("c0");
        string strAdvClick = XML_Get_ITEM_Text("LB_T_18", 5) + g_nRec_Acc_AdvClick;
        string strFBShare = XML_Get_ITEM_Text("LB_T_18", 4) + g_nRec_Acc_FBShare;
        string strHeading = XML_Get_ITEM_Text("LB_T_18", 7);
        label18.label.text = strHeading +  "   " + strCareer + "   " + strArcade + "   " + strCars + "   " + strTracks + "   " + strMoneyAdd + "   " + strAdvClick + "   " + strFBShare + "   " + strHeading;

       
        // The daily line reuses the "LB_T_18" prefixes with the daily counters, under the
        // "LB_T_43" heading.
        strArcade = XML_Get_ITEM_Text("LB_T_18", 0) + g_nRec_Daily_Score_Arcade;
        strCareer = XML_Get_ITEM_Text("LB_T_18", 8) + g_nRec_Daily_Score_Career;
        strCars = XML_Get_ITEM_Text("LB_T_18", 1) + g_nRec_Daily_Cars;
        strTracks = XML_Get_ITEM_Text("LB_T_18", 2) + g_nRec_Daily_Scene;
        // The daily added coins use the same "c0" currency format as the total.
        strMoneyAdd = XML_Get_ITEM_Text("LB_T_18", 3) + g_nRec_Daily_AddCoin.ToString("c0");
        strAdvClick = XML_Get_ITEM_Text("LB_T_18", 5) + g_nRec_Daily_AdvClick;
        strFBShare = XML_Get_ITEM_Text("LB_T_18", 4) + g_nRec_Daily_FBShare;
        strHeading = XML_Get_ITEM_Text("LB_T_43", 3);
        label43.label.text = strHeading + "   " + strCareer + "   " + strArcade + "   " + strCars + "   " + strTracks + "   " + strMoneyAdd + "   " + strAdvClick + "   " + strFBShare + "   " + strHeading;

        // The obscured balances are read once into plain ints for string building.
        int nMoney = g_obs_nMoney;
        int nNowAdvClick = g_obs_Now_nAdvClick;
        int nNowFBShare = g_obs_Now_nFBShare;
        string strNowAdvClick = XML_Get_ITEM_Text("LB_T_18", 5) + nNowAdvClick;
        string strNowFBShare = XML_Get_ITEM_Text("LB_T_18", 4) + nNowFBShare;
        string strNowMoney = XML_Get_ITEM_Text("LB_T_18", 6) + nMoney.ToString("c0");

        // The balance line uses the "LB_T_18" money prefix (index 6) and the "LB_T_46" heading.
        strHeading = XML_Get_ITEM_Text("LB_T_46", 1);
        label46.label.text = strHeading + "   " + strNowAdvClick + "   " + strNowFBShare + "   " + strNowMoney + "   " + strHeading;
    }
}
