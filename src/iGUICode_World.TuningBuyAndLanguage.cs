/*
 * Runs the tuning screen's part controls (level arrows, purchases and equipping), a few link and
 * menu buttons, and the loading and lookup of the language table. The arrow handlers move the
 * shown level of the part picked by g_n_Car_Detail_Sel, for the car at g_nCarSel in lis_CarData,
 * within 0 to 3. The buy buttons charge the price found in XML_DB.g_lis_cardetail through
 * CarDetail_Buying, then equip that level and record the highest bought one; select equips a level
 * only if it was already bought. Each change is saved with Q_DataSave and the view redrawn.
 * SQL_2_LANG fills the static g_lis_Lang, which the static lookups search, so they return their
 * defaults until it has been filled.
 */
using UnityEngine;
using iGUI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {
    public class clsSceneData
    {
        public int nID;            // ID
        public int nRaceType;            // 0=Normal  200=Racing
        public int nSceneID;            // 城市 Number
        public int nRank;            // 排名
        public int nLock;                // 是否鎖定
        public int nTrial;                // 試玩
        public int nScore2;                // 獲得的金幣數
        public int nScore3;                // 時間
        public int nCID;
        public int nRank_Org;
        public int nLock_Org;
        public int nTrial_Org;
        public int nScore2_Org;
        public int nScore3_Org;
    }

    /// <summary>
    /// In the code here, nSel_ values are kept within 0 to 3, nL_ is set only to a level just
    /// bought or one at most nB_, and nB_ is only ever raised, through Math.Max.
    /// </summary>
    public class clsCarData
    {
        public int nID;            // ID
        public int nSpeed;            // 速度
        public int nAcc;            // 加速度
        public int nControl;        // 操控性
        public int nPrice;            // 價格
        public int nLock;                // 是否鎖定
        public int nTrial;                // 試玩
        public int nColor;                // 顏色編號
        public int nL_Engine;            //  引擎-Level
        public int nL_Turbo;            //  渦輪-Level
        public int nL_Gears;            //  齒輪-Level
        public int nL_Wheels;            //  輪框-Level
        public int nL_Brake;            //  剎車-Level
        public int nL_Susp;            //  懸吊-Level
        public int nB_Engine;            // 最高購買的等級-引擎
        public int nB_Turbo;            // 最高購買的等級-渦輪
        public int nB_Gears;            // 最高購買的等級-齒輪
        public int nB_Wheels;            // 最高購買的等級-輪框
        public int nB_Brake;            // 最高購買的等級-剎車
        public int nB_Susp;                // 最高購買的等級-懸吊
        public int nSel_Engine;            // 選擇的等級-引擎
        public int nSel_Turbo;            // 選擇的等級-渦輪
        public int nSel_Gears;            // 選擇的等級-齒輪
        public int nSel_Wheels;            // 選擇的等級-輪框
        public int nSel_Brake;            // 選擇的等級-剎車
        public int nSel_Susp;            // 選擇的等級-懸吊
        public int nCID;
        public int nLock_Org;
        public int nTrial_Org;
        public int nColor_Org;
        public int nL_Gears_Org;
        public int nSel_Gears_Org;
        public int nL_Engine_Org;
        public int nSel_Engine_Org;
        public int nL_Wheels_Org;
        public int nSel_Wheels_Org;
        public int nL_Brake_Org;
        public int nSel_Brake_Org;
        public int nL_Turbo_Org;
        public int nSel_Turbo_Org;
        public int nL_Susp_Org;
        public int nSel_Susp_Org;
        public int nB_Gears_Org;
        public int nB_Engine_Org;
        public int nB_Wheels_Org;
        public int nB_Brake_Org;
        public int nB_Turbo_Org;
        public int nB_Susp_Org;
    }

    public class clsRankData
    {
        public bool bUse;            // Rank Slot Is Use
        public int nID;            // ID
        public int nCarPicID;            // 車輛 Pic - ID
        public string strName;                // 玩家名稱
        public int nScore;            // 玩家分數_needed rank
        public int nScenes;            // 場景
        public int nCars;            // 車輛    
        public int nAddCoins;            // 增加 Coins
    }

    /// <summary>
    /// One row of the language table, found by the key pair VAR plus SEQ or Name plus SEQ; sTEXT
    /// already has each '~' turned into a newline, and fDFS is the size factor that Get_VAR_DFS
    /// scales.
    /// </summary>
    public class clsLang
    {
        public string Name;
        public int    SEQ;
        public string VAR;
        public float  fDFS;
        public string sTEXT;
    }

    /// <summary>
    /// _dir -1 lowers and 1 raises the shown level of the part numbered by g_n_Car_Detail_Sel (1
    /// engine, 2 turbo, 3 gears, 4 wheels, 5 brake, 6 suspension), clamped to 0..3, so a right
    /// click at 3 stays 3 and a left click at 0 stays 0. Any other _dir or part number changes
    /// nothing.
    /// </summary>
    private void CarDetail_Grade_Arrow(int _dir)
    {        // 改装車右邊的 ScrollView 左右箭頭 Click

        switch (g_n_Car_Detail_Sel)
        {
            case 1:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Engine--;
                    if (lis_CarData[g_nCarSel].nSel_Engine < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Engine = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Engine++;
                    if (lis_CarData[g_nCarSel].nSel_Engine >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Engine = 3;
                    }
                }

                break;
            case 2:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Turbo--;
                    if (lis_CarData[g_nCarSel].nSel_Turbo < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Turbo = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Turbo++;
                    if (lis_CarData[g_nCarSel].nSel_Turbo >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Turbo = 3;
                    }
                }
                break;
            case 3:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Gears--;
                    if (lis_CarData[g_nCarSel].nSel_Gears < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Gears = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Gears++;
                    if (lis_CarData[g_nCarSel].nSel_Gears >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Gears = 3;
                    }
                }
                break;
            case 4:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Wheels--;
                    if (lis_CarData[g_nCarSel].nSel_Wheels < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Wheels = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Wheels++;
                    if (lis_CarData[g_nCarSel].nSel_Wheels >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Wheels = 3;
                    }
                }
                break;
            case 5:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Brake--;
                    if (lis_CarData[g_nCarSel].nSel_Brake < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Brake = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Brake++;
                    if (lis_CarData[g_nCarSel].nSel_Brake >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Brake = 3;
                    }
                }
                break;
            case 6:
                if (_dir == -1)
                {
                    lis_CarData[g_nCarSel].nSel_Susp--;
                    if (lis_CarData[g_nCarSel].nSel_Susp < 0)
                    {
                        lis_CarData[g_nCarSel].nSel_Susp = 0;
                    }
                }
                else if (_dir == 1)
                {
                    lis_CarData[g_nCarSel].nSel_Susp++;
                    if (lis_CarData[g_nCarSel].nSel_Susp >= 4)
                    {
                        lis_CarData[g_nCarSel].nSel_Susp = 3;
                    }
                }
                break;
        }

        // Runs for every call, including unchanged levels, so the view always shows the clamped
        // value.
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
        return;
    }
    public void button99_ClickUp(iGUIButton caller) {        // 改裝車 - 左箭頭
        XML_DB.SndEffect_Play(0);

        CarDetail_Grade_Arrow(-1);
    }
    public void button100_ClickUp(iGUIButton caller) {        // 改裝車 - 右箭頭
        XML_DB.SndEffect_Play(0);

        CarDetail_Grade_Arrow(1);
    }

    /// <summary>
    /// _buyT 0 pays the full _Amount in coins; _buyT 1 pays half the amount by integer division
    /// (301 costs 150) plus the ad-click count in XML_DB.g_lis_BaseValue_I[10]. Returns true only
    /// when the balances cover the cost and SecureCheck_value(0) passes; otherwise nothing is
    /// deducted and false is returned, as it also is for any other _buyT.
    /// </summary>
    private bool CarDetail_Buying(int _buyT, int _Amount)
    {    // 是否購買改裝？ 
        if (_buyT == 0)
        {
            if ((int)g_obs_nMoney >= _Amount)
            {
                if (SecureCheck_value(0) == true)
                {
                    // SecureCheck_value(0) gates the deduction and SecureCheck_value(2) follows
                    // it, so every change to the balance is bracketed by the two calls.
                    g_obs_nMoney -= _Amount;

                    Q_DataSave();
                    SecureCheck_value(2);

                    Update_Label_moeny_now();
                    return true;
                }
            }
        }
        else if (_buyT == 1)
        {
			// Read on each call, so a changed table value applies to the next purchase.
			int n_AdvClick = (int)XML_DB.g_lis_BaseValue_I[10].nValue;

            if ((int)g_obs_nMoney >= _Amount / 2)
            {
                if ((int)g_obs_Now_nAdvClick >= n_AdvClick)
                {
                    if (SecureCheck_value(0) == true)
                    {
                        g_obs_nMoney -= (_Amount / 2);
                        // Coins and ad clicks are taken together, and only after both balances
                        // have been checked.
                        g_obs_Now_nAdvClick -= n_AdvClick;

                        SecureCheck_value(2);
                        Q_DataSave();

                        Update_Label_moeny_now();
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// _type is the part number used by CarDetail_Grade_Arrow. Each row of XML_DB.g_lis_cardetail
    /// whose nT equals _type and whose nLv equals the shown level is charged its price nP through
    /// CarDetail_Buying with _buyType; with no matching row nothing is charged. The part's button
    /// takes its hover background as its normal one.
    /// </summary>
    private void CarDetail_buy(int _type, int _buyType)
    {        // 改装部品 - 購買
        switch (_type)
        {
            case 1:
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Engine)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                // A purchase equips the bought level and raises the highest
                                // bought level to it; a higher level bought before stays the record.
                                lis_CarData[g_nCarSel].nL_Engine = lis_CarData[g_nCarSel].nSel_Engine;
                                lis_CarData[g_nCarSel].nB_Engine = System.Math.Max(lis_CarData[g_nCarSel].nB_Engine, lis_CarData[g_nCarSel].nSel_Engine);
                                Q_DataSave();
                            }
                        }
                    }
                }
                button91.style.normal.background = button91.style.onHover.background;
                break;

            case 2:
                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Turbo)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                lis_CarData[g_nCarSel].nL_Turbo = lis_CarData[g_nCarSel].nSel_Turbo;
                                lis_CarData[g_nCarSel].nB_Turbo = System.Math.Max(lis_CarData[g_nCarSel].nB_Turbo, lis_CarData[g_nCarSel].nSel_Turbo);
                                Q_DataSave();
                            }
                        }
                    }
                }
                button92.style.normal.background = button92.style.onHover.background;
                break;

            case 3:
                button93.style.normal.background = button93.style.onHover.background;

                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Gears)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                lis_CarData[g_nCarSel].nL_Gears = lis_CarData[g_nCarSel].nSel_Gears;
                                lis_CarData[g_nCarSel].nB_Gears = System.Math.Max(lis_CarData[g_nCarSel].nB_Gears, lis_CarData[g_nCarSel].nSel_Gears);
                                Q_DataSave();
                            }
                        }
                    }
                }

                break;

            case 4:
                button96.style.normal.background = button96.style.onHover.background;

                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Wheels)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                lis_CarData[g_nCarSel].nL_Wheels = lis_CarData[g_nCarSel].nSel_Wheels;
                                lis_CarData[g_nCarSel].nB_Wheels = System.Math.Max(lis_CarData[g_nCarSel].nB_Wheels, lis_CarData[g_nCarSel].nSel_Wheels);
                                Q_DataSave();
                            }
                        }
                    }
                }
                break;

            case 5:
                button97.style.normal.background = button97.style.onHover.background;

                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Brake)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                lis_CarData[g_nCarSel].nL_Brake = lis_CarData[g_nCarSel].nSel_Brake;
                                lis_CarData[g_nCarSel].nB_Brake = System.Math.Max(lis_CarData[g_nCarSel].nB_Brake, lis_CarData[g_nCarSel].nSel_Brake);
                                Q_DataSave();
                            }
                        }
                    }
                }
                break;

            case 6:
                button3.style.normal.background = button3.style.onHover.background;

                for (int i = 0; i < XML_DB.g_lis_cardetail.Count; i++)
                {
                    if (XML_DB.g_lis_cardetail[i].nT == _type)
                    {
                        if (XML_DB.g_lis_cardetail[i].nLv == lis_CarData[g_nCarSel].nSel_Susp)
                        {
                            if (CarDetail_Buying(_buyType, XML_DB.g_lis_cardetail[i].nP) == true)
                            {
                                lis_CarData[g_nCarSel].nL_Susp = lis_CarData[g_nCarSel].nSel_Susp;
                                lis_CarData[g_nCarSel].nB_Susp = System.Math.Max(lis_CarData[g_nCarSel].nB_Susp, lis_CarData[g_nCarSel].nSel_Susp);
                                Q_DataSave();
                            }
                        }
                    }
                }
                break;
        }

		// Runs after the switch for any _type, including numbers outside 1 to 6.
		CarDetail_Display_FULL();

    }
    /// <summary>
    /// Coins-only purchase (type 0); after CarDetail_buy's full redraw, the current part's view is
    /// refreshed again.
    /// </summary>
    public void button110_ClickUp(iGUIButton caller) {        // 改装車右邊的 ScrollView - 購買
        XML_DB.SndEffect_Play(0);

        CarDetail_buy(g_n_Car_Detail_Sel, 0);
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
    }

    /// <summary>
    /// Half-price purchase that also spends ad clicks (type 1).
    /// </summary>
    public void button111_ClickUp(iGUIButton caller) {        // 改装車右邊的 ScrollView - 購買
        XML_DB.SndEffect_Play(0);

        CarDetail_buy(g_n_Car_Detail_Sel, 1);
        CarDetail_Display_Update(g_n_Car_Detail_Sel);
    }

    /// <summary>
    /// Equips the shown level only if it is at most the highest bought level: with nB_Brake at 2,
    /// levels 0 to 2 equip and 3 is ignored. nB_ values are never changed here. The view is redrawn
    /// and button84 disabled whether or not anything was equipped.
    /// </summary>
    private void CarDetail_Select(int _type)
    {        // 改装車右邊的 - ScrollView - 選擇這項
        switch (_type)
        {
            case 1 :
                if (lis_CarData[g_nCarSel].nSel_Engine <= lis_CarData[g_nCarSel].nB_Engine)
                {
                    lis_CarData[g_nCarSel].nL_Engine = lis_CarData[g_nCarSel].nSel_Engine;
                    Q_DataSave();
                }
                break;
            case 2 :
                if (lis_CarData[g_nCarSel].nSel_Turbo <= lis_CarData[g_nCarSel].nB_Turbo)
                {
                    lis_CarData[g_nCarSel].nL_Turbo = lis_CarData[g_nCarSel].nSel_Turbo;
                    Q_DataSave();
                }
                break;
            case 3:
                if (lis_CarData[g_nCarSel].nSel_Gears <= lis_CarData[g_nCarSel].nB_Gears)
                {
                    lis_CarData[g_nCarSel].nL_Gears = lis_CarData[g_nCarSel].nSel_Gears;
                    Q_DataSave();
                }
                break;
            case 4:
                if (lis_CarData[g_nCarSel].nSel_Wheels <= lis_CarData[g_nCarSel].nB_Wheels)
                {
                    lis_CarData[g_nCarSel].nL_Wheels = lis_CarData[g_nCarSel].nSel_Wheels;
                    Q_DataSave();
                }
                break;
            case 5:
                if (lis_CarData[g_nCarSel].nSel_Brake <= lis_CarData[g_nCarSel].nB_Brake)
                {
                    lis_CarData[g_nCarSel].nL_Brake = lis_CarData[g_nCarSel].nSel_Brake;
                    Q_DataSave();
                }
                break;
            case 6:
                if (lis_CarData[g_nCarSel].nSel_Susp <= lis_CarData[g_nCarSel].nB_Susp)
                {
                    lis_CarData[g_nCarSel].nL_Susp = lis_CarData[g_nCarSel].nSel_Susp;
                    Q_DataSave();
                }
                break;
        }
        CarDetail_Display_FULL();

        button84.setEnabled(false);
    }
	
    /// <summary>
    /// The address is read from entry 83 of XML_DB.g_lis_BaseValue_S.
    /// </summary>
    public void image174_Click(iGUIImage caller) {        // 行動載具
        Application.OpenURL((string)XML_DB.g_lis_BaseValue_S[83].sValue);
    }

    /// <summary>
    /// Picks a store page by g_nSel_PlatformID: ids 4 and 2 each have their own page, and any other
    /// id falls through to the third.
    /// </summary>
    public void image105_Click(iGUIImage caller) {        // 主頁按鈕 的註冊會員卡
        if (g_nSel_PlatformID == 4) {
            Application.OpenURL("http://www.amazon.com/gp/product/B00ROZXY2K");
        }
        else if (g_nSel_PlatformID == 2) {
            Application.OpenURL("https://itunes.apple.com/us/app/air-combat-racing/id956500947?l=zh&ls=1&mt=8");
        }
        else {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.aircombatracing");
        }
    }

    /// <summary>
    /// Enables root2 of iGUICode_ggs, disables this menu's root1 and hides the banner ad.
    /// </summary>
    public void button112_ClickUp(iGUIButton caller) {        // 遊戲場景 - 飛機改装
        XML_DB.SndEffect_Play(0);

        iGUICode_ggs.root2.setEnabled(true);

        root1.setEnabled(false);		

        // 關閉 Ad2 Banner
        SmartAd.Instance().HideBannerAd();
    }
    /// <summary>
    /// Reloads the language table for XML_DB.g_str_Lang; call it after the language changes so the
    /// lookups return the new text.
    /// </summary>
    private void Language_Update() 
	{
        SQL_2_LANG();
    }

    /// <summary>
    /// Clears g_lis_Lang first, so a reload replaces entries instead of appending to them. The
    /// TextAsset at xml/ plus g_lang_table_name plus XML_DB.g_str_Lang must exist in Resources,
    /// because a missing one leaves bindata null and the ToString call then throws.
    /// </summary>
    private void SQL_2_LANG()
	{
        g_lis_Lang.Clear();

		TextAsset bindata = Resources.Load ("xml/"+g_lang_table_name + XML_DB.g_str_Lang, typeof(TextAsset)) as TextAsset;
        string content = bindata.ToString();
		XMLInStream xml = new XMLInStream(content);
        // Each BTN element becomes one clsLang, added in file order; when keys repeat, that order
        // decides which entry the lookups return, since they stop at the first match.
        xml.List("BTN", delegate(XMLInStream entryStream)
        {
            string xName;
            int xSEQ;
            string xVAR;
            float xDFS;
            string xTEXT;
            entryStream.Attribute("Name", out xName).Attribute("Var", out xVAR).Attribute("SEQ", out xSEQ).Attribute("DFS", out xDFS).Attribute("TEXT", out xTEXT);

            clsLang rec = new clsLang();
            rec.Name = xName;
            rec.SEQ = xSEQ;
            rec.VAR = xVAR;
            rec.fDFS = xDFS;
            rec.sTEXT = XML_TO_STRING_ADD_LineBreak(xTEXT);
            g_lis_Lang.Add(rec);
        });
    }

    /// <summary>
    /// Splits on '~' and joins the pieces with newlines: "A~B~C" gives "A\nB\nC", text without '~'
    /// comes back unchanged, and a trailing '~' leaves a trailing newline.
    /// </summary>
    private string XML_TO_STRING_ADD_LineBreak(string strSource) {
        string strTarget = string.Empty;
        string[] strWord = strSource.Split('~');

        strTarget = strWord[0];
        for (int i = 1; i < strWord.Length; i++) {
            strTarget += "\n" + strWord[i];
        }
        
        return strTarget;
    }

    /// <summary>
    /// True only when a single entry matches both VAR and SEQ; a match on just one of the two does
    /// not count.
    /// </summary>
    public static bool CHK_VAR_Exist(string strVar, int nSeq) {        // 確認變數存在
        for (int i = 0; i < g_lis_Lang.Count; i++) {
            if (g_lis_Lang[i].VAR == strVar) {
                if (g_lis_Lang[i].SEQ == nSeq) {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the text of the first entry matching both VAR and SEQ, or the literal "none" when
    /// nothing matches or the table is still empty.
    /// </summary>
    public static string Get_VAR_Text(string strVar, int nSeq) {        // 找指定索引的 Vocabulary
        string strRST = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++) {
            if (g_lis_Lang[i].VAR == strVar) {
                if (g_lis_Lang[i].SEQ == nSeq) {
                    return g_lis_Lang[i].sTEXT;
                }
            }
        }
        return strRST;
    }
    /// <summary>
    /// Returns the matching entry's fDFS scaled by the screen's width-to-height ratio divided by
    /// 1.777. A 1024x768 screen gives 1.333/1.777, about 0.75, so a DFS of 0.6 becomes about 0.45.
    /// With no match, 0.5 is returned without that scaling.
    /// </summary>
    public static float Get_VAR_DFS(string strVar, int nSeq) {            // 找指定索引的 DFS (調整大小)
        float fDFS_RST = 0.5f;
		float fFixModel = (float)Screen.width / (float)Screen.height;

		fFixModel /= 1.777f;

        for (int i = 0; i < g_lis_Lang.Count; i++) {
            if (g_lis_Lang[i].VAR == strVar) {
                if (g_lis_Lang[i].SEQ == nSeq) {
                    return g_lis_Lang[i].fDFS * fFixModel;
                }
            }
        }
        return fDFS_RST;
    }
    
    /// <summary>
    /// Works like Get_VAR_Text but is keyed by the Name attribute instead of VAR.
    /// </summary>
    public static string XML_Get_ITEM_Text(string strName, int nSeq) {        // Get -> Text
        string strRST = "none";
        for (int i = 0; i < g_lis_Lang.Count; i++) {
            if (g_lis_Lang[i].Name == strName) {
                if (g_lis_Lang[i].SEQ == nSeq) {
                    return g_lis_Lang[i].sTEXT;
                }
            }
        }
        return strRST;
    }	
}

/// <summary>Indexes into XML_DB.g_lis_BaseValue_S that the menu names; the numbers are the ones
/// Car_Action uses for the same entries.</summary>
public enum e_BaseValue_S
{
    bv_str_between_Plat_FB = 70,
    bv_strCarModulePath = 78,
    bv_str_BtnType_SceneBuy = 79,
    bv_str_PriceTypeOnlyCash = 80,
    bv_str_PriceTypeOnlyAdv = 81,
    bv_str_ActType_SceneUsed = 114,
    bv_PriceTypeFBOnly = 181,
    bv_PriceTypeAdvFBOnly = 182,
}

/// <summary>Indexes into XML_DB.g_lis_BaseValue_I: the starting coins, then the starting items in
/// the order of their save keys.</summary>
public enum e_BaseValue_I
{
    bv_nMoney = 0,
    bv_nRec_Item_Gun = 1,
    bv_nRec_Item_Speed = 2,
    bv_nRec_Item_Missile = 3,
    bv_nRec_Item_Mine = 4,
}

/// <summary>The parts of DataLoad: 0 coins, 1 settings and items, 2 tracks, 3 cars, 4 records,
/// 5 to 7 the rest.</summary>
public enum e_DataType
{
    Money = 0,
    Gun = 1,
    SceneData = 2,
    CarData = 3,
    RankData = 4,
    Speed = 5,
    Missile = 6,
    Mine = 7,
}

/// <summary>g_nGameMode: quick race (button12), track select (button13), career (button14).</summary>
public enum EGameMode
{
    /// <summary>
    /// Values start at 1, so 0 is not a member.
    /// </summary>
    Survival = 1,
    Arcade = 2,
    Career = 3,
}

/// <summary>The ranking's rows: three pages of ten.</summary>
public enum e_rank
{
    /// <summary>
    /// Members take 0 to 29 in order, so page p, row r is (p-1)*10 + (r-1): PAGE2_3 is 12 and
    /// PAGE3_10 is 29.
    /// </summary>
    PAGE1_1, PAGE1_2, PAGE1_3, PAGE1_4, PAGE1_5, PAGE1_6, PAGE1_7, PAGE1_8, PAGE1_9, PAGE1_10,
    PAGE2_1, PAGE2_2, PAGE2_3, PAGE2_4, PAGE2_5, PAGE2_6, PAGE2_7, PAGE2_8, PAGE2_9, PAGE2_10,
    PAGE3_1, PAGE3_2, PAGE3_3, PAGE3_4, PAGE3_5, PAGE3_6, PAGE3_7, PAGE3_8, PAGE3_9, PAGE3_10,
}
