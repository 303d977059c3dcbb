/*
 * Keeps a six-slot table of room members and a twenty-line chat history in static lists shared by
 * the whole game, and runs a peer-to-peer lobby and race over the current Google Play Games room.
 * Each network message is a four-field JSON object built by Convert2JSON: field a holds the
 * message code, c usually the sender's participant id, and d a payload of '~' or '_' separated
 * values. Net_Msg_In decodes incoming messages and writes into the member slots, which are matched
 * by ParticipantId. Update syncs the slots with the room's participants, resends unanswered
 * requests every 31 frames, elects a host by the highest random host value, and loads the race
 * level once a fight is requested; other scripts react to bReqUpdate and the static flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;



public class work_ggs : MonoBehaviour {
	
	/// <summary>
	/// One player slot. Slots are reused, not removed: bUse marks an occupied slot, ParticipantId
	/// ties it to a room participant ("none" before first use, "" after a removal), and bReqUpdate
	/// is raised whenever data that others display has changed.
	/// </summary>
	public class clsRoomMember
	{  
		public bool bReqUpdate;
		public bool bUse;
		/// <summary>
		/// Starting position 0..5. Cal_Car_Rand_Pos fills the six slots with a random permutation,
		/// a host's "060" message overwrites it, and Member_Add and Member_Remove put it back to
		/// the slot index.
		/// </summary>
		public int nCarPos;
		public string strName;
		/// <summary>
		/// Filled from a "011" reply, or, for the local player, copied from
		/// g_str_self_GooglePlusID; GetImageURL posts it to look up the profile picture.
		/// </summary>
		public string strGoolgePlusID;
		/// <summary>
		/// Holds "Wait", "Ready" or "Fight"; GetReadyCount, Send2AllFight and the "070" handler
		/// compare against these exact strings.
		/// </summary>
		public string strStatus;

		/// <summary>
		/// A 4x4 placeholder made once in Start and later filled by Load_Profile_Image through
		/// LoadImageIntoTexture.
		/// </summary>
		public Texture2D		TexProfilePic;
		public string			strProfileURL;
		/// <summary>
		/// Profile picture progress: 0 nothing yet, 1 ID known and lookup wanted, 2 lookup
		/// coroutine started, 5 picture loaded. GetReadyCount returns 0 while any used slot is not
		/// at 5.
		/// </summary>
		public int				nGetProfilePicStage;
		/// <summary>
		/// Set to 1 on the slot that holds the room host.
		/// </summary>
		public int				nHost;
		public int				nSelCar;
		public string			ParticipantId;

		/// <summary>
		/// Google+ ID request state: 0 not asked, 1 "010" delivered and resent every 31 frames
		/// until answered, 2 the local player's own ID copied directly, 3 answered by "011".
		/// </summary>
		public int				nReqUserSendGooglePlusID;
		public int				nReqUserSendGooglePlusID_WaitCount;

		/// <summary>
		/// This member's random election number; 0 means not known yet, and the election in Update
		/// waits until no used slot is at 0.
		/// </summary>
		public int				nHost_Value;
		/// <summary>
		/// 1 means a "030" request is pending and resent every 31 frames; 2 means the value in
		/// nHost_Value is known.
		/// </summary>
		public int				nReqHostValue;
		public int				nReqHostValue_WaitCount;

		/// <summary>
		/// Same pattern as nReqHostValue, for the name: 1 resends "040" every 31 frames, 2 means
		/// the "041" reply (or the local name) is in place.
		/// </summary>
		public int				nReqYourName;
		public int				nReqYourName_WaitCount;


		/// <summary>
		/// Car tuning choices, -1 meaning not chosen; copied from fields 3 to 9 of a "050" payload
		/// or from the g_nSelf_Car_ values for the local slot.
		/// </summary>
		public int			Car_nColor;
		public int			Car_nEngine;
		public int			Car_nTurbo;
		public int			Car_nGears;
		public int			Car_nWheels;
		public int			Car_nBrake;
		public int			Car_nSusp;


		// Network Game Data
		public float 	T_EulerX ;
		/// <summary>
		/// Last transform received in a "080" message. The T_ floats and the v3_ vectors hold the
		/// same numbers, the Y position with 0.05 added.
		/// </summary>
		public float 	T_EulerY ;
		public float  	T_EulerZ ;
		public float  	T_PosX ;
		public float  	T_PosY ;
		public float  	T_PosZ ;
		
		public Vector3 v3_Euler;
		public Vector3 v3_Pos;


		/// <summary>
		/// Set to 1 by each "080" message that is stored for this member.
		/// </summary>
		public int	  	n_Come_Transform;
	
		/// <summary>
		/// Of these, CP_MaxEngine and CP_BrakeTorque are filled from values 10 and 11 of a "080"
		/// message.
		/// </summary>
		public float	CP_FL_SteerAngle;
		public float	CP_FR_SteerAngle;
		public int		CP_MotionType;
		public float	CP_MaxSpeed;
		public float	CP_MaxEngine;
		public float	CP_BrakeTorque;
		/// <summary>
		/// Rotation read from values 12 to 15 of a "080" message, in w, x, y, z order.
		/// </summary>
		public Quaternion	T_Qua;
		
		/// <summary>
		/// The member's car component during a race. Every handler that moves or resets the car
		/// checks it against null first and skips the car part when it is null.
		/// </summary>
		public CarAI_CKIT	CAR__AI;
		
		public float		T_Pos_Lerp;
		
		public int			nNet_RecieveCount;

		public int					nRank;
	}


	/// <summary>
	/// One chat line; g_lis_ChatMsg keeps twenty of them with index 0 the newest.
	/// </summary>
	public class clsChatMsg
	{
		public string 	strName;
		public string 	strMsg;
	}
	
	/// <summary>
	/// The local player's car tuning, -1 until chosen. ReadyNow sends these and copies them into
	/// the local slot, and Reset puts them back to -1.
	/// </summary>
	public static int					g_nSelf_Car_Color = -1;
	public static int					g_nSelf_Car_Engine = -1;
	public static int					g_nSelf_Car_Turbo = -1;
	public static int					g_nSelf_Car_Gears = -1;
	public static int					g_nSelf_Car_Wheels = -1;
	public static int					g_nSelf_Car_Brake = -1;
	public static int					g_nSelf_Car_Susp = -1;
	
	/// <summary>
	/// Host search state: 0 not started, 1 "020" broadcast and resent every 31 frames, 2 a host
	/// answered with "021". The Count field is the frame counter for the resend.
	/// </summary>
	public static int					g_n_Find_The_Room_Host;
	public static int					g_n_Find_The_Room_Host_Count;
	
	/// <summary>
	/// Cleared in Start, in Reset and just before a fight starts.
	/// </summary>
	public static int					g_n_Battle_Finish;
	
	/// <summary>
	/// Sent in "011" and "020" messages; it is copied into the local slot only once it is longer
	/// than five characters.
	/// </summary>
	public static string				g_str_self_GooglePlusID = string.Empty;
	
	public static string				g_str_self_GooglePlus_Name = string.Empty;

	/// <summary>
	/// Raw payload of the last "110" message; g_Net_n_Result_Come is set to 1 when it arrives.
	/// </summary>
	public static string				g_Net_str_Rank = string.Empty;

	public static int					g_n_GameMode = -1;
	
	public static bool					g_b_Hide_Ranking;
	public static bool					g_b_Hide_Game_FB;
	
	private int		g_n_Cur;
	
	/// <summary>
	/// Created once with six slots by the first Start; every static method here indexes it, so
	/// Start must have run before any of them.
	/// </summary>
	public static List<clsRoomMember> 	g_lis_RoomMemeber;
	
	/// <summary>
	/// Set to 1 when a member's slot is cleared or when the room is gone while a host state was
	/// set.
	/// </summary>
	public static int				g_n_RoomCloseReq;

	/// <summary>
	/// When true, Update only syncs participants and skips profile lookups, host search, host
	/// election and fight start.
	/// </summary>
	public bool						g_b_BattleMode;
	
	public static List<clsChatMsg>		g_lis_ChatMsg;

	public static int				g_n_GetURLCount;
	
	
	/// <summary>
	/// In state 1 Update runs the election, in state 2 it broadcasts "020" to find the host, and in
	/// state 3 this player answers "020" and replies to "050" with the car positions.
	/// </summary>
	public static int				g_n_RoomHost;									// 0 none, 1 Wait, 2 Not Host, 3 Host
	/// <summary>
	/// Random election number drawn with the integer Random.Range, so 100..899999; redrawn on a
	/// "032" message and on Reset.
	/// </summary>
	public static int				g_n_Self_Host_Value;
	/// <summary>
	/// Set to 1 by ReadyNow and back to 0 by Reset.
	/// </summary>
	public static int				g_n_Self_Ready;
	
	/// <summary>
	/// FightNow loads level g_n_Sel_Scene + 2; a "050" message from the host overwrites
	/// g_n_Sel_Scene.
	/// </summary>
	public static int				g_n_Sel_Car;
	public static int				g_n_Sel_Scene;
	
	/// <summary>
	/// Counts frames in which every used slot's host value is known; the election runs when it
	/// passes 30, and any unknown value or "031"/"032" message sets it back to 0.
	/// </summary>
	public static int				g_n_WaitForCheckingHost;
	
	/// <summary>
	/// 0 idle, 1 fight requested, 2 level load started; Update moves 1 to 2 so FightNow runs once
	/// per request.
	/// </summary>
	public static int				g_n_ReqFightNow;
	
	/// <summary>
	/// Static guard so the lists are built only by the first Start, even when Start runs again for
	/// later instances.
	/// </summary>
	public static bool				g_b_InitCreate;
	
	public static int				g_n_Stage_Game;

	/// <summary>
	/// Set to 1 by Send2AllCountDown locally and by a "090" message from another player.
	/// </summary>
	public static int				g_n_CountDownStart;

	public static int				g_Net_n_Result_Come;
	public static int				g_Result_Score_Got;
	
	/// <summary>
	/// Set to 1 when a host's "050" message changes g_n_Sel_Scene.
	/// </summary>
	public static int				g_n_Req_SceneIconUpdate;

	public static int				g_nRec_Daily_Score_Multi;
	public static int				g_nRec_Acc_Score_Multi;

	public static bool				g_b_Req_ReadyButtonHide;
	
	
	/// <summary>
	/// Clears the battle finish flag on every Start, builds the shared lists and host value only
	/// the first time, and reshuffles car positions every time.
	/// </summary>
	private void Start()
	{
		g_n_Battle_Finish=0;
		if( !g_b_InitCreate )
		{
			g_b_InitCreate=true;

			g_lis_RoomMemeber=new List<work_ggs.clsRoomMember>();
			
			for( int i=0; i<6; i++)
			{
				work_ggs.clsRoomMember		newRoomMemeber=new work_ggs.clsRoomMember();
				newRoomMemeber.bReqUpdate=false;
				newRoomMemeber.bUse=false;
				newRoomMemeber.nCarPos=i;
				newRoomMemeber.strName="";
				newRoomMemeber.strGoolgePlusID="";
				newRoomMemeber.strStatus="Wait";
				newRoomMemeber.nHost=0;
				newRoomMemeber.nSelCar=0;
				
				newRoomMemeber.nGetProfilePicStage=0;
				newRoomMemeber.strProfileURL="";
				newRoomMemeber.ParticipantId="none";
				
				newRoomMemeber.nReqUserSendGooglePlusID=0;
				// The texture format and size do not matter here: Load_Profile_Image loads the
				// downloaded image into this same object.
				newRoomMemeber.TexProfilePic=new Texture2D( 4,4, TextureFormat.DXT1, false );
				newRoomMemeber.nReqUserSendGooglePlusID_WaitCount=0;
				
				newRoomMemeber.nHost_Value=0;
				newRoomMemeber.nReqHostValue=0;
				newRoomMemeber.nReqHostValue_WaitCount=0;
				
				newRoomMemeber.nReqYourName=0;
				newRoomMemeber.nReqYourName_WaitCount=0;
				
				
				newRoomMemeber.Car_nColor=-1;
				newRoomMemeber.Car_nEngine=-1;
				newRoomMemeber.Car_nTurbo=-1;
				newRoomMemeber.Car_nGears=-1;
				newRoomMemeber.Car_nWheels=-1;
				newRoomMemeber.Car_nBrake=-1;
				newRoomMemeber.Car_nSusp=-1;
				
				// Network Data
				newRoomMemeber.T_EulerX=0.0f;
				newRoomMemeber.T_EulerY=0.0f;
				newRoomMemeber.T_EulerZ=0.0f;
				newRoomMemeber.T_PosX=0.0f;
				newRoomMemeber.T_PosY=0.0f;
				newRoomMemeber.T_PosZ=0.0f;
								
				newRoomMemeber.n_Come_Transform=0;
								
				newRoomMemeber.T_Pos_Lerp=0.5f;
				
				newRoomMemeber.nNet_RecieveCount=0;
				newRoomMemeber.nRank=0;

				g_lis_RoomMemeber.Add(newRoomMemeber);
			}

			
			g_lis_ChatMsg=new List<work_ggs.clsChatMsg>();
			for( int i=0; i<20 ; i++ )
			{
				clsChatMsg		newChat=new clsChatMsg();
				newChat.strMsg="";
				newChat.strName="";
				g_lis_ChatMsg.Add(newChat);
			}

			
			// Integer Random.Range excludes the upper bound, so the value lies in 100..899999 and
			// is never 0, which the election treats as unknown.
			g_n_Self_Host_Value=Mathf.FloorToInt(UnityEngine.Random.Range(100,900000) );
		}
		
		// Runs on every Start, not only the first, so start positions are reshuffled whenever this
		// component starts.
		Cal_Car_Rand_Pos();
	}
	
	/// <summary>
	/// Builds a random permutation of 0..5 and writes it into nCarPos of all six slots, used or
	/// not. Step i draws a rank r among the 6 - i positions still free and takes the r-th free
	/// position. Example: step 0 draws r = 2 and takes position 2; step 1 draws r = 2 among
	/// {0,1,3,4,5} and takes 3. The list must already hold six slots.
	/// </summary>
	public static void Cal_Car_Rand_Pos()
	{
		List<bool>		lis_bCheck = new List<bool>();
		List<int>		lis_nRandPos = new List<int>();
		for( int i=0; i<6; i++)
		{
			lis_nRandPos.Add(-1);
			lis_bCheck.Add(false);
		}
		
		int		nRandTarget;
		int		nRandWait;
		int		nPutWait=0;
		// First  RandmPos
		for( int i=0; i<6; i++ )
		{
			// nRandWait counts free positions seen so far in this scan; the position whose count
			// equals nRandTarget is taken.
			nRandWait=0;
			// Integer Random.Range excludes the upper bound, so nRandTarget lies in 0..5-i, one
			// rank per still-free position.
			nRandTarget=UnityEngine.Random.Range(0,6-i);
			
			for( int j=0; j<6 ; j++ )
			{
				if( lis_bCheck[j]==false )
				{
					if( nRandTarget == nRandWait )
					{
						lis_nRandPos[nPutWait]=j;
						lis_bCheck[j]=true;
						nPutWait++;
					}
					nRandWait++;
				}
			}
		}
		
		// A free position always exists for each step, so every entry of lis_nRandPos is set by
		// now.
		for( int i=0; i<6; i++ )
		{
			g_lis_RoomMemeber[i].nCarPos=lis_nRandPos[i];
		}
		
		lis_bCheck.Clear();
		lis_nRandPos.Clear();
	}
	
	/// <summary>
	/// Returns the number of used slots whose status is "Ready", but returns 0 as soon as any used
	/// slot is already in "Fight" or has not loaded its profile picture (stage not 5). Example:
	/// three used slots with pictures loaded, two "Ready" and one "Wait", give 2; with no used
	/// slots the result is 0.
	/// </summary>
	public static int 	GetReadyCount()
	{
		int		i;
		int		nReady;
		
		nReady=0;
		
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse )
			{
				if( g_lis_RoomMemeber[i].strStatus == "Fight" ||
					g_lis_RoomMemeber[i].nGetProfilePicStage != 5 )
				{
					return 0;
				}
			}
		}
		
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse )
			{
				if( g_lis_RoomMemeber[i].strStatus == "Ready" )
					nReady++;
			}
			
		}
		
		return nReady;
	}
	
	
	/// <summary>
	/// Packs sixteen values, joined by '~', into a "080" message and sends it unreliably to every
	/// other joined participant, so a lost packet is not resent. Floats use the invariant culture
	/// so the decimal point is '.' in any locale, matching the invariant parsing in Net_Msg_In. The
	/// receiver reads values by position: whatever is passed as fW_FL arrives as the car's moving
	/// magnitude, fW_FR, nMotType and MaxSpeed arrive as the x, y, z of its moving delta, and the
	/// quaternion goes last in w, x, y, z order.
	/// </summary>
	public static void 	SendTransform2Other(	float 	fPx, float 	fPy, float 	fPz, 
												float 	fRx, float 	fRy, float 	fRz, 
												float	fW_FL,
												float	fW_FR,
												int		nMotType,
												float	MaxSpeed,
												float	MaxEngine,
												float	BrakeTorge,
												float	fQua_w, float fQua_x, float fQua_y, float fQua_z
												)
	{
		string strOut;
		
		strOut=fPx.ToString(CultureInfo.InvariantCulture) + "~" + fPy.ToString(CultureInfo.InvariantCulture) + "~" + fPz.ToString(CultureInfo.InvariantCulture) + "~" + 
				fRx.ToString(CultureInfo.InvariantCulture) + "~" + fRy.ToString(CultureInfo.InvariantCulture) + "~" + fRz.ToString(CultureInfo.InvariantCulture);
		
		strOut+="~" + fW_FL.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + fW_FR.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + nMotType.ToString();	
		strOut+="~" + MaxSpeed.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + MaxEngine.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + BrakeTorge.ToString(CultureInfo.InvariantCulture);
		
		strOut+="~" + fQua_w.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + fQua_x.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + fQua_y.ToString(CultureInfo.InvariantCulture);
		strOut+="~" + fQua_z.ToString(CultureInfo.InvariantCulture);
		
		string		json_str;
		json_str=Convert2JSON( "080", "", GoogleGPGS.Instance().GetSelfParticipantId(), strOut );
		Net_Msg_Send_UnReliable( json_str );
	}
	
	/// <summary>
	/// Broadcasts "100" reliably and returns the local slot to "Wait". Receivers stop the sender's
	/// car, restore gravity and wheel colliders, and set the sender's slot to "Wait".
	/// </summary>
	public static void 	Send2All_Back2ChatRoom_UnfinishedGame()
	{
		string		json_str;
		json_str=Convert2JSON( "100", "", GoogleGPGS.Instance().GetSelfParticipantId(), "" );
		Net_Msg_Send_Reliable( json_str );
		
		for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
			{
				g_lis_RoomMemeber[i].strStatus="Wait";
				g_lis_RoomMemeber[i].bReqUpdate=true;
			}
		}
	}
	
	/// <summary>
	/// Broadcasts "120"; the receiving handler for "120" does the same as for "100", and the local
	/// slot also goes back to "Wait".
	/// </summary>
	public static void 	Send2All_Back2ChatRoom_CompleteGame()
	{
		string		json_str;
		json_str=Convert2JSON( "120", "", GoogleGPGS.Instance().GetSelfParticipantId(), "" );
		Net_Msg_Send_Reliable( json_str );		
	
		for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
			{
				g_lis_RoomMemeber[i].strStatus="Wait";
				g_lis_RoomMemeber[i].bReqUpdate=true;
			}
		}		
	}

	/// <summary>
	/// Requests the fight locally (Update loads the level on its next pass), broadcasts "070" so
	/// others do the same, and turns each used "Ready" slot into "Fight". Slots still in "Wait"
	/// keep that status.
	/// </summary>
	public static void	Send2AllFight()
	{
		g_n_ReqFightNow=1;
		
		string		json_str;
		json_str=Convert2JSON( "070", "", GoogleGPGS.Instance().GetSelfParticipantId(), "" );
		Net_Msg_Send_Reliable( json_str );
		
		for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].strStatus == "Ready")
			{
				g_lis_RoomMemeber[i].strStatus="Fight";
				g_lis_RoomMemeber[i].bReqUpdate=true;
			}
		}
	}
	
	/// <summary>
	/// Broadcasts "090" and raises the local countdown flag, so all players start the countdown
	/// from the same message.
	/// </summary>
	public static void	Send2AllCountDown()
	{
		string		json_str;
		json_str=Convert2JSON( "090", "", GoogleGPGS.Instance().GetSelfParticipantId(), "" );
		Net_Msg_Send_Reliable( json_str );	
		
		g_n_CountDownStart=1;
	}
	
	/// <summary>
	/// Sets the game mode and score flags in iGUICode_World and loads the level asynchronously;
	/// scene selection 0 loads level 2, selection 1 level 3.
	/// </summary>
	private void FightNow()
	{
		iGUICode_World.g_nGameMode=10;
		iGUICode_World.g_n_tmp_Acc_Score_Battle_New=0;
		iGUICode_World.g_n_RecordAllow=0;
		iGUICode_World.g_bReqSave=true;
		StartCoroutine( NewLevel( g_n_Sel_Scene+2 ) );
	}
	
	/// <summary>
	/// Yields once per frame until the asynchronous load is done.
	/// </summary>
	private IEnumerator NewLevel( int _nLevel)
	{
		AsyncOperation async=Application.LoadLevelAsync( _nLevel );
		while( !async.isDone )
		{
			float fRate=async.progress*100.0f;
			yield return null;
		}
		
	}
	
	/// <summary>
	/// Announces the local choice as a "050" message with eleven '_' separated fields: host state,
	/// scene, car, the seven tuning values and a trailing "000". Example: host state 3, scene 1,
	/// car 2, untuned car gives "3_1_2_-1_-1_-1_-1_-1_-1_-1_000". Receivers apply the scene only
	/// when the first field is 3, so only the host's choice changes everyone's scene. The local
	/// slot is then marked "Ready" with the same data.
	/// </summary>
	public static void ReadyNow()
	{
		string	strTemp=string.Empty;
		string	strOut=string.Empty;
		
		strTemp=g_n_RoomHost.ToString() 
										+ "_" + g_n_Sel_Scene.ToString() 
										+ "_" + g_n_Sel_Car.ToString();
		
		strTemp+="_" + g_nSelf_Car_Color.ToString();
		strTemp+="_" + g_nSelf_Car_Engine.ToString();
		strTemp+="_" + g_nSelf_Car_Turbo.ToString();
		strTemp+="_" + g_nSelf_Car_Gears.ToString();
		strTemp+="_" + g_nSelf_Car_Wheels.ToString();
		strTemp+="_" + g_nSelf_Car_Brake.ToString();
		strTemp+="_" + g_nSelf_Car_Susp.ToString();
		
		// The receiver reads only fields 0 to 9, so this trailing field only keeps the count at
		// eleven.
		strTemp+="_" + "000";  // Checksum
		
		strOut=Convert2JSON( "050", "", GoogleGPGS.Instance().GetSelfParticipantId(), strTemp);
		Net_Msg_Send_Reliable( strOut );
		
		
		
		for( int i=0; i< g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
			{
				g_lis_RoomMemeber[i].nSelCar=g_n_Sel_Car;
				g_lis_RoomMemeber[i].bReqUpdate=true;
				g_lis_RoomMemeber[i].strStatus="Ready";
				
				g_lis_RoomMemeber[i].Car_nColor=g_nSelf_Car_Color;
				g_lis_RoomMemeber[i].Car_nEngine=g_nSelf_Car_Engine;
				g_lis_RoomMemeber[i].Car_nTurbo=g_nSelf_Car_Turbo;
				g_lis_RoomMemeber[i].Car_nGears=g_nSelf_Car_Gears;
				g_lis_RoomMemeber[i].Car_nWheels=g_nSelf_Car_Wheels;
				g_lis_RoomMemeber[i].Car_nBrake=g_nSelf_Car_Brake;
				g_lis_RoomMemeber[i].Car_nSusp=g_nSelf_Car_Susp;
			}
		}

		g_n_Self_Ready=1;
	}
	
	
	/// <summary>
	/// Decodes the four JSON fields and dispatches on the code in field a; unknown codes fall
	/// through and do nothing. A FormatException or OverflowException from number parsing ends the
	/// handler early, and updates made before the failing parse stay in place.
	/// </summary>
	public static void Net_Msg_In( string strIn)
	{
		JSONInStream root = new JSONInStream(strIn);
		string			str_a;
		string			str_b;
		string			str_c;
		string			str_d;
		
		root.Content( "a", out str_a )
			.Content( "b", out str_b )
			.Content( "c", out str_c )
			.Content( "d", out str_d )
			.End();
		
		
		string				tempSend;
		
		
		try
		{
		switch( str_a )
		{
			case "000":		// Chatting
				// Shifts the history down one place, dropping index 19, so the new line goes in at
				// index 0; the sender's name comes from field c here, not a participant id.
				for( int i=19; i>0; i-- )
				{
					g_lis_ChatMsg[ i ].strName=g_lis_ChatMsg[i-1].strName;
					g_lis_ChatMsg[ i ].strMsg=g_lis_ChatMsg[i-1].strMsg;
				}
				g_lis_ChatMsg[0].strName=str_c;
				g_lis_ChatMsg[0].strMsg=str_d;
				break;
				
			case "010":		// GooglePlus ID Request 
				// Replies only to the asking participant in field c, with the local Google+ ID.
				tempSend=Convert2JSON( "011", "", GoogleGPGS.Instance().GetSelfParticipantId(), g_str_self_GooglePlusID );
				Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				break;
				
			case "011":		// GooglePlus ID Request Back
				// Takes the ID only for a used slot not yet answered (state not 3), so duplicate
				// replies are ignored; stage 1 makes Check_Req_Get_Profile_URL start the picture
				// lookup.
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c &&
						g_lis_RoomMemeber[i].nReqUserSendGooglePlusID != 3 )
					{
						g_lis_RoomMemeber[i].strGoolgePlusID=str_d;
						g_lis_RoomMemeber[i].nReqUserSendGooglePlusID=3;
						g_lis_RoomMemeber[i].nGetProfilePicStage=1;
						break;
					}
				}
				break;
				
			case "020":		// Find The Room Host
				// Only the host (state 3) answers; other players ignore the search.
				if( g_n_RoomHost == 3 )
				{
					tempSend=Convert2JSON( "021", "", GoogleGPGS.Instance().GetSelfParticipantId(), g_str_self_GooglePlusID );
					Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				}
				break;
				
			case "021":		// Find The Room Host  Back
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c )
					{
						g_lis_RoomMemeber[i].nHost=1;
						g_lis_RoomMemeber[i].bReqUpdate=true;
						break;
					}
				}
				// Set even when no slot matched the sender, which stops the "020" resends in
				// Update.
				g_n_Find_The_Room_Host=2;
				break;
				
			case "030":		// Check The Host Value
				tempSend=Convert2JSON( "031", "", 
				                      GoogleGPGS.Instance().GetSelfParticipantId(), 
				                      g_n_Self_Host_Value.ToString() );
				Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				break;
				
			case "031":		// Check The Host Value  Back
				// A reply resets the election wait, so the election needs another 31 frames with
				// every value known.
				g_n_WaitForCheckingHost=0;
				if( int.Parse(str_d) == g_n_Self_Host_Value )
				{
					// Same Value!!  Change Value each other!!
					tempSend=Convert2JSON( "032", "", string.Empty, string.Empty );
					// On equal values the other player is told to redraw; nothing is stored here,
					// so nReqHostValue stays 1 and the "030" request is resent after 31 frames,
					// fetching the redrawn value.
					Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				}
				else
				{
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse && 
							g_lis_RoomMemeber[i].ParticipantId == str_c )
						{
							g_lis_RoomMemeber[i].nHost_Value=int.Parse( str_d );
							g_lis_RoomMemeber[i].nReqHostValue=2;
							break;
						}
					}
				}
				break;
				
			case "032":		// Refind Host Value
				g_n_WaitForCheckingHost=0;
				// Redraws the local value in 100..899999 and writes it into the local slot so the
				// local election sees it.
				g_n_Self_Host_Value=Mathf.FloorToInt(UnityEngine.Random.Range(100,900000) );
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
					{
						g_lis_RoomMemeber[i].nHost_Value=g_n_Self_Host_Value;
						break;
					}
				}
				break;
				
			case "040":		// Check My Name
				tempSend=Convert2JSON( "041", "", 
				                      GoogleGPGS.Instance().GetSelfParticipantId(), 
				                      g_str_self_GooglePlus_Name );
				Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				break;
				
			case "041":		// CheckMy Name  Back
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c )
					{
						// Stores the replied name and marks it known, so Check_Req_Get_Profile_URL
						// stops resending "040".
						g_lis_RoomMemeber[i].strName=	str_d;
						g_lis_RoomMemeber[i].nReqYourName=2;
						g_lis_RoomMemeber[i].bReqUpdate=true;
						break;
					}
				}
				break;
				
			case "050":		// SelectCode Car&Map
				string[]	strTemp;
				
				// ReadyNow sends eleven fields; ten or more are needed here because fields 0 to 9
				// are read. A payload with fewer fields is not applied, but a host still answers
				// with positions below.
				strTemp=str_d.Split( '_' );
				
				int		n_Car_In;
				int		n_Scene_In;
				int		n_Host_In;
				int		n_Step;
				int		n_nColor;
				int		n_nEngine;
				int		n_nTurbo;
				int		n_nGears;
				int		n_nWheels;
				int		n_nBrake;
				int		n_nSusp;
				
				
				string	tempOut;
				
				if( strTemp.Length >= 10 )
				{
					tempOut=strTemp[0];
					n_Host_In=int.Parse(tempOut);
					
					tempOut=strTemp[1];
					n_Scene_In=int.Parse(tempOut);
					
					tempOut=strTemp[2];
					n_Car_In=int.Parse(tempOut);				
				
					// Host state 3 in the first field means the sender is the host, so its scene
					// choice becomes the local one.
					if( n_Host_In == 3 )
					{
						g_n_Sel_Scene=n_Scene_In;
						g_n_Req_SceneIconUpdate=1;
					}
		
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse && 
							g_lis_RoomMemeber[i].ParticipantId == str_c )
						{
							g_lis_RoomMemeber[i].nSelCar=n_Car_In;
							g_lis_RoomMemeber[i].strStatus="Ready";
							g_lis_RoomMemeber[i].bReqUpdate=true;
							
							if( strTemp.Length >= 10 )
							{
								tempOut=strTemp[3];
								n_nColor=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nColor=n_nColor;
								
								tempOut=strTemp[4];
								n_nEngine=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nEngine=n_nEngine;
								
								tempOut=strTemp[5];
								n_nTurbo=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nTurbo=n_nTurbo;
								
								tempOut=strTemp[6];
								n_nGears=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nGears=n_nGears;
								
								tempOut=strTemp[7];
								n_nWheels=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nWheels=n_nWheels;
								
								tempOut=strTemp[8];
								n_nBrake=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nBrake=n_nBrake;
								
								tempOut=strTemp[9];
								n_nSusp=int.Parse(tempOut);				
								g_lis_RoomMemeber[i].Car_nSusp=n_nSusp;	
							}
							
							break;
						}
					}
				}
				
				// When the local player is host, it replies to the sender alone with a "060"
				// listing each used slot as participant id and position, '~' separated, followed
				// by "000". Example with two used slots: "idA~4~idB~1~000".
				if( g_n_RoomHost == 3 )
				{
					string		strAllData;
					int			nWaitCount=0;
					
					strAllData="";
					
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse )
						{
							if( nWaitCount == 0 )
							{
								strAllData+=g_lis_RoomMemeber[i].ParticipantId + "~" + 
									g_lis_RoomMemeber[i].nCarPos.ToString();	
							}
							else
							{
								strAllData+="~" + g_lis_RoomMemeber[i].ParticipantId + "~" + 
									g_lis_RoomMemeber[i].nCarPos.ToString();	
							}
							nWaitCount++;
						}
					}
					
					strAllData+="~" + "000";
					
					tempSend=Convert2JSON( "060", "", GoogleGPGS.Instance().GetSelfParticipantId(), strAllData );
					Net_Msg_Send_Reliable_2_Someone( str_c, tempSend );
				}
				break;
				
			
			case "060":		// Pos Update
				string[]		strPosData;
				// Values come in id, position pairs, so the scan steps by two; the trailing "000"
				// sits at an even index, matches no participant and is skipped, and a missing
				// position after an id is also skipped.
				strPosData=str_d.Split( '~' );
				
				for( int j=0; j<strPosData.Length;  j+=2 )
				{
				
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse && 
							g_lis_RoomMemeber[i].ParticipantId == strPosData[j] )
						{
							if( strPosData.Length > (j+1) )
							{
								
								tempOut=strPosData[j+1];
								g_lis_RoomMemeber[i].nCarPos=int.Parse(tempOut);
							}
						
							break;
						}
					}
				
				}
				
				break;
				
			case "070":		// Fight Now
				// Requests the local fight only if the local player holds a used slot; every used
				// "Ready" slot becomes "Fight" as in Send2AllFight.
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse )
					{
						if( g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
						{
							g_n_ReqFightNow=1;
						}
						if( g_lis_RoomMemeber[i].strStatus == "Ready")
						{
							g_lis_RoomMemeber[i].strStatus="Fight";
							g_lis_RoomMemeber[i].bReqUpdate=true;
						}
					}
				}
				break;
				
				
			case "080":		// Player Transform Data
				string[]		strTransformData;
				// Splits on both '~' and '_'; fewer than sixteen values drops the message, extra
				// values are ignored.
				strTransformData=str_d.Split( '~', '_' );
				
				if( strTransformData.Length < 16 )
					break;
				
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c )
					{
						if( g_lis_RoomMemeber[i].CAR__AI != null )
						{
							// Raised to 1 before parsing and to 2 only after every target is
							// written, so a message that fails to parse midway leaves it at 1.
							g_lis_RoomMemeber[i].CAR__AI.g_Net_n_Transform_In=1;  // Set Rot at least ONE time!! 
							
							tempOut=strTransformData[0];
							g_lis_RoomMemeber[i].T_PosX=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].v3_Pos.x=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[1];
							// The received Y position is raised by 0.05 before it is stored in
							// both T_PosY and v3_Pos.y.
							g_lis_RoomMemeber[i].T_PosY=float.Parse(tempOut, CultureInfo.InvariantCulture) +0.05f;
							g_lis_RoomMemeber[i].v3_Pos.y=float.Parse(tempOut, CultureInfo.InvariantCulture) +0.05f;
							
							tempOut=strTransformData[2];
							g_lis_RoomMemeber[i].T_PosZ=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].v3_Pos.z=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[3];
							g_lis_RoomMemeber[i].T_EulerX=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].v3_Euler.x=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[4];
							g_lis_RoomMemeber[i].T_EulerY=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].v3_Euler.y=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[5];
							g_lis_RoomMemeber[i].T_EulerZ=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].v3_Euler.z=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							g_lis_RoomMemeber[i].n_Come_Transform=1;
							
							tempOut=strTransformData[6];
							g_lis_RoomMemeber[i].CAR__AI.g_f_Moving_Magnitude=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							Vector3		tgt_Vector3;
							tempOut=strTransformData[7];
							tgt_Vector3.x=float.Parse(tempOut, CultureInfo.InvariantCulture);
							tempOut=strTransformData[8];
							tgt_Vector3.y=float.Parse(tempOut, CultureInfo.InvariantCulture);
							tempOut=strTransformData[9];
							tgt_Vector3.z=float.Parse(tempOut, CultureInfo.InvariantCulture);
							g_lis_RoomMemeber[i].CAR__AI.g_v3_Moving_delta=tgt_Vector3;

							tempOut=strTransformData[10];
							g_lis_RoomMemeber[i].CP_MaxEngine=float.Parse(tempOut, CultureInfo.InvariantCulture);

							tempOut=strTransformData[11];
							g_lis_RoomMemeber[i].CP_BrakeTorque=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[12];
							g_lis_RoomMemeber[i].T_Qua.w=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[13];
							g_lis_RoomMemeber[i].T_Qua.x=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[14];
							g_lis_RoomMemeber[i].T_Qua.y=float.Parse(tempOut, CultureInfo.InvariantCulture);
							
							tempOut=strTransformData[15];
							g_lis_RoomMemeber[i].T_Qua.z=float.Parse(tempOut, CultureInfo.InvariantCulture);
					
							// The target and the current network position and rotation are both
							// set to the received values.
							g_lis_RoomMemeber[i].CAR__AI.g_Net_v3_Target_Pos=g_lis_RoomMemeber[i].v3_Pos;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_qua_Target_Rot=g_lis_RoomMemeber[i].T_Qua;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_v3_Rot=
												g_lis_RoomMemeber[i].v3_Euler;
				
							
							g_lis_RoomMemeber[i].CAR__AI.g_Net_v3_Pos
											=g_lis_RoomMemeber[i].v3_Pos;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_Qua_Rot
											=g_lis_RoomMemeber[i].T_Qua;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_n_Transform_In=2;
						}
					}
				}
				break;
				

			case "090":		// Count Down Start
				g_n_CountDownStart=1;
	
				break;
				
			// For the sender's slot: zeroes the car's moving delta, turns gravity on, leaves
			// g_Net_b_PlayerQuit true and re-enables the wheel colliders, then sets the status
			// back to "Wait".
			case "100":		// Player Quit Game (Both. Finish or Game over, (Wait for Restart 
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c )
					{
						if( g_lis_RoomMemeber[i].CAR__AI != null )
						{
							g_lis_RoomMemeber[i].CAR__AI.g_v3_Moving_delta=Vector3.zero;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_b_PlayerQuit=false;
							g_lis_RoomMemeber[i].CAR__AI.rigidbody.useGravity=true;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_b_PlayerQuit=true;
							g_lis_RoomMemeber[i].CAR__AI.Enable_Wheel_Collider();
						}
						
						g_lis_RoomMemeber[i].strStatus="Wait";
						g_lis_RoomMemeber[i].bReqUpdate=true;
					}
				}
				break;
			
			case "110":		// Ranking ( Front Player -> Back Player ) 
				// Stored as received; g_Net_n_Result_Come tells other code a ranking has arrived.
				g_Net_str_Rank=str_d;
				g_Net_n_Result_Come=1;
				break;
				
			case "120":		// Player Quit Game (Both. Finish, Wait For Restart & Back Chat Room
				for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
				{
					if( g_lis_RoomMemeber[i].bUse && 
						g_lis_RoomMemeber[i].ParticipantId == str_c )
					{
						if( g_lis_RoomMemeber[i].CAR__AI != null )
						{
							g_lis_RoomMemeber[i].CAR__AI.g_v3_Moving_delta=Vector3.zero;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_b_PlayerQuit=false;
							g_lis_RoomMemeber[i].CAR__AI.rigidbody.useGravity=true;
							g_lis_RoomMemeber[i].CAR__AI.g_Net_b_PlayerQuit=true;
							g_lis_RoomMemeber[i].CAR__AI.Enable_Wheel_Collider();
						}
						
						g_lis_RoomMemeber[i].strStatus="Wait";
						g_lis_RoomMemeber[i].bReqUpdate=true;
					}
				}
				break;
			
			case "130":		// Create Trap 
				// strTemp is declared in the "050" section but is in scope across the whole switch
				// block, so it is reused here. Eight values are needed: trap id, position x, y, z
				// and rotation w, x, y, z.
				strTemp=str_d.Split( '_' );
				
				if( strTemp.Length >= 8 )
				{
					
					CreateTraps.g_Net_str_Traps=strTemp[0];
					
					string		strTrapValue;
					Vector3		v3_TrapPos;
					strTrapValue=strTemp[1];
					v3_TrapPos.x=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					strTrapValue=strTemp[2];
					v3_TrapPos.y=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					strTrapValue=strTemp[3];
					v3_TrapPos.z=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					CreateTraps.g_Net_v3_pos=v3_TrapPos;
					
					Quaternion		qua_TrapRot;
					strTrapValue=strTemp[4];
					qua_TrapRot.w=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					strTrapValue=strTemp[5];
					qua_TrapRot.x=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					strTrapValue=strTemp[6];
					qua_TrapRot.y=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					strTrapValue=strTemp[7];
					qua_TrapRot.z=float.Parse( strTrapValue, CultureInfo.InvariantCulture );
					CreateTraps.g_Net_Qua_Rot=qua_TrapRot;

					// Raised last, after the id, position and rotation are all stored, so a parse
					// failure never leaves a creation request with partial data.
					CreateTraps.g_Net_b_ReqCreate=true;
				}
				break;
				
				
			case "140":		// Car_Touch
				string		strTouchValue;
				// Eight values are needed: touch type, position x, y, z and rotation w, x, y, z;
				// the sender's car is moved to that pose before Car_Touch_Ctrl runs with the type.
				strTemp=str_d.Split( '_' );
				
				if( strTemp.Length >= 8 )
				{
					int		nType;
					
					strTouchValue=strTemp[0];
					nType=int.Parse(strTouchValue);
					
					Vector3		v3_TouchPos;
					strTouchValue=strTemp[1];
					v3_TouchPos.x=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					strTouchValue=strTemp[2];
					v3_TouchPos.y=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					strTouchValue=strTemp[3];
					v3_TouchPos.z=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					
					Quaternion		qua_TouchRot;
					strTouchValue=strTemp[4];
					qua_TouchRot.w=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					strTouchValue=strTemp[5];
					qua_TouchRot.x=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					strTouchValue=strTemp[6];
					qua_TouchRot.y=float.Parse( strTouchValue, CultureInfo.InvariantCulture );
					strTouchValue=strTemp[7];
					qua_TouchRot.z=float.Parse( strTouchValue, CultureInfo.InvariantCulture );							
					
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse && 
							g_lis_RoomMemeber[i].ParticipantId == str_c )
						{
							if( g_lis_RoomMemeber[i].CAR__AI != null )
							{
								g_lis_RoomMemeber[i].CAR__AI.transform.position=v3_TouchPos;
								g_lis_RoomMemeber[i].CAR__AI.transform.rotation=qua_TouchRot;
								g_lis_RoomMemeber[i].CAR__AI.Car_Touch_Ctrl( nType);
							}
						}
					}					
				}
				break;
		}
		}
		catch( System.FormatException )
		{
			// A message whose numbers cannot be read is dropped.
		}
		catch( System.OverflowException )
		{
			// A message whose numbers are out of range is dropped.
		}
	}
	
	
	/// <summary>
	/// Sends a reliable broadcast with code _strType and values in fields c and d, field b empty.
	/// </summary>
	public static void Send_Hash_Msg( string _strType, string _strValue0, string _strValue1 )
	{
		JSONOutStream 		sendOut=new JSONOutStream();
		
		sendOut.Content( "a", _strType )
				.Content( "b", "" )
				.Content( "c", _strValue0  )
				.Content( "d", _strValue1 )
				.End();
		
		string 		SendResult=sendOut.Serialize();
		Net_Msg_Send_Reliable( SendResult );
	}
	
	/// <summary>
	/// Builds a chat message with the local name and feeds it to Net_Msg_In first, because the
	/// broadcast skips the sender and the line would otherwise not appear in the local history.
	/// </summary>
	public static void Send_Chat_Msg( string strChat )
	{
		JSONOutStream 		newOut=new JSONOutStream();
		
		newOut.Content( "a", "000" )
				.Content( "b", "" )
				.Content( "c", g_str_self_GooglePlus_Name  )
				.Content( "d", strChat )
				.End();
				
		string 		SendResult=newOut.Serialize();
		Net_Msg_In( SendResult );
		Net_Msg_Send_Reliable( SendResult );
	}

	/// <summary>
	/// Sends reliably to one participant and returns true only when a room exists, the local id is
	/// known, and the recipient is in the room's list with Joined status. Otherwise it returns
	/// false and sends nothing; the first-contact step in Check_Req_Get_Profile_URL only advances a
	/// request state when this returns true.
	/// </summary>
	public static bool Net_Msg_Send_Reliable_2_Someone( string recipientId, string strOut )
	{
		GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
		if (room != null)
		{
            string selfId = GoogleGPGS.Instance().GetSelfParticipantId();
            if (selfId != null && 
			    room.participants != null && 
                room.participants.Count > 0)
            {
                for (int i = 0; i < room.participants.Count; i++)
                {
                    GoogleParticipant participant = room.participants[i];
                    if (participant != null)
                    {
                        string participantId = participant.participantId;

                        if ((participantId != null) && (participantId == recipientId))
                        {
                            if (participant.status == ParticipantStatus.Joined) // 2 is STATUS_JOINED and will be there on initializatio usually
                            {
                                // The message string travels as UTF-8 bytes.
                                byte[] data = System.Text.Encoding.UTF8.GetBytes(strOut);
                                GoogleGPGS.Instance().SendReliableMessage(room.roomId, recipientId, data);
							    return true;
                            }
                        }
                    }
                }
            }
			
		}
		
		return false;
	}
	
	/// <summary>
	/// Sends reliably to every joined participant except the local one; with no room, no local id
	/// or no participants it sends nothing and gives no result.
	/// </summary>
	public static void Net_Msg_Send_Reliable( string strOut )
	{
		GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
		if (room != null)
		{
            string selfId = GoogleGPGS.Instance().GetSelfParticipantId();
            if (selfId != null && 
			    room.participants != null && 
                room.participants.Count > 0)
            {
				byte[] data = System.Text.Encoding.UTF8.GetBytes(strOut);
                for (int i = 0; i < room.participants.Count; i++)
                {
                    GoogleParticipant participant = room.participants[i];
                    if (participant != null)
                    {
                        if (participant.status == ParticipantStatus.Joined) // 2 is STATUS_JOINED and will be there on initializatio usually
                        {
                            string participantId = participant.participantId;

                            if (participantId != null && !participantId.Equals(selfId))
                            {
                                // send to the people who are joined and not me
								GoogleGPGS.Instance().SendReliableMessage(room.roomId, participantId, data);
                            }
                        }
                    }
                }
            }
            
		}
	}
	
	/// <summary>
	/// Same recipients as Net_Msg_Send_Reliable, but through the unreliable channel.
	/// </summary>
	public static void Net_Msg_Send_UnReliable( string strOut )
	{
		GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
		if (room != null)
		{
            string selfId = GoogleGPGS.Instance().GetSelfParticipantId();
            if (selfId != null && 
			    room.participants != null && 
                room.participants.Count > 0)
            {
				byte[] data = System.Text.Encoding.UTF8.GetBytes(strOut);
                for (int i = 0; i < room.participants.Count; i++)
                {
                    GoogleParticipant participant = room.participants[i];
                    if (participant != null)
                    {
                        if (participant.status == ParticipantStatus.Joined) // 2 is STATUS_JOINED and will be there on initializatio usually
                        {
                            string participantId = participant.participantId;

                            if (participantId != null && !participantId.Equals(selfId))
                            {
                                // send to the people who are joined and not me
								GoogleGPGS.Instance().SendUnreliableMessage(room.roomId, participantId, data);
                            }
                        }
                    }
                }
            }
            
		}
	}

	/// <summary>
	/// Drives the per-member requests each frame outside battle mode: starts picture lookups at
	/// stage 1, resends pending Google+ ID, host value and name requests every 31 frames, and makes
	/// first contact with members not yet asked.
	/// </summary>
	void Check_Req_Get_Profile_URL()
	{
		int 		i;
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			// Check GetProfileImg
			if( g_lis_RoomMemeber[i].nGetProfilePicStage == 1 )
			{
				// Moving to stage 2 before starting the coroutine keeps the lookup from being
				// started again on the next frame.
				g_lis_RoomMemeber[i].nGetProfilePicStage = 2;
				StartCoroutine( GetImageURL( i, g_lis_RoomMemeber[i].strGoolgePlusID ) );
			}
		}
		
		
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].nReqUserSendGooglePlusID == 1 )
			{
				// Each pending slot has its own counter; on the 31st frame it resets to 0 and the
				// request goes out again, whether or not the send succeeds.
				g_lis_RoomMemeber[i].nReqUserSendGooglePlusID_WaitCount++;
				// User GooglePlus Name Request
				if( g_lis_RoomMemeber[i].nReqUserSendGooglePlusID_WaitCount > 30 )
				{
					g_lis_RoomMemeber[i].nReqUserSendGooglePlusID_WaitCount=0;
					
					string		json_str;
					json_str=Convert2JSON( "010", "", 
					                      GoogleGPGS.Instance().GetSelfParticipantId(), 
					                      "" );
					if( Net_Msg_Send_Reliable_2_Someone( g_lis_RoomMemeber[i].ParticipantId, json_str ) )
					{
					}
				}
			}
		}
		
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].nReqHostValue == 1 )
			{
				g_lis_RoomMemeber[i].nReqHostValue_WaitCount++;
				if( g_lis_RoomMemeber[i].nReqHostValue_WaitCount > 30 )
				{
					g_lis_RoomMemeber[i].nReqHostValue_WaitCount=0;
					string		json_str;
					json_str=Convert2JSON( "030", "", 
					                      GoogleGPGS.Instance().GetSelfParticipantId(), 
					                      "" );
					if( Net_Msg_Send_Reliable_2_Someone( g_lis_RoomMemeber[i].ParticipantId, json_str ) )
					{
					}
				}
			}
		}
			
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].nReqYourName == 1 )
			{
				g_lis_RoomMemeber[i].nReqYourName_WaitCount++;
				if( g_lis_RoomMemeber[i].nReqYourName_WaitCount > 30 )
				{
					g_lis_RoomMemeber[i].nReqYourName_WaitCount=0;
					string		json_str;
					json_str=Convert2JSON( "040", "", 
					                      GoogleGPGS.Instance().GetSelfParticipantId(), 
					                      "" );
					if( Net_Msg_Send_Reliable_2_Someone( g_lis_RoomMemeber[i].ParticipantId, json_str ) )
					{
					}
				}
			}
		}
		
		
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			// Handles slots with no picture stage and no ID request yet, so it repeats each frame
			// until their state changes.
			if( g_lis_RoomMemeber[i].bUse &&
				g_lis_RoomMemeber[i].nGetProfilePicStage == 0 && 
				g_lis_RoomMemeber[i].nReqUserSendGooglePlusID == 0 )
			{
				if( g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
				{
					// The local slot takes the local ID once it is longer than five characters,
					// skipping the network request; state 2 keeps this pass from running for it
					// again.
					if( g_str_self_GooglePlusID.Length>5 && 
						g_lis_RoomMemeber[i].strGoolgePlusID != g_str_self_GooglePlusID )
					{
						g_lis_RoomMemeber[i].strGoolgePlusID=g_str_self_GooglePlusID;
						g_lis_RoomMemeber[i].nGetProfilePicStage = 1;
						g_lis_RoomMemeber[i].nReqUserSendGooglePlusID=2;
						
					}
				}
				else if( GoogleGPGS.Instance().GetSelfParticipantId().Length>5 && 
						g_lis_RoomMemeber[i].ParticipantId.Length>5 )
				{
					// For another member, once both ids are longer than five characters, "010" is
					// sent, and only a delivered request sets state 1; an undelivered one is tried
					// again next frame.
					string		json_str;
		
					json_str=Convert2JSON( "010", "", 
					                      GoogleGPGS.Instance().GetSelfParticipantId(), 
					                      "" );
					if( Net_Msg_Send_Reliable_2_Someone( g_lis_RoomMemeber[i].ParticipantId, json_str ) )
					{
						g_lis_RoomMemeber[i].nReqUserSendGooglePlusID=1;
					}
				}
			}
		}
	}

	/// <summary>
	/// Serialises the four values under keys a, b, c and d, the same keys Net_Msg_In reads.
	/// </summary>
	public static string Convert2JSON( string _a, string _b, string _c, string _d )
	{
		
		JSONOutStream 		sendOut=new JSONOutStream();
		
		sendOut.Content( "a", _a )
				.Content( "b", _b  )
				.Content( "c", _c )
				.Content( "d", _d )
				.End();
				
		string 		SendResult=sendOut.Serialize();
		
		return SendResult;
	}
	
	/// <summary>
	/// Frees every slot, clears the chat history and puts the lobby statics back to their starting
	/// values with a newly drawn host value. CAR__AI, the received transforms and the profile
	/// textures stay as they are, and the lists must already exist.
	/// </summary>
	public static void Reset()
	{
		for( int i=0; i<g_lis_RoomMemeber.Count; i++)
		{
			g_lis_RoomMemeber[i].bReqUpdate=false;
			g_lis_RoomMemeber[i].bUse=false;
			g_lis_RoomMemeber[i].nCarPos=i;
			g_lis_RoomMemeber[i].strName="";
			g_lis_RoomMemeber[i].strGoolgePlusID="";
			g_lis_RoomMemeber[i].strStatus="Wait";
			g_lis_RoomMemeber[i].nHost=0;
			g_lis_RoomMemeber[i].nSelCar=0;
			
			g_lis_RoomMemeber[i].nGetProfilePicStage=0;
			g_lis_RoomMemeber[i].strProfileURL="";
			g_lis_RoomMemeber[i].ParticipantId="none";
			
			g_lis_RoomMemeber[i].nReqUserSendGooglePlusID=0;
			g_lis_RoomMemeber[i].nReqUserSendGooglePlusID_WaitCount=0;
			
			g_lis_RoomMemeber[i].nGetProfilePicStage=0;
			
			g_lis_RoomMemeber[i].nHost_Value=0;
			g_lis_RoomMemeber[i].nReqHostValue=0;
			g_lis_RoomMemeber[i].nReqHostValue_WaitCount=0;
			
			g_lis_RoomMemeber[i].nReqYourName=0;
			g_lis_RoomMemeber[i].nReqYourName_WaitCount=0;
			
			g_lis_RoomMemeber[i].Car_nColor=-1;
			g_lis_RoomMemeber[i].Car_nEngine=-1;
			g_lis_RoomMemeber[i].Car_nTurbo=-1;
			g_lis_RoomMemeber[i].Car_nGears=-1;
			g_lis_RoomMemeber[i].Car_nWheels=-1;
			g_lis_RoomMemeber[i].Car_nBrake=-1;
			g_lis_RoomMemeber[i].Car_nSusp=-1;
			
			g_lis_RoomMemeber[i].nRank=0;
		}
		
		
		for( int i=0; i<g_lis_ChatMsg.Count; i++)
		{
			g_lis_ChatMsg[i].strMsg="";
			g_lis_ChatMsg[i].strName="";
		}
		
		g_n_Find_The_Room_Host=0;
		g_n_Find_The_Room_Host_Count=0;
		g_n_RoomHost=0;
		g_n_WaitForCheckingHost=0;

		
		g_nSelf_Car_Color=-1;
		g_nSelf_Car_Engine=-1;
		g_nSelf_Car_Turbo=-1;
		g_nSelf_Car_Gears=-1;
		g_nSelf_Car_Wheels=-1;
		g_nSelf_Car_Brake=-1;
		g_nSelf_Car_Susp=-1;
		
		g_n_Self_Host_Value=Mathf.FloorToInt(UnityEngine.Random.Range(100,900000) );
		g_n_Self_Ready=0;
		g_n_Sel_Car=0;
		g_n_Sel_Scene=0;
		g_n_WaitForCheckingHost=0;
		
		g_n_ReqFightNow=0;
		

		g_n_Stage_Game=0;

		g_n_CountDownStart=0;
		
		g_n_Battle_Finish=0;
	}
	
	public static void Member_Remove( string _ParticipantId, string _Name )
	{
		// Find The New Room Host
		int 		i;
		// Clears the used slot matching the id; its ParticipantId becomes "" so later calls for
		// the same id match nothing. If that slot was the host, the used slot with the highest
		// host value becomes host, the lowest index winning a tie because the comparison is
		// strict. Example: remaining values 500 and 700 make the 700 slot host; if that is the
		// local player, it takes state 3 and reshuffles start positions.
		bool 		b_HostChange=false;
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			// Check ParticipantId 
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].ParticipantId == _ParticipantId)
			{
				if( g_lis_RoomMemeber[i].nHost == 1)
				{
					b_HostChange=true;
				}
				
				g_lis_RoomMemeber[i].nCarPos=i;
				g_lis_RoomMemeber[i].strName="";
				g_lis_RoomMemeber[i].strGoolgePlusID="";
				g_lis_RoomMemeber[i].strStatus="Wait";
				g_lis_RoomMemeber[i].nHost=0;
				g_lis_RoomMemeber[i].nSelCar=0;
				
				g_lis_RoomMemeber[i].nGetProfilePicStage=0;
				g_lis_RoomMemeber[i].strProfileURL="";
				g_lis_RoomMemeber[i].ParticipantId="";
				
				g_lis_RoomMemeber[i].bReqUpdate=true;
				g_lis_RoomMemeber[i].bUse=false;
				
				g_lis_RoomMemeber[i].Car_nColor=-1;
				g_lis_RoomMemeber[i].Car_nEngine=-1;
				g_lis_RoomMemeber[i].Car_nTurbo=-1;
				g_lis_RoomMemeber[i].Car_nGears=-1;
				g_lis_RoomMemeber[i].Car_nWheels=-1;
				g_lis_RoomMemeber[i].Car_nBrake=-1;
				g_lis_RoomMemeber[i].Car_nSusp=-1;
				
				// A car still in the scene gets its motion cleared, gravity back and wheel
				// colliders re-enabled.
				if( g_lis_RoomMemeber[i].CAR__AI != null )
				{
					g_lis_RoomMemeber[i].CAR__AI.g_v3_Moving_delta=Vector3.zero;
					g_lis_RoomMemeber[i].CAR__AI.g_Net_b_PlayerQuit=false;
					g_lis_RoomMemeber[i].CAR__AI.rigidbody.useGravity=true;
					g_lis_RoomMemeber[i].CAR__AI.Enable_Wheel_Collider();
				}
				
				g_n_RoomCloseReq=1;
			}
		}
		
		if( b_HostChange )
		{
			int 		nHigh=-1;
			int 		nFindLoc=-1;
			
			for( i=0; i<g_lis_RoomMemeber.Count; i++ )
			{
				if( g_lis_RoomMemeber[i].bUse )
				{
					if( g_lis_RoomMemeber[i].nHost_Value > nHigh )
					{
						nHigh=g_lis_RoomMemeber[i].nHost_Value;
						nFindLoc=i;
					}
				}
			}
			
			if( nFindLoc != -1 )
			{
				if( nFindLoc >=0 && nFindLoc < g_lis_RoomMemeber.Count )
				{
					g_lis_RoomMemeber[nFindLoc].nHost=1;
					g_lis_RoomMemeber[nFindLoc].bReqUpdate=true;
					if( g_lis_RoomMemeber[nFindLoc].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
					{
						g_n_RoomHost=3;
						
						Cal_Car_Rand_Pos();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Puts a participant into the first free slot unless a used slot already holds that id; with
	/// all six slots used nothing happens. The local player gets its own host value and name marked
	/// known and the host flag if already host; another player gets host value and name requests in
	/// state 1, which Check_Req_Get_Profile_URL resends until answered.
	/// </summary>
	public static void Member_Add( string _ParticipantId, string _Name )
	{
		int i;
		bool b_Dup=false;
		for( i=0; i<g_lis_RoomMemeber.Count; i++ )
		{
			if( g_lis_RoomMemeber[i].bUse && 
				g_lis_RoomMemeber[i].ParticipantId == _ParticipantId )
			{
				b_Dup=true;
				break;
			}
		}
		
		if( !b_Dup )
		{
			for( i=0; i<g_lis_RoomMemeber.Count; i++ )
			{
				if( !g_lis_RoomMemeber[i].bUse )
				{
					g_lis_RoomMemeber[i].nCarPos=i;
					g_lis_RoomMemeber[i].strName=_Name;
					g_lis_RoomMemeber[i].strGoolgePlusID="";
					g_lis_RoomMemeber[i].strStatus="Wait";
					g_lis_RoomMemeber[i].nHost=0;
					g_lis_RoomMemeber[i].nSelCar=0;
					
					g_lis_RoomMemeber[i].nGetProfilePicStage=0;
					g_lis_RoomMemeber[i].nReqUserSendGooglePlusID=0;
					g_lis_RoomMemeber[i].strProfileURL="";
					g_lis_RoomMemeber[i].ParticipantId=_ParticipantId;
					
					if( g_lis_RoomMemeber[i].ParticipantId == GoogleGPGS.Instance().GetSelfParticipantId() )
					{
						if( g_n_RoomHost == 3 )
						{
							g_lis_RoomMemeber[i].nHost=1;
						}
						
						g_lis_RoomMemeber[i].nHost_Value=g_n_Self_Host_Value;
						g_lis_RoomMemeber[i].nReqHostValue=2;
						g_lis_RoomMemeber[i].nReqYourName=2;
					}
					else
					{
						g_lis_RoomMemeber[i].nReqHostValue=1;
						g_lis_RoomMemeber[i].nReqYourName=1;
					}
					
					g_lis_RoomMemeber[i].bReqUpdate=true;
					g_lis_RoomMemeber[i].bUse=true;
					break;
				}
			}
		}
	}

	
	/// <summary>
	/// Called each frame: joined participants with ids longer than five characters are added,
	/// duplicates being ignored by Member_Add, and any other listed participant is removed. When
	/// the room is gone and the host state is 2 or 3, every slot is freed, the host state returns
	/// to 0 and a room close is requested; with state 0 or 1 nothing changes.
	/// </summary>
	void Check_Change_ggs_participant_2_game()
	{
		int				i;
		
		GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
		if (room != null)
		{
            string selfId = GoogleGPGS.Instance().GetSelfParticipantId();
            if (selfId != null && 
			    room.participants != null && 
                room.participants.Count > 0)
            {
				 for (int j = 0; j < room.participants.Count; j++)
                {
                    GoogleParticipant participant = room.participants[j];
                    if (participant != null)
                    {
                        if (participant.status == ParticipantStatus.Joined) // 2 is STATUS_JOINED and will be there on initializatio usually
                        {
                            if (participant.participantId.Length > 5)
                            {
                                Member_Add( participant.participantId, participant.displayName );
                            }
                        }
                        else
                        {
                            if (participant.participantId.Length > 5)
                            {
                                Member_Remove( participant.participantId, participant.displayName );
                            }
                        }
                    }
                }
            }
            
		}
		else if( g_n_RoomHost > 1 )
		{
			for( i=0; i<g_lis_RoomMemeber.Count; i++ )
			{
				if( g_lis_RoomMemeber[i].bUse )
				{
					{
						g_lis_RoomMemeber[i].nCarPos=i;
						g_lis_RoomMemeber[i].strName="";
						g_lis_RoomMemeber[i].strGoolgePlusID="";
						g_lis_RoomMemeber[i].strStatus="Wait";
						g_lis_RoomMemeber[i].nHost=0;
						g_lis_RoomMemeber[i].nSelCar=0;
						
						g_lis_RoomMemeber[i].nGetProfilePicStage=0;
						g_lis_RoomMemeber[i].strProfileURL="";
						g_lis_RoomMemeber[i].ParticipantId="";
						
						g_lis_RoomMemeber[i].bReqUpdate=true;
						g_lis_RoomMemeber[i].bUse=false;
						
						g_lis_RoomMemeber[i].Car_nColor=-1;
						g_lis_RoomMemeber[i].Car_nEngine=-1;
						g_lis_RoomMemeber[i].Car_nTurbo=-1;
						g_lis_RoomMemeber[i].Car_nGears=-1;
						g_lis_RoomMemeber[i].Car_nWheels=-1;
						g_lis_RoomMemeber[i].Car_nBrake=-1;
						g_lis_RoomMemeber[i].Car_nSusp=-1;
					}
				}
			}
			
			g_n_RoomHost=0;
			
			g_n_RoomCloseReq=1;
		}
	}


	
	/// <summary>
	/// Does nothing until GoogleGPGSListener.g_n_Allow2Room is 2.
	/// </summary>
	private void Update()
	{
		if( GoogleGPGSListener.g_n_Allow2Room == 2 )
		{
			Check_Change_ggs_participant_2_game();
			
			if( !g_b_BattleMode )
			{
				Check_Req_Get_Profile_URL();
				
				if( g_n_RoomHost == 2 )
				{
					// A non-host broadcasts "020" once, then Update resends it every 31 frames
					// until a "021" reply sets the search state to 2.
					if( g_n_Find_The_Room_Host == 0 )
					{
						g_n_Find_The_Room_Host=1;
						
						string		json_str;
						json_str=Convert2JSON( "020", "", 
						                      GoogleGPGS.Instance().GetSelfParticipantId(), 
						                      g_str_self_GooglePlusID );
						Net_Msg_Send_Reliable( json_str );
					}
				}
				
				if( g_n_Find_The_Room_Host == 1 )
				{
					g_n_Find_The_Room_Host_Count++;
					if( g_n_Find_The_Room_Host_Count > 30 )
					{
						g_n_Find_The_Room_Host_Count=0;
						string		json_str;
						json_str=Convert2JSON( "020", "", 
						                      GoogleGPGS.Instance().GetSelfParticipantId(), 
						                      g_str_self_GooglePlusID );
						Net_Msg_Send_Reliable( json_str );
					}
				}
				
				
				// Check Host Is Right
				if( g_n_RoomHost == 1 )
				{
					// The election needs every used slot's host value known; any unknown value
					// resets the wait, so it fires only after 31 consecutive frames with all
					// values known. The strictly highest value wins, the lowest slot index on a
					// tie. Example: local 12000 and other 45000 make the other slot host and the
					// local state 2.
					bool 	allow=true;
					for( int i=0; i<g_lis_RoomMemeber.Count; i++ )
					{
						if( g_lis_RoomMemeber[i].bUse  && 
							g_lis_RoomMemeber[i].nHost_Value == 0 )
						{
							allow=false;
							g_n_WaitForCheckingHost=0;
						}
					}
					
					if( allow )
					{
						g_n_WaitForCheckingHost++;
						if( g_n_WaitForCheckingHost > 30 )
						{
							int	nFind=0;
							int	nFindLoc=-1;
							for( int i=0; i< g_lis_RoomMemeber.Count; i++ )
							{
								if( g_lis_RoomMemeber[i].bUse && 
									g_lis_RoomMemeber[i].nHost_Value > nFind )
								{
									nFind=g_lis_RoomMemeber[i].nHost_Value;
									nFindLoc=i;
								}
							}
							
							// Find The Host  ( Who Has High Host Value )
							if( nFindLoc != -1 )
							{
								// Leaving state 1 here stops the election from running again; the
								// local player becomes host (3) only if it holds the winning slot.
								if( g_lis_RoomMemeber[nFindLoc].ParticipantId ==
									GoogleGPGS.Instance().GetSelfParticipantId() )
								{
									g_n_RoomHost=3;
									
									Cal_Car_Rand_Pos();  // Get Pos Rand
								
								}
								else
								{
									g_n_RoomHost=2;
								}
								g_lis_RoomMemeber[nFindLoc].nHost=1;
								
							}

							
							// Send Host Req Update					
							for( int i=0; i< g_lis_RoomMemeber.Count; i++ )
							{
								// Every used slot is flagged so the new host marker is shown.
								if( g_lis_RoomMemeber[i].bUse )
								{
									g_lis_RoomMemeber[i].bReqUpdate=true;
								}
							}
						}
					}
				}
				
				
				if( g_n_ReqFightNow == 1 )
				{
					// Clearing the result flags before the fight keeps a previous race's result
					// from being read as new.
					g_n_Battle_Finish=0;
					g_Net_n_Result_Come=0;
					g_n_ReqFightNow=2;
					FightNow();
				}
				
			}
		}
	}
	
	
	
	/// <summary>
	/// Posts strID as the form field "id" to a fixed address and waits for the reply.
	/// </summary>
	IEnumerator TestGetURL( string strID )
	{
		WWWForm form=new WWWForm();
		form.AddField( "id", strID );
  		WWW www=new WWW( "http://picasaweb.google.com/data/entry/api/user/000000000000000000000?alt=json", form );
  		yield return www;
	}	
	
	/// <summary>
	/// Posts the member's Google+ ID as form field "id" and reads a picture URL from the reply. An
	/// empty reply starts the lookup again and counts it in g_n_GetURLCount. Otherwise each '/'
	/// part containing "s64-c" is replaced by "s128-c" and the parts are rejoined; the last part is
	/// appended as is. Example: ".../s64-c/photo.jpg" becomes ".../s128-c/photo.jpg".
	/// </summary>
	IEnumerator GetImageURL( int _nMember, string strID )
	{
		// Get Google Plus Image URL
		WWWForm form=new WWWForm();
		form.AddField( "id", strID );
  		WWW www=new WWW( "http://www.appdb.example/app_db/armoredcarhd/ggs/GetGooglePlusProfile.php", form );
  		yield return www;
		
		if( www.text== string.Empty )
		{
			StartCoroutine( GetImageURL( _nMember, strID ) );
			g_n_GetURLCount++;
		}
		else
		{
			string[] 		strURLPart=www.text.Split( '/' );
			string			strPicURL=string.Empty;
			
			// The loop stops before the last part so no '/' is added after it.
			for( int i=0; i<strURLPart.Length-1; i++ )
			{
				print(strURLPart[i]);
				
				if( !strURLPart[i].Contains("s64-c") )
				{
					strPicURL+=strURLPart[i];
				}
                else
                {
					strPicURL+="s128-c";
				}
				
				strPicURL+="/";	
				
				
			}
					
			// The last part goes in unchanged, even if it contains "s64-c".
			strPicURL+=strURLPart[strURLPart.Length-1];
			
			g_lis_RoomMemeber[_nMember].strProfileURL=strPicURL;

			StartCoroutine( Load_Profile_Image( _nMember, strPicURL ) );
			
		}
		
	}		
	
	IEnumerator Load_Profile_Image( int _nMember, string sURL )
	{
		WWW www=new WWW( sURL );
		yield return www;
		
		// Stage 5 is what GetReadyCount waits for, and bReqUpdate asks the display to show the
		// loaded picture.
		www.LoadImageIntoTexture( g_lis_RoomMemeber[_nMember].TexProfilePic );
		g_lis_RoomMemeber[_nMember].nGetProfilePicStage=5;
		g_lis_RoomMemeber[_nMember].bReqUpdate=true;
	}	
}
