/*
 * Drives the world screen's main menu and its sub-menus, and fetches and shows a ranking list.
 * GetIndvDailyTotal is a coroutine that posts a form to a server address taken from XML_DB, splits
 * the reply into name, score and car-picture triples in lis_RankData, and passes them to
 * Update_SV_Content, which shows or hides the matching row widgets. Create_Dynam_UI_One_Per_Frame
 * builds those row widgets a little at a time across many calls, and the rank arrays are usable
 * only after it sets g_b_DynamCreate. Most button handlers play a click sound, swap which
 * containers are enabled and save state through Q_DataSave. The arcade and start buttons choose a
 * car and a track, then call Fight_Now, which copies that car's settings into globals and starts a
 * level load.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using iGUI;


using Timers = System.Timers;


public partial class iGUICode_World : MonoBehaviour {

	/// <summary>
	/// image201 is hidden while the request runs and is shown again only when the reply is an empty
	/// string. Whatever the reply, the dropdown and buttons 47, 48 and 49 are set non-passive at
	/// the end.
	/// </summary>
	private IEnumerator GetIndvDailyTotal(string _Type, string _TypeTime, string _TypeGet ){
		image201.setEnabled(false);
		// Shifts the stored start time back by 8 * 3600 = 28800 seconds. For example, 100000
		// becomes 71200. The int cast drops any fractional part.
		int nBaseTimeStart = (int)g_nRec_Daily_TimeStart - (8 * 3600) ;
		WWWForm form = new  WWWForm();
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[130].sValue, getLimitScore.ToString());
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[131].sValue, _TypeGet);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[132].sValue, _Type);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[133].sValue, (string)XML_DB.g_lis_BaseValue_S[157].sValue);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[134].sValue, _TypeTime);
		form.AddField ((string)XML_DB.g_lis_BaseValue_S[135].sValue, nBaseTimeStart);
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[191].sValue;
		WWW www = new  WWW(strWeb, form);
		
		// Suspends the coroutine until the request finishes. Everything below runs in a later
		// frame, after the menu state may have changed.
		yield return www;
		if(www.text == string.Empty){
			image201.setEnabled(true);
		}
		else if(www.text == "Empty"){
			label17.label.text = g_str_LB_T_17_2;
		}
		else{
			
			
			label17.label.text = g_str_LB_T_17_2;
			g_nCreateCount = 0;
			// Each record is three fields: name, score and car picture id. The integer division
			// below drops a partial record. For example, "A\t10\t2\nB\t7\t0" splits into 6 parts,
			// which makes 2 records. A trailing newline adds a seventh, empty part, and that still
			// gives 2 records.
			string[] arr = www.text.Split(new char[]{'\t', '\n'});
			Rect rect = scrollView2.getAbsoluteRect();
			g_rect_ScrollView2 = scrollView2.getAbsoluteRect();
			int nCount = arr.Length/3;
			int i = 0;
			// Clears every slot first, so a shorter reply does not leave rows from an earlier
			// fetch visible.
			for(i=0; i<lis_RankData.Count; i++){
				lis_RankData[i].bUse = false;
			}
			// There is one slot for each record, so nCount must not be greater than
			// lis_RankData.Count. A non-numeric score or id (an error page) ends the list there.
			for(i=0; i<nCount; i++){
				lis_RankData[i].strName = arr[3*i];
				string sField = arr[3*i + 1];
				// TryParse writes straight into the slot. If it fails, strName has already been
				// overwritten, but bUse stays false, so Update_SV_Content hides that row.
				if(!int.TryParse(sField, out lis_RankData[i].nScore)) break;
				sField = arr[3*i + 2];
				if(!int.TryParse(sField, out lis_RankData[i].nCarPicID)) break;
				lis_RankData[i].bUse = true;
			}
			Update_SV_Content(g_nRec_rank_sel_type);
		}
		dropDownList1.passive = false;
		button47.passive = false;
		button48.passive = false;
		button49.passive  = false;
	}
	
	/// <summary>
	/// Walks lis_RankData by index and shows or hides row i's name, value and car image widgets.
	/// These come from the 30-element arrays allocated in Create_Dynam_UI_One_Per_Frame, so
	/// lis_RankData.Count must not exceed 30 and the widgets must already exist. The rank-number
	/// labels are left untouched.
	/// </summary>
	private void Update_SV_Content( int _type ){
		iGUIElement[] items = scrollView2.allItems;
			for(int i=0; i<lis_RankData.Count; i++){
			 // The car image is hidden up front for every row. It is re-enabled below only for
			 // used rows of the listed types.
			 g_rank_iGUImage[i].setEnabled(false);
				if(i < lis_RankData.Count){
					if(lis_RankData[i].bUse)
					{
					
						g_rank_iGUI_Name[i].setEnabled(true);
						g_rank_iGUI_Name[i].label.text = lis_RankData[i].strName;
		
						// Only rank types 5, 6, 13 and 14 show a car picture. For the other types
						// the image stays hidden even on used rows.
						if(_type == 5 || _type == 6 || _type == 13 || _type == 14)
						{
							g_rank_iGUImage[i].setEnabled(true);
							int id = lis_RankData[i].nCarPicID;
							// The resource path is built from the id. For example, id 3 loads
							// "car/rank_car3". If no such texture exists, Resources.Load returns
							// null and the image becomes null.
							g_rank_iGUImage[i].image =  Resources.Load("car/rank_car" + (id).ToString()) as Texture;
						}
						g_rank_iGUI_Value[i].setEnabled(true);
						g_rank_iGUI_Value[i].label.text = lis_RankData[i].nScore.ToString();
						
				}
				else{
						g_rank_iGUImage[i].setEnabled(false);
						g_rank_iGUI_Name[i].setEnabled(false);
						g_rank_iGUI_Value[i].setEnabled(false);
					}
				}
			}
	
	
	}
	
	/// <summary>
	/// Works as a state machine driven by two fields. g_n_UI_CreateTypeCount picks the widget kind:
	/// -1 is setup, then 0 for number, 1 for name, 2 for image and 3 for value. g_n_UI_CreateCount
	/// picks the row, 0 to 29. Each call lays out one widget; after 30 rows it moves to the next
	/// kind. That makes 120 calls in total, and then g_b_DynamCreate turns later calls into no-ops.
	/// </summary>
	private void Create_Dynam_UI_One_Per_Frame(){
		if(g_b_DynamCreate){
			return;
		}
		int i = g_n_UI_CreateCount ;
		Rect scroll_rect = scrollView2.getAbsoluteRect();
		// The setup step falls through to the kind 0 branch in the same call, so row 0's number
		// label is laid out right after the arrays are allocated. The elements must be set by
		// then, because they are dereferenced there.
		if(g_n_UI_CreateTypeCount == -1){
			Add_Label_To_Bank();
			g_rank_iGUImage = new iGUIImage[30];
			g_rank_iGUI_Num = new iGUILabel[30];
			g_rank_iGUI_Name = new iGUILabel[30];
			g_rank_iGUI_Value = new iGUILabel[30];
			IGUI_ITEM_Binding();
			// The banner is loaded and shown unless the player is new or ads are disabled.
			if(!g_b_newbie && !g_b_Disable_Admob){
				SmartAd.Instance().LoadBannerAd();
				SmartAd.Instance().ShowBannerAd();
				g_b_Adv_Hide_Banner = false;
				
			}
			g_n_UI_CreateTypeCount = 0;
		}
	if(g_n_UI_CreateTypeCount == 0){
		Vector2 _PosWish;
		// Column x positions and widths are fractions of the scroll view width: number at 0.019
		// (width 0.1), name at 0.13 (0.4), image at 0.609 (0.1) and value at 0.6609 (0.3).
		_PosWish.x =(scroll_rect.width)*0.019f;
		// Each row is a third of the view height. The widget starts 0.167 of a row down and is
		// 0.67 of a row tall. For example, with a height of 300, row 2 starts at y = 16.7 + 200 =
		// 216.7 and is 67 tall.
		_PosWish.y =(scroll_rect.height/3)*0.167f + (scroll_rect.height/3)*i;
		g_rank_iGUI_Num[i].label.text = (i+1).ToString();
		g_rank_iGUI_Num[i].layer = 1;
		g_rank_iGUI_Num[i].setPosition(_PosWish);
		g_rank_iGUI_Num[i].style.alignment = TextAnchor.MiddleCenter;
		g_rank_iGUI_Num[i].setDynamicFontSize(0.8f);
		g_rank_iGUI_Num[i].setWidth((scroll_rect.width)*0.1f);
		g_rank_iGUI_Num[i].setHeight((scroll_rect.height/3)*0.67f);
	}
	if(g_n_UI_CreateTypeCount == 1){
		Vector2 _PosWish;
		_PosWish.x =(scroll_rect.width)*0.13f;
		_PosWish.y =(scroll_rect.height/3)*0.167f + (scroll_rect.height/3)*i;
		g_rank_iGUI_Name[i].label.text = string.Empty;
		g_rank_iGUI_Name[i].layer = 1;
		g_rank_iGUI_Name[i].setPosition(_PosWish);
		g_rank_iGUI_Name[i].style.alignment = TextAnchor.MiddleLeft;
		g_rank_iGUI_Name[i].setDynamicFontSize(0.6f);
		g_rank_iGUI_Name[i].setWidth((scroll_rect.width)*0.4f);
		g_rank_iGUI_Name[i].setHeight((scroll_rect.height/3)*0.67f);
	}
	if(g_n_UI_CreateTypeCount == 2){
		// A placeholder car texture is set here. Update_SV_Content replaces it for rows that show
		// a car.
		Texture texN = Resources.Load("car/rank_car0") as Texture;
		g_rank_iGUImage[i].image = texN;
		Vector2 _PosWish;
		_PosWish.x =(0.609f)*scroll_rect.width;
		_PosWish.y =(scroll_rect.height/3)*0.167f + (scroll_rect.height/3)*i;
		g_rank_iGUImage[i].scaleMode = ScaleMode.ScaleToFit;
		g_rank_iGUImage[i].setPosition(_PosWish);
		g_rank_iGUImage[i].setWidth((scroll_rect.width)*0.1f);
		g_rank_iGUImage[i].setHeight((scroll_rect.height/3)*0.67f);
	}
		
	if(g_n_UI_CreateTypeCount == 3){
		Vector2 _PosWish;
		_PosWish.x =(scroll_rect.width)*0.6609f;
		_PosWish.y =(scroll_rect.height/3)*0.167f + (scroll_rect.height/3)*i;

		g_rank_iGUI_Value[i].label.text = string.Empty;
		g_rank_iGUI_Value[i].layer = 1;
		g_rank_iGUI_Value[i].setPosition(_PosWish);
		g_rank_iGUI_Value[i].style.alignment = TextAnchor.MiddleRight;
		g_rank_iGUI_Value[i].setDynamicFontSize(0.6f);
		g_rank_iGUI_Value[i].setWidth((scroll_rect.width)*0.3f);
		g_rank_iGUI_Value[i].setHeight((scroll_rect.height/3)*0.67f);
}
g_n_UI_CreateCount++;
if(g_n_UI_CreateCount >= 30){
	g_n_UI_CreateTypeCount ++;
	g_n_UI_CreateCount = 0;

	if(g_n_UI_CreateTypeCount >= 4){
		progressBar2.value = 100;
		g_b_DynamCreate = true;
		return;
	}
	
	}progressBar2.value = g_n_UI_CreateTypeCount*15 + (g_n_UI_CreateCount/2);

	}
	
	
	
	/// <summary>
	/// Opens the game mode menu and sets the interstitial button. nTS is the current time in
	/// seconds, as in the garage handler.
	/// </summary>
	public void button98_ClickUp(iGUIButton caller) {// MENU GAME
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container6.setEnabled(true);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
		long nTS = DateTime.Now.Ticks/10000000;
		// When an interstitial has been received, button83 gets its label and is active only in
		// stage 1. In every other case it stays visible but passive.
		if(SmartAdListener.g_b_receiveinterstitialAd){
			
			button83.label.text = XML_Get_ITEM_Text("button83",0);
			button83.setEnabled(true);
			if(g_n_InterAdv_Stage == 1){
				button83.passive = false;
			}
			else{
				button83.passive = true;
			}
		}else{
			// Elapsed seconds since g_l_interstitalAdv. For example, 2500 - 1000 = 1500, which is
			// under 1800, so the stage becomes 2. Once 1800 seconds have passed, the stage is left
			// as it is.
			if((nTS - g_l_interstitalAdv) < 1800){
				g_n_InterAdv_Stage = 2;
			}
			button83.setEnabled(true);
			button83.passive = true;
		}
	}
	

	
	public void button4_ClickUp(iGUIButton caller) {// SHOP
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container9.setEnabled(true);
		
		Update_Label_moeny_now();
		label8.label.text = g_nRec_Item_Speed.ToString();
		label9.label.text = g_nRec_Item_Gun.ToString();
		label10.label.text = g_nRec_Item_Missile.ToString();
		label11.label.text = g_nRec_Item_Mine.ToString();
		
	}
	
	public void button5_ClickUp(iGUIButton caller) {// GARAGE
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container15.setEnabled(true);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		sel_car();
			
		long nTS = DateTime.Now.Ticks/10000000;
		// Uses the same button83 rule as the game menu handler, before the car details are
		// redrawn.
		if(SmartAdListener.g_b_receiveinterstitialAd){
			
			button83.label.text = XML_Get_ITEM_Text("button83",0);
			button83.setEnabled(true);
			if(g_n_InterAdv_Stage == 1){
				button83.passive = false;
			}
			else{
				button83.passive = true;
			}
		}else{
			if((nTS - g_l_interstitalAdv) < 1800){
				g_n_InterAdv_Stage = 2;
			}
			button83.setEnabled(true);
			button83.passive = true;
		}
		
		CarDetail_Display_FULL();
		
	}
	
	public void button6_ClickUp(iGUIButton caller) {// RANKS

		XML_DB.SndEffect_Play(0);

		string str_LB_T_56 = XML_Get_ITEM_Text("LB_T_56", 0);
		label56.label.text = g_Rec_Name;
		Update_RankShow_Total_Daily_Remain_Text();
		
		
		// The totals are cast to int. The "c0" format prints money as currency with no decimal
		// places, in the current culture.
		int totalmoney = (int)g_obs_nMoney;
		int totalAdvClick = (int)g_obs_Now_nAdvClick;
		int totalFB = (int)g_obs_Now_nFBShare;
		string strnAdvClick = XML_Get_ITEM_Text("LB_T_18", 5) + totalAdvClick;
		string strnFB = XML_Get_ITEM_Text("LB_T_18", 4) + totalFB;
		string strnnow_money = XML_Get_ITEM_Text("LB_T_18", 6) + totalmoney.ToString("c0") ;
		
		string str_LB_T_46 = XML_Get_ITEM_Text("LB_T_46", 1);
		
		// The banner line is framed by the same LB_T_46 text at both ends.
		label46.label.text = str_LB_T_46 + "   " + strnnow_money + "   " + strnAdvClick + "   " + strnFB + "   " + str_LB_T_46;
		
		RankSelType_2_DropDownList();
		DropDownList_TriggerAction();
		container2.setEnabled(false);
		container20.setEnabled(true);
		
		if(g_b_Hide_Add_Button){
			button43.setEnabled(false);
		}
	}
	
	public void button7_ClickUp(iGUIButton caller) {// CONFIG
		// button28 compares g_str_last_page with this same value to decide whether to go back to
		// the main menu.
		g_str_last_page = (string)XML_DB.g_lis_BaseValue_S[129].sValue;
		XML_DB.SndEffect_Play(0);
		setup_message_update();
		container2.setEnabled(false);
		container7.setEnabled(true);
		
	}
	
	public void button8_ClickUp(iGUIButton caller) {// HELP
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container3.setEnabled(true);
	}
	
	public void button9_ClickUp(iGUIButton caller) {// ABOUT
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(false);
		container5.setEnabled(true);
	}
	
	public void button10_ClickUp(iGUIButton caller) {// GAME OVER
		XML_DB.SndEffect_Play(0);
		// Makes every container passive, then re-activates only container26, so it is the only one
		// that takes input.
		Set_All_Container_Passive(true);
		container26.setEnabled(true);
		container26.passive = false;
	}
	
	public void button11_ClickUp(iGUIButton caller) {// MENU GAME->>HOME
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container6.setEnabled(false);
	}
	
	public void button12_ClickUp(iGUIButton caller) {//  MENU GAME  ->>  ARCADE
		XML_DB.SndEffect_Play(0);

		// Mode 1 is read by button28 to pick which containers to restore.
		g_nGameMode = 1;
		
		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;
		
		
		XML_DB.SndEffect_Play(0);
		container6.setEnabled(false);
		g_nCarSel_battle = 0;
		g_nTrackSel_battle = 0;
		int i = 0;
		int nUnlocked = 0;
		// The random index is drawn from the first nUnlocked indices, not from the unlocked cars
		// themselves. For example, with locks [0,1,0,0], nUnlocked is 3, and a roll of 1 hits a
		// locked car, so the choice falls back to 0.
		for(i=0; i<lis_CarData.Count; i++){
			if(lis_CarData[i].nLock == 0){
				nUnlocked++;
			}
		}
		if(nUnlocked > 0){
			// The integer form of Random.Range excludes the top value, so the result is always
			// between 0 and nUnlocked - 1.
			g_nCarSel_battle = Mathf.FloorToInt(UnityEngine.Random.Range(0, nUnlocked));
			if(g_nCarSel_battle < lis_CarData.Count){
				if(lis_CarData[g_nCarSel_battle].nLock == 1){
					g_nCarSel_battle = 0;
				}
			}
			else{
				g_nCarSel_battle = 0;
			}
			
		}
		else{
			g_nCarSel_battle = 0;
		}
		
		nUnlocked = 0;
		for(i=0; i<lis_SceneData.Count; i++){
			
			if(lis_SceneData[i].nLock == 0){
				nUnlocked ++;
			}
		}
		if(nUnlocked > 0){
			
			// Uses the same selection rule as for cars, applied to lis_SceneData.
			g_nTrackSel_battle = Mathf.FloorToInt(UnityEngine.Random.Range(0, nUnlocked));
			if(g_nTrackSel_battle < lis_SceneData.Count){
				if(lis_SceneData[g_nTrackSel_battle].nLock == 1){
					g_nTrackSel_battle = 0;
				}
			}else{
				g_nTrackSel_battle = 0;
			}
			
		}
		else{
			g_nTrackSel_battle = 0;
		}
		
		
		Q_DataSave();
		// Fight_Now saves again after copying the car settings, so both the selection and the
		// settings are persisted.
		Fight_Now(g_nCarSel_battle);
		
	}
	
	public void button13_ClickUp(iGUIButton caller) {// MENU GAME  ->>  NEED FAST 
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 2;
		container6.setEnabled(false);
		container11.setEnabled(true);
		container12.setEnabled(true);
		
		sel_track_show_map();
		
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action((string)XML_DB.g_lis_BaseValue_S[79].sValue, (string)XML_DB.g_lis_BaseValue_S[81].sValue);
		
		
		
		Q_DataSave();
	}
	
	public void button14_ClickUp(iGUIButton caller) {// MAIN->> COMMUNITY
		XML_DB.SndEffect_Play(0);
		g_nGameMode = 3;
		container6.setEnabled(false);
		container34.setEnabled(true);

		Q_DataSave();
	}
	
	public void button15_ClickUp(iGUIButton caller) {// TRACK->> MAIN GAME
		XML_DB.SndEffect_Play(0);
		
		container6.setEnabled(true);
		container11.setEnabled(false);
		container12.setEnabled(false);
		
		
	}
	
	public void button16_ClickUp(iGUIButton caller) {// NEED FAST ->>  VIEW TRACK 
		// A locked track cannot be previewed. The click is ignored silently, with no sound.
		if(lis_SceneData[g_nTrackSel].nLock == 1){
			return;
		}
		XML_DB.SndEffect_Play(0);
		// "track" makes button28 return to the mode-based containers rather than the main menu.
		g_str_last_page = "track";
		container11.setEnabled(false);
		container12.setEnabled(false);
		container7.setEnabled(true);
		button29.setEnabled(true);
		
	}

	
	public void button17_ClickUp(iGUIButton caller) {// NEED FAST  ->> BUY TRACK YES
		XML_DB.SndEffect_Play(0);
		// The money must be strictly greater than the price. For example, 500 money cannot buy a
		// 500 track.
		if((int)g_obs_nMoney > (int)XML_DB.g_lis_Scene[g_nTrackSel].Price){
			g_obs_nMoney = g_obs_nMoney - (int)XML_DB.g_lis_Scene[g_nTrackSel].Price;
			lis_SceneData[g_nTrackSel].nLock = 0;
			g_nRec_Daily_Scene++;
			sel_track_show_map();
			Q_DataSave();
			// After a purchase, unless ranking is hidden, the rank input panel opens in type 1 as
			// the only active container, and the banner is hidden.
			if(!g_b_Hide_Ranking){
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
	
	public void button18_ClickUp(iGUIButton caller) {  //	NEED FST ->> GET CASH

		// At warn level 2 or higher, the cash dialog does not open at all.
		if(g_nRec_Device_Warn_Level >=2){
			return;
		}
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		// Records which menu the cash dialog was opened from, and makes that menu passive while
		// container21 is open.
		g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[122].sValue;
		container11.passive = true;
		container21.setEnabled(true);
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		// The five purchase buttons are re-enabled first, then disabled again if billing is not
		// ready or coins are disabled. label125 is shown in either case.
		if(!g_b_BillReady){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
		}
		// Only the coins-disabled case changes label125's text.
		if(g_b_Disable_Coins){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);

			label125.label.text = XML_Get_ITEM_Text("label125",0);
		}
	}
	
	public void button19_ClickUp(iGUIButton caller) {// ABOUT  ->>  HELP PAGE
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container3.setEnabled(false);
		image14.setEnabled(true);
		label62.setEnabled(true);
		container23.setEnabled(false);
		
	}
	
	public void button20_ClickUp(iGUIButton caller) {// HELP PAGE  ->> Change Page CH
		XML_DB.SndEffect_Play(0);
		// label62's enabled state decides which help page is showing, and the click toggles
		// between the two pages.
		if(label62.enabled){
			label62.setEnabled(false);
			image14.setEnabled(false);
			container23.setEnabled(true);
		}
		else{
			image14.setEnabled(true);
			label62.setEnabled(true);
			container23.setEnabled(false);
		}
		
	}
	
	public void button21_ClickUp(iGUIButton caller) {// ABOUT  ->>  BACK
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container5.setEnabled(false);
	}
	

	//////////////
	
	public void button22_ClickUp(iGUIButton caller) {  //SW_Snd	
		// The value wraps between 0 and 1. Here the click is played after the switch changes,
		// while the other toggles play it first.
		XML_DB.g_nSet_SW_Snd ++;
		if(XML_DB.g_nSet_SW_Snd > 1){
			XML_DB.g_nSet_SW_Snd = 0;
		}
		setup_message_sound_update();
		XML_DB.SndEffect_Play(0);
	}
	
	public void button23_ClickUp(iGUIButton caller) {  //SW_Vibra
		XML_DB.SndEffect_Play(0);
		g_nSet_SW_Vibra ++;
		if(g_nSet_SW_Vibra > 1){
			g_nSet_SW_Vibra = 0;
		}
		setup_message_sound_update();
	}
	
	public void button24_ClickUp(iGUIButton caller) {  //Overview
		XML_DB.SndEffect_Play(0);
		g_nSet_View ++;
		// Cycles through three view values: 0, 1, 2, then back to 0.
		if(g_nSet_View > 2){
			g_nSet_View = 0;
		}
		setup_message_sound_update();
	}
	public void button113_ClickUp(iGUIButton caller) {//Accelero Axis Swap
		XML_DB.SndEffect_Play(0);
		g_nSet_Accelero_Axis_Swap ++;
		if(g_nSet_Accelero_Axis_Swap > 1){
			g_nSet_Accelero_Axis_Swap = 0;
		}
		setup_message_sound_update();
	}
	
	public void button25_ClickUp(iGUIButton caller) {  //SW_Music
		XML_DB.SndEffect_Play(0);
		g_nSet_SW_Music ++;
		if(g_nSet_SW_Music > 1){
			g_nSet_SW_Music = 0;
		}
		setup_message_sound_update();
	}
	

	
	
	
	public void button81_ClickUp(iGUIButton caller) {// Sensitive
		g_nRec_Sensitive ++;
		// Cycles 0 through 4. The button text is looked up by that value, and the value is saved
		// at once.
		if(g_nRec_Sensitive > 4){
			g_nRec_Sensitive = 0;
		}		
		
		button81.label.text = XML_Get_ITEM_Text("button81",g_nRec_Sensitive) ;
		
		XML_DB.SndEffect_Play(0);
		Q_DataSave();
	}

	public void button28_ClickUp(iGUIButton caller) {// TRACK PREVIEW
		XML_DB.SndEffect_Play(0);
		container7.setEnabled(false);
		button29.setEnabled(false);
		
		// From the config page it returns to the main menu. Otherwise modes 1 and 2 restore the
		// track containers and mode 3 restores the community one; any other mode shows nothing.
		if(g_str_last_page == (string)XML_DB.g_lis_BaseValue_S[129].sValue){
			container2.setEnabled(true);// MENU
		}
		else{
			switch(g_nGameMode){
			case 1:	
				container11.setEnabled(true);// NEED FAST
				container12.setEnabled(true);// NEED FAST
				break;
			case 2:	
				container11.setEnabled(true);// NEED FAST
				container12.setEnabled(true);// NEED FAST
				break;
			case 3:	
				container34.setEnabled(true);// COMMUNITY
				break;
			}
		}
	}

	/// <summary>
	/// Copies the chosen car's colour and part levels into the g_n_CS globals, then resets the
	/// score and record flags and forces view 0. After saving, it starts the NewLevel coroutine
	/// with the track index plus 2, so track 0 loads 2.
	/// </summary>
	private void Fight_Now(int _nCarSel){
		container23.setEnabled(true);
		g_n_CS0_Color = lis_CarData[_nCarSel].nColor;
		g_n_CS1_Engine = lis_CarData[_nCarSel].nL_Engine;
		g_n_CS2_Turbo = lis_CarData[_nCarSel].nL_Turbo;
		g_n_CS3_Gear = lis_CarData[_nCarSel].nL_Gears;
		g_n_CS4_Wheel = lis_CarData[_nCarSel].nL_Wheels;
		g_n_CS5_brake = lis_CarData[_nCarSel].nL_Brake;
		g_n_CS6_susp = lis_CarData[_nCarSel].nL_Susp;
		
		g_n_tmp_Acc_Score_Battle_New = 0;
		g_n_RecordAllow = 0;
		g_nSet_View = 0;
		
		Q_DataSave();
		
		StartCoroutine(NewLevel(g_nTrackSel_battle + 2));
		
	}
	
	public void button29_ClickUp(iGUIButton caller) {// START
		
		
		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;

		
		XML_DB.SndEffect_Play(0);
		container7.setEnabled(false);
		// Unlike arcade, this uses the player's own car and track selection.
		g_nCarSel_battle = g_nCarSel;
		g_nTrackSel_battle = g_nTrackSel;
		Q_DataSave();
		Fight_Now(g_nCarSel_battle);
	}
	
	public void button30_ClickUp(iGUIButton caller) { // SEL CAR - >NEXT
		// A locked car cannot leave the garage, and the click is ignored without a sound.
		if(lis_CarData[g_nCarSel].nLock == 1){
			
			return;
		}
		XML_DB.SndEffect_Play(0);
		Q_DataSave();
		container15.setEnabled(false);
		container2.setEnabled(true);
	}
	
	public void button31_ClickUp(iGUIButton caller) { // SEL CAR - >> BUY CAR
		XML_DB.SndEffect_Play(0);
		Buy_Car();
	}
	
	public void button32_ClickUp(iGUIButton caller) { // SHOP BOOST ->>  GET CASH
		if(g_nRec_Device_Warn_Level >=2){
			return;
		}
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		
		container15.passive = true;
		container21.setEnabled(true);
		// Uses the same dialog setup as the track-screen cash button, but records a different
		// previous-menu value and makes container15 passive.
		g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[78].sValue;
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		if(!g_b_BillReady){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
		}
		if(g_b_Disable_Coins){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
			
			label125.label.text = XML_Get_ITEM_Text("label125",0);
		}
	}
	
	public void button33_ClickUp(iGUIButton caller) { // SHOP BOOST ->> MENU
		XML_DB.SndEffect_Play(0);
		container2.setEnabled(true);
		container9.setEnabled(false);
		container10.setEnabled(false);
	}
	
	public void button34_ClickUp(iGUIButton caller) { // COMMU BOOST ->>  GET CASH
		if(g_nRec_Device_Warn_Level >=2){
			return;
		}
		XML_DB.SndEffect_Play(0);
		Update_Label_moeny_now();
		// Uses the same dialog setup again, this time making container9 passive.
		g_str_AddCoins_PrevMenu = (string)XML_DB.g_lis_BaseValue_S[121].sValue;
		container9.passive = true;
		container21.setEnabled(true);
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		label125.setEnabled(false);
		if(!g_b_BillReady){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
		}
		if(g_b_Disable_Coins){
			button35.passive = true;
			button36.passive = true;
			button37.passive = true;
			button38.passive = true;
			button39.passive = true;
			label125.setEnabled(true);
			
			label125.label.text = XML_Get_ITEM_Text("label125",0);
		}
	}
	
	public void button35_ClickUp(iGUIButton caller) { // GET CASH - >> BUY
		XML_DB.SndEffect_Play(0);
		// Only a warn level of exactly 2 blocks the purchase here. g_b_AddValueNow is set before
		// the purchase request is made.
		if(g_nRec_Device_Warn_Level != 2){
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[128].sValue);
		}
		
	}
	public void button36_ClickUp(iGUIButton caller) { // GET CASH - >> BUY
		XML_DB.SndEffect_Play(0);
		// Follows the same rule as button35, but with a different product value from XML_DB.
		if(g_nRec_Device_Warn_Level != 2){
			g_b_AddValueNow = true;
			SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[127].sValue);
		}
		
	}



	
	
}
