/*
 * Handles the world menu's clicks for coin purchases, the coin panel, ranking name entry and score
 * upload, ranking-type stepping, shop details, language flags, ad and share-reward dialogs, and
 * runs the daily item reward. A dialog is made modal by calling Set_All_Container_Passive(true)
 * and then clearing passive on the one container that should respond; closing reverses this.
 * g_str_AddCoins_PrevMenu is written when the coin panel opens so that button40 can return control
 * to the menu it came from. g_nRec_Device_Warn_Level gates purchases and the reward actions.
 * Daily_Reward keeps a two-stage state in g_n_DailyReward_Stage with an 86400-second timer held in
 * g_nLastTime_DailyReward.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using iGUI;
using System.Security.Cryptography;

public partial class iGUICode_World : MonoBehaviour {
	
	/// <summary>
	/// Starts an in-app purchase with the product string at base-value index 126; the purchase is
	/// skipped only when the warn level is exactly 2. g_b_AddValueNow is raised before the purchase
	/// call, and button38 and button39 do the same with indices 125 and 124.
	/// </summary>
	public void button37_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if(g_nRec_Device_Warn_Level != 2) {
		g_b_AddValueNow = true;
		SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[126].sValue);
		}
	}
	
	public void button38_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if(g_nRec_Device_Warn_Level != 2) {
		g_b_AddValueNow = true;
		SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[125].sValue);
		}
	}
	
	public void button39_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if(g_nRec_Device_Warn_Level != 2) {
		g_b_AddValueNow = true;
		SmartIAP.Instance().Purchase((string)XML_DB.g_lis_BaseValue_S[124].sValue);
		}
	}
	
	/// <summary>
	/// Closes the coin panel and reactivates whichever menu container matches the key saved in
	/// g_str_AddCoins_PrevMenu; if the key matches none of the four, no container is made active
	/// again.
	/// </summary>
	public void button40_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container21.setEnabled( false );
		
		if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[115].sValue) {
		container20.passive = false;
		}
		else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[121].sValue) {
		container9.passive = false;
		}
		else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[122].sValue) {
		// The track and car menus are rebuilt before their containers accept input again.
		sel_track_show_map();
		container11.passive = false;
		}
		else if(g_str_AddCoins_PrevMenu == XML_DB.g_lis_BaseValue_S[78].sValue) {
		sel_car();
		container15.passive = false;
		}
	}
	
	private void Test_Function() {
	}
	
	/// <summary>
	/// Reads the entered name, saves, and uploads the record chosen by g_n_Rank_Input_Type. Types 0
	/// and 6 post a score together with the selected car, types 7 and 10 use fixed category
	/// strings, and types 1 to 5 take their category from the base-value table. Any other type
	/// posts nothing, but the banner and save at the end still run.
	/// </summary>
	public void button41_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		image203.setEnabled( false );
		
		
		g_Rec_Name = textfield1.value;
		
		print(g_Rec_Name.Length);
		
		// Names shorter than 3 or longer than 12 characters stop here, after image203 has been
		// hidden but before anything is saved or posted.
		if(g_Rec_Name.Length<3 || g_Rec_Name.Length>12) {
		return;
		}
		
		
		Q_DataSave();	
		
		Update_Label_moeny_now();
		
		// Key 79 is paired with keys 80 and 81 for both Car_Action and Scene_Action; button66 to
		// button69 use the same second keys with key 114.
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
		
		// Disabling the submit button keeps a second click from starting another upload coroutine.
		button41.setEnabled(false);

		
		if(g_n_Rank_Input_Type==0) {
		StartCoroutine(PostScoreT3(0, (int)g_nRec_UID, g_Rec_Name, (int)g_nRec_Acc_Score_Arcade, (int)g_nRec_Daily_Score_Arcade, g_nCarSel));
		}
		else if(g_n_Rank_Input_Type==1) {
		// Types 1 and 2 send the number of unlocked scenes or cars as the total, instead of a
		// stored counter.
		int nScenes = Get_Scenes_unlock();
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[116].sValue, nScenes, (int)g_nRec_Daily_Scene));
		}
		else if(g_n_Rank_Input_Type==2) {
		int nCars = Get_Cars_unlock();
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[117].sValue, nCars, (int)g_nRec_Daily_Cars));
		}
		else if(g_n_Rank_Input_Type==3) {
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[118].sValue, (int)g_nRec_Acc_MoneyAdd, (int)g_nRec_Daily_AddCoin));
		}
		else if(g_n_Rank_Input_Type==4) {
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[119].sValue, (int)g_nRec_Acc_AdvClick, (int)g_nRec_Daily_AdvClick));
		}
		else if(g_n_Rank_Input_Type==5) {
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, XML_DB.g_lis_BaseValue_S[120].sValue, (int)g_nRec_Acc_FBShare, (int)g_nRec_Daily_FBShare));
		}
		else if(g_n_Rank_Input_Type==6) {
		StartCoroutine(PostScoreT3(1, (int)g_nRec_UID, g_Rec_Name, (int)g_nRec_Acc_Score_Career, (int)g_nRec_Daily_Score_Career, g_nCarSel));
		}
		
		else if(g_n_Rank_Input_Type==7) {
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, "gift", (int)g_nRec_GIFT_Total, (int)g_nRec_GIFT_Daily));
		}
		
		else if(g_n_Rank_Input_Type==10) {
		StartCoroutine(PostIndiv((int)g_nRec_UID, g_Rec_Name, "multi", (int)g_nRec_Acc_Score_Multi, (int)g_nRec_Daily_Score_Multi));
		}

		
		SmartAd.Instance().ShowBannerAd();
		g_b_Adv_Hide_Banner = false;
		
		DataSave();
	}
	
	/// <summary>
	/// Steps the ranking type back one entry. The arrows are then set again by
	/// DropDownList_TriggerAction.
	/// </summary>
	public void button47_ClickUp(iGUIButton caller) {
		
		button48.setEnabled( true );
		
		// The new index is clamped after it is assigned, so a value below 0 is put back to 0 and
		// the back button is disabled.
		dropDownList1.selectedIndex = dropDownList1.selectedIndex - 1;
		
		if(dropDownList1.selectedIndex < 0) {
		dropDownList1.selectedIndex = 0;
		button47.setEnabled( false );
		}
		
		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
		
	}
	
	/// <summary>
	/// Steps forward one entry. Index 17 is the last of the 18 entries filled by
	/// Change_Drop_Down_List_Text, so the index is clamped there and the forward button is
	/// disabled.
	/// </summary>
	public void button48_ClickUp(iGUIButton caller) {
	
	
		button47.setEnabled( true );
		

		dropDownList1.selectedIndex = dropDownList1.selectedIndex + 1;
		
		if(dropDownList1.selectedIndex >= 17) {
		button48.setEnabled( false );
		dropDownList1.selectedIndex = 17;
		}

		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();

	}
	
	public void button49_ClickUp(iGUIButton caller) {

		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
	}
	
	/// <summary>
	/// Returns from container20 to container2.
	/// </summary>
	public void button42_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		container20.setEnabled( false );
		container2.setEnabled( true );
	}
	
	/// <summary>
	/// Opens the coin panel over container20 and records key 115 so that button40 returns to
	/// container20. Purchase buttons 35 to 39 are first made clickable, then made passive with
	/// label125 shown if billing isn't ready or coins are disabled; in the disabled case label125's
	/// text is also replaced.
	/// </summary>
	public void button43_ClickUp(iGUIButton caller) {
		if(g_nRec_Device_Warn_Level >= 2) {
		return;
		}
		
		XML_DB.SndEffect_Play(0);
		
		Update_Label_moeny_now();
		
		g_str_AddCoins_PrevMenu = XML_DB.g_lis_BaseValue_S[115].sValue;
		
		container20.passive = true;
		
		container21.setEnabled( true );

		
		button35.passive = false;
		button36.passive = false;
		button37.passive = false;
		button38.passive = false;
		button39.passive = false;
		
		label125.setEnabled(false);
		
		if(g_b_BillReady == false) {
		button35.passive = true;
		button36.passive = true;
		button37.passive = true;
		button38.passive = true;
		button39.passive = true;
		label125.setEnabled(true);
		}
		
		if(g_b_Disable_Coins == true) {
		button35.passive = true;
		button36.passive = true;
		button37.passive = true;
		button38.passive = true;
		button39.passive = true;
		label125.setEnabled(true);
		label125.label.text = XML_Get_ITEM_Text("label125", 0);
		}
	}
	
	/// <summary>
	/// Buttons 50 to 53 each open the shop detail container, for items 0 to 3.
	/// </summary>
	public void button50_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container10.setEnabled( true );
		
		
		setup_shop_item_detail_show(0);
	}
	
	public void button51_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container10.setEnabled( true );
		
		
		setup_shop_item_detail_show(1);
	}
	
	public void button52_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container10.setEnabled( true );
		
		
		setup_shop_item_detail_show(2);
	}
	
	public void button53_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container10.setEnabled( true );
		
		
		setup_shop_item_detail_show(3);
	}
	
	/// <summary>
	/// Buys the item shown in the detail view, then closes the view and returns input to
	/// container9; the back button 55 does the same without buying.
	/// </summary>
	public void button54_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		
		Shop_Buy_Item();
		
		
		container9.passive = false;
		
		container10.setEnabled( false );
	}
	
	public void button55_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		
		// do back
		container9.passive = false;
		
		container10.setEnabled( false );
	}
	
	/// <summary>
	/// Opens a Facebook feed dialog whose store link depends on g_nSel_PlatformID. Platforms 2 and
	/// 4 have their own links, 5 posts nothing, and any other value uses the Android link.
	/// </summary>
	public void button57_ClickUp(iGUIButton caller) {
		g_b_Adv_Click_Down = false;
		
		XML_DB.SndEffect_Play(0);
		
		if(g_nSel_PlatformID == 2) {
		// iOS
		FacebookSNS.Instance().PostStoryWithFeedDialog(null, "Come play this game!", "This is really an awesome battle rally racing game", "Armored Off-Road Racing is a wonderful battle rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.", "https://itunes.apple.com/us/app/armored-off-road-racing/id924934952?l=zh&ls=1&mt=8", "http://www.studio.example/studio_aor_logo.png", null);
		}
		else if(g_nSel_PlatformID == 4) {
		// WP
		FacebookSNS.Instance().PostStoryWithFeedDialog(null, "Come play this game!", "This is really an awesome battle rally racing game", "Armored Off-Road Racing is a wonderful battle rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.", "http://goo.gl/eU1Zwa", "http://www.studio.example/studio_aor_logo.png", null);
		}
		else if(g_nSel_PlatformID == 5) {
		// HONOR
		}
		else {		
		// ANDROID		
		FacebookSNS.Instance().PostStoryWithFeedDialog(null, "Come play this game!", "This is really an awesome battle rally racing game", "Armored Off-Road Racing is a wonderful battle rally racing game. Using accelerometer to steer the car has more realistic driving experience. Detail and high quality picture definitely give the players an adrenalin-pumping, high-speed racing experience.", "https://play.google.com/store/apps/details?id=com.wellador.aor", "http://www.studio.example/studio_aor_logo.png", null);
		}
	}
	
	/// <summary>
	/// Fills all 18 dropdown entries from the DDL_T_1 text list.
	/// </summary>
	private void Change_Drop_Down_List_Text() {
		for(int q=0;q<18;q++) {
		dropDownList1.options[q].text = XML_Get_ITEM_Text("DDL_T_1", q);
		}
	}
	
	/// <summary>
	/// Stores the chosen index as the ranking selection type and refreshes its image data. It then
	/// sets the arrows: both are enabled for middle entries, back is disabled at 0, and forward is
	/// disabled at 17.
	/// </summary>
	private void DropDownList_TriggerAction() {
		
		g_nRec_rank_sel_type = dropDownList1.selectedIndex;
		
		Update_Rank_Sel_Type_Image_data();
		
		button47.setEnabled( true );
		button48.setEnabled( true );
		
		if(dropDownList1.selectedIndex == 0) {
		button47.setEnabled( false );
		button48.setEnabled( true );
		}
		else if(dropDownList1.selectedIndex == 17) {
		button47.setEnabled( true );
		button48.setEnabled( false );
		}
	}
	
	/// <summary>
	/// Copies the stored ranking type into the dropdown; the arrows and the image are not updated
	/// here.
	/// </summary>
	private void RankSelType_2_DropDownList() {
		dropDownList1.selectedIndex = g_nRec_rank_sel_type;
	}
	
	public void dropDownList1_ValueChange(iGUIDropDownList caller) {
		
		XML_DB.SndEffect_Play(0);
		DropDownList_TriggerAction();
		
	}
	
	/// <summary>
	/// Closes the notice in container24 and restores the banner. When g_n_ForceClose is 2, or the
	/// version status is "upgrade", the app quits instead.
	/// </summary>
	public void button60_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		if(g_n_ForceClose == 2) {
		Application.Quit();
		return;
		}
		
		
		if(g_str_Version_Status == "upgrade") {
		Application.Quit();
		}
		else
		{
		Set_All_Container_Passive(false);
		
		container24.setEnabled( false );
		
		SmartAd.Instance().ShowBannerAd();
		g_b_Adv_Hide_Banner = false;
		}
	}
	
	void OnApplicationPause(bool pauseStatus) {
	}
	
	/// <summary>
	/// Dims all eight flag images to 0.35 opacity, then brightens the one matching the language
	/// code. An unrecognised code leaves every flag dimmed but is still stored. The code is written
	/// to both g_str_Lang and XML_DB.g_str_Lang before the texts are reloaded.
	/// </summary>
	private void Select_Flag_Lange(string _strLang) {
		image43.setOpacity(0.35f);
		image44.setOpacity(0.35f);
		image46.setOpacity(0.35f);
		image47.setOpacity(0.35f);
		image50.setOpacity(0.35f);
		image70.setOpacity(0.35f);
		image75.setOpacity(0.35f);
		image76.setOpacity(0.35f);
		
		g_str_Lang = _strLang;
		
		switch (_strLang) {
		case "ENG" :
		image43.setOpacity(1.00f);
		break;
		case "RUS" :
		image44.setOpacity(1.00f);
		break;
		case "IND" :
		image46.setOpacity(1.00f);
		break;
		case "BIG5" :
		image47.setOpacity(1.00f);
		break;
		case "GB" :
		image50.setOpacity(1.00f);
		break;
		case "SPA" :
		image70.setOpacity(1.00f);
		break;
		case "KOR" :
		image75.setOpacity(1.00f);
		break;
		case "JAP" :
		image76.setOpacity(1.00f);
		break;
		}
		
		XML_DB.g_str_Lang = _strLang;
		Language_Update();
		Update_IGUI_ITEMS();
	}
	
	public void image43_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("ENG");
	}

	public void image44_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("RUS");
	}
	
	public void image46_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("IND");
	}

	public void image47_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("BIG5");
	}

	public void image50_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("GB");
	}

	public void image70_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("SPA");
	}

	public void image75_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("KOR");
	}

	public void image76_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		Select_Flag_Lange("JAP");
	}


	/// <summary>
	/// Opens the language dialog as the only container taking input.
	/// </summary>
	public void button62_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
	
		Set_All_Container_Passive(true);
	
		container25.passive = false;
		
		container25.setEnabled(true);
	}

	
	/// <summary>
	/// Closes the language dialog. Texts are reloaded here only when g_b_LangUpdated is false, and
	/// the choice is then saved with Q_DataSave.
	/// </summary>
	public void button61_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		
		container25.setEnabled(false);
	
		if(g_b_LangUpdated == false) {
		Language_Update();
		Update_IGUI_ITEMS();
	
		}
		
		Q_DataSave();
	}
	
	public void button63_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		Application.Quit();
	}
	
	
	public void button64_ClickUp(iGUIButton caller) {
		Set_All_Container_Passive(false);
		
		container26.setEnabled( false );
	
		XML_DB.SndEffect_Play(0);
	}
	
	private void completionHandler(string error, object result) {
	}
	
	/// <summary>
	/// Buttons 66 to 69 run Car_Action or Scene_Action with key 114 and key 80 or 81. They do
	/// nothing once the warn level reaches 2.
	/// </summary>
	public void button66_ClickUp(iGUIButton caller) {
		if(g_nRec_Device_Warn_Level >= 2) {
		return;
		}
		
		XML_DB.SndEffect_Play(0);
		
		// car 3
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	
	public void button67_ClickUp(iGUIButton caller) {
		if(g_nRec_Device_Warn_Level >= 2) {
		return;
		}
		
		XML_DB.SndEffect_Play(0);
		// car 3
		Car_Action(XML_DB.g_lis_BaseValue_S[114].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
	}
	
	public void button68_ClickUp(iGUIButton caller) {
		if(g_nRec_Device_Warn_Level >= 2) {
		return;
		}
		
		XML_DB.SndEffect_Play(0);
		// car 3
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue, XML_DB.g_lis_BaseValue_S[80].sValue);
	}
	
	public void button69_ClickUp(iGUIButton caller) {
		if(g_nRec_Device_Warn_Level >= 2) {
		return;
		}
		
		XML_DB.SndEffect_Play(0);
		// car 3
		Scene_Action(XML_DB.g_lis_BaseValue_S[114].sValue, XML_DB.g_lis_BaseValue_S[81].sValue);
	}



	/// <summary>
	/// Opens container29 modally. button83 is hidden when either g_b_Hide_ADC_Button or
	/// g_b_Disable_Admob is set; button73 does the same.
	/// </summary>
	public void button70_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);

		Set_All_Container_Passive(true);
		
		container29.setEnabled( true );

		
		container29.passive = false;
		
		if(g_b_Hide_ADC_Button == true || g_b_Disable_Admob == true) {
		button83.enabled = false;
		}
	}


	
	/// <summary>
	/// Shows the loaded interstitial when the mode is 0. The label and button are disabled first,
	/// so the ad can't be requested twice from this dialog; if no ad has been received, nothing is
	/// shown.
	/// </summary>
	public void button71_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label126.label.text = XML_Get_ITEM_Text("label126", 1); // waiting adv
		
		label126.setEnabled(false);
		button71.setEnabled(false);
		
		if(g_n_InterAd_Mode == 0) {
			if(SmartAdListener.g_b_receiveinterstitialAd == true) {
			SmartAd.Instance().ShowInterstitialAd();
			g_b_InterAdvShowing = true;
			}
		}
		
	}
	
	/// <summary>
	/// Closes the ad dialog and returns input to container29.
	/// </summary>
	public void button72_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container27.setEnabled( false );
		container29.passive = false;
		
		// Ticks divided by 10000000 gives whole seconds. If fewer than 1800 seconds have passed
		// since g_l_interstitalAdv, the stage becomes 2.
		if((System.DateTime.Now.Ticks/10000000)-g_l_interstitalAdv < 1800L)
		{
		g_n_InterAdv_Stage = 2;
		}
		
		
		// A pending gift upload is consumed here: the flag is cleared. Unless ranking is hidden,
		// the name-entry dialog container19 opens with input type 7, so that button41 posts the
		// gift totals.
		if(g_n_Gift_UploadReq == 1) {
		g_n_Gift_UploadReq = 0;
		if(g_b_Hide_Ranking == false) {
		g_n_Rank_Input_Type = 7;
		Update_Rank_Input_UI();
		
		Set_All_Container_Passive(true);		
		
		container19.passive = false;

		container19.setEnabled( true );
		container26.setEnabled( false );

		SmartAd.Instance().HideBannerAd();
		g_b_Adv_Hide_Banner = true;
		}
		}
		
	}
	
	public void button73_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(true);
		
		container29.setEnabled( true );

		
		container29.passive = false;
		
		if(g_b_Hide_ADC_Button == true || g_b_Disable_Admob == true) {
		button83.enabled = false;
		}
	}
	
	/// <summary>
	/// Switches from container31 to the colour view in container32 and reapplies the car's saved
	/// colour unless it is -1. button90's normal state is given its hover background, while 91 to
	/// 93 get their onNormal background. Car_Color_Action is then run with index 0.
	/// </summary>
	public void button74_ClickUp(iGUIButton caller) {
	
		container31.setEnabled( false );
		container32.setEnabled( true );
	

		XML_DB.SndEffect_Play(0);
	
		// update color info
		if(lis_CarData[g_nCarSel].nColor != -1) {
		Change_Car_Skin(lis_CarData[g_nCarSel].nColor);
		}
		
		button90.style.normal.background = button90.style.onHover.background;
	
		button91.style.normal.background = button91.style.onNormal.background;
	
		button92.style.normal.background = button92.style.onNormal.background;
	
		button93.style.normal.background = button93.style.onNormal.background;
	
	
		container33.setEnabled( true );
		
		button95.setEnabled( false );
		
		Car_Color_Action(0);
	}
	
	/// <summary>
	/// Raises the count of share rewards to convert by one, capped at g_obs_Now_nFBShare, and shows
	/// the count times 50000 in currency format without decimals. For example, with 2 available and
	/// a count of 1, clicks give 2 and then stay at 2, showing 100000 as currency.
	/// </summary>
	public void image62_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		
		int ncoinitem = int.Parse(label132.label.text);
		ncoinitem ++;
		if(ncoinitem > (int)g_obs_Now_nFBShare) {
		ncoinitem = (int)g_obs_Now_nFBShare;
		}
		label132.label.text = ncoinitem.ToString();
		label134.label.text = (ncoinitem*50000).ToString("c0");
		label136.setEnabled(false);
		
	}
	
	/// <summary>
	/// Lowers the count by one, stopping at 0.
	/// </summary>
	public void image63_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		int ncoinitem = int.Parse(label132.label.text);
		ncoinitem --;
		if(ncoinitem < 0) {
		ncoinitem = 0;
		}
		label132.label.text = ncoinitem.ToString();
		label134.label.text = (ncoinitem*50000).ToString("c0");
		label136.setEnabled(false);
	}
	
	/// <summary>
	/// Converts the chosen count of share rewards into money. Money, the two totals and the
	/// remaining share count change only when the count is between 1 and the number available and
	/// SecureCheck_value(0) returns true; SecureCheck_value(2) is called after those changes.
	/// </summary>
	public void button77_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		int ncoinitem = int.Parse(label132.label.text);
		if(ncoinitem <= 0) {
		return;
		}
		
		if(ncoinitem > 0 && ncoinitem <= (int)g_obs_Now_nFBShare && SecureCheck_value(0) == true) {
		
		// Each reward is worth XML_DB.g_lis_BaseValue_I[12] coins. With 3 rewards and a value of
		// 50000, 150000 is added to money and to both totals.
		g_n_Acc_AdvFBsCoins += ncoinitem * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
		g_obs_nMoney = g_obs_nMoney + ncoinitem * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
		
		g_n_Total2Money += ncoinitem * (int)XML_DB.g_lis_BaseValue_I[12].nValue;
		
		g_obs_Now_nFBShare = g_obs_Now_nFBShare - ncoinitem;
		
		
		SecureCheck_value(2);
		}
		
		Update_Label_moeny_now();
		Q_DataSave();	
	
		
		label136.setEnabled(true);
		
		
		
		// The count is reset to what remains, so it shows 0 after everything has been converted.
		ncoinitem = (int)g_obs_Now_nFBShare;
		label132.label.text = ncoinitem.ToString();
		label134.label.text = (ncoinitem*50000).ToString("c0");
	}
	
	public void button78_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		container28.setEnabled( false );
		
		container29.passive = false;
		
	}
	
	public void button82_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		
		container29.setEnabled(false);
	}
	
	/// <summary>
	/// Opens the watch-ad dialog only when the stage is 1 and an interstitial has been received;
	/// otherwise the click just hides label128 and button71. button83 is made passive, and the mode
	/// is set to 0 so that button71 will show the interstitial.
	/// </summary>
	public void button83_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label128.setEnabled(false);
		button71.setEnabled(false);
		if(g_n_InterAdv_Stage == 1 && SmartAdListener.g_b_receiveinterstitialAd == true) {
		label126.label.text = XML_Get_ITEM_Text("label126", 0);
		button71.label.text = XML_Get_ITEM_Text("button71", 0); // 觀看廣告
		button71.setEnabled(true);
		
		Set_All_Container_Passive(true);
		
		container27.setEnabled(true);
		container27.passive = false;
		
		
		button83.passive = true;
		
		g_n_InterAd_Mode = 0;
		
		}
	}
	
	public void button84_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		CarDetail_Select(g_n_Car_Detail_Sel);
	}

	/// <summary>
	/// Opens the share-reward dialog with the count preset to all available rewards.
	/// </summary>
	public void button85_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label136.setEnabled(false);
		
		Set_All_Container_Passive(true);
		
		container28.setEnabled( true );
		
		container28.passive = false;
		
		int ncoinitem = (int)g_obs_Now_nFBShare;
		label132.label.text = ncoinitem.ToString();
		label134.label.text = (ncoinitem*50000).ToString("c0");
	}
	
	public void button87_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		Set_All_Container_Passive(false);
		
		container30.setEnabled(false);
		
	}

	/// <summary>
	/// Reopens the reward dialog with the amounts stored by the last Daily_Reward grant.
	/// </summary>
	public void button88_ClickUp(iGUIButton caller) {
		XML_DB.SndEffect_Play(0);
		
		label141.label.text = "+" + g_n_daily_reward_speed.ToString();
		label142.label.text = "+" + g_n_daily_reward_mine.ToString();
		label143.label.text = "+" + g_n_daily_reward_missile.ToString();
		label144.label.text = "+" + g_n_daily_reward_gun.ToString();

		
		Set_All_Container_Passive(true);
		
		container30.setEnabled(true);
		
		container30.passive = false;
		
	}
	
	/// <summary>
	/// Runs the daily reward in two stages. Stage 0 moves to stage 1 and grants items only when
	/// more than 86400 seconds have passed since the last grant. Stage 1 goes back to 0 once that
	/// day has passed; otherwise it writes the countdown into label145 while the reward dialog is
	/// open. Nothing happens while container25 or container7 is enabled.
	/// </summary>
	private void Daily_Reward() {
		if(container25.enabled == true) {
		return;
		}
		
		if(container7.enabled == true) {
		return;
		}
		
		if(g_n_DailyReward_Stage == 0) {
		
		g_n_DailyReward_Stage = 1;
		
		
		// Ticks are 100 ns each, so dividing by 10000000 gives whole seconds.
		long ltmpNow = ((System.DateTime.Now.Ticks/10000000));
	
		if(ltmpNow > g_nLastTime_DailyReward + 86400L) {

		g_nLastTime_DailyReward = ltmpNow;		
		
		
		int rand_speed, rand_mine, rand_missile, rand_gun;
		
		
		// The integer overload of Random.Range excludes its upper bound, so speed, mine and
		// missile each get 10 to 20, and gun gets 50 to 100.
		rand_speed = Mathf.FloorToInt(UnityEngine.Random.Range(10, 21));
		
		label141.label.text = "+" + rand_speed.ToString();
		
		rand_mine = Mathf.FloorToInt(UnityEngine.Random.Range(10, 21));
		
		label142.label.text = "+" + rand_mine.ToString();
		
		rand_missile = Mathf.FloorToInt(UnityEngine.Random.Range(10, 21));
		
		label143.label.text = "+" + rand_missile.ToString();
		
		rand_gun = Mathf.FloorToInt(UnityEngine.Random.Range(50, 101));
		
		label144.label.text = "+" + rand_gun.ToString();
		
		
		// The amounts are kept so that button88 can show them again later.
		g_n_daily_reward_speed = rand_speed;
		g_n_daily_reward_mine = rand_mine;
		g_n_daily_reward_gun = rand_gun;
		g_n_daily_reward_missile = rand_missile;
		
		
		Set_All_Container_Passive(true);
		
		container30.setEnabled(true);
		
		container30.passive = false;

		
		// save data
		g_nRec_Item_Speed += rand_speed;
		// The items are added to the saved counts, which Q_DataSave writes right away.
		g_nRec_Item_Gun += rand_gun;
		g_nRec_Item_Missile += rand_missile;
		g_nRec_Item_Mine += rand_mine;
		
		Q_DataSave();	
		}
		
		}
		else if(g_n_DailyReward_Stage == 1) {
		long ltmpNow = ((System.DateTime.Now.Ticks/10000000));
		
		if(ltmpNow > g_nLastTime_DailyReward + 86400L) {
			// Going back to stage 0 lets the next call grant the reward.
			g_n_DailyReward_Stage = 0;
			
			if(container30.enabled == true) {
			label145.label.text = XML_Get_ITEM_Text("label145", 2);
			}
		}
		else {
			if(container30.enabled == true) {
			// The remaining seconds are split into hours, minutes and seconds. For 3725 seconds:
			// 3725/3600 gives 1 hour with 125 left, which is 2 minutes and 5 seconds, shown as
			// 1''2'5.
			int tmp_sec = (int)(g_nLastTime_DailyReward+86400L-ltmpNow);
			int tmp_hour = tmp_sec/60/60;
			int tmp_remain = tmp_sec%(60*60);
			int tmp_minit = tmp_remain/(60);
			int tmp_secx = tmp_remain%(60);
			
			
			string tmp_time = tmp_hour.ToString() + "''" + tmp_minit.ToString() + "'" + tmp_secx.ToString();
			
			label145.label.text = XML_Get_ITEM_Text("label145", 0) + tmp_time + " " + XML_Get_ITEM_Text("label145", 1);
			
			
			}
		}
		
		
		
		}
	}
}
