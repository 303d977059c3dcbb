/*
 * Drives the world menu's money display, coin grants, the shop and the car and track selection
 * screens, all as methods of one partial MonoBehaviour that share its fields. Purchases and
 * rewards change the obscured money field, and each path then calls Update_Label_moeny_now to
 * refresh the on-screen totals and Q_DataSave to persist them. Check_IAB_Done reads the static
 * result fields of SmartIAPListener, grants coins through CoinsAdd_Update and clears those fields
 * so a result is handled once. The shop needs setup_shop_item_detail_show to run before
 * Shop_Buy_Item, because it fills the item type, quantity and amount that the buy step uses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{

	// Money update
	private void Update_Label_moeny_now ()
	{

		// The obscured fields are each read once into plain ints, so the five labels below all
		// show the same snapshot.
		int nMoney = g_obs_nMoney;
		int nNowAdvClick = g_obs_Now_nAdvClick;
		int nNowFBShare = g_obs_Now_nFBShare;
	
		// The "c0" format gives currency with no decimals in the current culture, for example 1500
		// becomes "$1,500" under en-US.
		label55.label.text = nMoney.ToString ("c0");

		// Every one of the five labels gets the same text: money, then string entry 179 and the
		// ad-click count, and, only while ranking is shown, string entry 71 and the share count.
		if (!g_b_Hide_Ranking) {
			//for IOS version showing rank
			label12.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick + (string)XML_DB.g_lis_BaseValue_S [71].sValue + nNowFBShare;
			label38.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick + (string)XML_DB.g_lis_BaseValue_S [71].sValue + nNowFBShare;
			label19.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick + (string)XML_DB.g_lis_BaseValue_S [71].sValue + nNowFBShare;
			label129.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick + (string)XML_DB.g_lis_BaseValue_S [71].sValue + nNowFBShare;
			label135.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick + (string)XML_DB.g_lis_BaseValue_S [71].sValue + nNowFBShare;


		} else {
			//for ANDROID version hide rank
			label12.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick;
			label38.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick;
			label19.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick;
			label129.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick;
			label135.label.text = nMoney.ToString ("c0") + (string)XML_DB.g_lis_BaseValue_S [179].sValue + nNowAdvClick;
		}
	}

	// Input coins reward_Video update
	private void CoinsAdd_Update (int _nValue)
	{
		// Coins are added only when SecureCheck_value(0) returns true, and SecureCheck_value(2)
		// runs after all the counters change. The labels are refreshed and the data saved either
		// way.
		if (SecureCheck_value (0) == true) {

			// obs race preset
			g_n_MoneyAdd_New = _nValue;
			// The amount goes into the balance, the last-added field and three running totals, so
			// the ranking and achievement figures stay in step with money.
			g_obs_nMoney += _nValue;

			// obs recode update 
			g_nRec_Acc_MoneyAdd += _nValue;
			g_nRec_Daily_AddCoin += _nValue;
			g_n_Total2Money += _nValue;
			SecureCheck_value (2);
		}
		
		int nMoney = g_obs_nMoney; // util update label
		
		Update_Label_moeny_now ();
		Update_RankShow_Total_Daily_Remain_Text ();
		Q_DataSave ();
		
		//for IOS version show input name
		if (!g_b_Hide_Ranking) {
			// Type 3 opens the rank-input dialog for a coin grant. Buy_Car uses the same steps
			// with type 2. Every container goes passive except container19, which gets the input,
			// and the banner ad is hidden with its flag set.
			g_n_Rank_Input_Type = 3;
				
			Update_Rank_Input_UI ();
			Set_All_Container_Passive (true);
			
			container19.passive = false;
			container19.setEnabled (true);
			container26.setEnabled (false);

			SmartAd.Instance ().HideBannerAd ();
			g_b_Adv_Hide_Banner = true;
		}
	}

	private void Check_IAP_IOS_Done ()
	{
		
	}

	/// <summary>
	/// Nothing happens until SmartIAPListener.g_n_complete is 1, and each of the two branches below
	/// also resets its own trigger flag, so a polled call handles a result only once.
	/// </summary>
	private void Check_IAB_Done ()
	{
		// Check first the purchase has already been confirmed by server 	
		if (SmartIAPListener.g_n_complete == 1) {
			// check pass 
			if (SmartIAPListener.g_n_post_pass == 1) {
				
				// The order ID, item and time are passed as arguments here, before any clearing
				// below, so the posting coroutine keeps the values it was started with.
				StartCoroutine (PostPurchased (SmartIAPListener.g_item_orderID, SmartIAPListener.g_itm_sku, SmartIAPListener.g_item_purchaseTime));
				SmartIAPListener.g_n_post_pass = 0;
				
				string sVerifyOK = (string)XML_DB.g_lis_BaseValue_S [240].sValue;
				string sVerifyEmulator = (string)XML_DB.g_lis_BaseValue_S [241].sValue;
				string sVerifyOKStripped = (string)XML_DB.g_lis_BaseValue_S [242].sValue;
				string sVerifyEmulatorStripped = (string)XML_DB.g_lis_BaseValue_S [243].sValue;

				// When the server text holds string entry 242 or 243, all purchase fields are
				// emptied at once. This runs before the grant check below, which then reads the
				// emptied fields if this branch was taken.
				if (SmartIAPListener.g_str_server_verify.Contains (sVerifyOKStripped) || SmartIAPListener.g_str_server_verify.Contains (sVerifyEmulatorStripped)) {

					// clear for confirm from server
					SmartIAPListener.g_n_post_pass = 0;
					SmartIAPListener.g_n_complete = 0;
					SmartIAPListener.g_item_purchaseTime = string.Empty;
					SmartIAPListener.g_item_orderID = string.Empty;
					SmartIAPListener.g_item_payload = string.Empty;
					SmartIAPListener.g_str_server_verify = string.Empty;
					SmartIAPListener.g_itm_sku = string.Empty;
				}
				
				// Coins are granted only when the server text holds entry 240 and the order ID
				// holds entry 241. The item is matched in order against string entries 72 to 76
				// and the first match picks the amount from int entries 5 to 9. An item that
				// matches none of them grants nothing, but the fields are still cleared.
				if (SmartIAPListener.g_str_server_verify.Contains (sVerifyOK) && SmartIAPListener.g_item_orderID.Contains (sVerifyEmulator)) {
					SmartIAPListener.g_n_complete = 0;
					if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [72].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [5].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [73].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [6].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [74].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [7].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [75].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [8].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [76].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [9].nValue);
					}
					
					// clear for confirm from server
					SmartIAPListener.g_item_purchaseTime = string.Empty;
					SmartIAPListener.g_item_orderID = string.Empty;
					SmartIAPListener.g_item_payload = string.Empty;
					SmartIAPListener.g_str_server_verify = string.Empty;
					SmartIAPListener.g_itm_sku = string.Empty;
				}
			}

			if (SmartIAPListener.g_n_post_fail == 1) {
				
				// On the failure flag the purchase is still posted. Coins are then granted only
				// when the order ID holds entry 241, with no check of the server text, using the
				// same item-to-amount table as above.
				StartCoroutine (PostPurchased (SmartIAPListener.g_item_orderID, SmartIAPListener.g_itm_sku, SmartIAPListener.g_item_purchaseTime));
				SmartIAPListener.g_n_post_fail = 0;
				
				string sVerifyEmulator = (string)XML_DB.g_lis_BaseValue_S [241].sValue;
				
				if (SmartIAPListener.g_item_orderID.Contains (sVerifyEmulator)) {
					SmartIAPListener.g_n_complete = 0;
					if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [72].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [5].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [73].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [6].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [74].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [7].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [75].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [8].nValue);
					} else if (SmartIAPListener.g_itm_sku.Contains ((string)XML_DB.g_lis_BaseValue_S [76].sValue)) {
						CoinsAdd_Update ((int)XML_DB.g_lis_BaseValue_I [9].nValue);
					}
					
					// clear for confirm from server
					SmartIAPListener.g_item_purchaseTime = string.Empty;
					SmartIAPListener.g_item_orderID = string.Empty;
					SmartIAPListener.g_item_payload = string.Empty;
					SmartIAPListener.g_str_server_verify = string.Empty;
				}
			}
		}
	}

	// Awake
	private void Awake ()
	{
		// Sets the static instance that getInstance returns, so getInstance gives null until Awake
		// has run. The screen is kept awake and the frame rate is capped at 30.
		instance = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;
	}
	
	// getInstance
	public static iGUICode_World getInstance ()
	{
		return instance;
	}

	// SetmessageUpdate
	private void setup_message_update ()
	{
		switch (g_nSet_View) {
		case 0:
			
			break;
		case 1:
			
			break;
		}
	
		switch (g_nSet_Ctrl) {
		case 0:
			
			break;
		case 1:
			
			break;
		case 2:
			
			break;
		}
	
		switch (g_nSet_Disp) {
		case 0:
			
			break;
		case 1:
			
			break;
		}
	}
	
	// Setmessage_Update
	private void setup_message_sound_update ()
	{		
		// Each button label comes from XML_Get_ITEM_Text using the button name and the current
		// setting value. Music stops at 0 and plays at 1. Any other value leaves playback as it
		// is.
		button22.label.text = XML_Get_ITEM_Text ("button22", XML_DB.g_nSet_SW_Snd);
		button25.label.text = XML_Get_ITEM_Text ("button25", g_nSet_SW_Music);
		switch (g_nSet_SW_Music) {
		case 0:
			bgmMusic.Stop ();
			break;
		case 1:
			bgmMusic.Play ();
			break;
		}
		button23.label.text = XML_Get_ITEM_Text ("button23", g_nSet_SW_Vibra);
		button24.label.text = XML_Get_ITEM_Text ("button24", g_nSet_View);
		button25.label.text = XML_Get_ITEM_Text ("button25", g_nSet_SW_Music);
		button81.label.text = XML_Get_ITEM_Text ("button81", g_nRec_Sensitive);
		button113.label.text = XML_Get_ITEM_Text ("button113", g_nSet_Accelero_Axis_Swap);
		
		Q_DataSave ();
	}
	
	// Shop Buy for all items
	private void Shop_Buy_Item ()
	{
		// This check is strict, so the balance must be larger than the cost. For example, 500
		// coins cannot buy an item costing 500. The save and the label refresh below run whether
		// or not the purchase happened.
		if (g_nBuy_Amount < g_obs_nMoney) {
			g_obs_nMoney -= g_nBuy_Amount;

			// The item type set by setup_shop_item_detail_show picks which stock counter gets the
			// bought quantity and which label shows it.
			switch (g_nItemTypeSel) {
			case 0:
				g_nRec_Item_Speed += g_nBuy_Qty;
				label8.label.text = g_nRec_Item_Speed.ToString ();
				break;
			case 1:
				g_nRec_Item_Gun += g_nBuy_Qty;
				label9.label.text = g_nRec_Item_Gun.ToString ();
				break;
			case 2:
				g_nRec_Item_Missile += g_nBuy_Qty;
				label10.label.text = g_nRec_Item_Missile.ToString ();
				break;
			case 3:
				g_nRec_Item_Mine += g_nBuy_Qty;
				label11.label.text = g_nRec_Item_Mine.ToString ();
				break;
			}
		}

		Q_DataSave ();
		Update_Label_moeny_now ();
	}
	
	// Setup ShopItemDetail_Show
	private void setup_shop_item_detail_show (int nItemID)
	{	
		label158.label.text = ("10");
		container9.passive = true;

		// This stores the type that Shop_Buy_Item later reads. The id also indexes
		// XML_DB.g_lis_Item, so it must lie inside that list. Only ids 0 to 3 change the picture.
		g_nItemTypeSel = nItemID;

		switch (nItemID) {
		case 0:
			image88.image = Resources.Load ("shop/bonus_nitro") as Texture;
			break;
		case 1:
			image88.image = Resources.Load ("shop/bonus_ammo") as Texture;
			break;
		case 2:
			image88.image = Resources.Load ("shop/bonus_rocket") as Texture;
			break;
		case 3:
			image88.image = Resources.Load ("shop/bonus_mine") as Texture;
			break;
		}
						
		g_nBuy_SinglePrice = (int)XML_DB.g_lis_Item [nItemID].Price;
		g_nBuy_Qty = XML_DB.g_lis_Item [nItemID].Quantity;
		label14.label.text = g_nBuy_Amount.ToString ();
		label158.label.text = g_nBuy_Qty.ToString ();
		// The total is quantity times unit price. For example, a quantity of 10 at 30 each gives
		// 300, and label14 is then set again to show that total.
		g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
		label14.label.text = g_nBuy_Amount.ToString ();
		
		// The buy button uses the same strict test as Shop_Buy_Item, so it is disabled when the
		// balance only equals the cost.
		if (g_nBuy_Amount < g_obs_nMoney) {
			button54.setEnabled (true);
		} else {
			button54.setEnabled (false);
		}
	}

	// Buy Car process
	private void Buy_Car ()
	{
		// The balance must be larger than the car's price. On success the car is unlocked, the
		// daily car count goes up, the view is redrawn, the data is saved, and the rank-input
		// dialog opens as type 2 while ranking is shown.
		if (g_obs_nMoney > XML_DB.g_lis_Car [(int)g_nCarSel].Price) {

			g_obs_nMoney -= XML_DB.g_lis_Car [(int)g_nCarSel].Price;
			lis_CarData [g_nCarSel].nLock = 0;

			// Achivment related
			g_nRec_Daily_Cars++;

			sel_car ();
			Q_DataSave ();
			
			//for IOS version show input name
			if (!g_b_Hide_Ranking) {
				g_n_Rank_Input_Type = 2;			
				Update_Rank_Input_UI ();
				Set_All_Container_Passive (true);
				
				container19.passive = false;
				container19.setEnabled (true);
				container26.setEnabled (false);

				SmartAd.Instance ().HideBannerAd ();
				g_b_Adv_Hide_Banner = true;
			}
		}
	}

	// Car Skin Init
	private void Car_Skin_Init ()
	{
		for (int i = 0; i < g_nMax_Car; i++) {
			int nColor = 0;
			// A stored colour of -1 means none was chosen yet. The default from the car table is
			// used and written back so later calls keep it.
			if (lis_CarData [i].nColor != -1) {
				nColor = lis_CarData [i].nColor;
			} else {
				nColor = XML_DB.g_lis_Car [i].nColor;
				lis_CarData [i].nColor = nColor;
			}

			// Only colours 0 to 3 are applied. The car object is found by a tag made of string
			// entry 78 plus the index. For car 2 that is entry 78 followed by "2". Every carSkin
			// component under that object gets the change.
			if (nColor >= 0 && nColor < 4) {
				string sCarTag = (string)XML_DB.g_lis_BaseValue_S [78].sValue + i;
				GameObject goCar = GameObject.FindWithTag (sCarTag);
				Component[] carSkin = goCar.GetComponentsInChildren<carSkin> ();
				foreach (carSkin cs in carSkin) {
					cs.Skin_Change (i, nColor);
				}
			}
		}
	}

	// setup Car
	private void sel_car ()
	{
		int nCar = g_nCarSel;
		image142.setEnabled (true);
		image143.setEnabled (true);
			
		// The previous and next arrows are hidden at the ends of the list. With 5 cars and index 4
		// selected, 4 + 1 >= 5 hides the next arrow.
		if (g_nCarSel <= 0)
			image142.setEnabled (false);
		if (g_nCarSel + 1 >= lis_CarData.Count)
			image143.setEnabled (false);
		
		String strImage = "car/car_c_0" + lis_CarData [nCar].nID.ToString ();
		int nCarNo = g_nCarSel + 1;

		// The name column follows the language code: "BIG5" and "GB" pick their own columns and
		// any other code falls back to English. The shown number is the index plus one.
		if (g_str_Lang == "BIG5") {
			label47.label.text = nCarNo + ". " + XML_DB.g_lis_Car [nCar].nam_big5;
		} else if (g_str_Lang == "GB") {
			label47.label.text = nCarNo + ". " + XML_DB.g_lis_Car [nCar].nam_gb;
		} else {
			label47.label.text = nCarNo + ". " + XML_DB.g_lis_Car [nCar].nam_eng;
		}
			
		int speed = lis_CarData [nCar].nSpeed;
		strImage = "car/star_" + lis_CarData [nCar].nAcc.ToString ();
		
		// A locked car (nLock 1) shows the lock image and disables button30 and button74. An
		// unlocked car does the reverse.
		if (lis_CarData [nCar].nLock == 1) {
			button30.setEnabled (false);
			image146.setEnabled (true);
			button74.setEnabled (false);
		} else {
			button30.setEnabled (true);
			image146.setEnabled (false);
			button74.setEnabled (true);
		}
		
		Update_Label_moeny_now ();
	}

	// setup Track
	private void sel_track_show_map ()
	{
		lis_SceneData_tmp.Clear ();
		
		int nTrack = g_nTrackStart;
		nTrack = g_nTrackSel;
		string strImage;

		// Rank text and prizes are shown only in game modes 1 and 2. A rank below 4 is added to
		// the text for index 0, and any other rank uses the text for index 1.
		if (g_nGameMode == 1 || g_nGameMode == 2) {
			if (lis_SceneData [nTrack].nRank < 4) {
				label21.label.text = XML_Get_ITEM_Text ("label21", 0) + lis_SceneData [nTrack].nRank;
			} else {
				label21.label.text = XML_Get_ITEM_Text ("label21", 1);
			}

			// PrizeType0 must have at least four parts split by '_'. The fourth part is added to
			// each of the first three. For example, "100_50_20_c" shows "100c", "50c" and "20c".
			string[] sPrize = XML_DB.g_lis_Scene [nTrack].PrizeType0.Split ('_');
			label23.label.text = sPrize [0] + sPrize [3];
			label24.label.text = sPrize [1] + sPrize [3];
			label25.label.text = sPrize [2] + sPrize [3];

			// Tracks 0 and 1 show tier 1, tracks 2 to 4 show tier 2, and tracks 5 to 7 show tier
			// 3. Any other track leaves the previous text in place.
			switch (nTrack) {
			case 0:
				label58.label.text = ("1");
				break;
			case 1:
				label58.label.text = ("1");
				break;
			case 2:
				label58.label.text = ("2");
				break;
			case 3:
				label58.label.text = ("2");
				break;
			case 4:
				label58.label.text = ("2");
				break;
			case 5:
				label58.label.text = ("3");
				break;
			case 6:
				label58.label.text = ("3");
				break;
			case 7:
				label58.label.text = ("3");
				break;
			}
		}

		strImage = "track/map_" + lis_SceneData [nTrack].nID.ToString () + "_2";
		image99.image = Resources.Load (strImage) as Texture;
		
		// The rank image appears only for a rank below 4, and only in modes 1 and 2. Otherwise it
		// is hidden.
		if (lis_SceneData [nTrack].nRank < 4) {
			if (g_nGameMode == 1 || g_nGameMode == 2) {
				strImage = "track/rank_" + lis_SceneData [nTrack].nRank.ToString ();
				image113.image = Resources.Load (strImage) as Texture;
				image113.setEnabled (true);
			} else {
				image113.setEnabled (false);
			}
		} else {
			image113.setEnabled (false);
		}

		nTrack = g_nTrackSel;
		// A locked track shows image107 and disables button16, the control that starts the track.
		if (lis_SceneData [nTrack].nLock == 1) {
			image107.setEnabled (true);
		} else {
			image107.setEnabled (false);
		}

		nTrack = g_nTrackSel;
		if (lis_SceneData [nTrack].nLock == 1) {
			button16.setEnabled (false);
		} else {
			button16.setEnabled (true);
		}
		
		Update_Label_moeny_now ();
	}

	// image5_Click
	public void image5_Click (iGUIImage caller)
	{			
		XML_DB.SndEffect_Play (0); // playSound
	}

	// image8_Click -- Buy Car
	public void image8_Click (iGUIImage caller)
	{						
		Buy_Car ();
	}
		
	// Delay for new Level start
	IEnumerator NewLevel (int _nLevel)
	{
		// Loading starts before the menu container is swapped for the loading container. Each
		// frame, progress times 100 goes into the bar until the operation is done.
		AsyncOperation async = Application.LoadLevelAsync (_nLevel);
		container15.setEnabled (false);
		container22.setEnabled (true);
		
		while (!async.isDone) {	
			
			// [0, 0.9] > [0, 90%]
			float fRate = async.progress * 100;
			progressBar1.value = (int)fRate;
			
			yield return null;
		}
	}
	
	// Update Rank type / UI
	private void Update_Rank_Sel_Type_Image_data ()
	{
		// disable the  active
		dropDownList1.passive = true;
		// The selector and tab buttons are made passive, and all 30 result rows are hidden, so the
		// list starts empty at the top while GetIndvDailyTotal fetches new data.
		button47.passive = true;
		button48.passive = true;
		button49.passive = true;

		label17.label.text = g_str_LB_T_17_0;
		
		scrollView2.setVerticalScrollPosition (0f);
		for (int i = 0; i < 30; i++) {
			g_rank_iGUI_Name [i].setEnabled (false);
			g_rank_iGUImage [i].setEnabled (false);
			g_rank_iGUI_Value [i].setEnabled (false);
		}

		label78.setEnabled (false);

		// Each rank type sets a title text and starts GetIndvDailyTotal with three strings. Types
		// 0 to 8 pass string entry 161 as the third argument and types 9 to 17 pass entry 171.
		// label78 is shown only for types 5, 6, 14 and 15. Any other type starts no fetch.
		switch (g_nRec_rank_sel_type) {
		case 0:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 3);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [159].sValue, (string)XML_DB.g_lis_BaseValue_S [160].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 1:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 4);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [162].sValue, (string)XML_DB.g_lis_BaseValue_S [163].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 2:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 5);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [164].sValue, (string)XML_DB.g_lis_BaseValue_S [165].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 3:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 2);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [166].sValue, (string)XML_DB.g_lis_BaseValue_S [167].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 4:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 1);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [168].sValue, (string)XML_DB.g_lis_BaseValue_S [169].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 5:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);
			label78.setEnabled (true);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [156].sValue, (string)XML_DB.g_lis_BaseValue_S [173].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 6:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);
			label78.setEnabled (true);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [106].sValue, (string)XML_DB.g_lis_BaseValue_S [173].sValue, (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 7: // Gift
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 6);
			StartCoroutine (GetIndvDailyTotal ("D_Gift", "D_GiftTimeInt", (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 8: // Multi
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);			
			StartCoroutine (GetIndvDailyTotal ("D_Multi", "D_MultiTimeInt", (string)XML_DB.g_lis_BaseValue_S [161].sValue));
			break;
		case 9:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 3);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [199].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 10:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 4);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [149].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 11:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 5);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [150].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 12:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 2);
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [172].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 13:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 1);	
			StartCoroutine (GetIndvDailyTotal ("TScenes", (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 14:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);
			label78.setEnabled (true);	
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [155].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 15:
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);
			label78.setEnabled (true);				
			StartCoroutine (GetIndvDailyTotal ((string)XML_DB.g_lis_BaseValue_S [105].sValue, (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			break;
		case 16: // Gift
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 6);
			StartCoroutine (GetIndvDailyTotal ("TGift", (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			Debug.Log ("total gift");
			break;
		case 17: // Multi
			label79.label.text = XML_Get_ITEM_Text ("LB_T_79", 0);
			StartCoroutine (GetIndvDailyTotal ("TMulti", (string)XML_DB.g_lis_BaseValue_S [170].sValue, (string)XML_DB.g_lis_BaseValue_S [171].sValue));
			Debug.Log ("total gift");
			break;
		}
		
		Q_DataSave ();
	}

	// total unlock track
	private int Get_Scenes_unlock ()
	{
		// Counts the tracks whose nLock is 0. An empty list gives 0.
		int nTotal_Track = 0;
		for (int i = 0; i < lis_SceneData.Count; i++) {
			if (lis_SceneData [i].nLock == 0) {
				nTotal_Track++;
			}
		}		
		return nTotal_Track;
	}

	// total unlock car
	private int Get_Cars_unlock ()
	{
		// Counts the cars whose nLock is 0, the same way the track count is made. An empty list
		// gives 0.
		int nTotal_Car = 0;
		for (int i = 0; i < lis_CarData.Count; i++) {
			if (lis_CarData [i].nLock == 0) {
				nTotal_Car++;
			}
		}		
		return nTotal_Car;
	}
}
