/*
 * Drives the world menu screen each frame and exchanges data with a web server. Update passes
 * through a chain of startup gates: root visible, dynamic UI built, XML data loaded, a warm-up
 * counter, the force-close state and the opening fade. After those gates it moves a small state
 * machine in g_n_WordGUIStatus from a finished battle, through score crediting and rank entry, to
 * the track selection screen. The Post coroutines send WWWForm requests whose field names and URLs
 * come from XML_DB base values. Each request is signed with Md5Sum over a fixed concatenation of
 * values plus a key, so the server must rebuild the same string in the same order. Successful
 * replies update the status, UID or money and are persisted through Q_DataSave or DataSave.
 */
using UnityEngine;
using iGUI;
using System.Collections;
using System.IO;
using System.Text;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;

public partial class iGUICode_World : MonoBehaviour {
	
	/// <summary>
	/// Runs once per frame. Each early return below ends the frame, so any step placed after a gate
	/// only starts once that gate opens.
	/// </summary>
	void Update(){
        if (!root1.enabled)
            return;

        // Builds one piece of dynamic UI per frame. Until that is complete, g_b_DynamCreate stays
        // false and the rest of the frame is skipped.
        Create_Dynam_UI_One_Per_Frame();
        if (!g_b_DynamCreate)
            return;
		if (!XML_DB.g_bLoad_Done)
			return;
		
		Test_Function();
        OneByFrame_Start();
        // The warm-up counter advanced by OneByFrame_Start must reach 1000 before any menu logic
        // runs.
        if (g_n_OneByFrame_Start < 1000)
            return;   
      // State 2 is the forced-close end state: once the dialog below has been shown, every later
      // frame stops here.
      if(g_n_ForceClose==2)
            return;
		// State 1 makes container24 the only interactive container, fills it with text variant 2
		// and moves to state 2, so this block runs once per request.
		if(g_n_ForceClose==1)
		{
			Set_All_Container_Passive(true);
			container24.passive = false;
			container24.setEnabled(true);
			label115.label.text = XML_Get_ITEM_Text("LB_T_115", 2);
			label116.label.text = XML_Get_ITEM_Text("LB_T_116", 2);
			g_n_ForceClose=2;
		}
		
		// While the opening screen container1 is still fading, nothing after this point runs.
		Opening_Show();
		if (container1.enabled)
			return;
		Update_version_status();
		check_Daily_Time_Start();
		Update_Daily_Remain_Hours();

        // A language selection request waits until neither container24 nor container19 is open. It
        // then makes container25 the only interactive container.
        if (XML_DB.g_b_req_lang_sel) {
            if (!container24.enabled &&!container19.enabled) {
                XML_DB.g_b_req_lang_sel = false;
                Set_All_Container_Passive(true);
                container25.setEnabled(true);
                container25.passive = false;
            }
        }
		// g_bReqGameInit is consumed here. The server init post and the reset of
		// g_b_DailyRewardFirstTime are skipped if the last successful init was less than a day
		// ago.
		if(g_bReqGameInit)
		{            
			g_strUDID = XML_DB.g_obs_UDID;
			g_bReqGameInit = false;
			
			// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds, and 86400 is
			// one day. Example: after a successful init at second 1000, the post repeats only once
			// now exceeds 87400.
			long nowTick = System.DateTime.Now.Ticks /10000000;
			if(nowTick > g_nLastTime_GetServerInit+86400L)
			{
                g_b_DailyRewardFirstTime = false;
                StartCoroutine(Post_GameInit());
			}

            // Turns on the Light component of every object tagged "Light" whenever an init request
            // is handled, whether or not the post is sent.
            GameObject[] arrLights = GameObject.FindGameObjectsWithTag("Light");
            foreach (GameObject gOb in arrLights)
            {
                gOb.light.enabled = true;
            }

		}
		
		// test battle end with score.
		if(Input.GetKeyDown(KeyCode.K))
		{
            // Fakes a finished battle worth 1000 points, so the score branch below runs in this
            // same frame.
            g_n_WordGUIStatus = 1;
            g_n_tmp_Acc_Score_Battle_New = 1000;
            g_nGameMode = 3;
            g_n_RecordAllow = 1;
            Q_DataSave();
		}


        // Test hash
        if (Input.GetKeyDown(KeyCode.P))
        {
            // The three integers are added before the string is joined, so the hashed text is
            // "8888" followed by the key.
            int nGA = 8888;
            int nMG = 0;
            int nAA = 0;

            string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD].sValue;
            string ttt = nGA + nMG + nAA + _skey;
           string md5 = Md5Sum(ttt).ToLower();

           print("8888 hash]]" + md5);
        }
		// gift
		if(Input.GetKeyDown(KeyCode.L))
		{			
			// Simulates a gift: it increments the total and daily gift counters and opens the rank
			// input dialog in mode 7.
			g_n_Gift_UploadReq = 1;
			g_nRec_GIFT_Total++;
			g_nRec_GIFT_Daily++;
			if(g_n_Gift_UploadReq == 1)
			{
				g_n_Gift_UploadReq = 0;

                if (!g_b_Hide_Ranking) {
                    g_n_Rank_Input_Type = 7;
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

        // With ranking hidden, the pending score is cleared every frame. The crediting branch
        // below then never runs, and a finished battle goes straight to the track screen branch.
        if (g_b_Hide_Ranking)
            g_n_tmp_Acc_Score_Battle_New = 0;


		// Status 1 with a positive score means a battle just ended. Switching to 101 first keeps
		// this branch from running again on later frames.
		if(g_n_WordGUIStatus == 1 && g_n_tmp_Acc_Score_Battle_New>0 )
		{
            g_n_WordGUIStatus = 101;
            Q_DataSave();

			if(g_nGameMode == (int)EGameMode.Career)
			{
                // g_n_RecordAllow permits one career credit. It is cleared before the score is
                // added, so the same score cannot be counted twice.
                if (g_n_RecordAllow == 1)
                {
                    g_n_RecordAllow = 0;
                    int nScore = g_n_tmp_Acc_Score_Battle_New;
                    label2.label.text = nScore.ToString();

                    // The score goes into both the lifetime and daily career totals. label52 shows
                    // the career lifetime total here, while the arcade branch shows its daily
                    // total.
                    g_nRec_Acc_Score_Career += nScore;

                    g_nRec_Daily_Score_Career += nScore;
                    label3.label.text = g_nRec_Acc_Score_Career.ToString();
                    check_Daily_Time_Start();

                    label52.label.text = g_nRec_Acc_Score_Career.ToString();


                    g_n_tmp_Acc_Score_Battle_New = 0;
                    if (!g_b_Hide_Ranking)
                    {
                        // This file uses rank input type 6 for career results, 0 for arcade and 7
                        // for the gift test. container19 becomes the only interactive container,
                        // and the banner ad stays hidden while it is open.
                        g_n_Rank_Input_Type = 6;
                        Update_Rank_Input_UI();
                        Set_All_Container_Passive(true);
                        container19.passive = false;
                        container19.setEnabled(true);
                        container26.setEnabled(false);
                        SmartAd.Instance().HideBannerAd();
                        g_b_Adv_Hide_Banner = true;                        
                    }
                }
                else
                {
                    // Without record permission, the status returns to 1 with no score, so the
                    // track screen branch further down runs in this same frame.
                    g_n_WordGUIStatus = 1;                    
                    g_n_tmp_Acc_Score_Battle_New = 0;
                    Q_DataSave();
                }
				Q_DataSave();
			}
			if(g_nGameMode == (int)EGameMode.Arcade)
			{
				int nScore = g_n_tmp_Acc_Score_Battle_New;
				label2.label.text = nScore.ToString();
				g_nRec_Acc_Score_Arcade += nScore;
				g_nRec_Daily_Score_Arcade += nScore;
				label3.label.text = g_nRec_Acc_Score_Arcade.ToString();
				check_Daily_Time_Start();
				label52.label.text = g_nRec_Daily_Score_Arcade.ToString();
				g_n_tmp_Acc_Score_Battle_New = 0;

                if (!g_b_Hide_Ranking) {
                    g_n_Rank_Input_Type = 0;
                    Update_Rank_Input_UI();
                    Set_All_Container_Passive(true);
                    container19.passive = false;
                    container19.setEnabled(true);
                    container26.setEnabled(false);

                    SmartAd.Instance().HideBannerAd();
                    g_b_Adv_Hide_Banner = true;
                }
			}
			// Hides the menu screens and puts the stored player name into textfield1 with focus,
			// ready for the rank input dialog.
			Q_DataSave();		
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
			textfield1.focus();
			textfield1.value = g_Rec_Name;
		}


        // Status 1 with no pending score returns the player to track selection. Moving the status
        // to 11 at the end makes this branch run once.
        if (g_n_WordGUIStatus == 1 && g_n_tmp_Acc_Score_Battle_New == 0)
        {
            container11.setEnabled(true);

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
            container11.setEnabled(false);
            container12.setEnabled(false);
            container15.setEnabled(false);
            container19.setEnabled(false);

            container6.setEnabled(false);
            // The screen shown depends on the mode. Survival opens container6; Arcade opens
            // containers 11 and 12 and plays the show and go-left animations on the track root;
            // Career opens container34.
            if (g_nGameMode == (int)EGameMode.Survival)
            {
                container6.setEnabled(true);
            }
            if (g_nGameMode == (int)EGameMode.Arcade)
            {
                container11.setEnabled(true);
                container12.setEnabled(true);
                sel_track_show_map();
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_Show].sValue);
                Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_GoLeft].sValue);
            }
			if(g_nGameMode == (int)EGameMode.Career){				
				container34.setEnabled(true);
			}
            sel_track_show_map();
            image108.setEnabled(true);
            image109.setEnabled(true);
            // The arrows hide at the ends of the list. Example: with 3 scenes and g_nTrackSel 2,
            // 2+1>=3 hides image109; with g_nTrackSel 0, 0-1<0 hides image108.
            if (g_nTrackSel + 1 >= lis_SceneData.Count)
                image109.setEnabled(false);
            if (g_nTrackSel - 1 < 0)
                image108.setEnabled(false);

            g_n_WordGUIStatus = 11;
            Q_DataSave();
            setup_message_sound_update();
		}

        // These checks run after the screen logic on every frame that passes the gates above.
        Check_FB_Input_After_Battle();

        Check_Admob_Click();
        Check_IAB_Done();
        Check_IAP_IOS_Done();
        Daily_Reward();
        Checking_FB_UserInfo();
        Multi_Update();
        // Any code can set g_bReqSave to have the data saved once at the end of the frame.
        if (g_bReqSave) {
            g_bReqSave = false;
            Q_DataSave();
        }
	}

    /// <summary>
    /// Maps the swipe angle in degrees: 45 to 135 is up, 135 to 225 left, 225 to 315 down, and
    /// anything below 45 or from 315 upward is right. Up and down only log.
    /// </summary>
    void OnSwipe(SwipeInfo sw)
    {
        if (sw.angle >= 45 && sw.angle < 135)
        {
            Debug.Log("swipe up");
        }
        else if (sw.angle >= 135 && sw.angle < 225)
        {
            // Swipes do nothing while any of containers 19, 21, 27, 28, 29 or 30 is open.
            if (!container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled)
            {
                Debug.Log("swipe left");
                // A left swipe steps the car when the car selector shows image143. It separately
                // steps the track when the track selector shows image109, so both checks are
                // evaluated on the same swipe.
                if (container31.enabled && container15.enabled && image143.enabled)
                {
                    Car_Sel_Next();
                }
                if (container11.enabled && image109.enabled)
                {
                    Sel_Track_Next();
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_Show].sValue);
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_GoLeft].sValue);
                }
            }
        }
        else if (sw.angle >= 225 && sw.angle < 315)
        {
            Debug.Log("swipe down");
        }
        else
        {
            if (!container21.enabled && !container19.enabled && !container27.enabled && !container28.enabled && !container29.enabled && !container30.enabled)
            {
                // On a right swipe the car selector takes precedence: the track is only stepped
                // back when the car selector is not open and image108 is visible.
                if (container31.enabled && container15.enabled)
                {
                    if (image142.enabled)
                    {
                        Car_Sel_Prev();
                    }
                }
                else if (container11.enabled && image108.enabled)
                {
                    Sel_Track_Prev();
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_Show].sValue);
                    Scene_Action((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_RootObj_Track].sValue, (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.S_Anim_Track_GoLeft].sValue);
                }

                Debug.Log("swipe right");
            }
        }
    }

    /// <summary>
    /// Subscribing on enable and unsubscribing on disable keeps the gesture event from calling
    /// OnSwipe while this component is inactive.
    /// </summary>
    void OnEnable()
    {
        Gesture.onSwipeE += OnSwipe;
    }

    void OnDisable()
    {
        Gesture.onSwipeE -= OnSwipe;
    }

    void OnOn(Vector2 pos)
    {

    }



	
    /// <summary>
    /// Lowers g_f_Open_FadeOutRate by the frame time and uses it as the opacity of container1;
    /// starting from 1.0, it drops below zero after just over one second. The opening then closes,
    /// container2 accepts input and the banner ad appears.
    /// </summary>
    void Opening_Show()
    {
        if (!container1.enabled)
            return;

        if (!g_b_DynamCreate)
            return;

        g_f_Open_FadeOutRate -= Time.deltaTime;
        container1.opacity = g_f_Open_FadeOutRate;
        if (g_f_Open_FadeOutRate < 0)
        {
            container1.setEnabled(false);
            container2.passive = false;

            SmartAd.Instance().ShowBannerAd();
            g_b_Adv_Hide_Banner = false;
        }
    }
	
	/// <summary>
	/// Plays the OK sound and switches from container34 to container6.
	/// </summary>
	public void button1_ClickUp(iGUIButton caller){
		XML_DB.SndEffect_Play((int)XML_DB.ES_Snd_Effect.BT_OK);
		container6.setEnabled(true);
		container34.setEnabled(false);
	}
	/// <summary>
	/// Resets the track selection to the first track before opening container7 with button29 shown.
	/// </summary>
	public void button2_ClickUp(iGUIButton caller){
		g_nTrackSel = 0;
		XML_DB.SndEffect_Play((int)XML_DB.ES_Snd_Effect.BT_OK);
		container34.setEnabled(false);
		container7.setEnabled(true);
        button29.setEnabled(true);
	}


    /// <summary>
    /// Posts a text whose signature is made from the key alone, so the hash does not depend on the
    /// text. The reply is not read.
    /// </summary>
    IEnumerator PostText(string strText)
    {
        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        string md5 = Md5Sum(_skey).ToLower();


        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_TEXT].sValue, strText);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);

        string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_ENTRY].sValue;

        WWW www = new WWW(strWeb, form);
        yield return www;
    }



    /// <summary>
    /// Posts a coin amount along with the player's identity. The hashed text is the coin count
    /// followed by the key, so 50 gives "50" plus the key.
    /// </summary>
    IEnumerator PostAddCoins(string name, int _coins){

        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        string md5 = Md5Sum(_coins + _skey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, (int)g_nRec_UID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UDID].sValue, g_strUDID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_NAME].sValue, g_Rec_Name);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_MONEY].sValue, _coins);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PTYPE].sValue, g_str_PlatformType);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);
		
		
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_ADDCOINS].sValue;
        WWW www = new WWW(strWeb, form);
		
        yield return www;
        print(www.text);
        if (www.text == "done")
        {
        	
        }
    }

    /// <summary>
    /// Reports a purchase. The signature covers only the order ID followed by the key.
    /// </summary>
    IEnumerator PostPurchased(string _orderID, string _productID, string _strPTime)
    {
        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        string md5 = Md5Sum(_orderID + _skey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, (int)g_nRec_UID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UDID].sValue, g_strUDID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_TRANSACTION_ID].sValue, _orderID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PRODUCT_ID].sValue, _productID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UTC_TIME].sValue, _strPTime);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PTYPE].sValue, g_str_PlatformType);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PURCHASE_PVERSION].sValue, g_str_PlatformVer);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);


        string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_PURCHASED].sValue;
        WWW www = new WWW(strWeb, form);

        yield return www;
        print(www.text);
        if (www.text == "done")
        {
        }
    }


    /// <summary>
    /// Sends total and daily score with the car ID. image203 and button41 are the retry controls:
    /// they are hidden at the start and shown again on any reply without a done marker.
    /// </summary>
    IEnumerator PostScoreT3(int _type, int _UID, string _name, int TScore, int DScore, int ncarID)
    {
        image203.setEnabled(false);
        
        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        // The hashed order is UID, name, daily score, total score, car ID, then key. This differs
        // from the order in which the fields are added to the form.
        string md5 = Md5Sum(_UID + _name + DScore + TScore + ncarID + _skey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, _UID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UDID].sValue, g_strUDID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_NAME].sValue, _name);

        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_TOTAL_SCORE].sValue, TScore);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_DAILY_SCORE].sValue, DScore);

        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_CAR_ID].sValue, ncarID);
		
		
		
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PTYPE].sValue, g_str_PlatformType);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PVERSION].sValue, g_str_PlatformVer);

        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_SCORE_MONEY].sValue, (int)g_obs_nMoney);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_TYPE].sValue, _type);
		
		
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);
		
		
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_SCORE_T3].sValue;
        WWW www = new WWW(strWeb, form);
			
        yield return www;
		print(strWeb);
        print(www.text);
		
        // On "done0", image188 is hidden and input is restored. After one second, status 1 sends
        // Update to the track screen branch.
        if (www.text.Contains("done0"))
        {
			image188.setEnabled(false);			
			Set_All_Container_Passive(false);
			yield return new WaitForSeconds(1);
            g_n_WordGUIStatus = 1;
            Q_DataSave();
        }
		else if (www.text.Contains("done1"))
		{
			// A "done1" reply carries a new UID as its second token after splitting on underscores
			// and newlines; for example, "done1_42\n" gives arr[1] "42". The UID is saved right
			// away, before the one-second wait.
			string[] arr = www.text.Split("_"[0], "\n"[0]);
            g_nRec_UID = int.Parse(arr[1]);
			print("New UID ___ " + g_nRec_UID);			
			Q_DataSave();
			image188.setEnabled(false);			
			Set_All_Container_Passive(false);
			yield return new WaitForSeconds(1);
            g_n_WordGUIStatus = 1;

            Q_DataSave();
		}
		else
		{
            image203.setEnabled(true);
            button41.setEnabled(true);
		}
		
    }







    /// <summary>
    /// Reports the file and device identifiers with the app version. The signature joins only the
    /// file value, the device value and the key.
    /// </summary>
    IEnumerator Post_DeviceFileUDID(string _file, string _device, string _appVersion)
    {
        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        string md5 = Md5Sum(_file + _device + _skey).ToLower();
		
        WWWForm form = new WWWForm();
		
		
		
		

        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, (int)g_nRec_UID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_FILE_UDID].sValue, _file);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_DEVICE_UDID].sValue, _device);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_APP_VERSION].sValue, _appVersion);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);


        string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_SECURITY].sValue;

        WWW www = new WWW(strWeb, form);
        yield return www;
        print(www.text);
        if (www.text == "done")
        {
        }
    }


    /// <summary>
    /// Sets passive on every element whose exact runtime type is iGUIContainer, so subclasses are
    /// not matched. Callers pass true, then clear passive on the one container that should keep
    /// input.
    /// </summary>
    void Set_All_Container_Passive(bool _bPassive)
    {
        iGUIElement[] arrItem = root1.allItems;

        foreach (iGUIElement _item in arrItem)
        {
            if (_item.GetType() == typeof(iGUIContainer))
            {
                _item.passive = _bPassive;
            }
        }
    }

    /// <summary>
    /// Posts one value of kind _Type with its total and daily amounts. The hashed text joins UID,
    /// name, type, total, daily and key in that order.
    /// </summary>
    IEnumerator PostIndiv(int _nUID, string _Name, string _Type, int _Total_Value, int _Daily_Value)
    {
        image203.setEnabled(false);        

        string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        string md5 = Md5Sum(_nUID + _Name + _Type + _Total_Value + _Daily_Value + _skey).ToLower();

        WWWForm form = new WWWForm();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, _nUID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UDID].sValue, g_strUDID);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_NAME].sValue, _Name);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_INDIV_REQTYPE].sValue, _Type);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_INDIV_TOTAL].sValue, _Total_Value);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_INDIV_DAILY].sValue, _Daily_Value);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PTYPE].sValue, g_str_PlatformType);
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PVERSION].sValue, g_str_PlatformVer);		
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);		
		string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_INDIV].sValue;

        WWW www = new WWW(strWeb, form);
        yield return www;
        // A "done0" reply carries the UID as its second token. The UID is saved, container19
        // closes and the banner returns; any other reply shows the retry controls.
        if (www.text.Contains("done0"))
        {
            string[] arr = www.text.Split("_"[0], "\n"[0]);
            g_nRec_UID = int.Parse(arr[1]);
            Q_DataSave();
            image188.setEnabled(false);

            Set_All_Container_Passive(false);
            container19.setEnabled(false);

            SmartAd.Instance().ShowBannerAd();
            g_b_Adv_Hide_Banner = false;
        }
        else
        {
            image203.setEnabled(true); button41.setEnabled(true);
        }
    }
	
	
    /// <summary>
    /// Runs every frame while either daily label is visible and counts the seconds until the next
    /// multiple of 86400 in server time. Example: server time mod 86400 of 3661 leaves 82739
    /// seconds, shown as 22 hours, 58 minutes and 59 seconds. Exactly on the boundary, it shows 24
    /// hours.
    /// </summary>
    void Update_Daily_Remain_Hours()
    {
        if (label50.enabled || label51.enabled)
        {
            long nSec = (86400L) - Get_Server_Time() % (86400L);
            int nHour = (int)nSec / 3600;
            int nRemain = (int)nSec % 3600;
            int nMin = nRemain / 60;
            int nSec2 = nRemain % 60;

            g_str_Daily_Remain_Time = g_str_dailyTime_0 + nHour + " \" " + nMin + " ' " + nSec2 + g_str_dailyTime_1;
            label50.label.text = g_str_Daily_Remain_Time;
            label51.label.text = g_str_Daily_Remain_Time;
        }
    }


    /// <summary>
    /// g_str_Version_Status comes from the init reply. "upgrade" opens container24 as the only
    /// interactive container with text variant 1, and the check on container24 stops it from
    /// reopening each frame.
    /// </summary>
    void Update_version_status()
    {
        if (g_str_Version_Status == "upgrade" && !container24.enabled)
        {
            label115.label.text = XML_Get_ITEM_Text("LB_T_115", 1);
            label116.label.text = XML_Get_ITEM_Text("LB_T_116", 1);

            button60.label.text = XML_Get_ITEM_Text("button60", 1);
            Set_All_Container_Passive(true);
            container24.passive = false;
            container24.setEnabled(true);
			container26.setEnabled(false);
        }
    }




    /// <summary>
    /// Sends the player's identity and counters to the server. g_nRec_LastUpdateSystemTime is set
    /// before the request, whatever the reply turns out to be.
    /// </summary>
    IEnumerator Post_GameInit()
    {
        g_nRec_LastUpdateSystemTime = (int)Get_Server_Time();
		
        WWWForm form = new WWWForm();
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UDID].sValue, g_strUDID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_UID].sValue, (int)g_nRec_UID);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PTYPE].sValue, g_str_PlatformType);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_PVERSION].sValue, g_str_PlatformVer);
		
		
		
		int nMoney = (int)g_obs_nMoney;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_INIT_MONEY].sValue, nMoney);
		int nNowAdvClick = (int)g_obs_Now_nAdvClick;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_ADVCLICK].sValue, nNowAdvClick);
		int nNowFBShare = (int)g_obs_Now_nFBShare;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_FBSHARE].sValue, nNowFBShare);
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_INSTALL_VER].sValue, g_s_InstallVersion);
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_BATTLECOUNT].sValue, g_n_BattleCount);
		
		// Money added from ads and shares and money added otherwise are sent as a single sum.
		int nSum = g_n_Acc_AdvFBsCoins + (int)g_nRec_Acc_MoneyAdd;
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_ACC_MONEY_ADD].sValue, nSum);
		
		
		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_ARCADE_SCORE].sValue, (int)g_nRec_Acc_Score_Arcade);

		
		int nTotal2Money = g_n_Total2Money;		
		form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_TOTAL_2_MONEY].sValue, nTotal2Money);
		
		
		
		string _skey = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_KEY_POST_PASSWORD_COMP].sValue;
        // The signature concatenates UDID, UID, platform type, version, money, ad clicks, shares,
        // install version, battle count, the money sum, arcade score and the total-to-money value,
        // then the key.
        string md5 = Md5Sum((string)g_strUDID + g_nRec_UID + g_str_PlatformType + g_str_PlatformVer
            + nMoney + nNowAdvClick + nNowFBShare + g_s_InstallVersion
			+ g_n_BattleCount + nSum + g_nRec_Acc_Score_Arcade + nTotal2Money
			+ _skey).ToLower();
        form.AddField((string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_POST_FIELD_HASH].sValue, md5);



		string strWeb = (string)XML_DB.g_lis_BaseValue_S[(int)XML_DB.EBaseValue.FB_NOTIFY_DATA_GAME_INIT].sValue;
        WWW www = new WWW(strWeb, form);
		
        yield return www;
        print(www.text);

		
		int nReduceCoins = 0;
		// Only replies containing "PassInit0_" or "PassInit1_" are applied. Any other reply leaves
		// g_nLastTime_GetServerInit unchanged, so the next init request posts again.
		if(www.text.Contains("PassInit0_") || www.text.Contains("PassInit1_"))
        {
			
			// Tokens by position after splitting on underscores and newlines: 1 is server seconds,
			// 2 the server version, 4 to 7 the stored share texts, 8 the coins to remove and 10
			// the version status.
			string[] arr = www.text.Split("_"[0], "\n"[0]);
            long nowSec = System.DateTime.Now.Ticks / 10000000;
			// Keeps the difference between the server's seconds and the local Ticks-based seconds
			// in g_nSysTimeDelta.
			g_nSysTimeDelta = long.Parse(arr[1]) - nowSec;
			
			int nSecInOneDay = int.Parse(arr[1]) % 86400;
			int nHourNow = nSecInOneDay / 3600;
			int nSecNow = nSecInOneDay % 3600;
			
			string strVerServer = arr[2];
			

            // The new-version notice is skipped when ranking is hidden. It wraps arr[2] between
            // two localized text parts.
            if (NewVersionCome(g_str_PlatformVer, strVerServer) && !g_b_Hide_Ranking)
            {
                label57.setEnabled(true);
                string sT0 = XML_Get_ITEM_Text("LB_T_57", 0);
                string sT1 = XML_Get_ITEM_Text("LB_T_57", 1);
                label57.label.text = sT0 + arr[2] + sT1;
            }

			
            g_str_facebook_0 = arr[4];
            g_str_facebook_1 = arr[5];
            g_str_facebook_2 = arr[6];
            g_str_facebook_3 = arr[7];


            // The server can deduct coins. The amount is subtracted from the stored money and
            // written with DataSave below.
            nReduceCoins = int.Parse(arr[8]);
            g_obs_nMoney -= nReduceCoins;
			
			
			

            // Recording the success time here starts the one-day wait that Update checks.
            g_nLastTime_GetServerInit = System.DateTime.Now.Ticks / 10000000;
            g_str_Version_Status = arr[10];
			DataSave();			
			Update_Label_moeny_now();
			g_bReqGameInit = false;
			

    
        }   
    }


    /// <summary>
    /// Compares "major.minor.patch" strings by packing each as major*10000 + minor*100 + patch.
    /// Example: "1.2.3" is 10203 and "1.3.0" is 10300, so the server version counts as newer.
    /// Ordering holds only while minor and patch stay below 100, and fewer than three parts throw.
    /// </summary>
    private bool NewVersionCome(string strVer_Prog, string strVer_Server)
    {
        string[] arrPG = strVer_Prog.Split("."[0]);
        string[] arrSV = strVer_Server.Split("."[0]);

        int nPGAll = int.Parse(arrPG[0]) * 10000 + int.Parse(arrPG[1]) * 100 + int.Parse(arrPG[2]);
        int nSVAll = int.Parse(arrSV[0]) * 10000 + int.Parse(arrSV[1]) * 100 + int.Parse(arrSV[2]);
        print(nPGAll + " ============  " + nSVAll);
        if (nSVAll > nPGAll)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Hashes the ASCII bytes of the input and returns 64 uppercase hex digits, which callers
    /// lower-case. Characters outside ASCII are encoded as '?', so they hash like question marks.
    /// </summary>
    public string Md5Sum(string input)
    {
        // Use input string to calculate SHA-256 hash
        SHA256 sha = SHA256.Create();

        byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
        byte[] hash = sha.ComputeHash(inputBytes);


        // Convert the byte array to hexadecimal string

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < hash.Length; i++)
        {
            // "X2" writes each byte as two uppercase hex digits, keeping the leading zero.
            sb.Append(hash[i].ToString("X2"));
        }
        return sb.ToString();
    }
    	

}
