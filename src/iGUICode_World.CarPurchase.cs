/*
 * Fills shared widget lists and runs the car color purchase and the car unlock purchase for the
 * world screen, plus a coroutine that keeps reloading a remote picture into image5.
 * Car_Color_Action and Car_Action read '_'-separated price strings from
 * XML_DB.g_lis_Car[g_nCarSel], parse them into a money cost, an ad-credit cost and sometimes a
 * share cost, and compare those with g_obs_nMoney, g_obs_Now_nAdvClick and g_obs_Now_nFBShare. In
 * display mode they set button text and the passive flag. In buy mode they deduct the costs,
 * change lis_CarData and call Q_DataSave between SecureCheck_value(0) and SecureCheck_value(2).
 * After an unlock attempt, Car_Action calls itself in display mode so the buttons show the new
 * lock state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Security.Cryptography;

public partial class iGUICode_World : MonoBehaviour
{

    /// <summary>
    /// Appends a fixed set of widgets to g_lis_igui_lbl, g_lis_igui_btn and g_lis_igui_Container in
    /// the written order. Because some numbers are skipped and label158 and container34 are out of
    /// sequence, a widget's list index does not match the number in its name. List.Add does not
    /// check for duplicates, so calling this twice adds every widget twice.
    /// </summary>
    void Add_Label_To_Bank()
    {
        g_lis_igui_lbl.Add(label2); g_lis_igui_lbl.Add(label3); g_lis_igui_lbl.Add(label4); g_lis_igui_lbl.Add(label5); g_lis_igui_lbl.Add(label6);
        g_lis_igui_lbl.Add(label8); g_lis_igui_lbl.Add(label9); g_lis_igui_lbl.Add(label10); g_lis_igui_lbl.Add(label11); g_lis_igui_lbl.Add(label12);
        g_lis_igui_lbl.Add(label158); g_lis_igui_lbl.Add(label14); g_lis_igui_lbl.Add(label15); g_lis_igui_lbl.Add(label16); g_lis_igui_lbl.Add(label17);
        g_lis_igui_lbl.Add(label18); g_lis_igui_lbl.Add(label19); g_lis_igui_lbl.Add(label21); g_lis_igui_lbl.Add(label23); g_lis_igui_lbl.Add(label24);
        g_lis_igui_lbl.Add(label25); g_lis_igui_lbl.Add(label34); g_lis_igui_lbl.Add(label35); g_lis_igui_lbl.Add(label37); g_lis_igui_lbl.Add(label38);
        g_lis_igui_lbl.Add(label39); g_lis_igui_lbl.Add(label41); g_lis_igui_lbl.Add(label42); g_lis_igui_lbl.Add(label43); g_lis_igui_lbl.Add(label46);
        g_lis_igui_lbl.Add(label47); g_lis_igui_lbl.Add(label48); g_lis_igui_lbl.Add(label49); g_lis_igui_lbl.Add(label50); g_lis_igui_lbl.Add(label51);
        g_lis_igui_lbl.Add(label52); g_lis_igui_lbl.Add(label53); g_lis_igui_lbl.Add(label54); g_lis_igui_lbl.Add(label55); g_lis_igui_lbl.Add(label56);
        g_lis_igui_lbl.Add(label57); g_lis_igui_lbl.Add(label58); g_lis_igui_lbl.Add(label59); g_lis_igui_lbl.Add(label60); g_lis_igui_lbl.Add(label61);
        g_lis_igui_lbl.Add(label62); g_lis_igui_lbl.Add(label63); g_lis_igui_lbl.Add(label64); g_lis_igui_lbl.Add(label65); g_lis_igui_lbl.Add(label66);
        g_lis_igui_lbl.Add(label67); g_lis_igui_lbl.Add(label68); g_lis_igui_lbl.Add(label69); g_lis_igui_lbl.Add(label70); g_lis_igui_lbl.Add(label71);
        g_lis_igui_lbl.Add(label72); g_lis_igui_lbl.Add(label73); g_lis_igui_lbl.Add(label74); g_lis_igui_lbl.Add(label75); g_lis_igui_lbl.Add(label76);
        g_lis_igui_lbl.Add(label77); g_lis_igui_lbl.Add(label78); g_lis_igui_lbl.Add(label79); g_lis_igui_lbl.Add(label80); g_lis_igui_lbl.Add(label81);
        g_lis_igui_lbl.Add(label82); g_lis_igui_lbl.Add(label83); g_lis_igui_lbl.Add(label84); g_lis_igui_lbl.Add(label85); g_lis_igui_lbl.Add(label86);
        g_lis_igui_lbl.Add(label87); g_lis_igui_lbl.Add(label88); g_lis_igui_lbl.Add(label89); g_lis_igui_lbl.Add(label90); g_lis_igui_lbl.Add(label91);
        g_lis_igui_lbl.Add(label92); g_lis_igui_lbl.Add(label93); g_lis_igui_lbl.Add(label94); g_lis_igui_lbl.Add(label95); g_lis_igui_lbl.Add(label96);
        g_lis_igui_lbl.Add(label97); g_lis_igui_lbl.Add(label98); g_lis_igui_lbl.Add(label99); g_lis_igui_lbl.Add(label100); g_lis_igui_lbl.Add(label101);
        g_lis_igui_lbl.Add(label102); g_lis_igui_lbl.Add(label103); g_lis_igui_lbl.Add(label104); g_lis_igui_lbl.Add(label105); g_lis_igui_lbl.Add(label106);
        g_lis_igui_lbl.Add(label107); g_lis_igui_lbl.Add(label114); g_lis_igui_lbl.Add(label115); g_lis_igui_lbl.Add(label116); g_lis_igui_lbl.Add(label117);
        g_lis_igui_lbl.Add(label118); g_lis_igui_lbl.Add(label119); g_lis_igui_lbl.Add(label120); g_lis_igui_lbl.Add(label121); g_lis_igui_lbl.Add(label122);
        g_lis_igui_lbl.Add(label123); g_lis_igui_lbl.Add(label124); g_lis_igui_lbl.Add(label125); g_lis_igui_lbl.Add(label126); g_lis_igui_lbl.Add(label127);
        g_lis_igui_lbl.Add(label128); g_lis_igui_lbl.Add(label129); g_lis_igui_lbl.Add(label130); g_lis_igui_lbl.Add(label131); g_lis_igui_lbl.Add(label132);
        g_lis_igui_lbl.Add(label133); g_lis_igui_lbl.Add(label134); g_lis_igui_lbl.Add(label135); g_lis_igui_lbl.Add(label136); g_lis_igui_lbl.Add(label137);
        g_lis_igui_lbl.Add(label138); g_lis_igui_lbl.Add(label140); g_lis_igui_lbl.Add(label141); g_lis_igui_lbl.Add(label142); g_lis_igui_lbl.Add(label143);
        g_lis_igui_lbl.Add(label144); g_lis_igui_lbl.Add(label145); g_lis_igui_lbl.Add(label146); g_lis_igui_lbl.Add(label147); g_lis_igui_lbl.Add(label148);
        g_lis_igui_lbl.Add(label149); g_lis_igui_lbl.Add(label151); g_lis_igui_lbl.Add(label152); g_lis_igui_lbl.Add(label155); g_lis_igui_lbl.Add(label156);
        g_lis_igui_lbl.Add(label157); g_lis_igui_lbl.Add(label159); g_lis_igui_lbl.Add(label160);
        // Buttons go into their own list, in the order written here.
        g_lis_igui_btn.Add(button1); g_lis_igui_btn.Add(button2); g_lis_igui_btn.Add(button3); g_lis_igui_btn.Add(button4); g_lis_igui_btn.Add(button5);
        g_lis_igui_btn.Add(button6); g_lis_igui_btn.Add(button7); g_lis_igui_btn.Add(button8); g_lis_igui_btn.Add(button9); g_lis_igui_btn.Add(button10);
        g_lis_igui_btn.Add(button11); g_lis_igui_btn.Add(button12); g_lis_igui_btn.Add(button13); g_lis_igui_btn.Add(button14); g_lis_igui_btn.Add(button15);
        g_lis_igui_btn.Add(button16); g_lis_igui_btn.Add(button17); g_lis_igui_btn.Add(button18); g_lis_igui_btn.Add(button19); g_lis_igui_btn.Add(button20);
        g_lis_igui_btn.Add(button21); g_lis_igui_btn.Add(button22); g_lis_igui_btn.Add(button23); g_lis_igui_btn.Add(button24); g_lis_igui_btn.Add(button25);
        g_lis_igui_btn.Add(button28); g_lis_igui_btn.Add(button29); g_lis_igui_btn.Add(button30); g_lis_igui_btn.Add(button31); g_lis_igui_btn.Add(button32);
        g_lis_igui_btn.Add(button33); g_lis_igui_btn.Add(button34); g_lis_igui_btn.Add(button35); g_lis_igui_btn.Add(button36); g_lis_igui_btn.Add(button37);
        g_lis_igui_btn.Add(button38); g_lis_igui_btn.Add(button39); g_lis_igui_btn.Add(button40); g_lis_igui_btn.Add(button41); g_lis_igui_btn.Add(button42);
        g_lis_igui_btn.Add(button43); g_lis_igui_btn.Add(button47); g_lis_igui_btn.Add(button48); g_lis_igui_btn.Add(button49); g_lis_igui_btn.Add(button50);
        g_lis_igui_btn.Add(button51); g_lis_igui_btn.Add(button52); g_lis_igui_btn.Add(button53); g_lis_igui_btn.Add(button54); g_lis_igui_btn.Add(button55);
        g_lis_igui_btn.Add(button57); g_lis_igui_btn.Add(button60); g_lis_igui_btn.Add(button61); g_lis_igui_btn.Add(button62); g_lis_igui_btn.Add(button63);
        g_lis_igui_btn.Add(button64); g_lis_igui_btn.Add(button66); g_lis_igui_btn.Add(button67); g_lis_igui_btn.Add(button68); g_lis_igui_btn.Add(button69);
        g_lis_igui_btn.Add(button70); g_lis_igui_btn.Add(button71); g_lis_igui_btn.Add(button72); g_lis_igui_btn.Add(button73); g_lis_igui_btn.Add(button74);
        g_lis_igui_btn.Add(button77); g_lis_igui_btn.Add(button78); g_lis_igui_btn.Add(button81); g_lis_igui_btn.Add(button82); g_lis_igui_btn.Add(button83);
        g_lis_igui_btn.Add(button84); g_lis_igui_btn.Add(button85); g_lis_igui_btn.Add(button87); g_lis_igui_btn.Add(button88); g_lis_igui_btn.Add(button90);
        g_lis_igui_btn.Add(button91); g_lis_igui_btn.Add(button92); g_lis_igui_btn.Add(button93); g_lis_igui_btn.Add(button94); g_lis_igui_btn.Add(button95);
        g_lis_igui_btn.Add(button96); g_lis_igui_btn.Add(button97); g_lis_igui_btn.Add(button98); g_lis_igui_btn.Add(button99); g_lis_igui_btn.Add(button100);
        g_lis_igui_btn.Add(button110); g_lis_igui_btn.Add(button111); g_lis_igui_btn.Add(button112); g_lis_igui_btn.Add(button113);
        // Containers go into a third list.
        g_lis_igui_Container.Add(container3); g_lis_igui_Container.Add(container4); g_lis_igui_Container.Add(container5); g_lis_igui_Container.Add(container6);
        g_lis_igui_Container.Add(container7); g_lis_igui_Container.Add(container8); g_lis_igui_Container.Add(container9); g_lis_igui_Container.Add(container10);
        g_lis_igui_Container.Add(container11); g_lis_igui_Container.Add(container12); g_lis_igui_Container.Add(container15); g_lis_igui_Container.Add(container34);
        g_lis_igui_Container.Add(container19); g_lis_igui_Container.Add(container20); g_lis_igui_Container.Add(container21); g_lis_igui_Container.Add(container22);
        g_lis_igui_Container.Add(container23); g_lis_igui_Container.Add(container24); g_lis_igui_Container.Add(container25); g_lis_igui_Container.Add(container26);
        g_lis_igui_Container.Add(container27); g_lis_igui_Container.Add(container28); g_lis_igui_Container.Add(container29); g_lis_igui_Container.Add(container30);
    }



    /// <summary>
    /// A coroutine that downloads a profile picture into g_tex_FB_Picture and shows it in image5.
    /// </summary>
    private System.Collections.IEnumerator Load_Facebook_Image()
    {
        print("aaaa");
        // One 4x4 texture is created and then reused by every download; LoadImageIntoTexture
        // replaces its size and pixels each time.
        g_tex_FB_Picture = new Texture2D(4, 4, TextureFormat.DXT1, false);
        string url = "http://graph.facebook.com/FACEBOOK_PAGE_ID/picture?type=square";
        // Nothing leaves this loop, so the picture is downloaded again and again for as long as
        // the coroutine runs, until Unity stops it with the owning object.
        while (true)
        {
            WWW www = new WWW(url);
            // Suspends the coroutine until the request finishes, so the texture is loaded only
            // from a completed download.
            yield return www;
            www.LoadImageIntoTexture(g_tex_FB_Picture);
            image5.image = g_tex_FB_Picture;
            // Releases each request before the next iteration creates a new one.
            www.Dispose();
        }
    }
    void doLogic()
    {
        // Every call starts a separate coroutine, so two calls run two download loops that both
        // write to the same texture and image.
        StartCoroutine(Load_Facebook_Image());
    }

		/// <summary>
		/// _Act 0 refreshes button95's text and clickability; _Act 1 tries to buy the selected
		/// color. Any other value does nothing.
		/// </summary>
		void Car_Color_Action(int _Act)
		{
			string [] tStr;
			string strMoney, strAdv;
			int nCarColorP;
			int nCarColorA;
			string Temp;
			if (_Act == 0)
			{
				strMoney = XML_Get_ITEM_Text ("button95", 0);
				Temp = XML_DB.g_lis_Car [g_nCarSel].strColor_P;
				// strColor_P holds "money_ads", for example "5000_4" gives nCarColorP 5000 and
				// nCarColorA 4. int.Parse throws on a non-numeric part, and a string with no '_'
				// makes tStr[1] throw IndexOutOfRangeException.
				tStr = Temp.Split ('_');
				nCarColorP = int.Parse (tStr [0]);
				nCarColorA = int.Parse (tStr [1]);
				// The money part is shown with "c0", a currency format with no decimals in the
				// current culture; the ad part is shown as the raw text from the string.
				button95.label.text = strMoney + "\n" + nCarColorP.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [70].sValue + tStr [1];
				// With "5000_4", 6000 money and 3 ad credits, the ad check fails and the button
				// stays passive.
				if (((int)g_obs_nMoney >= nCarColorP) && ((int)g_obs_Now_nAdvClick >= nCarColorA))
                    button95.passive = false;
				else
                    button95.passive = true;
			}
			if (_Act == 1)
			{
				Temp = XML_DB.g_lis_Car [g_nCarSel].strColor_P;
				tStr = Temp.Split ('_');
				nCarColorP = int.Parse (tStr [0]);
				nCarColorA = int.Parse (tStr [1]);
                // A purchase also needs a price of at least 3000 and at least 3 ad credits. The
                // display check of _Act 0 does not apply these floors, so the button can be active
                // while a click here changes nothing.
                if (((int)g_obs_nMoney >= nCarColorP) && ((int)g_obs_Now_nAdvClick >= nCarColorA) && (nCarColorP >= 3000) && (nCarColorA>=3))
				{
					// The deduction and save happen only when this check returns true; otherwise
					// the balances stay unchanged.
					if (SecureCheck_value (0))
					{
                        g_obs_nMoney -= nCarColorP;
                        g_obs_Now_nAdvClick -= nCarColorA;
						// Records g_n_Cur_Sel_Car_Color, which is set outside this method, as the
						// color of the selected car.
						lis_CarData [g_nCarSel].nColor = g_n_Cur_Sel_Car_Color;
						// The save runs before SecureCheck_value(2), the same order used by the
						// purchases in Car_Action.
						Q_DataSave ();
						button95.setEnabled (false);
						SecureCheck_value (2);
					}
				}
				// Runs whether or not a purchase happened, so the money label is refreshed after
				// every click.
				Update_Label_moeny_now ();
			}
		}
		/// <summary>
		/// The action type is compared with base value 79, whose branch only sets labels and button
		/// states, and with base value 114, whose branch deducts costs and unlocks the car.
		/// _PriceType selects the price field: PriceT0 "money_ads_shares", PriceT1 "money_ads",
		/// Price as a plain number, or Price_PLAY "money_ads".
		/// </summary>
		void Car_Action(string _actType, string _PriceType)
		{
			string [] tStr;
			string strMoney, strAdv;
			int nCarAdvP;
			int nCarAdvA;
			int nCarAdvB;
			int nCarFBShare;
			string Temp;
			if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S [79].sValue) {
				strMoney = XML_Get_ITEM_Text ("button66", 0);
				if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [181].sValue) { 
					Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT0;
					tStr = Temp.Split ('_');
					// Only PriceT0 adds a third part, the share cost, to the label text.
					button66.label.text = strMoney + " $" + tStr [0] + (string)XML_DB.g_lis_BaseValue_S [70].sValue + tStr [1] + " FBs: " + tStr [2];
				} else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [182].sValue) {
					Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT1;
					tStr = Temp.Split ('_');
					button67.label.text = strMoney + " $" + tStr [0] + (string)XML_DB.g_lis_BaseValue_S [70].sValue + tStr [1];
				} else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [183].sValue) {
					button67.label.text = strMoney + " $" + XML_DB.g_lis_Car [g_nCarSel].Price;
				} else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [80].sValue) {
					button66.label.text = strMoney + " " + XML_DB.g_lis_Car [g_nCarSel].Price.ToString ("c0");
				} else if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [81].sValue) {
					Temp = XML_DB.g_lis_Car [g_nCarSel].Price_PLAY;
					tStr = Temp.Split ('_');
					nCarAdvP = int.Parse (tStr [0]);
					button67.label.text = strMoney + " " + nCarAdvP.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [70].sValue + tStr [1];
				}
				// An nLock of 0 is what a successful unlock writes, so an owned car shows no buy
				// buttons and no label122. A value other than 0 or 1 matches neither branch and
				// leaves the widgets as they were.
				if (lis_CarData [g_nCarSel].nLock == 0) {
					button66.setEnabled (false);
					button67.setEnabled (false);
					label122.setEnabled (false);
					button32.setEnabled (false);
				}
				if (lis_CarData [g_nCarSel].nLock == 1) {
                    if(!g_b_Hide_Add_Button)
					    button32.setEnabled (true);
					// A plain Price of 0 keeps button66 passive even when the player has money.
					// For example, Price 20000 with 25000 money makes the button active.
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [80].sValue) {
						button66.setEnabled (true);
						button66.passive = true;
                        if (((int)g_obs_nMoney >= (int)XML_DB.g_lis_Car [g_nCarSel].Price) && ((int)XML_DB.g_lis_Car [g_nCarSel].Price > 0))
							button66.passive = false;
					}
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [81].sValue) {
						button67.passive = true;
						button67.setEnabled (true);
						// label122 is enabled first. If the offer is affordable, it then stays
						// enabled only when button66 is enabled, a state left by earlier calls
						// because this price type does not touch button66. If the offer is not
						// affordable, label122 stays enabled.
						label122.setEnabled (true);
						Temp = XML_DB.g_lis_Car [g_nCarSel].Price_PLAY;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
                        if ((((int)g_obs_nMoney >= nCarAdvP) && ((int)g_obs_Now_nAdvClick >= nCarAdvA)) && nCarAdvP > 0) {
							button67.passive = false;
							if (button66.enabled)
							{
								label122.setEnabled (true);
							}
							else
							{
								label122.setEnabled (false);
							}
						}
					}
					// All three balances must cover their costs. For example, "30000_5_2" needs at
					// least 30000 money, 5 ad credits and 2 shares.
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [181].sValue) {
						button66.setEnabled (true);
						button66.passive = true;
						Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT0;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
						nCarFBShare = int.Parse (tStr [2]);
                        if ((((int)g_obs_nMoney >= nCarAdvP) && ((int)g_obs_Now_nAdvClick >= nCarAdvA) && ((int)g_obs_Now_nFBShare >= nCarFBShare) && nCarAdvP > 0))
							button66.passive = false;
					}
					// Same handling as the Price_PLAY case, but the costs are read from PriceT1.
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [182].sValue) {
						button67.passive = true;
						button67.setEnabled (true);
						label122.setEnabled (true);
						Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT1;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
                        if ((((int)g_obs_nMoney >= nCarAdvP) && ((int)g_obs_Now_nAdvClick >= nCarAdvA)) && nCarAdvP > 0) {
							button67.passive = false;
							if (button66.enabled)
							{
								label122.setEnabled (true);
							}
							else
							{
								label122.setEnabled (false);
							}
						}
					}
				}
			}

			// button32 is enabled here even for an owned car, unless g_b_Hide_Add_Button is set.
			if ((ObscuredString)_actType == XML_DB.g_lis_BaseValue_S [114].sValue) {
                if (!g_b_Hide_Add_Button)
                    button32.setEnabled(true);
				// Purchases are tried only for a locked car, so a second click on an owned car
				// deducts nothing.
				if (lis_CarData [g_nCarSel].nLock == 1) {
					// The plain-price unlock needs money of at least Price and a Price above zero;
					// only money is deducted.
					if (((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [80].sValue) && ((int)g_obs_nMoney >= (int)XML_DB.g_lis_Car [g_nCarSel].Price) && ((int)XML_DB.g_lis_Car [g_nCarSel].Price > 0)) {
						if (SecureCheck_value (0)) {
                            g_obs_nMoney -= (int)XML_DB.g_lis_Car[g_nCarSel].Price;
							lis_CarData [g_nCarSel].nLock = 0;
							// Each successful unlock adds one to g_nRec_Daily_Cars.
							g_nRec_Daily_Cars++;
                            if (!g_b_Hide_Ranking)
                            {
                                g_n_Rank_Input_Type = 2;
                                Update_Rank_Input_UI();
                                // Order matters here: every container is made passive first, and
                                // only then is container19 made active and shown. Reversing these
                                // steps would leave container19 passive as well.
                                Set_All_Container_Passive(true);
                                container19.passive = false;
                                container19.setEnabled(true);
                                container26.setEnabled(false);
                                // Hides the banner and records that in g_b_Adv_Hide_Banner while
                                // the ranking input is open.
                                SmartAd.Instance().HideBannerAd();
                                g_b_Adv_Hide_Banner = true;
                            }
							// Saves after the ranking UI has been set up; the PriceT0 and PriceT1
							// branches save before it.
							Q_DataSave ();
							SecureCheck_value (2);
						}
					}
					// Price_PLAY costs both money and ad credits. For example, "8000_2" with 9000
					// money and 2 credits leaves 1000 money and 0 credits.
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [81].sValue) {
						Temp = XML_DB.g_lis_Car [g_nCarSel].Price_PLAY;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
                        if (((int)g_obs_nMoney >= nCarAdvP) && ((int)g_obs_Now_nAdvClick >= nCarAdvA) && nCarAdvP > 0) {
							if (SecureCheck_value (0))
                            {
                                g_obs_nMoney -= nCarAdvP;
                                g_obs_Now_nAdvClick -= nCarAdvA;

								lis_CarData [g_nCarSel].nLock = 0;
								g_nRec_Daily_Cars++;
                                if (!g_b_Hide_Ranking)
                                {
                                    g_n_Rank_Input_Type = 2;
                                    Update_Rank_Input_UI();
                                    Set_All_Container_Passive(true);
                                    container19.passive = false;
                                    container19.setEnabled(true);
                                    container26.setEnabled(false);
                                    SmartAd.Instance().HideBannerAd();
                                    g_b_Adv_Hide_Banner = true;
                                }
								Q_DataSave ();
								SecureCheck_value (2);
							}
						}
					}
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [181].sValue) {
						Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT0;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
						nCarAdvB = int.Parse (tStr [2]);
                        // SecureCheck_value(0) comes first in this condition, so it runs on every
                        // call, even when the player cannot afford the car. In the PriceT1 branch
                        // below it runs only once money is enough, because && stops early. Keep
                        // this in mind if the call has side effects.
                        if (SecureCheck_value(0) && ((int)g_obs_nMoney >= nCarAdvP) && ((int)g_obs_Now_nAdvClick >= nCarAdvA) && ((int)g_obs_Now_nFBShare >= nCarAdvB) && nCarAdvP > 0)
                        {
                            // All three costs are deducted together, so either every balance
                            // changes or none does.
                            g_obs_nMoney -= nCarAdvP;
                            g_obs_Now_nAdvClick -= nCarAdvA;
                            g_obs_Now_nFBShare -= nCarAdvB;
                            lis_CarData[g_nCarSel].nLock = 0;
							g_nRec_Daily_Cars++;
							Q_DataSave ();
                            if (!g_b_Hide_Ranking)
                            {
                                g_n_Rank_Input_Type = 2;
                                Update_Rank_Input_UI();
                                Set_All_Container_Passive(true);
                                container19.passive = false;
                                container19.setEnabled(true);
                                container26.setEnabled(false);
                                SmartAd.Instance().HideBannerAd();
                                g_b_Adv_Hide_Banner = true;
                            }
							SecureCheck_value (2);
						}
					}
					if ((ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S [182].sValue) {
						Temp = XML_DB.g_lis_Car [g_nCarSel].PriceT1;
						tStr = Temp.Split ('_');
						nCarAdvP = int.Parse (tStr [0]);
						nCarAdvA = int.Parse (tStr [1]);
                        // Both money and ad credits are deducted; PriceT1 has no share cost.
                        if (((int)g_obs_nMoney >= nCarAdvP) && SecureCheck_value(0) && ((int)g_obs_Now_nAdvClick >= nCarAdvA) && nCarAdvP > 0)
                        {
                            g_obs_nMoney -= nCarAdvP;
                            g_obs_Now_nAdvClick -= nCarAdvA;

							lis_CarData [g_nCarSel].nLock = 0;
							g_nRec_Daily_Cars++;
							Q_DataSave ();
                            if (!g_b_Hide_Ranking)
                            {
                                g_n_Rank_Input_Type = 2;
                                Update_Rank_Input_UI();
                                Set_All_Container_Passive(true);
                                container19.passive = false;
                                container19.setEnabled(true);
                                container26.setEnabled(false);
                                SmartAd.Instance().HideBannerAd();
                                g_b_Adv_Hide_Banner = true;
                            }
							SecureCheck_value (2);
						}
					}
					// Runs the display branch for the same price type after any purchase attempt.
					// When the purchase worked, nLock is now 0, so the buy buttons are disabled.
					// The display branch makes no recursive call, so the recursion goes only one
					// level deep.
					Car_Action ((string)XML_DB.g_lis_BaseValue_S [79].sValue, _PriceType);
					// Refreshes the money label, then calls sel_car, whether or not the purchase
					// happened.
					Update_Label_moeny_now ();
					sel_car ();
				}
			}
		}
}
