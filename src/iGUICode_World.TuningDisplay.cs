/*
 * Drives the car tuning screen: a summary of the fitted parts, a detail view per part type where
 * the player steps through levels, and color previews for the selected car. Every method reads
 * lis_CarData[g_nCarSel]: the nL_* fields hold the fitted level, the nSel_* fields the level being
 * browsed, and the nB_* fields the level above which buy buttons appear. Part text comes from
 * XML_DB.g_lis_cardetail rows, matched on part type nT (1 engine, 2 turbo, 3 gears, 4 wheels, 5
 * brake, 6 suspension) and level nLv, with strContent split on '_' into value fields. The tab
 * handlers call CarDetail_Sel_Reset before CarDetail_Display_Update, so each tab opens on the
 * fitted level.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_World : MonoBehaviour {
    /// <summary>
    /// Fills the summary screen from the fitted nL_* levels. It splits the output into two labels:
    /// engine, turbo and gears go to label39, and wheels, brake and suspension go to label5. Each
    /// section scans the whole detail list for the row whose nT and nLv match, so the list's order
    /// does not matter. Level headers show nLv + 1, so a fitted level of 0 reads as 1.
    /// </summary>
    private void CarDetail_Display_FULL()
    {
        string sz = string.Empty;
        string buf = string.Empty;
        string [] strFields;

        int ii = 0;
        int jj;

        // The engine block starts buf with '=' rather than '+=', which clears any earlier text.
        // The matching row's strContent needs at least three '_' fields, or indexing strFields
        // throws.
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 1 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Engine)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');

                jj = lis_CarData[g_nCarSel].nL_Engine + 1;

                buf = XML_Get_ITEM_Text("label6", 1) + " " + jj + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 2)
                        + " " + strFields[0] + " km/h\n";
                buf += " " + XML_Get_ITEM_Text("label6", 3)
                     + " " + strFields[1] + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 4)
                    + " " + strFields[2] + "\n\n";

                // label42 shows only the first engine field, with a km/h suffix. For example, a
                // content of "180_x_y" gives "180 km/h".
                label42.label.text = strFields[0] + " km/h";
            }
        }

        // The turbo block appends to buf. It shows fields 0, 2 and 3 and skips field 1, so the
        // content needs at least four fields. Each matching row appends another block, so
        // duplicate rows for one type and level would print twice.
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 2 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Turbo)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');

                jj = lis_CarData[g_nCarSel].nL_Turbo + 1;
                buf += XML_Get_ITEM_Text("label6", 5) + " " + jj + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 6)
                        + " " + strFields[0] + "%\n";
                buf += " " + XML_Get_ITEM_Text("label6", 7)
                     + " " + strFields[2] + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 8)
                    + " " + strFields[3] + "\n\n";
            }
        }

        // The gear content needs at least five '_' fields. All five are written on one line after
        // the label-10 caption, separated by spaces.
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 3 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Gears)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');
                jj = lis_CarData[g_nCarSel].nL_Gears + 1;

                buf += XML_Get_ITEM_Text("label6", 9) + " " + jj + "\n";

                buf += " " + XML_Get_ITEM_Text("label6", 10) + " " + strFields[0];       
                buf += " " + strFields[1];
                buf += " " + strFields[2];
                buf += " " + strFields[3];
                buf += " " + strFields[4] + "\n\n";
            }
        }

        // label39 must be assigned here, before the wheels block below reassigns buf to start the
        // second summary label.
        label39.label.text = buf;
        
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 4 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Wheels)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');
                jj = lis_CarData[g_nCarSel].nL_Wheels + 1;

                // The '=' starts a fresh buffer for label5, which drops the engine, turbo and gear
                // text already shown in label39.
                buf = XML_Get_ITEM_Text("label6", 12) + " " + jj + "\n";

                buf += " " + XML_Get_ITEM_Text("label6", 13) + " " + strFields[0] + "\n\n";
            }
        }
        // The brake and suspension blocks append to the wheels text. Suspension needs at least
        // three fields in its content.
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 5 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Brake)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');
                jj = lis_CarData[g_nCarSel].nL_Brake + 1;

                buf += XML_Get_ITEM_Text("label6", 14) + " " + jj + "\n";

                buf += " " + XML_Get_ITEM_Text("label6", 15) + " " + strFields[0] + "\n\n";
            }
        }
        for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
        {
            if (XML_DB.g_lis_cardetail[ii].nT == 6 && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nL_Susp)
            {
                sz = XML_DB.g_lis_cardetail[ii].strContent;
                strFields = sz.Split('_');
                jj = lis_CarData[g_nCarSel].nL_Susp + 1;

                buf += XML_Get_ITEM_Text("label6", 16) + " " + jj + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 17) + " " + strFields[0] + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 18) + " " + strFields[1] + "\n";
                buf += " " + XML_Get_ITEM_Text("label6", 19) + " " + strFields[2] + "\n\n";
            }
        }

        // label5 gets the wheels, brake and suspension text. If no wheel row matches the fitted
        // level, buf still holds the engine-to-gears text, and that text is shown again here.
        label5.label.text = buf;
    }
    /// <summary>
    /// Discards any browsed level on all six parts by copying each fitted level into its nSel_*
    /// field. Later arrow moves and buy or equip decisions then compare against the fitted state.
    /// </summary>
    private void CarDetail_Sel_Reset()
    {
        lis_CarData[g_nCarSel].nSel_Engine = lis_CarData[g_nCarSel].nL_Engine;
        lis_CarData[g_nCarSel].nSel_Turbo = lis_CarData[g_nCarSel].nL_Turbo;
        lis_CarData[g_nCarSel].nSel_Gears = lis_CarData[g_nCarSel].nL_Gears;
        lis_CarData[g_nCarSel].nSel_Wheels = lis_CarData[g_nCarSel].nL_Wheels;
        lis_CarData[g_nCarSel].nSel_Brake = lis_CarData[g_nCarSel].nL_Brake;
        lis_CarData[g_nCarSel].nSel_Susp = lis_CarData[g_nCarSel].nL_Susp;
    }

    /// <summary>
    /// Redraws the tuning screen for one tab: _type 0 is the summary, and 1 to 6 are the part
    /// types, using the same nT numbering as the detail rows. For a part tab, it writes the row for
    /// the browsed nSel_* level into label6. It then decides between the buy buttons (button110 and
    /// button111 with label35) and button84. Last, it enables the two arrow buttons according to
    /// how far the browsed level is from either end.
    /// </summary>
    private void CarDetail_Display_Update(int _type)
    {
        // Every tab button first goes back to its onNormal background. The switch below then swaps
        // the chosen tab's background to onHover, so only one tab looks selected at a time.
        button90.style.normal.background = button90.style.onNormal.background;
        button91.style.normal.background = button91.style.onNormal.background;
        button92.style.normal.background = button92.style.onNormal.background;
        button93.style.normal.background = button93.style.onNormal.background;
        button96.style.normal.background = button96.style.onNormal.background;
        button97.style.normal.background = button97.style.onNormal.background;
        button3.style.normal.background = button3.style.onNormal.background;

        // This re-applies the car's stored color, which undoes any color previewed with the image
        // clicks but not confirmed. An nColor of -1 leaves the model as it is.
        if (lis_CarData[g_nCarSel].nColor != -1)
            Change_Car_Skin(lis_CarData[g_nCarSel].nColor);

        g_n_Car_Detail_Sel = _type;
        // Any part tab hides container33 and shows container35, the reverse of case 0. It also
        // disables button95, so a color preview cannot be confirmed from a part tab.
        if (_type >= 1 && _type < 7)
        {
            container33.setEnabled(false);
            container35.setEnabled(true);
            
            button95.setEnabled(false);
        }
        string sz = string.Empty;
        string buf = string.Empty;
        string[] strFields;

        int ii, jj;
        // nSelLv stays -1 for the overview, which leaves both arrow buttons enabled after the switch.
        int nSelLv = -1;

        // button84 starts disabled on every call. Only a part case whose browsed level is within
        // nB_* and differs from the fitted level enables it again.
        button84.setEnabled(false);

        switch (_type)
        {
            case 0:
                container33.setEnabled(true);
                container35.setEnabled(false);
                button95.setEnabled(false);

                button90.style.normal.background = button90.style.onHover.background;
                break;
            case 1:
                // nSelLv records the browsed level for the arrow check after the switch. It is set
                // before the row search, so the arrows update even when no row matches.
                nSelLv = lis_CarData[g_nCarSel].nSel_Engine;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Engine)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Engine + 1;

                        // Part tabs use caption 0 for the level header, while the summary uses a
                        // part-specific caption. The value captions (2, 3, 4 here) are shared with
                        // the summary text.
                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        buf += XML_Get_ITEM_Text("label6", 2)
                                + " " + strFields[0] + " km/h\n";
                        buf += XML_Get_ITEM_Text("label6", 3)
                             + " " + strFields[1] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 4)
                            + " " + strFields[2];

                        label6.label.text = buf;

                        // The buy buttons show only when the browsed level is above nB_Engine. For
                        // example, with nB_Engine = 1, browsing level 2 shows them, while browsing
                        // level 1 or 0 hides them.
                        if (lis_CarData[g_nCarSel].nSel_Engine > lis_CarData[g_nCarSel].nB_Engine)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            // The cast applies to nP before the division, so the result is integer
                            // halving that drops any remainder. For example, nP = 1500 shows $750
                            // and nP = 1001 shows $500. The second button's text always adds a
                            // fixed ADc figure of 5.
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            // At or below nB_*, button84 is offered only when the browsed level
                            // differs from the fitted one. Browsing back to the fitted level
                            // therefore leaves it disabled.
                            if (lis_CarData[g_nCarSel].nL_Engine != lis_CarData[g_nCarSel].nSel_Engine)
                                button84.setEnabled(true);
                        }
                    }
                }

                button91.style.normal.background = button91.style.onHover.background;
                break;
            case 2:
                // The turbo case follows the engine logic, but prints fields 0, 2 and 3 like the
                // summary, so a turbo row needs at least four fields.
                nSelLv = lis_CarData[g_nCarSel].nSel_Turbo;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Turbo)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Turbo + 1;

                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        buf += XML_Get_ITEM_Text("label6", 6)
                                + " " + strFields[0] + "%\n";
                        buf += XML_Get_ITEM_Text("label6", 7)
                             + " " + strFields[2] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 8)
                            + " " + strFields[3];

                        label6.label.text = buf;

                        if (lis_CarData[g_nCarSel].nSel_Turbo > lis_CarData[g_nCarSel].nB_Turbo)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            if (lis_CarData[g_nCarSel].nL_Turbo != lis_CarData[g_nCarSel].nSel_Turbo)
                                button84.setEnabled(true);
                        }
                    }
                }

                button92.style.normal.background = button92.style.onHover.background;
                break;
            case 3:
                // Gears, wheels, brake and suspension set their tab highlight before the row
                // search, while engine and turbo set it after. Since the search does not touch the
                // tab backgrounds, the outcome is the same.
                nSelLv = lis_CarData[g_nCarSel].nSel_Gears;
                button93.style.normal.background = button93.style.onHover.background;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && 
                        XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Gears)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Gears + 1;

                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        // Each of the five gear fields gets its own line, labelled with caption 11
                        // and an index from [0] to [4].
                        buf += XML_Get_ITEM_Text("label6", 11) + "[0]: " + strFields[0] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 11) + "[1]: " + strFields[1] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 11) + "[2]: " + strFields[2] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 11) + "[3]: " + strFields[3] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 11) + "[4]: " + strFields[4] + "\n";

                        label6.label.text = buf;

                        if (lis_CarData[g_nCarSel].nSel_Gears > lis_CarData[g_nCarSel].nB_Gears)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            if (lis_CarData[g_nCarSel].nL_Gears != lis_CarData[g_nCarSel].nSel_Gears)
                                button84.setEnabled(true);
                        }
                    }
                }
                break;
            case 4:
                // Wheels and brake show a single field, field 0, under captions 13 and 15. Their
                // content needs only one '_' field.
                nSelLv = lis_CarData[g_nCarSel].nSel_Wheels;
                button96.style.normal.background = button96.style.onHover.background;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Wheels)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Wheels + 1;

                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        buf += XML_Get_ITEM_Text("label6", 13) + " " + strFields[0] + "\n";

                        label6.label.text = buf;

                        if (lis_CarData[g_nCarSel].nSel_Wheels > lis_CarData[g_nCarSel].nB_Wheels)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            if (lis_CarData[g_nCarSel].nL_Wheels != lis_CarData[g_nCarSel].nSel_Wheels)
                                button84.setEnabled(true);
                        }
                    }
                }
                break;
            case 5:
                nSelLv = lis_CarData[g_nCarSel].nSel_Brake;
                button97.style.normal.background = button97.style.onHover.background;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Brake)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Brake + 1;

                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        buf += XML_Get_ITEM_Text("label6", 15) + " " + strFields[0] + "\n";

                        label6.label.text = buf;

                        if (lis_CarData[g_nCarSel].nSel_Brake > lis_CarData[g_nCarSel].nB_Brake)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            if (lis_CarData[g_nCarSel].nL_Brake != lis_CarData[g_nCarSel].nSel_Brake)
                                button84.setEnabled(true);
                        }
                    }
                }
                break;
            case 6:
                // Suspension prints three fields under captions 17 to 19, the same captions the
                // summary uses.
                nSelLv = lis_CarData[g_nCarSel].nSel_Susp;
                button3.style.normal.background = button3.style.onHover.background;
                for (ii = 0; ii < XML_DB.g_lis_cardetail.Count; ii++)
                {
                    if (XML_DB.g_lis_cardetail[ii].nT == _type && XML_DB.g_lis_cardetail[ii].nLv == lis_CarData[g_nCarSel].nSel_Susp)
                    {
                        sz = XML_DB.g_lis_cardetail[ii].strContent;
                        strFields = sz.Split('_');
                        jj = lis_CarData[g_nCarSel].nSel_Susp + 1;

                        buf = XML_Get_ITEM_Text("label6", 0) + " " + jj + "\n";
                        buf += XML_Get_ITEM_Text("label6", 17) + " " + strFields[0] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 18) + " " + strFields[1] + "\n";
                        buf += XML_Get_ITEM_Text("label6", 19) + " " + strFields[2] + "\n";

                        label6.label.text = buf;

                        if (lis_CarData[g_nCarSel].nSel_Susp > lis_CarData[g_nCarSel].nB_Susp)
                        {
                            label35.setEnabled(true);
                            button110.setEnabled(true);
                            button111.setEnabled(true);

                            button84.setEnabled(false);

                            button110.label.text = XML_Get_ITEM_Text("button110", 0) + "\n( $" +
                                                            XML_DB.g_lis_cardetail[ii].nP + " )";
                            jj = (int)XML_DB.g_lis_cardetail[ii].nP / 2;
                            button111.label.text = XML_Get_ITEM_Text("button111", 0) + "\n( $" +
                                                            jj + " & ADc: " + 5 + " )";
                        }
                        else
                        {
                            label35.setEnabled(false);
                            button110.setEnabled(false);
                            button111.setEnabled(false);

                            if (lis_CarData[g_nCarSel].nL_Susp != lis_CarData[g_nCarSel].nSel_Susp)
                                button84.setEnabled(true);
                        }
                    }
                }
                break;
        }

        // Both arrows are re-enabled on each call, then one is disabled at an end of the range. A
        // level of 0 disables button99 and a level of 3 disables button100, so the code treats 0
        // to 3 as the browsable levels.
        button99.setEnabled(true);
        button100.setEnabled(true);

        if (nSelLv == 0)
            button99.setEnabled(false);
        else if (nSelLv == 3)
            button100.setEnabled(false);
    }

    /// <summary>
    /// Returns to the summary. Calling CarDetail_Display_Update(0) already applies the stored color
    /// and shows container33. CarDetail_Sel_Reset runs afterwards, which discards any level left
    /// over from a part tab.
    /// </summary>
    public void button90_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        
        if (lis_CarData[g_nCarSel].nColor != -1)
            Change_Car_Skin(lis_CarData[g_nCarSel].nColor);

        CarDetail_Display_Update(0);
        CarDetail_Sel_Reset();
    }
    public void button91_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        // The reset comes first, so the display shows the installed level that the arrows and
        // the buy buttons then start from.
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(1);
        // CarDetail_Grade_Arrow(0) runs last, after the display has set the arrow buttons for the
        // reset level.
        CarDetail_Grade_Arrow(0);
    }
    /// <summary>
    /// The turbo, gears, wheels, brake and suspension tabs repeat the engine tab's sequence with
    /// part types 2 to 6.
    /// </summary>
    public void button92_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(2);
        CarDetail_Grade_Arrow(0);
    }
    public void button93_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(3);
        CarDetail_Grade_Arrow(0);
    }
    public void button96_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(4);
        CarDetail_Grade_Arrow(0);
    }
    public void button97_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(5);
        CarDetail_Grade_Arrow(0);
    }
    public void button3_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        CarDetail_Display_Update(6);
        CarDetail_Grade_Arrow(0);
    }
    /// <summary>
    /// Leaves the tuning screen for container31. It hides all three detail containers and resets
    /// the browsed levels, so the next visit opens on the fitted parts. It also puts back the
    /// stored color in place of any preview.
    /// </summary>
    public void button94_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        CarDetail_Sel_Reset();
        container32.setEnabled(false);
        container33.setEnabled(false);
        container35.setEnabled(false);
        container31.setEnabled(true);

        if (lis_CarData[g_nCarSel].nColor != -1)
            Change_Car_Skin(lis_CarData[g_nCarSel].nColor);       
    }

    /// <summary>
    /// Applies a color to every carSkin under the selected car's model and records it in
    /// g_n_Cur_Sel_Car_Color. This records the value even when _nColor only previews a color that
    /// is not saved to nColor.
    /// </summary>
    private void Change_Car_Skin(int _nColor)
    {
        g_n_Cur_Sel_Car_Color = _nColor;
        // The tag is a base string from entry 78 of XML_DB.g_lis_BaseValue_S with the car index
        // appended. A GameObject with that tag must exist in the scene; otherwise FindWithTag
        // returns null and the next line throws.
        string sCarTag = (string)XML_DB.g_lis_BaseValue_S[78].sValue + g_nCarSel;
        GameObject goCar = GameObject.FindWithTag(sCarTag);

        // GetComponentsInChildren also includes a carSkin on goCar itself. Each component receives
        // the same car index and color.
        carSkin[] sk = goCar.GetComponentsInChildren<carSkin>();

        foreach (carSkin _sk in sk)
        {
            _sk.Skin_Change(g_nCarSel, _nColor);
        }
    }

    /// <summary>
    /// Previews color 0 and sets button95 from the comparison. The button is enabled only when the
    /// previewed color differs from the stored nColor, so the current color cannot be confirmed
    /// again. The next three handlers do the same for colors 1, 2 and 3.
    /// </summary>
    public void image95_Click(iGUIImage caller) {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(0);

        if (lis_CarData[g_nCarSel].nColor != 0)
            button95.setEnabled(true);
        else
            button95.setEnabled(false);
    }
    public void image96_Click(iGUIImage caller) {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(1);

        if (lis_CarData[g_nCarSel].nColor != 1)
            button95.setEnabled(true);
        else
            button95.setEnabled(false);
    }
    public void image97_Click(iGUIImage caller) {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(2);

        if (lis_CarData[g_nCarSel].nColor != 2)
            button95.setEnabled(true);
        else
            button95.setEnabled(false);
    }
    public void image100_Click(iGUIImage caller) {
        Car_Color_Action(0);
        XML_DB.SndEffect_Play(0);
        Change_Car_Skin(3);

        if (lis_CarData[g_nCarSel].nColor != 3)
            button95.setEnabled(true);
        else
            button95.setEnabled(false);
    }
    /// <summary>
    /// Confirms the previewed color through Car_Color_Action(1). The image handlers call the same
    /// method with 0 before each preview.
    /// </summary>
    public void button95_ClickUp(iGUIButton caller) {
        XML_DB.SndEffect_Play(0);
        Car_Color_Action(1);
    }

    /// <summary>
    /// Returns true for any _Type and reads nothing.
    /// </summary>
    private bool SecureCheck_value(int _Type)
    {
        return true;
    }

    /// <summary>
    /// Opens a store page chosen by g_nSel_PlatformID: one page for 4, another for 2, and a third
    /// for any other value.
    /// </summary>
    public void image102_Click(iGUIImage caller) {
        if (g_nSel_PlatformID == 4)
            Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");
        else if (g_nSel_PlatformID == 2)
            Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
        else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd");
    }
    /// <summary>
    /// Uses the same platform choice as image102, but two of its three pages differ from the ones
    /// image102 opens.
    /// </summary>
    public void image58_Click(iGUIImage caller) {
        if (g_nSel_PlatformID == 4)
            Application.OpenURL("http://www.amazon.com/gp/product/B00ROZXY2K");
        else if (g_nSel_PlatformID == 2)
            Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
        else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.aircombatracing");

    }
    /// <summary>
    /// Opens the same three pages under the same platform choice as image102.
    /// </summary>
    public void image103_Click(iGUIImage caller) {
        if (g_nSel_PlatformID == 4)
            Application.OpenURL("http://www.amazon.com/gp/product/B00JIKF6HA");
        else if (g_nSel_PlatformID == 2)
            Application.OpenURL("https://itunes.apple.com/us/app/armored-car-hd-racing-game/id857594945?mt=8");
        else
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.wellador.armoredcarhd");
    }
}
