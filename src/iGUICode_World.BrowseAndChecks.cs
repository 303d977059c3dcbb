/*
 * Shell-side logic for a game screen built on iGUI: it fills and dismisses a shared result panel
 * (container19), steps through tracks and cars, adjusts shop purchase quantities, and polls ad,
 * Facebook and multiplayer status. Cross-component signals follow a handshake where a flag set to
 * 1 by a listener is switched to 2 here once handled, so each event is processed a single time.
 * g_n_Rank_Input_Type selects what Update_Rank_Input_UI shows and what image188_Click restores
 * when the panel closes. Daily counters are zeroed when the day start computed from
 * Get_Server_Time differs from the stored one.
 */
using UnityEngine;
using System;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour {
	
	/// <summary>
	/// Fills the result panel for the current g_n_Rank_Input_Type; callers set the type first and
	/// then enable container19.
	/// </summary>
	private void Update_Rank_Input_UI () {
		// Every toggled label is switched off first, so only the chosen group ends up visible;
		// label51 is handled in both branches instead.
		label68.setEnabled(false);
		label70.setEnabled(false);
		label72.setEnabled(false);
		label2.setEnabled(false);
		label3.setEnabled(false);		
		label52.setEnabled(false);
		label69.setEnabled(false);
		label71.setEnabled(false);
		label53.setEnabled(false);
		label54.setEnabled(false);
		// Types 0, 6 and 10 show the score-style labels; every other type shows a before/now pair
		// in label53 and label54.
		if (g_n_Rank_Input_Type ==0 || g_n_Rank_Input_Type ==6 || g_n_Rank_Input_Type ==10) {
			label68.setEnabled(true);
			label70.setEnabled(true);
			label72.setEnabled(true);
			label2.setEnabled(true);
			label3.setEnabled(true);		
			label52.setEnabled(true);
			label51.setEnabled(true);
		} else {
			label69.setEnabled(true);
			label71.setEnabled(true);
			label53.setEnabled(true);
			label54.setEnabled(true);
			label51.setEnabled(false);
		}
		
		int nBefore=0;
		int nNow=0;


		image188.setEnabled(true);
		button41.setEnabled(true);
		textfield1.value = g_Rec_Name;
		switch (g_n_Rank_Input_Type) {
		case 0:
			label67.label.text = XML_Get_ITEM_Text("label67",0);
			break;
		case 1:
			label67.label.text = XML_Get_ITEM_Text("label67",3);
			// The before value is one less than the current unlock count. Example: if
			// Get_Scenes_unlock returns 5, the panel shows 4 and 5.
			nNow = Get_Scenes_unlock();
			nBefore = nNow-1;
			label53.label.text = nBefore.ToString();
			label54.label.text = nNow.ToString();
			break;
		case 2:
			label67.label.text = XML_Get_ITEM_Text("label67",2);
			nNow = Get_Cars_unlock();
			nBefore = nNow-1;
			label53.label.text = nBefore.ToString();
			label54.label.text = nNow.ToString();
			break;
		case 3:
			label67.label.text = XML_Get_ITEM_Text("label67",1);
			// The before value subtracts only the newest coin gain from the running total, and the
			// coroutine posting that gain starts every time this case runs.
			label53.label.text = ((int)g_nRec_Acc_MoneyAdd - g_n_MoneyAdd_New).ToString();
			label54.label.text = g_nRec_Acc_MoneyAdd.ToString();
			StartCoroutine( PostAddCoins(g_Rec_Name,g_n_MoneyAdd_New) );
			break;
		case 4:
			label67.label.text = XML_Get_ITEM_Text("label67",4);
			label53.label.text = ((int)g_nRec_Acc_AdvClick - 1).ToString();
			label54.label.text = g_nRec_Acc_AdvClick.ToString();
			break;
		case 5:
			label67.label.text = XML_Get_ITEM_Text("label67",5);
			// g_nFBNew holds the shares gained since the panel was last shown; it is cleared after
			// use so the next display starts from zero.
			label53.label.text = ((int)g_nRec_Acc_FBShare - g_nFBNew ).ToString();
			label54.label.text = g_nRec_Acc_FBShare.ToString();
			g_nFBNew = 0 ;
			break;
		case 6:
			label67.label.text = XML_Get_ITEM_Text("label67",6);
			break;
		case 7:
			label67.label.text = XML_Get_ITEM_Text("label67",7);
			// Case 7 assumes exactly one gift was added since the last display.
			label53.label.text = (g_nRec_GIFT_Total-1).ToString();
			label54.label.text = g_nRec_GIFT_Total.ToString();
			break;
		case 10:
			label67.label.text = XML_Get_ITEM_Text("label67",8);
			break;
		}
	}

	/// <summary>
	/// The four shop tiles image66–image69 differ only in the index passed to
	/// setup_shop_item_detail_show (0 to 3).
	/// </summary>
	public void image66_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(0);
	}

	public void image67_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(1);
	}

	public void image68_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(2);
	}

	public void image69_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		container10.setEnabled(true);
		setup_shop_item_detail_show(3);
	}
	/// <summary>
	/// Lowers the purchase quantity but never below 1, then recomputes the total as quantity × unit
	/// price.
	/// </summary>
	public void image93_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		g_nBuy_Qty--;
		if (g_nBuy_Qty < 1) {
			g_nBuy_Qty = 1;
		}
		g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
		label14.label.text = g_nBuy_Amount.ToString();
		label158.label.text = g_nBuy_Qty.ToString();
		// The buy button is enabled only while the total is strictly below the current money, so a
		// total equal to the balance disables it.
		if (g_nBuy_Amount < g_obs_nMoney) {
			button54.setEnabled(true);
		} else {
			button54.setEnabled(false);
		}
	}

	/// <summary>
	/// The increment has no upper bound; affordability is enforced only through the buy button
	/// state.
	/// </summary>
	public void image94_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		g_nBuy_Qty ++;
		g_nBuy_Amount = g_nBuy_Qty * g_nBuy_SinglePrice;
		label14.label.text = g_nBuy_Amount.ToString();
		label158.label.text = g_nBuy_Qty.ToString();
		if (g_nBuy_Amount < g_obs_nMoney) {
			button54.setEnabled(true);
		} else {
			button54.setEnabled(false);
		}
	}
	
	/// <summary>
	/// Steps to the previous track, stopping at index 0, and slides the map image in from the left.
	/// </summary>
	private void Sel_Track_Prev () {
		XML_DB.SndEffect_Play(0);
		g_nTrackSel --;
		if ( g_nTrackSel < 0) { g_nTrackSel = 0;}
		sel_track_show_map();
		
		ImageMove(image99,-1f);	
		image109.setEnabled(true);
		// The previous arrow is hidden once index 0 is reached; the next arrow is always
		// re-enabled because a step back leaves a track after it.
		if ((g_nTrackSel - 1) < 0 ) { image108.setEnabled(false);}
	}
	
	/// <summary>
	/// The same two Scene_Action calls follow every track change, using the shared base-value keys
	/// 79 with 80 and then 81.
	/// </summary>
	public void image108_Click(iGUIImage caller) {
		Sel_Track_Prev();
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
	}

	/// <summary>
	/// Steps to the next track, stopping at the last index; with an empty lis_SceneData the index
	/// would become -1.
	/// </summary>
	private void Sel_Track_Next () {
		XML_DB.SndEffect_Play(0);
		g_nTrackSel ++;
		if (g_nTrackSel >= lis_SceneData.Count ) { g_nTrackSel = (lis_SceneData.Count - 1) ;}
		sel_track_show_map();
		print (g_nTrackSel);
		ImageMove(image99,1f);
		image108.setEnabled(true);
		if ((g_nTrackSel + 1) >= lis_SceneData.Count  ) { image109.setEnabled(false);}
		
	}
	public void image109_Click(iGUIImage caller) {
		Sel_Track_Next();
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
	}
	
	/// <summary>
	/// Hides the renderers of the current car, moves the index down (clamped at 0), shows the new
	/// car, and then refreshes selection, actions and the detail panel.
	/// </summary>
	private void Car_Sel_Prev () {
		XML_DB.SndEffect_Play(0);
		// A car's tag is the base string at index 78 followed by its index number, so tags must
		// exist for every index in range.
		string strTag = XML_DB.g_lis_BaseValue_S[78].sValue+g_nCarSel;
		Show_Car(strTag,false);
		
		g_nCarSel--;
		// Reaching index 0 hides the previous arrow; the next arrow is re-enabled whenever a step
		// back happens.
		if ( g_nCarSel <= 0) { 
			g_nCarSel = 0; 
			image142.setEnabled(false);
		}
		string strNewTag = XML_DB.g_lis_BaseValue_S[78].sValue+g_nCarSel;
		Show_Car(strNewTag,true);
		image143.setEnabled(true);

		sel_car();
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
		CarDetail_Display_FULL();
	}

	public void image142_Click(iGUIImage caller) {
		Car_Sel_Prev ();
	}	
	

	/// <summary>
	/// Shows or hides a car by toggling the Renderer components on the tagged object and its
	/// children. A GameObject with that tag must exist, because the result of FindWithTag is used
	/// without a null check.
	/// </summary>
	private void Show_Car(string strTag,bool _bEnable) {
		GameObject goCar = GameObject.FindWithTag(strTag);
		Component[] renderers;
		renderers = goCar.GetComponentsInChildren(typeof(Renderer));
		foreach (Renderer item in renderers) {
			item.enabled = _bEnable;
		}
	}
	
	/// <summary>
	/// Mirror of Car_Sel_Prev: the index is clamped at lis_CarData.Count - 1, and reaching that
	/// index hides the next arrow.
	/// </summary>
	private void Car_Sel_Next () {
		XML_DB.SndEffect_Play(0);
		string strTag = XML_DB.g_lis_BaseValue_S[78].sValue+g_nCarSel;
		Show_Car(strTag,false);
		
		g_nCarSel++;
		if ( g_nCarSel >= (lis_CarData.Count -1)) { 
			g_nCarSel = (lis_CarData.Count -1); 
			image143.setEnabled(false);
		}
		string strNewTag = XML_DB.g_lis_BaseValue_S[78].sValue+g_nCarSel;
		Show_Car(strNewTag,true);
		image142.setEnabled(true);

		sel_car();
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
		CarDetail_Display_FULL();
	}

	public void image143_Click(iGUIImage caller) {
		Car_Sel_Next ();
	}
	
	public void image177_Click(iGUIImage caller) {
		Application.OpenURL( XML_DB.g_lis_BaseValue_S[82].sValue);
	}
	public void image178_Click(iGUIImage caller) {
		g_b_Adv_Click_Down = false;
		Application.OpenURL("https://www.facebook.com/pages/Example-Community/000000000000000");
	}

	/// <summary>
	/// Closes the result panel, and the restore step depends on the type that opened it: types 0
	/// and 6 set the world GUI status and save, while 1, 2 and 3 make their own container
	/// interactive again.
	/// </summary>
	public void image188_Click(iGUIImage caller) {
		XML_DB.SndEffect_Play(0);
		if (g_n_Rank_Input_Type ==0) {
			g_n_WordGUIStatus=1;
			Q_DataSave();
		}
		else if ( g_n_Rank_Input_Type == 1) {
			container11.passive = false;
			container19.setEnabled(false);
		}
		else if ( g_n_Rank_Input_Type == 2) {
			container15.passive = false;
			container19.setEnabled(false);
		}
		else if ( g_n_Rank_Input_Type == 3) {
			container21.passive = false;
			container19.setEnabled(false);
		} 
		else if ( g_n_Rank_Input_Type == 6) {
			g_n_WordGUIStatus=1;
			Q_DataSave();
		} else {
			// Any other type, such as 4, 5, 7 or 10, makes every container interactive and hides
			// the panel.
			Set_All_Container_Passive(false);
			container19.setEnabled(false);
		}
		Update_Label_moeny_now();
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Car_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[80].sValue);
		Scene_Action(XML_DB.g_lis_BaseValue_S[79].sValue,XML_DB.g_lis_BaseValue_S[81].sValue);

		// This runs for every type, so all containers end up interactive again even after the
		// per-type branch above.
		Set_All_Container_Passive(false);

		DataSave();
		// The banner hidden when the panel opened is shown again here, and the flag records that
		// state.
		SmartAd.Instance().ShowBannerAd();
		g_b_Adv_Hide_Banner = false;
	}
	
	/// <summary>
	/// Slides an image in from one screen-width to the side until it sits centered. Example: with
	/// Screen.width 800, an image 200 wide and fDir 1, the start x is 300 + 800 = 1100 and the end
	/// x is 300.
	/// </summary>
	private void ImageMove(iGUIImage ImgA, float fDir) {
		Rect r = ImgA.getAbsoluteRect();
		
		Vector2 aOri;
		aOri.x = (Screen.width - r.width )/2 ;
		aOri.y = (Screen.height - r.height )/2 ;
		
		Vector2 aStart;
		aStart.x = (aOri.x + Screen.width * fDir);
		aStart.y = aOri.y;
		// The image is hidden while it is repositioned to the off-screen start, then shown again
		// before the move begins.
		ImgA.setEnabled(false);
		ImgA.setPosition(aStart);
		ImgA.setEnabled(true);
		
		Rect rectStart;
		rectStart = new Rect();
		rectStart.x = aStart.x;
		rectStart.y = aStart.y;
		rectStart.width = r.width;
		rectStart.height = r.height;
		
		Rect rectEnd;
		rectEnd = new Rect();
		rectEnd.x = aOri.x ;
		rectEnd.y = aOri.y ;
		rectEnd.width = r.width;
		rectEnd.height = r.height;

		ImgA.moveTo(rectStart,rectEnd,0f,0.35f);
	}

	private long Get_Server_Time() {
		// DateTime ticks are 100 ns, so dividing by 10,000,000 gives whole local seconds;
		// g_nSysTimeDelta then shifts this toward the server clock.
		long tmpNow = DateTime.Now.Ticks / 10000000;
		long tmpSvrNow = tmpNow + g_nSysTimeDelta;
		// Kept in a long: seconds since 0001-01-01 (before the server's offset is known) exceed
		// the int range, so the day start is rounded in a long before it is cast to int.
		return (tmpSvrNow + 28800);  // 28800 = 8 hour
	}

	/// <summary>
	/// When the stored day start differs from today's, all daily counters are zeroed, the Facebook
	/// session is logged out and the record is saved. A record with no stored day yet also passes
	/// this test.
	/// </summary>
	private void check_Daily_Time_Start() {
		long nNowSvr = Get_Server_Time() ;
		// Rounds down to the start of the current 86400-second day in the shifted clock. Example:
		// 200000 % 86400 = 27200, so nDayStart = 172800.
		int nDayStart = (int)(nNowSvr - (nNowSvr % 86400));
		
		if ((int)g_nRec_Daily_TimeStart != nDayStart) {
			print ("daily time reset");
			g_nRec_Daily_Score_Arcade = 0;
			g_nRec_Daily_Score_Career = 0;
			g_nRec_Daily_AddCoin = 0;
			g_nRec_Daily_AdvClick = 0;
			g_nRec_Daily_FBShare = 0;
			g_nRec_Daily_Cars = 0;
			g_nRec_Daily_Scene = 0;
			g_nRec_Daily_TimeStart = nDayStart;
			g_nRec_Daily_Score_Multi = 0;
			FacebookSNS.Instance().Logout();
			g_n_FB_Logon = 0;
			Q_DataSave();
		}
	}

	/// <summary>
	/// Runs the interstitial cooldown and turns ad clicks and Facebook story posts reported by the
	/// listeners into rewards and result panels; nothing runs when g_n_ForceClose is 2 or ranking
	/// is hidden.
	/// </summary>
	private void Check_Admob_Click () {
		if ( g_n_ForceClose == 2) {
			return;
		}
		if ( g_b_Hide_Ranking) {
			return;
		}
		
		if (g_n_InterAdv_Stage == 2) {
			// Stage 2 is a 15-minute cooldown counted from g_l_interstitalAdv. Example: 100
			// seconds after the last click, nSecLeft is 800 and the button reads 13'20.
			long nSecLeft = (60*15) - ((DateTime.Now.Ticks / 10000000) - g_l_interstitalAdv);
			// Shown as minutes'seconds; a negative nSecLeft prints negative parts for the one frame
			// before the stage changes.
			string strTimeLeft = (nSecLeft / 60).ToString() +"'"+ (nSecLeft % 60).ToString();
			if (container29.enabled) {
				button83.label.text = strTimeLeft+" "+XML_Get_ITEM_Text("button83",1);
			}
			
			// Once the cooldown is over, stage 3 waits for an interstitial to load; the load
			// request is skipped when Admob is disabled.
			if (nSecLeft < 0) {
				g_n_InterAdv_Stage = 3;
				if (!g_b_Disable_Admob) {
					SmartAd.Instance().LoadInterstitialAd(true);
				}
			}
		}
		
		if (g_b_InterAdvShowing ==true) {
			if (SmartAdListener.g_b_receiveinterstitialAd == false ) {
				label126.setEnabled(true);
				g_b_InterAdvShowing = false;
			}
		}
		
		// A loaded interstitial during stage 3 moves to stage 1, restores the button text and
		// makes the button clickable.
		if (g_n_InterAdv_Stage == 3 && SmartAdListener.g_b_receiveinterstitialAd == true ) {
			g_n_InterAdv_Stage = 1;
			button83.label.text = XML_Get_ITEM_Text("button83",0);
			button83.passive = false;
		}

		// While the version status is "upgrade" or the result panel is open, the click flag stays
		// at 1 and is handled on a later call.
		if (SmartAdListener.g_nAdmob_InterAdvClick == 1 &&  g_str_Version_Status  != "upgrade" && !container19.enabled  ){
			SmartAdListener.g_nAdmob_InterAdvClick = 2;
			int nMinAway = 10;
			
			if (g_nSel_PlatformID == 2 ) {nMinAway = 0;}
			// The app must have been away for at least nMinAway units between pause and resume for the
			// click to count; platform 2 needs no minimum.
			if (SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause >= nMinAway ) {
			// Rewards are applied only when SecureCheck_value(0) succeeds, and
			// SecureCheck_value(2) follows the changes; base value 10 is the click increment and
			// base value 11 is the coin reward.
			if (SecureCheck_value(0)) {
				g_obs_Now_nAdvClick = (int)g_obs_Now_nAdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
				g_nRec_Acc_AdvClick = (int)g_nRec_Acc_AdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
				g_nRec_Daily_AdvClick = (int)g_nRec_Daily_AdvClick + (int)XML_DB.g_lis_BaseValue_I[10].nValue;
				g_obs_nMoney = (int)g_obs_nMoney  + (int)XML_DB.g_lis_BaseValue_I[11].nValue;
				g_n_Acc_AdvFBsCoins = g_n_Acc_AdvFBsCoins + (int)XML_DB.g_lis_BaseValue_I[11].nValue;
				g_n_Total2Money = g_n_Total2Money + XML_DB.g_lis_BaseValue_I[11].nValue;
				SecureCheck_value(2);
			}
			
			label128.setEnabled(true);
			label126.label.text = XML_Get_ITEM_Text("label126",2);
			button71.setEnabled(false);
			// Resetting the timestamp to now restarts the 15-minute countdown for the next
			// interstitial.
			g_l_interstitalAdv=DateTime.Now.Ticks / 10000000;
			g_n_Gift_UploadReq = 1;
			g_nRec_GIFT_Total++;
			g_nRec_GIFT_Daily++;
			if (container33.enabled) { Car_Color_Action(0); }
			Q_DataSave();
			Update_Label_moeny_now();
			
			} else {
			// When the app was away for too short a time, no reward is given and label126 shows
			// the refusal text.
			label126.setEnabled(true);
			label126.label.text = XML_Get_ITEM_Text("label126",4);
			button71.setEnabled(false);
			}
			
		}

		// A banner click counts as one click (no coins) and opens the result panel as type 4 so
		// the new count is shown.
		if (SmartAdListener.g_nAdmob_Click == 1 &&  g_str_Version_Status  != "upgrade" && !container19.enabled) {
			SmartAdListener.g_nAdmob_Click = 2;
			int nMinAway = 5;
			if (g_nSel_PlatformID == 2 ) {nMinAway = 0;}
			if (SmartAdListener.g_l_time_app_resume - SmartAdListener.g_l_time_app_pause >= nMinAway ) {
				if (SecureCheck_value(0)) {
					g_obs_Now_nAdvClick ++ ;
					g_nRec_Acc_AdvClick ++ ;
					g_nRec_Daily_AdvClick ++ ;
					SecureCheck_value(2);
				}

				if (!g_b_Hide_Ranking) {

					g_n_Rank_Input_Type = 4;
					Update_Rank_Input_UI ();
					Set_All_Container_Passive(true);
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);

					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;
				}

				if (container33.enabled) { Car_Color_Action(0); }

				Q_DataSave();
			} else {
				label115.label.text = XML_Get_ITEM_Text("LB_T_115",0);
				label116.label.text = XML_Get_ITEM_Text("LB_T_116",0);
				button60.label.text = XML_Get_ITEM_Text("button60",0);
				Set_All_Container_Passive(true);
				container24.passive = false;
				container24.setEnabled(true);
				container26.setEnabled(false);
			}
			
		}
		
		// A completed story post raises all share counters; g_nFBNew also feeds the before value
		// in panel type 5.
		if (FacebookSNSListener.g_n_storypost ==1) {
			FacebookSNSListener.g_n_storypost =2;
			g_nRec_Acc_FBShare ++ ;
			g_nRec_Daily_FBShare ++ ;
			g_obs_Now_nFBShare ++;
			g_nFBNew ++;

			Q_DataSave();
			
			if (!g_b_Hide_Ranking) {
				g_n_Rank_Input_Type = 5;
				Update_Rank_Input_UI ();	
				Set_All_Container_Passive(true);
				container19.passive = false;
				container19.setEnabled(true);
				container26.setEnabled(false);

				SmartAd.Instance().HideBannerAd();
				g_b_Adv_Hide_Banner = true;
			}
		}
		
	}

	/// <summary>
	/// Resets and saves local data and reports both ids when the stored id differs from the device
	/// id. The stored id must contain at least one of the listed characters for the mismatch to
	/// count, so an id with none of them never triggers a reset.
	/// </summary>
	private void Check_Valid_File_UDID_2_Device_UDID(string _strFileUDID, string _strDeviceUDID, string _appVersion ) {
		bool bValid = false;
	
		if (_strFileUDID.Contains("a")  || _strFileUDID.Contains("1")  || _strFileUDID.Contains("f")  || 
			_strFileUDID.Contains("5")  || _strFileUDID.Contains("8")  || _strFileUDID.Contains("c")   ) {
			bValid = true;
		}
	
		
		if (_strFileUDID != _strDeviceUDID && bValid == true) {
			DataReset();
			DataSave();
			print ("invliad udid");
			StartCoroutine(Post_DeviceFileUDID(_strFileUDID,_strDeviceUDID,_appVersion));
		}
	}

	/// <summary>
	/// Shows the type 5 panel for pending Facebook shares once g_bCheck_FBNew is set, no new battle
	/// score is pending and the panel is closed; the flag is cleared so this check runs once per
	/// arming.
	/// </summary>
	private void Check_FB_Input_After_Battle () {
		if (g_b_Hide_Ranking) {
			return;
		}
		
		if (g_n_tmp_Acc_Score_Battle_New == 0 && !container19.enabled  && g_bCheck_FBNew ) {
			g_bCheck_FBNew = false;
			if (g_nFBNew > 0) {
				
				if (!g_b_Hide_Ranking) {

					SmartAd.Instance().HideBannerAd();
					g_b_Adv_Hide_Banner = true;

					g_n_Rank_Input_Type = 5;
					Update_Rank_Input_UI ();	
					Set_All_Container_Passive(true);
					container19.passive = false;
					container19.setEnabled(true);
					container26.setEnabled(false);
				}
				g_nFBNew =0;
				Q_DataSave();
			}
		}
		
		// g_nCheck_Run is given the value 10 only if it is still 0, so an existing nonzero value
		// is kept.
		if (g_nCheck_Run ==0) { g_nCheck_Run =10; }
	}


				
	/// <summary>
	/// Copies the Facebook user fields once they arrive; moving the flag from 1 to 2 stops them
	/// from being copied again.
	/// </summary>
	private void Checking_FB_UserInfo() {
		if (FacebookSNSListener.g_n_UserInfoArrived == 1) {
			g_n_FB_Logon = 1;
			FacebookSNSListener.g_n_UserInfoArrived = 2;
			g_str_User_ID = FacebookSNSListener.g_str_User_ID;
			g_str_User_Name = FacebookSNSListener.g_str_User_Name;
			g_str_User_Profile = FacebookSNSListener.g_str_User_Profile;
			Q_DataSave();
		}
	}
	
	/// <summary>
	/// Reapplies the current language text and dynamic font size to every registered button and
	/// label whose variableName has an entry; controls without one keep their text.
	/// </summary>
	private void Update_IGUI_ITEMS() {
		int i=0;
		float fFontSize;
		
		for ( i =0; i < g_lis_igui_btn.Count; i++) {
			if ( CHK_VAR_Exist (g_lis_igui_btn[i].variableName,0)) {
				g_lis_igui_btn[i].label.text = Get_VAR_Text(g_lis_igui_btn[i].variableName,0);
				fFontSize = Get_VAR_DFS(g_lis_igui_btn[i].variableName,0) ;
				g_lis_igui_btn[i].setDynamicFontSize(fFontSize);
			}
		}
		
		for ( i =0; i < g_lis_igui_lbl.Count; i++) {
			if ( CHK_VAR_Exist (g_lis_igui_lbl[i].variableName,0)) {
				g_lis_igui_lbl[i].label.text = Get_VAR_Text(g_lis_igui_lbl[i].variableName,0);
				fFontSize = Get_VAR_DFS(g_lis_igui_lbl[i].variableName,0) ;
				g_lis_igui_lbl[i].setDynamicFontSize(fFontSize);
			}
		}
		
		g_str_dailyTime_0 = XML_Get_ITEM_Text("DailyTime",0);
		g_str_dailyTime_1 = XML_Get_ITEM_Text("DailyTime",1);
		g_str_LB_T_17_0 = XML_Get_ITEM_Text("LB_T_17",0);
		g_str_LB_T_17_1 = XML_Get_ITEM_Text("LB_T_17",1);
		g_str_LB_T_17_2 = XML_Get_ITEM_Text("LB_T_17",2);
		Change_Drop_Down_List_Text();
		// Setting g_b_LangUpdated tells other code that the text refresh is complete.
		g_b_LangUpdated = true;
	}
	
	/// <summary>
	/// Moves the multiplayer screen flow forward in step with work_ggs.g_n_Stage_Game; nothing
	/// advances while the result panel is open.
	/// </summary>
	private void Multi_Update() {
		if (container19.enabled ) { return; }
		// Stage 2 hands the display to the multiplayer root and marks the handover by moving to
		// stage 3.
		if (work_ggs.g_n_Stage_Game ==2) {
			work_ggs.g_n_Stage_Game=3;
			iGUICode_ggs.root2.setEnabled(true);
			container2.setEnabled(false);
			container6.setEnabled(true);
			root1.setEnabled(false);
			SmartAd.Instance().HideBannerAd() ;
		}
		// A positive result score opens the result panel as type 10 and is then zeroed, so each
		// score is shown once.
		if ( work_ggs.g_Result_Score_Got > 0  ) { 
			// daily score, acc score, multi score..
			label2.label.text = work_ggs.g_Result_Score_Got.ToString();
			label52.label.text = g_nRec_Daily_Score_Multi.ToString();
			label3.label.text = g_nRec_Acc_Score_Multi.ToString();
			container1.setEnabled(false);
			container2.setEnabled(false);
			container3.setEnabled(false);
			container4.setEnabled(false);
			container5.setEnabled(false);
			container6.setEnabled(false);
			container7.setEnabled(false);
			container8.setEnabled(false);
			container9.setEnabled(false);
			container10.setEnabled(false);
			container12.setEnabled(false);
			container15.setEnabled(false);
			
			if (!g_b_Hide_Ranking) {
				g_n_Rank_Input_Type = 10;
				Update_Rank_Input_UI ();
				container19.passive = false;
				container19.setEnabled(true);
				container26.setEnabled(false);
			
				SmartAd.Instance().HideBannerAd() ;
				g_b_Adv_Hide_Banner = true;
			}
			
			textfield1.focus();
			textfield1.value = g_Rec_Name;
			work_ggs.g_Result_Score_Got =0;
			
		}
		
		// Stages 5 and 12 return to the multiplayer root only after the score has been handled and
		// the panel closed, moving to 6 and 13 respectively.
		if ( work_ggs.g_n_Stage_Game == 5 && work_ggs.g_Result_Score_Got==0 && !container19.enabled) {
			work_ggs.g_n_Stage_Game=6;
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			SmartAd.Instance().HideBannerAd() ;
		}
		
		if ( work_ggs.g_n_Stage_Game == 12 && work_ggs.g_Result_Score_Got==0 && !container19.enabled) {
			work_ggs.g_n_Stage_Game=13;
			container2.setEnabled(false);
			container6.setEnabled(true);
			iGUICode_ggs.root2.setEnabled(true);
			root1.setEnabled(false);
			SmartAd.Instance().HideBannerAd() ;
		}
		
		
	}

}
