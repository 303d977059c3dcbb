/*
 * Holds the progress, settings and identity values of the world menu, and resets or saves them.
 * DataReset puts the scene and car lists and every counter back to a new-game state, with only the
 * first scene and first car unlocked, and then refreshes the money label. Q_DataSave flattens that
 * state, along with fields kept elsewhere in the class and in XML_DB and work_ggs, into one
 * '#'-separated string saved through ES2 under a single tag. It then saves ten strings under their
 * own tags in the same file. Many counters are ObscuredInt, so each is read into a plain int or
 * long local before being appended.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour
{
	private string g_lang_table_name = "Language_world_";
	private int g_n_Cur_Sel_Car_Color = -1;
	
	private bool g_b_DailyRewardFirstTime = true;
	
	private int g_n_InterAd_Mode = -1;
	
	private string g_s_InstallVersion = "0.0.0";
	
	private string g_str_User_ID = string.Empty;
	private string g_str_User_Name = string.Empty;
	private string g_str_User_Profile = string.Empty;
	
	///////////////////////////もろもろ
	#region ////////////もろもろ
	private int g_n_Car_Detail_Sel = -1;
	#endregion
	//////////////////////
	
	#region ////////////セーブ・ロード系
	//全国各地に分布してるセーブ値のロード用
	private int	g_nSet_SW_Music = 1;
	private int g_nSet_SW_Vibra = 1;	
	private int g_nRec_Sensitive = 2;

	private string g_str_interstitalAdvHash = string.Empty;
	/// <summary>
	/// ObscuredString from the anti-cheat library keeps the value masked in memory and converts
	/// implicitly from a plain string.
	/// </summary>
	private ObscuredString g_str_hash = string.Empty;
	#endregion

	private bool g_b_BillReady = true;
	
	//総シーン数
	public int g_nMax_Scene = 4;
	//総車数
	public int g_nMax_Car = 4;
		
	private int g_nLastClickImageID = -1;
	private int g_nLastClickImageStage = -1;
	
	#region ////////////重要データ系
	//取得金額
	private ObscuredInt g_obs_nMoney = 0;
	//結果用送信ポイントの計算用(寄せ集める)
	private ObscuredInt g_obs_Now_nFBShare = 0;
	/// <summary>
	/// Written under key 17 by Q_DataSave. g_obs_Now_nFBShare goes under key 18 and g_obs_nMoney
	/// under key 0.
	/// </summary>
	private ObscuredInt g_obs_Now_nAdvClick = 0;
	

	/// <summary>
	/// Item counts, saved under keys 1 to 4 in declaration order and zeroed by DataReset.
	/// </summary>
	private ObscuredInt g_nRec_Item_Gun = 0;
	private ObscuredInt g_nRec_Item_Speed = 0;
	private ObscuredInt g_nRec_Item_Missile = 0;
	private ObscuredInt g_nRec_Item_Mine = 0;
	
	//報酬累積
	private ObscuredInt g_nRec_Acc_MoneyAdd = 0;
	/// <summary>
	/// Running totals, saved under these keys: arcade 14, career 15, money added 16, multi 47, ad
	/// clicks 58 and shares 59.
	/// </summary>
	private ObscuredInt g_nRec_Acc_Score_Arcade = 0;
	private ObscuredInt g_nRec_Acc_Score_Career = 0;
	private ObscuredInt g_nRec_Acc_Score_Multi = 0;
	private ObscuredInt g_nRec_Acc_AdvClick = 0;
	private ObscuredInt g_nRec_Acc_FBShare = 0;

	private string g_Rec_Name = string.Empty;
	private bool g_bCheck_FBNew = true;
	
	//報酬達成基準
	private ObscuredInt g_nRec_Daily_AddCoin = 0;
	/// <summary>
	/// Daily counters, saved under keys 22 to 29, with multi under key 46. The career score and
	/// start time pass through the long local, but their text form is the same as for an int.
	/// </summary>
	private ObscuredInt g_nRec_Daily_AdvClick = 0;
	private ObscuredInt g_nRec_Daily_FBShare = 0;
	private ObscuredInt g_nRec_Daily_Cars = 0;
	private ObscuredInt g_nRec_Daily_Scene = 0;
	private ObscuredInt g_nRec_Daily_Score_Arcade = 0;
	private ObscuredInt g_nRec_Daily_TimeStart = 0;
	private ObscuredInt g_nRec_Daily_Score_Career = 0;
	private ObscuredInt g_nRec_Daily_Score_Multi = 0;
	
	/// <summary>
	/// Starts at -1. Once it is above zero, Register_UID returns at once. The value is saved under
	/// key 20.
	/// </summary>
	private ObscuredInt g_nRec_UID = -1;
	private ObscuredString g_strUDID = string.Empty;
	
	//新規登録
	void Register_UID()
	{	
		// The cast reads the decoded value of the ObscuredInt, so the comparison uses the real
		// number.
		if((int)g_nRec_UID > 0)
		{
		  return;
		}
	}
	#endregion
	
	private int g_n_Rank_Input_Type = -1;		
	private int g_nRec_rank_sel_type = 1;

	private bool g_bReqGameInit = true;
	private string g_str_last_page = string.Empty;
	public string g_str_Lang = "ENG";
	private string g_str_PlatformType = "google";
	private string g_str_PlatformVer = string.Empty;
	public string g_str_0_ver_platform_google = "1.1.5";
	public string g_str_1_ver_platform_china = "1.1.5";
	public string g_str_2_ver_platform_ios = "1.1.5";
	public string g_str_3_ver_platform_wp = "1.1.5";
	public string g_str_4_ver_platform_amazon = "1.1.5";
	public string g_str_5_ver_platform_samsung = "1.1.5";
	public int getLimitScore = 15;
	private string g_str_AddCoins_PrevMenu = string.Empty;
	private int g_n_UI_CreateTypeCount = -1;
	private int g_nTrackTotal = 8;
	private string g_str_facebook_0 = "http://www.studio.example";
	private string g_str_facebook_1 = "Armored Car HD (Racing Game)";
	private string g_str_facebook_2 = "http://www.studio.example/logoacarhd2.jpg";
	private string g_str_facebook_3 = "The best battle racing game in the world.";
	private float g_f_Open_FadeOutRate = 1f;
	private int g_n_WordGUIStatus = -1;
	private string g_str_Version_Status = "normal";
	/// <summary>
	/// Saved under key 49 alongside the other settings.
	/// </summary>
	private int g_nAntiSO = 1;

	public static string screenshotFilename = "someScreenshot.png";
	
	/// <summary>
	/// Restores a new-game state in memory only and does not call Q_DataSave, so the reset is kept
	/// only if a save follows it.
	/// </summary>
	private void DataReset()
	{
		int i;
		
		//Scene
		for(i=0;i<lis_SceneData.Count;i++)
		{
			// Every scene starts at rank 4, locked and with its trial flag set. Only index 0 is
			// then unlocked.
			lis_SceneData[i].nRank = 4;
			lis_SceneData[i].nLock = 1;
			lis_SceneData[i].nTrial = 1;
		}
		// The list must hold at least one scene; otherwise the List indexer throws
		// ArgumentOutOfRangeException. The same holds for lis_CarData below.
		lis_SceneData[0].nLock = 0; //シーン1は開いてる
		
		//Car
		for(i=0;i<lis_CarData.Count;i++)
		{
			lis_CarData[i].nLock = 1;
			lis_CarData[i].nTrial = 1;
			lis_CarData[i].nColor = -1;
			
			// Upgrade levels, selections and B_ values all drop to zero, and the colour goes to
			// -1.
			lis_CarData[i].nL_Engine = 0;
			lis_CarData[i].nL_Turbo = 0;
			lis_CarData[i].nL_Gears = 0;
			lis_CarData[i].nL_Wheels = 0;
			lis_CarData[i].nL_Brake = 0;
			lis_CarData[i].nL_Susp = 0;
			
			lis_CarData[i].nSel_Engine = 0;
			lis_CarData[i].nSel_Turbo = 0;
			lis_CarData[i].nSel_Gears = 0;
			lis_CarData[i].nSel_Wheels = 0;
			lis_CarData[i].nSel_Brake = 0;
			lis_CarData[i].nSel_Susp = 0;
			
			lis_CarData[i].nB_Engine = 0;
			lis_CarData[i].nB_Turbo = 0;
			lis_CarData[i].nB_Gears = 0;
			lis_CarData[i].nB_Wheels = 0;
			lis_CarData[i].nB_Brake = 0;
			lis_CarData[i].nB_Susp = 0;
		}
		lis_CarData[0].nLock = 0;	//車1は開いてる

		g_nRec_Item_Gun = 0;
		g_nRec_Item_Speed = 0;
		g_nRec_Item_Missile = 0;
		g_nRec_Item_Mine = 0;

		g_obs_nMoney = 0;
		g_obs_Now_nFBShare = 0;
		g_obs_Now_nAdvClick = 0;

		//達成項目リセット
		g_nRec_Acc_AdvClick = 0;
		g_nRec_Acc_FBShare = 0;
		g_nRec_Acc_Score_Arcade = 0;
		g_nRec_Acc_Score_Career = 0;
		g_nRec_Acc_Score_Multi = 0;
		g_nRec_Acc_MoneyAdd = 0;

		//1日の
		g_nRec_Daily_AddCoin = 0;
		g_nRec_Daily_AdvClick = 0;
		g_nRec_Daily_FBShare = 0;
		g_nRec_Daily_Cars = 0;
		g_nRec_Daily_Scene = 0;
		g_nRec_Daily_Score_Arcade = 0;
		g_nRec_Daily_Score_Career = 0;
		g_nRec_Daily_Score_Multi = 0;
		g_nRec_Daily_TimeStart = 0;
		
		// Runs last, so the label shows the money value that was just zeroed.
		Update_Label_moeny_now();
	}
	
	private void DataSave()
	{
	}
	
	/// <summary>
	/// Builds the whole save record as one string and writes it, plus ten separate strings, through
	/// ES2.Save. Each numbered value is written as key_value followed by '#'. A new value therefore
	/// needs a key number not used below; 0 to 67 are taken.
	/// </summary>
	private void Q_DataSave()
	{
		// Grows by repeated concatenation. Each append creates a new string, so the cost rises
		// with the number of scenes and cars.
		string str_wk = string.Empty;
		int nValue;
		long lValue;

		//-------------------
		//シーンスコア
		//"1000_",[Index],Rank@Lock@Trial@Score2@Score3
		int j;
		// Each scene becomes a record with an index and five values, each followed by '@'. For
		// example, scene 0 with rank 4, lock 0, trial 1 and both scores 0 gives
		// "1000_0@4@0@1@0@0@#".
		for(j=0;j<lis_SceneData.Count;j++)
		{
			str_wk += "1000_";
			str_wk = str_wk + j + "@";

			str_wk = str_wk + lis_SceneData[j].nRank + "@";
			str_wk = str_wk + lis_SceneData[j].nLock + "@";
			str_wk = str_wk + lis_SceneData[j].nTrial + "@";

			str_wk = str_wk + lis_SceneData[j].nScore2 + "@";
			str_wk = str_wk + lis_SceneData[j].nScore3 + "@";

			str_wk += "#";
		}

		//-------------------
		for(j=0;j<lis_CarData.Count;j++)
		{
			// Each car record holds lock, trial and colour, then six L_ levels and six B_ values,
			// in the order gears, engine, wheels, brake, turbo, suspension. This order differs
			// from the one used in DataReset. The nSel_ fields are not written.
			str_wk += "1001_";
			str_wk = str_wk + j + "@";
			
			str_wk = str_wk + lis_CarData[j].nLock + "@";
			str_wk = str_wk + lis_CarData[j].nTrial + "@";
			str_wk = str_wk + lis_CarData[j].nColor + "@";
			
			str_wk = str_wk + lis_CarData[j].nL_Gears + "@";
			str_wk = str_wk + lis_CarData[j].nL_Engine + "@";
			str_wk = str_wk + lis_CarData[j].nL_Wheels + "@";
			str_wk = str_wk + lis_CarData[j].nL_Brake + "@";
			str_wk = str_wk + lis_CarData[j].nL_Turbo + "@";
			str_wk = str_wk + lis_CarData[j].nL_Susp + "@";
			
			str_wk = str_wk + lis_CarData[j].nB_Gears + "@";
			str_wk = str_wk + lis_CarData[j].nB_Engine + "@";
			str_wk = str_wk + lis_CarData[j].nB_Wheels + "@";
			str_wk = str_wk + lis_CarData[j].nB_Brake + "@";
			str_wk = str_wk + lis_CarData[j].nB_Turbo + "@";
			str_wk = str_wk + lis_CarData[j].nB_Susp + "@";

			str_wk += "#";
		}

		//保管金額
		nValue = g_obs_nMoney;
		// For example, money 250 appends "0_250#".
		str_wk = str_wk + "0_" + nValue + "#";

		//所持ゲンコツ数
		nValue = g_nRec_Item_Gun;
		str_wk = str_wk + "1_" + nValue + "#";

		//所持チャージ数
		nValue = g_nRec_Item_Speed;
		str_wk = str_wk + "2_" + nValue + "#";

		//所持ゲンコツ数
		nValue = g_nRec_Item_Missile;
		str_wk = str_wk + "3_" + nValue + "#";

		//所持チャージ数
		nValue = g_nRec_Item_Mine;
		str_wk = str_wk + "4_" + nValue + "#";

		//設定視界
		nValue = g_nSet_View;
		str_wk = str_wk + "5_" + nValue + "#";
		
		//設定操作
		nValue = g_nSet_Ctrl;
		str_wk = str_wk + "6_" + nValue + "#";

		//設定効果音
		nValue = XML_DB.g_nSet_SW_Snd;
		str_wk = str_wk + "7_" + nValue + "#";
		
		nValue = g_nSet_SW_Music;
		str_wk = str_wk + "8_" + nValue + "#";

		nValue = g_nSet_SW_Vibra;
		str_wk = str_wk + "9_" + nValue + "#";
		
		nValue = g_nSet_3D_Quality;
		str_wk = str_wk + "10_" + nValue + "#";
		
		nValue = g_nSet_SW_fog;
		str_wk = str_wk + "11_" + nValue + "#";

		nValue = g_nSet_viewrange;
		str_wk = str_wk + "12_" + nValue + "#";
		
		nValue = g_nSet_Accelero_Axis_Swap;
		str_wk = str_wk + "13_" + nValue + "#";
		
		//-----------------
		nValue = g_nRec_Acc_Score_Arcade;
		str_wk = str_wk + "14_" + nValue + "#";

		nValue = g_nRec_Acc_Score_Career;
		str_wk = str_wk + "15_" + nValue + "#";
		
		nValue = g_nRec_Acc_MoneyAdd;
		str_wk = str_wk + "16_" + nValue + "#";

		nValue = g_obs_Now_nAdvClick;
		str_wk = str_wk + "17_" + nValue + "#";

		//--------
		nValue = g_obs_Now_nFBShare;
		str_wk = str_wk + "18_" + nValue + "#";
		
		nValue = g_nRec_rank_sel_type;
		str_wk = str_wk + "19_" + nValue + "#";

		nValue = g_nRec_UID;
		str_wk = str_wk + "20_" + nValue + "#";

		// Time values go through the long local so that values beyond int range keep their full
		// digits.
		lValue = g_nSysTimeDelta;
		str_wk = str_wk + "21_" + lValue + "#";

		//--------
		nValue = g_nRec_Daily_AddCoin;
		str_wk = str_wk + "22_" + nValue + "#";

		nValue = g_nRec_Daily_AdvClick;
		str_wk = str_wk + "23_" + nValue + "#";
		
		nValue = g_nRec_Daily_FBShare;
		str_wk = str_wk + "24_" + nValue + "#";
		
		nValue = g_nRec_Daily_Cars;
		str_wk = str_wk + "25_" + nValue + "#";
		
		nValue = g_nRec_Daily_Scene;
		str_wk = str_wk + "26_" + nValue + "#";
		
		nValue = g_nRec_Daily_Score_Arcade;
		str_wk = str_wk + "27_" + nValue + "#";

		lValue = g_nRec_Daily_Score_Career;
		str_wk = str_wk + "28_" + lValue + "#";

		lValue = g_nRec_Daily_TimeStart;
		str_wk = str_wk + "29_" + lValue + "#";
		
		//--------
		nValue = g_nRec_LastUpdateSystemTime;
		str_wk = str_wk + "30_" + nValue + "#";
		
		lValue = g_nLastTime_GetServerInit;
		str_wk = str_wk + "31_" + lValue + "#";
		
		//広告広告サボタージュ対策---------------
		lValue = g_l_interstitalAdv;
		// Keys 32 to 34 hold three long values for interstitial ads.
		str_wk = str_wk + "32_" + lValue + "#";
		
		lValue = g_l_interstitalAdvVungle;
		str_wk = str_wk + "33_" + lValue + "#";
		
		lValue = g_l_interstitalAdvChartboost;
		str_wk = str_wk + "34_" + lValue + "#";
		//---------------広告広告サボタージュ対策
		
		nValue = g_n_BattleCount;
		str_wk = str_wk + "35_" + nValue + "#";

		nValue = g_n_Acc_AdvFBsCoins;
		str_wk = str_wk + "36_" + nValue + "#";
		
		
		
		/////////////////////DailyReward///////////
		nValue = g_n_daily_reward_speed;
		// Keys 37 to 41 hold the four daily reward values and the last daily reward time.
		str_wk = str_wk + "37_" + nValue + "#";
		
		nValue = g_n_daily_reward_mine;
		str_wk = str_wk + "38_" + nValue + "#";
		
		nValue = g_n_daily_reward_gun;
		str_wk = str_wk + "39_" + nValue + "#";
		
		nValue = g_n_daily_reward_missile;
		str_wk = str_wk + "40_" + nValue + "#";
		
		
		lValue = g_nLastTime_DailyReward;
		str_wk = str_wk + "41_" + lValue + "#";
		
		nValue = g_n_tmp_Acc_Score_Battle_New;
		str_wk = str_wk + "42_" + nValue + "#";

		// Key 43 stores the GUI status field, which starts at -1.
		nValue = g_n_WordGUIStatus;
		str_wk = str_wk + "43_" + nValue + "#";
		
		nValue = g_nRec_Sensitive;
		str_wk = str_wk + "44_" + nValue + "#";
		
		nValue = g_n_FB_Logon;
		str_wk = str_wk + "45_" + nValue + "#";
		
		nValue = g_nRec_Daily_Score_Multi;
		str_wk = str_wk + "46_" + nValue + "#";
				
				
		nValue = g_nRec_Acc_Score_Multi;
		str_wk = str_wk + "47_" + nValue + "#";

		// Keys 48 and 54 to 57 store the current car, game mode, platform, track and battle car
		// selections.
		nValue = g_nCarSel;
		str_wk = str_wk + "48_" + nValue + "#";

		nValue = g_nAntiSO;
		str_wk = str_wk + "49_" + nValue + "#";
		
		nValue = g_nRec_Device_Warn_Level;
		str_wk = str_wk + "50_" + nValue + "#";
		
		nValue = g_nRec_GIFT_Total;
		str_wk = str_wk + "51_" + nValue + "#";

		nValue = g_nRec_GIFT_Daily;
		str_wk = str_wk + "52_" + nValue + "#";
		
		nValue = g_nFBNew;
		str_wk = str_wk + "53_" + nValue + "#";

		nValue = g_nGameMode;
		str_wk = str_wk + "54_" + nValue + "#";

		nValue = g_nSel_PlatformID;
		str_wk = str_wk + "55_" + nValue + "#";

		nValue = g_nTrackSel;
		str_wk = str_wk + "56_" + nValue + "#";

		nValue = g_nCarSel_battle;
		str_wk = str_wk + "57_" + nValue + "#";

		nValue = g_nRec_Acc_AdvClick;
		str_wk = str_wk + "58_" + nValue + "#";

		nValue = g_nRec_Acc_FBShare;
		str_wk = str_wk + "59_" + nValue + "#";

		nValue = g_n_RecordAllow;
		str_wk = str_wk + "60_" + nValue + "#";

		// Keys 61 to 67 store the seven g_n_CS values: colour, engine, turbo, gear, wheel, brake
		// and suspension.
		nValue = g_n_CS0_Color;
		str_wk = str_wk + "61_" + nValue + "#";
		
		nValue = g_n_CS1_Engine;
		str_wk = str_wk + "62_" + nValue + "#";
		
		nValue = g_n_CS2_Turbo;
		str_wk = str_wk + "63_" + nValue + "#";
		
		nValue = g_n_CS3_Gear;
		str_wk = str_wk + "64_" + nValue + "#";

		nValue = g_n_CS4_Wheel;
		str_wk = str_wk + "65_" + nValue + "#";
		
		nValue = g_n_CS5_brake;
		str_wk = str_wk + "66_" + nValue + "#";
		
		nValue = g_n_CS6_susp;
		str_wk = str_wk + "67_" + nValue + "#";

					
				
		//////////////////セーブ
		ES2.Save(str_wk, "AORQ.DAT?tag=NN");
		
		// After the packed record, text values are saved one per tag, S0 to S9. A name containing
		// '#', '_' or '@' is therefore never mixed into the packed string.
		string str_Value = g_Rec_Name;
		ES2.Save(str_Value, "AORQ.DAT?tag=S0");
		
		// The ObscuredString converts back to a plain string here before it is saved.
		str_Value = g_strUDID;
		ES2.Save(str_Value, "AORQ.DAT?tag=S1");

		str_Value = g_str_Version_Status;
		ES2.Save(str_Value, "AORQ.DAT?tag=S2");
		
		// The language saved is the one held by XML_DB, not the g_str_Lang field of this class.
		str_Value = XML_DB.g_str_Lang;
		ES2.Save(str_Value, "AORQ.DAT?tag=S3");
		
		// Tags S4 and S5 store the Google Plus ID and name kept in work_ggs.
		str_Value = work_ggs.g_str_self_GooglePlusID;
		ES2.Save(str_Value, "AORQ.DAT?tag=S4");
		
		str_Value = work_ggs.g_str_self_GooglePlus_Name;
		ES2.Save(str_Value, "AORQ.DAT?tag=S5");
		
		// Tags S6 to S9 store the install version string and the three user fields, which all
		// start empty except the version.
		str_Value = g_s_InstallVersion;
		ES2.Save(str_Value, "AORQ.DAT?tag=S6");
		
		str_Value = g_str_User_ID;
		ES2.Save(str_Value, "AORQ.DAT?tag=S7");
		
		str_Value = g_str_User_Name;
		ES2.Save(str_Value, "AORQ.DAT?tag=S8");
		
		str_Value = g_str_User_Profile;
		ES2.Save(str_Value, "AORQ.DAT?tag=S9");
	}
}
