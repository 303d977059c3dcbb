/*
 * Relays Google Play Games Services callbacks from the static events of GoogleGPGSAgent into
 * public static fields that the rest of the game can poll. Awake reads the debug flag and runs the
 * agent's retain step. OnEnable attaches one handler per event, and OnDisable detaches the same
 * set. Every handler blanks the three shared message strings before writing any of them, and most
 * then store a status line in g_gpgs_Msg. A few handlers also raise integer flags or write into
 * work_ggs, and peer messages are decoded as UTF-8 text and passed to work_ggs.Net_Msg_In.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

using GPGSAgent = GoogleGPGSAgent;
using GPGS = GoogleGPGS;

/// <summary>
/// Handlers are attached only while this component is enabled on an active GameObject. Events
/// raised before OnEnable or after OnDisable therefore leave every static field below unchanged.
/// All output is kept in static fields rather than instance fields, so readers need no reference to
/// the component itself.
/// </summary>
public class GoogleGPGSListener : MonoBehaviour {

	/// <summary>
	/// Filled by RetrieveDebugMode in Awake through a ref parameter and false until then. When
	/// false, handlers skip Debug.Log. The handlers that carry lists, a single score or cloud
	/// results also skip building any message text, so those events leave all three strings empty.
	/// </summary>
	bool _debug = false;
	/// <summary>
	/// Shared by every instance and readable without a reference. Each handler blanks and then
	/// overwrites it, so only the text of the most recent event survives, and a poller that reads
	/// too late misses earlier ones.
	/// </summary>
	static public string g_gpgs_Msg;
	/// <summary>
	/// Holds per-item text for list events (scores, achievements, invitees, participants and
	/// recipient ids) and the stateKey line for cloud results. Entries are concatenated with no
	/// separator between them.
	/// </summary>
	static public string g_gpgs_Msg2;
	/// <summary>
	/// Written only by the six peer handlers, for the ids of the affected peers, and by the two
	/// cloud-result handlers, for conflict and length details. It is empty after every other event.
	/// </summary>
	static public string g_gpgs_Msg3;
	static public string g_gpgs_MsgIn;
	/// <summary>
	/// Set to 1 by OnUserLoggedIn. No handler here writes any other value, OnUserLoggedOut
	/// included, so once set it stays 1 for as long as the static lives.
	/// </summary>
	static public int g_n_logon;
	/// <summary>
	/// The GooglePlayerInfo from the most recent OnUserInfoArrived. Static reference fields start
	/// as null, so it is null until that event first fires.
	/// </summary>
	static public GooglePlayerInfo g_userInfo;
	/// <summary>
	/// Becomes 1 in the same handler that fills g_userInfo, so a reader can test this flag before
	/// touching g_userInfo's members. It is never set back by this class.
	/// </summary>
	static public int g_n_UserInfoArrive;
	/// <summary>
	/// Set to 1 only by OnGameReadyToStart. Room disconnection and peer departure handlers leave it
	/// unchanged.
	/// </summary>
	static public int g_n_Allow2Room;
	/// <summary>
	/// Set to 1 only by OnInvitationReceived. The invitation id and inviter details are kept only
	/// inside the g_gpgs_Msg text, not in any field.
	/// </summary>
	static public int g_n_InvitationCome;
	
	/// <summary>
	/// Unity calls Awake before OnEnable on the same object. _debug is therefore already read by
	/// the time any handler is subscribed and could fire.
	/// </summary>
	void Awake() {
		GPGSAgent.RetrieveDebugMode(ref _debug);
		#region Retaining
		// _instanceFound is static and passed by ref, so RetainGameObject can read and update one
		// value shared by every GoogleGPGSListener. It receives that value together with this
		// GameObject and the runtime type name.
		GPGSAgent.RetainGameObject (ref _instanceFound, gameObject, GetType().ToString ());
		#endregion
		// Runs after the debug flag is read and the retain step is done. This class keeps no
		// reference to GoogleGPGS.
		GPGS.Instance ();
	}
	
	/// <summary>
	/// The events are static members of GoogleGPGSAgent, so each delegate added here keeps this
	/// component reachable until OnDisable removes it. Any event added to this list needs the
	/// matching removal in OnDisable and a handler with the exact delegate signature.
	/// </summary>
	void OnEnable() {
		GPGSAgent.OnInitializationCompleted += OnInitializationCompleted;
		GPGSAgent.OnInitializationFailed += OnInitializationFailed;
		GPGSAgent.OnUserLoggedIn += OnUserLoggedIn;
		GPGSAgent.OnUserFailedToLogIn += OnUserFailedToLogIn;
		GPGSAgent.OnUserLoggedOut += OnUserLoggedOut;
		GPGSAgent.OnUserInfoArrived += OnUserInfoArrived;
		GPGSAgent.OnFailedToGetUserInfo += OnFailedToGetUserInfo;
		GPGSAgent.OnLeaderboardMetadataLoaded += OnLeaderboardMetadataLoaded;
		GPGSAgent.OnFailedToLoadLeaderboardMetadata += OnFailedToLoadLeaderboardMetadata;
		GPGSAgent.OnLeaderboardScoresLoaded += OnLeaderboardScoresLoaded;
		GPGSAgent.OnFailedToLoadLeaderboardScores += OnFailedToLoadLeaderboardScores;
		GPGSAgent.OnCurrentPlayerLeaderboardScoreLoaded += OnCurrentPlayerLeaderboardScoreLoaded;
		GPGSAgent.OnFailedToLoadCurrentPlayerLeaderboardScore += OnFailedToLoadCurrentPlayerLeaderboardScore;
		GPGSAgent.OnAchievementsLoaded += OnAchievementsLoaded;
		GPGSAgent.OnFailedToLoadAchievements += OnFailedToLoadAchievements;
		GPGSAgent.OnLeaderboardsDismissed += OnLeaderboardsDismissed;
		GPGSAgent.OnFailedToShowLeaderboards += OnFailedToShowLeaderboards;
		GPGSAgent.OnAchievementsDismissed += OnAchievementsDismissed;
		GPGSAgent.OnFailedToShowAchievements += OnFailedToShowAchievements;
		GPGSAgent.OnScoreSubmitted += OnScoreSubmitted;
		GPGSAgent.OnFailedToSubmitScore += OnFailedToSubmitScore;
		GPGSAgent.OnAchievementUnlocked += OnAchievementUnlocked;
		GPGSAgent.OnFailedToUnlockAchievement += OnFailedToUnlockAchievement;
		GPGSAgent.OnAchievementIncremented += OnAchievementIncremented;
		GPGSAgent.OnFailedToIncrementAchievement += OnFailedToIncrementAchievement;
		// OnInvitationReceived and OnGameReadyToStart are the handlers in this list that raise
		// this class's flags. OnInvitationAccepted and OnQuickGameStarted write
		// work_ggs.g_n_RoomHost.
		GPGSAgent.OnInvitationReceived += OnInvitationReceived;
		GPGSAgent.OnInvitationAccepted += OnInvitationAccepted;
		GPGSAgent.OnInvitationDeclined += OnInvitationDeclined;
		GPGSAgent.OnInvitationRemoved += OnInvitationRemoved;
		GPGSAgent.OnInvitationInboxDismissed += OnInvitationInboxDismissed;
		GPGSAgent.OnFailedToShowInvitationInbox += OnFailedToShowInvitationInbox;
		GPGSAgent.OnQuickGameStarted += OnQuickGameStarted;
		GPGSAgent.OnFailedToStartQuickGame += OnFailedToStartQuickGame;
		GPGSAgent.OnPlayersInvitedToRoom += OnPlayersInvitedToRoom;
		GPGSAgent.OnFailedToInvitePlayersToRoom += OnFailedToInvitePlayersToRoom;
		GPGSAgent.OnConnectedToRoom += OnConnectedToRoom;
		GPGSAgent.OnDisconnectedFromRoom += OnDisconnectedFromRoom;
		GPGSAgent.OnPeerDeclined += OnPeerDeclined;
		GPGSAgent.OnPeerInvitedToRoom += OnPeerInvitedToRoom;
		GPGSAgent.OnPeerJoined += OnPeerJoined;
		GPGSAgent.OnPeerLeft += OnPeerLeft;
		GPGSAgent.OnPeersConnected += OnPeersConnected;
		GPGSAgent.OnPeersDisconnected += OnPeersDisconnected;
		GPGSAgent.OnP2PConnected += OnP2PConnected;
		GPGSAgent.OnP2PDisconnected += OnP2PDisconnected;
		GPGSAgent.OnRoomAutoMatching += OnRoomAutoMatching;
		GPGSAgent.OnRoomConnecting += OnRoomConnecting;
		GPGSAgent.OnGameReadyToStart += OnGameReadyToStart;
		GPGSAgent.OnReliabeMessageBroadcasted += OnReliabeMessageBroadcasted;
		GPGSAgent.OnFailedToBroadcastReliableMessage += OnFailedToBroadcastReliableMessage;
		GPGSAgent.OnReliableMessageSent += OnReliableMessageSent;
		GPGSAgent.OnFailedToSendReliableMessage += OnFailedToSendReliableMessage;
		GPGSAgent.OnUnreliableMessageBroadcasted += OnUnreliableMessageBroadcasted;
		GPGSAgent.OnFailedToBroadcastUnreliableMessage += OnFailedToBroadcastUnreliableMessage;
		GPGSAgent.OnUnreliableMessageSent += OnUnreliableMessageSent;
		GPGSAgent.OnFailedToSendUnreliableMessage += OnFailedToSendUnreliableMessage;
		// The only subscription whose handler hands received payload data to work_ggs.Net_Msg_In.
		// The other handlers only update status text, flags or copies of player identity.
		GPGSAgent.OnMessageReceived += OnMessageReceived;
		GPGSAgent.OnDataSavedToCloud += OnDataSavedToCloud;
		GPGSAgent.OnFailedToSaveDataToCloud += OnFailedToSaveDataToCloud;
		GPGSAgent.OnDataLoadedFromCloud += OnDataLoadedFromCloud;
		GPGSAgent.OnFailedToLoadDataFromCloud += OnFailedToLoadDataFromCloud;
		GPGSAgent.OnCloudSaveConflictResolved += OnCloudSaveConflictResolved;
		GPGSAgent.OnFailedToResolveCloudSaveConflict += OnFailedToResolveCloudSaveConflict;
	}
	
	/// <summary>
	/// Removes exactly the handlers that OnEnable added. Without these removals the static events
	/// would keep calling handlers on a disabled or destroyed component. Removing a delegate that
	/// was never added has no effect on a C# event, so an unmatched OnDisable changes nothing.
	/// </summary>
	void OnDisable() {
		GPGSAgent.OnInitializationCompleted -= OnInitializationCompleted;
		GPGSAgent.OnInitializationFailed -= OnInitializationFailed;
		GPGSAgent.OnUserLoggedIn -= OnUserLoggedIn;
		GPGSAgent.OnUserFailedToLogIn -= OnUserFailedToLogIn;
		GPGSAgent.OnUserLoggedOut -= OnUserLoggedOut;
		GPGSAgent.OnUserInfoArrived -= OnUserInfoArrived;
		GPGSAgent.OnFailedToGetUserInfo -= OnFailedToGetUserInfo;
		GPGSAgent.OnLeaderboardMetadataLoaded -= OnLeaderboardMetadataLoaded;
		GPGSAgent.OnFailedToLoadLeaderboardMetadata -= OnFailedToLoadLeaderboardMetadata;
		GPGSAgent.OnLeaderboardScoresLoaded -= OnLeaderboardScoresLoaded;
		GPGSAgent.OnFailedToLoadLeaderboardScores -= OnFailedToLoadLeaderboardScores;
		GPGSAgent.OnCurrentPlayerLeaderboardScoreLoaded -= OnCurrentPlayerLeaderboardScoreLoaded;
		GPGSAgent.OnFailedToLoadCurrentPlayerLeaderboardScore -= OnFailedToLoadCurrentPlayerLeaderboardScore;
		GPGSAgent.OnAchievementsLoaded -= OnAchievementsLoaded;
		GPGSAgent.OnFailedToLoadAchievements -= OnFailedToLoadAchievements;
		GPGSAgent.OnLeaderboardsDismissed -= OnLeaderboardsDismissed;
		GPGSAgent.OnFailedToShowLeaderboards -= OnFailedToShowLeaderboards;
		GPGSAgent.OnAchievementsDismissed -= OnAchievementsDismissed;
		GPGSAgent.OnFailedToShowAchievements -= OnFailedToShowAchievements;
		GPGSAgent.OnScoreSubmitted -= OnScoreSubmitted;
		GPGSAgent.OnFailedToSubmitScore -= OnFailedToSubmitScore;
		GPGSAgent.OnAchievementUnlocked -= OnAchievementUnlocked;
		GPGSAgent.OnFailedToUnlockAchievement -= OnFailedToUnlockAchievement;
		GPGSAgent.OnAchievementIncremented -= OnAchievementIncremented;
		GPGSAgent.OnFailedToIncrementAchievement -= OnFailedToIncrementAchievement;
		GPGSAgent.OnInvitationReceived -= OnInvitationReceived;
		GPGSAgent.OnInvitationAccepted -= OnInvitationAccepted;
		GPGSAgent.OnInvitationDeclined -= OnInvitationDeclined;
		GPGSAgent.OnInvitationRemoved -= OnInvitationRemoved;
		GPGSAgent.OnInvitationInboxDismissed -= OnInvitationInboxDismissed;
		GPGSAgent.OnFailedToShowInvitationInbox -= OnFailedToShowInvitationInbox;
		GPGSAgent.OnQuickGameStarted -= OnQuickGameStarted;
		GPGSAgent.OnFailedToStartQuickGame -= OnFailedToStartQuickGame;
		GPGSAgent.OnPlayersInvitedToRoom -= OnPlayersInvitedToRoom;
		GPGSAgent.OnFailedToInvitePlayersToRoom -= OnFailedToInvitePlayersToRoom;
		GPGSAgent.OnConnectedToRoom -= OnConnectedToRoom;
		GPGSAgent.OnDisconnectedFromRoom -= OnDisconnectedFromRoom;
		GPGSAgent.OnPeerDeclined -= OnPeerDeclined;
		GPGSAgent.OnPeerInvitedToRoom -= OnPeerInvitedToRoom;
		GPGSAgent.OnPeerJoined -= OnPeerJoined;
		GPGSAgent.OnPeerLeft -= OnPeerLeft;
		GPGSAgent.OnPeersConnected -= OnPeersConnected;
		GPGSAgent.OnPeersDisconnected -= OnPeersDisconnected;
		GPGSAgent.OnP2PConnected -= OnP2PConnected;
		GPGSAgent.OnP2PDisconnected -= OnP2PDisconnected;
		GPGSAgent.OnRoomAutoMatching -= OnRoomAutoMatching;
		GPGSAgent.OnRoomConnecting -= OnRoomConnecting;
		GPGSAgent.OnGameReadyToStart -= OnGameReadyToStart;
		GPGSAgent.OnReliabeMessageBroadcasted -= OnReliabeMessageBroadcasted;
		GPGSAgent.OnFailedToBroadcastReliableMessage -= OnFailedToBroadcastReliableMessage;
		GPGSAgent.OnReliableMessageSent -= OnReliableMessageSent;
		GPGSAgent.OnFailedToSendReliableMessage -= OnFailedToSendReliableMessage;
		GPGSAgent.OnUnreliableMessageBroadcasted -= OnUnreliableMessageBroadcasted;
		GPGSAgent.OnFailedToBroadcastUnreliableMessage -= OnFailedToBroadcastUnreliableMessage;
		GPGSAgent.OnUnreliableMessageSent -= OnUnreliableMessageSent;
		GPGSAgent.OnFailedToSendUnreliableMessage -= OnFailedToSendUnreliableMessage;
		GPGSAgent.OnMessageReceived -= OnMessageReceived;
		GPGSAgent.OnDataSavedToCloud -= OnDataSavedToCloud;
		GPGSAgent.OnFailedToSaveDataToCloud -= OnFailedToSaveDataToCloud;
		GPGSAgent.OnDataLoadedFromCloud -= OnDataLoadedFromCloud;
		GPGSAgent.OnFailedToLoadDataFromCloud -= OnFailedToLoadDataFromCloud;
		GPGSAgent.OnCloudSaveConflictResolved -= OnCloudSaveConflictResolved;
		GPGSAgent.OnFailedToResolveCloudSaveConflict -= OnFailedToResolveCloudSaveConflict;
	}
	
	/// <summary>
	/// Shows the pattern the simple handlers share. All three strings are blanked so that list text
	/// from an earlier event cannot linger beside the new status. The log line is written only in
	/// debug mode, and g_gpgs_Msg is set whatever the debug flag.
	/// </summary>
	void OnInitializationCompleted() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInitializationCompleted() Fired.");
		// GetType() returns the runtime type, so a subclass of this component would put its own
		// name in the message prefix.
		g_gpgs_Msg = GetType().ToString () + " - OnInitializationCompleted() Fired.";
	}

	/// <summary>
	/// Static, so it is shared by every instance of the component and outlives any one of them. Its
	/// only use in this class is the ref argument in Awake.
	/// </summary>
	private static bool _instanceFound = false;
	/// <summary>
	/// err is concatenated directly. C# string concatenation treats null as empty, so a null err
	/// yields a message ending in "Error: " rather than an exception.
	/// </summary>
	void OnInitializationFailed(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInitializationFailed() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnInitializationFailed() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Sets the login flag without reading any user data. Profile fields arrive separately, through
	/// OnUserInfoArrived.
	/// </summary>
	void OnUserLoggedIn() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnUserLoggedIn() Fired.");
		g_n_logon = 1;
		g_gpgs_Msg = GetType().ToString () + " - OnUserLoggedIn() Fired.";
	}
	
	/// <summary>
	/// Leaves g_n_logon as it was, so a 1 from an earlier successful login is still there after a
	/// failed attempt.
	/// </summary>
	void OnUserFailedToLogIn(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnUserFailedToLogIn() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnUserFailedToLogIn() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Only replaces the status text. g_n_logon, g_userInfo and g_n_UserInfoArrive all keep their
	/// values after logout.
	/// </summary>
	void OnUserLoggedOut() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnUserLoggedOut() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnUserLoggedOut() Fired.";
	}
	
	/// <summary>
	/// Stores the info object and raises its flag before any message work, then copies the id and
	/// display name into work_ggs. userInfo is dereferenced straight away, so a null argument would
	/// throw before the message strings are cleared.
	/// </summary>
	void OnUserInfoArrived(GooglePlayerInfo userInfo) {
		g_userInfo = userInfo;
		g_n_UserInfoArrive = 1;

		// work_ggs keeps its own copies of these two values. A later arrival overwrites both, and
		// a failed fetch leaves them as they were.
		work_ggs.g_str_self_GooglePlusID = userInfo.id;
		work_ggs.g_str_self_GooglePlus_Name = userInfo.name;

		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		// In debug mode the full profile, including email, birthday and location fields, goes to
		// the Unity log.
		if(_debug) Debug.Log(GetType().ToString () + " - OnUserInfoArrived Fired. id -> " + userInfo.id 
		                     + ", userName -> " + userInfo.userName 
		                     + ", firstName -> " + userInfo.firstName 
		                     + ", middleName -> " + userInfo.middleName 
		                     + ", lastName -> " + userInfo.lastName 
		                     + ", name -> " + userInfo.name 
		                     + ", gender -> " + userInfo.gender 
		                     + ", email -> " + userInfo.email 
		                     + ", locale -> " + userInfo.locale 
		                     + ", birthday -> " + userInfo.birthday 
		                     + ", link -> " + userInfo.link 
		                     + ", country -> " + userInfo.country 
		                     + ", state -> " + userInfo.state 
		                     + ", city -> " + userInfo.city  
		                     + ", profilePicture -> " + userInfo.profilePicture );

		// The same profile text is stored whatever the debug setting. It is built separately from
		// the log string, so editing one field list does not change the other.
		g_gpgs_Msg = GetType().ToString () + " - OnUserInfoArrived Fired. id -> " + userInfo.id 
			+ ", userName -> " + userInfo.userName 
				+ ", firstName -> " + userInfo.firstName 
				+ ", middleName -> " + userInfo.middleName 
				+ ", lastName -> " + userInfo.lastName 
				+ ", name -> " + userInfo.name 
				+ ", gender -> " + userInfo.gender 
				+ ", email -> " + userInfo.email 
				+ ", locale -> " + userInfo.locale 
				+ ", birthday -> " + userInfo.birthday 
				+ ", link -> " + userInfo.link 
				+ ", country -> " + userInfo.country 
				+ ", state -> " + userInfo.state 
				+ ", city -> " + userInfo.city  
				+ ", profilePicture -> " + userInfo.profilePicture;

	}
	
	/// <summary>
	/// Leaves g_userInfo, g_n_UserInfoArrive and the work_ggs copies untouched, so data from an
	/// earlier success stays readable.
	/// </summary>
	void OnFailedToGetUserInfo(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToGetUserInfo() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToGetUserInfo() Fired. Error: " + err;
	}
	
	/// <summary>
	/// The id in the text is read from leaderboardInfo.leaderboardId, not from the first argument.
	/// leaderboardInfo is dereferenced even with debugging off, so it must be non-null.
	/// </summary>
	void OnLeaderboardMetadataLoaded(string leaderboardId, GoogleLeaderboardInfo leaderboardInfo) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnLeaderboardMetadataLoaded Fired. leaderboardInfo.leaderboardId -> " + leaderboardInfo.leaderboardId 
		                     + ", leaderboardInfo.displayName -> " + leaderboardInfo.displayName 
		                     + ", leaderboardInfo.iconImageUri -> " + leaderboardInfo.iconImageUri 
		                     + ", leaderboardInfo.scoreOrder -> " + leaderboardInfo.scoreOrder);

		g_gpgs_Msg = GetType().ToString () + " - OnLeaderboardMetadataLoaded Fired. leaderboardInfo.leaderboardId -> " + leaderboardInfo.leaderboardId 
			+ ", leaderboardInfo.displayName -> " + leaderboardInfo.displayName 
				+ ", leaderboardInfo.iconImageUri -> " + leaderboardInfo.iconImageUri 
				+ ", leaderboardInfo.scoreOrder -> " + leaderboardInfo.scoreOrder;
	}
	
	/// <summary>
	/// Carries both the leaderboard id and the error, so the status shows which request failed.
	/// </summary>
	void OnFailedToLoadLeaderboardMetadata(string leaderboardId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToLoadLeaderboardMetadata() Fired. leaderboardId: " + leaderboardId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToLoadLeaderboardMetadata() Fired. leaderboardId: " + leaderboardId + ", Error: " + err;
	}
	
	/// <summary>
	/// With debugging off this handler only blanks the strings, so pollers see empty text after a
	/// successful score load. With debugging on, g_gpgs_Msg holds the leaderboard id and count
	/// followed by " ####  ", and g_gpgs_Msg2 gathers one entry per score.
	/// </summary>
	void OnLeaderboardScoresLoaded(string leaderboardId, List<GoogleScoreInfo> scores) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnLeaderboardScoresLoaded Fired. leaderboardId: " + leaderboardId + ", scores.Count -> " + scores.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnLeaderboardScoresLoaded Fired. leaderboardId: " + leaderboardId + ", scores.Count -> " + scores.Count;
			g_gpgs_Msg += " ####  ";
			// Entries are appended with no separator. Two scores give "scores[0]: playerId -> ...
			// timestampMillis -> ...scores[1]: playerId -> ...". An empty list leaves g_gpgs_Msg2
			// empty, and scores must be non-null because Count is read in the header.
			for(int i=0; i<scores.Count; ++i) {
				GoogleScoreInfo score = scores[i];
				Debug.Log("scores[" + i + "]: playerId -> " + score.playerId 
				          + ", displayName -> " + score.displayName 
				          + ", displayRank -> " + score.displayRank 
				          + ", displayScore -> " + score.displayScore 
				          + ", rank -> " + score.rank 
				          + ", rawScore -> " + score.rawScore 
				          + ", scoreHolderIconImageUri -> " + score.scoreHolderIconImageUri 
				          + ", scoreHolderHiResImageUri -> " + score.scoreHolderHiResImageUri 
				          + ", timestampMillis -> " + score.timestampMillis);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "scores[" + i + "]: playerId -> " + score.playerId 
					+ ", displayName -> " + score.displayName 
						+ ", displayRank -> " + score.displayRank 
						+ ", displayScore -> " + score.displayScore 
						+ ", rank -> " + score.rank 
						+ ", rawScore -> " + score.rawScore 
						+ ", scoreHolderIconImageUri -> " + score.scoreHolderIconImageUri 
						+ ", scoreHolderHiResImageUri -> " + score.scoreHolderHiResImageUri 
						+ ", timestampMillis -> " + score.timestampMillis;
			}
		}
	}
	
	/// <summary>
	/// A failure sets g_gpgs_Msg whatever the debug setting, whereas the matching success handler
	/// sets it only in debug mode.
	/// </summary>
	void OnFailedToLoadLeaderboardScores(string leaderboardId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToLoadLeaderboardScores() Fired. leaderboardId: " + leaderboardId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToLoadLeaderboardScores() Fired. leaderboardId: " + leaderboardId + ", Error: " + err;
	}
	
	/// <summary>
	/// The only handler here that null-checks an argument. With a null scoreInfo in debug mode,
	/// g_gpgs_Msg still gets the header and "  #### ", and g_gpgs_Msg2 stays empty. With debugging
	/// off, all three strings are left empty either way.
	/// </summary>
	void OnCurrentPlayerLeaderboardScoreLoaded(string leaderboardId, GoogleScoreInfo scoreInfo) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnCurrentPlayerLeaderboardScoreLoaded Fired. leaderboardId: " + leaderboardId + ".");
			g_gpgs_Msg = GetType().ToString () + " - OnCurrentPlayerLeaderboardScoreLoaded Fired. leaderboardId: " + leaderboardId + ".";
			g_gpgs_Msg += "  #### ";
			if(scoreInfo != null) {
				Debug.Log("scoreInfo: playerId -> " + scoreInfo.playerId 
				          + ", displayName -> " + scoreInfo.displayName 
				          + ", displayRank -> " + scoreInfo.displayRank 
				          + ", displayScore -> " + scoreInfo.displayScore 
				          + ", rank -> " + scoreInfo.rank 
				          + ", rawScore -> " + scoreInfo.rawScore 
				          + ", scoreHolderIconImageUri -> " + scoreInfo.scoreHolderIconImageUri 
				          + ", scoreHolderHiResImageUri -> " + scoreInfo.scoreHolderHiResImageUri 
				          + ", timestampMillis -> " + scoreInfo.timestampMillis);

				// Starts from the empty g_gpgs_Msg2 set above, so the result is a single entry
				// rather than an append to an earlier event's text.
				g_gpgs_Msg2 = g_gpgs_Msg2 + "scoreInfo: playerId -> " + scoreInfo.playerId 
					+ ", displayName -> " + scoreInfo.displayName 
						+ ", displayRank -> " + scoreInfo.displayRank 
						+ ", displayScore -> " + scoreInfo.displayScore 
						+ ", rank -> " + scoreInfo.rank 
						+ ", rawScore -> " + scoreInfo.rawScore 
						+ ", scoreHolderIconImageUri -> " + scoreInfo.scoreHolderIconImageUri 
						+ ", scoreHolderHiResImageUri -> " + scoreInfo.scoreHolderHiResImageUri 
						+ ", timestampMillis -> " + scoreInfo.timestampMillis;
			}
		}
	}
	
	/// <summary>
	/// Unlike the success handler, it writes g_gpgs_Msg even with debugging off.
	/// </summary>
	void OnFailedToLoadCurrentPlayerLeaderboardScore(string leaderboardId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToLoadCurrentPlayerLeaderboardScore() Fired. leaderboardId: " + leaderboardId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToLoadCurrentPlayerLeaderboardScore() Fired. leaderboardId: " + leaderboardId + ", Error: " + err;
	}
	
	/// <summary>
	/// Follows the shape of OnLeaderboardScoresLoaded: text only in debug mode, the count plus "
	/// #### " in g_gpgs_Msg, and one concatenated entry per achievement in g_gpgs_Msg2. Each entry
	/// shows totalSteps and currentSteps next to their formatted forms.
	/// </summary>
	void OnAchievementsLoaded(List<GoogleAchievementInfo> achievements) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnAchievementsLoaded Fired. achievements.Count -> " + achievements.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnAchievementsLoaded Fired. achievements.Count -> " + achievements.Count;
			g_gpgs_Msg += "  #### ";
			// A list of three achievements yields three entries, indexed 0 to 2, joined end to end
			// in g_gpgs_Msg2. achievements must be non-null even when empty, because Count is read
			// for the header first.
			for(int i=0; i<achievements.Count; ++i) {
				GoogleAchievementInfo achievement = achievements[i];
				Debug.Log("achievements[" + i + "]: achievementId -> " + achievement.achievementId 
				          + ", name -> " + achievement.name 
				          + ", description -> " + achievement.description 
				          + ", type -> " + achievement.type 
				          + ", state -> " + achievement.state 
				          + ", formattedTotalSteps -> " + achievement.formattedTotalSteps 
				          + ", formattedCurrentSteps -> " + achievement.formattedCurrentSteps 
				          + ", totalSteps -> " + achievement.totalSteps 
				          + ", currentSteps -> " + achievement.currentSteps 
				          + ", playerId -> " + achievement.playerId 
				          + ", unlockedImageUri -> " + achievement.unlockedImageUri 
				          + ", revealedImageUri -> " + achievement.revealedImageUri 
				          + ", lastUpdatedTimestamp -> " + achievement.lastUpdatedTimestamp);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "achievements[" + i + "]: achievementId -> " + achievement.achievementId 
					+ ", name -> " + achievement.name 
						+ ", description -> " + achievement.description 
						+ ", type -> " + achievement.type 
						+ ", state -> " + achievement.state 
						+ ", formattedTotalSteps -> " + achievement.formattedTotalSteps 
						+ ", formattedCurrentSteps -> " + achievement.formattedCurrentSteps 
						+ ", totalSteps -> " + achievement.totalSteps 
						+ ", currentSteps -> " + achievement.currentSteps 
						+ ", playerId -> " + achievement.playerId 
						+ ", unlockedImageUri -> " + achievement.unlockedImageUri 
						+ ", revealedImageUri -> " + achievement.revealedImageUri 
						+ ", lastUpdatedTimestamp -> " + achievement.lastUpdatedTimestamp;
			}
		}
	}
	
	/// <summary>
	/// The error reaches g_gpgs_Msg whatever the debug flag, so a failed load is visible to pollers
	/// even when a successful one leaves the string empty.
	/// </summary>
	void OnFailedToLoadAchievements(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToLoadAchievements() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToLoadAchievements() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Dismissing the leaderboard screen raises no flag, and only g_gpgs_Msg records that it
	/// happened.
	/// </summary>
	void OnLeaderboardsDismissed() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnLeaderboardsDismissed() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnLeaderboardsDismissed() Fired.";
	}
	
	/// <summary>
	/// A failure to show the screen is reported only through the status text and its error.
	/// </summary>
	void OnFailedToShowLeaderboards(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToShowLeaderboards() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToShowLeaderboards() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Like the leaderboard dismissal, this records the event only in g_gpgs_Msg.
	/// </summary>
	void OnAchievementsDismissed() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnAchievementsDismissed() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnAchievementsDismissed() Fired.";
	}
	
	void OnFailedToShowAchievements(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToShowAchievements() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToShowAchievements() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Confirms a submission only through the status text. No score value reaches this handler,
	/// just the leaderboard id.
	/// </summary>
	void OnScoreSubmitted(string leaderboardId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnScoreSubmitted() Fired. leaderboardId: " + leaderboardId);
		g_gpgs_Msg = GetType().ToString () + " - OnScoreSubmitted() Fired. leaderboardId: " + leaderboardId;
	}
	
	/// <summary>
	/// The leaderboard id and the error are both kept in the text, so a poller can tell which
	/// submission failed.
	/// </summary>
	void OnFailedToSubmitScore(string leaderboardId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToSubmitScore() Fired. leaderboardId: " + leaderboardId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToSubmitScore() Fired. leaderboardId: " + leaderboardId + ", Error: " + err;
	}
	
	/// <summary>
	/// An unlock is reported only by achievement id. No achievement data is cached in this class.
	/// </summary>
	void OnAchievementUnlocked(string achievementId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnAchievementUnlocked Fired. achievementId: " + achievementId);
		g_gpgs_Msg = GetType().ToString () + " - OnAchievementUnlocked Fired. achievementId: " + achievementId;
	}
	
	void OnFailedToUnlockAchievement(string achievementId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToUnlockAchievement() Fired. achievementId: " + achievementId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToUnlockAchievement() Fired. achievementId: " + achievementId + ", Error: " + err;
	}
	
	/// <summary>
	/// Increment confirmations carry only the achievement id, so the new step count is not
	/// available here.
	/// </summary>
	void OnAchievementIncremented(string achievementId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnAchievementIncremented() Fired. achievementId: " + achievementId);
		g_gpgs_Msg = GetType().ToString () + " - OnAchievementIncremented() Fired. achievementId: " + achievementId;
	}
	
	void OnFailedToIncrementAchievement(string achievementId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToIncrementAchievement() Fired. achievementId: " + achievementId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToIncrementAchievement() Fired. achievementId: " + achievementId + ", Error: " + err;
	}
	
	/// <summary>
	/// The invitation id, inviter name and participant id are kept only inside the g_gpgs_Msg text.
	/// The flag below records just that some invitation arrived.
	/// </summary>
	void OnInvitationReceived(string invitationId, string inviterName, string inviterParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInvitationReceived() Fired. invitationId -> " + invitationId + ", inviterName -> " + inviterName + ", inviterParticipantId -> " + inviterParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnInvitationReceived() Fired. invitationId -> " + invitationId + ", inviterName -> " + inviterName + ", inviterParticipantId -> " + inviterParticipantId;
		// Stays 1 after the invitation is accepted, declined or removed, because none of those
		// handlers writes it.
		g_n_InvitationCome = 1;
	}
	
	/// <summary>
	/// Writes 2 into work_ggs.g_n_RoomHost, while OnQuickGameStarted writes 1. The value therefore
	/// records which of the two paths ran last.
	/// </summary>
	void OnInvitationAccepted(string inviterParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInvitationAccepted() Fired. inviterParticipantId: " + inviterParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnInvitationAccepted() Fired. inviterParticipantId: " + inviterParticipantId;
		work_ggs.g_n_RoomHost = 2;
	}
	
	/// <summary>
	/// Declining leaves work_ggs.g_n_RoomHost and g_n_InvitationCome unchanged.
	/// </summary>
	void OnInvitationDeclined(string inviterParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInvitationDeclined() Fired. inviterParticipantId: " + inviterParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnInvitationDeclined() Fired. inviterParticipantId: " + inviterParticipantId;
	}
	
	/// <summary>
	/// Removal of an invitation does not clear g_n_InvitationCome.
	/// </summary>
	void OnInvitationRemoved(string invitationId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInvitationRemoved() Fired. invitationId: " + invitationId);
		g_gpgs_Msg = GetType().ToString () + " - OnInvitationRemoved() Fired. invitationId: " + invitationId;
	}
	
	void OnInvitationInboxDismissed() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnInvitationInboxDismissed() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnInvitationInboxDismissed() Fired.";
	}
	
	/// <summary>
	/// Only the status text and its error record the failure. No flag changes.
	/// </summary>
	void OnFailedToShowInvitationInbox(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToShowInvitationInbox() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToShowInvitationInbox() Fired. Error: " + err;
	}
	
	/// <summary>
	/// The status text is written before work_ggs.g_n_RoomHost is set to 1. A later
	/// OnInvitationAccepted would replace that 1 with 2.
	/// </summary>
	void OnQuickGameStarted() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnQuickGameStarted() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnQuickGameStarted() Fired.";

		work_ggs.g_n_RoomHost = 1;
	}
	
	/// <summary>
	/// A failed start leaves work_ggs.g_n_RoomHost at whatever it held before.
	/// </summary>
	void OnFailedToStartQuickGame(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToStartQuickGame() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToStartQuickGame() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Text is built only in debug mode. g_gpgs_Msg then ends with three spaces, and g_gpgs_Msg2
	/// holds the invitee entries run together, so two ids a and b give "invitees[0]: ainvitees[1]:
	/// b".
	/// </summary>
	void OnPlayersInvitedToRoom(List<string> invitees) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPlayersInvitedToRoom Fired. invitees.Count -> " + invitees.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPlayersInvitedToRoom Fired. invitees.Count -> " + invitees.Count;
			g_gpgs_Msg += "   ";
			for(int i=0; i<invitees.Count; ++i) {
				Debug.Log("invitees[" + i + "]: " + invitees[i]);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "invitees[" + i + "]: " + invitees[i];
			}
		}
	}
	
	/// <summary>
	/// Unlike the success handler, this writes g_gpgs_Msg even with debugging off.
	/// </summary>
	void OnFailedToInvitePlayersToRoom(string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToInvitePlayersToRoom() Fired. Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToInvitePlayersToRoom() Fired. Error: " + err;
	}
	
	/// <summary>
	/// Connecting to a room sets no flag here; the start signal comes from OnGameReadyToStart. In
	/// debug mode the participant list goes to g_gpgs_Msg2, and no "####" marker is added to
	/// g_gpgs_Msg.
	/// </summary>
	void OnConnectedToRoom(string roomId, List<GoogleParticipant> participants) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnConnectedToRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnConnectedToRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				// Every participant field, including isConnected, is converted through string
				// concatenation, so a bool prints as True or False.
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
		}
	}
	
	/// <summary>
	/// Leaves g_n_Allow2Room and work_ggs.g_n_RoomHost as they were. Only the text changes, and
	/// only in debug mode.
	/// </summary>
	void OnDisconnectedFromRoom(string roomId, List<GoogleParticipant> participants) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnDisconnectedFromRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnDisconnectedFromRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
		}
	}
	
	/// <summary>
	/// The six peer handlers share one shape: participants go into g_gpgs_Msg2 and the affected
	/// peer ids into g_gpgs_Msg3, both only in debug mode. Both lists are read for Count in the
	/// header, so neither may be null when debugging is on.
	/// </summary>
	void OnPeerDeclined(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeerDeclined Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeerDeclined Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			// Peer ids are joined with no separator, so peers p1 and p2 give "peers[0]:
			// p1peers[1]: p2".
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// Same two-list output as OnPeerDeclined. Nothing is stored outside the message strings.
	/// </summary>
	void OnPeerInvitedToRoom(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeerInvitedToRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeerInvitedToRoom Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// A joining peer does not change g_n_Allow2Room. The room's readiness is signalled only
	/// through OnGameReadyToStart.
	/// </summary>
	void OnPeerJoined(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeerJoined Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeerJoined Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// A departing peer leaves every flag and work_ggs field unchanged. Only the debug text
	/// reflects it.
	/// </summary>
	void OnPeerLeft(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeerLeft Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeerLeft Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// Connected peers are reported in g_gpgs_Msg3, and the full participant list in g_gpgs_Msg2,
	/// in debug mode only.
	/// </summary>
	void OnPeersConnected(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeersConnected Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeersConnected Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// Disconnections are reported only as text, and only when debugging is on.
	/// </summary>
	void OnPeersDisconnected(string roomId, List<GoogleParticipant> participants, List<string> peers) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnPeersDisconnected Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnPeersDisconnected Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count + ", peers.Count -> " + peers.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
			for(int i=0; i<peers.Count; ++i) {
				Debug.Log("peers[" + i + "]: " + peers[i]);
				g_gpgs_Msg3 = g_gpgs_Msg3 + "peers[" + i + "]: " + peers[i];
			}
		}
	}
	
	/// <summary>
	/// Status text only. The peer id is not stored in a field.
	/// </summary>
	void OnP2PConnected(string peerParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnP2PConnected() Fired. peerParticipantId: " + peerParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnP2PConnected() Fired. peerParticipantId: " + peerParticipantId;
	}
	
	/// <summary>
	/// Does not touch g_n_Allow2Room or the room host value.
	/// </summary>
	void OnP2PDisconnected(string peerParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnP2PDisconnected() Fired. peerParticipantId: " + peerParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnP2PDisconnected() Fired. peerParticipantId: " + peerParticipantId;
	}
	
	/// <summary>
	/// In debug mode the participants known so far are written to g_gpgs_Msg2. With debugging off,
	/// all three strings are left empty.
	/// </summary>
	void OnRoomAutoMatching(string roomId, List<GoogleParticipant> participants) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnRoomAutoMatching Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnRoomAutoMatching Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
		}
	}
	
	/// <summary>
	/// Same output as OnRoomAutoMatching, under its own header.
	/// </summary>
	void OnRoomConnecting(string roomId, List<GoogleParticipant> participants) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnRoomConnecting Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnRoomConnecting Fired. roomId -> " + roomId + ", participants.Count -> " + participants.Count;
			for(int i=0; i<participants.Count; ++i) {
				GoogleParticipant participant = participants[i];
				Debug.Log("participants[" + i + "]: participantId -> " + participant.participantId 
				          + ", displayName -> " + participant.displayName 
				          + ", status -> " + participant.status 
				          + ", iconImageUri -> " + participant.iconImageUri 
				          + ", hiResImageUri -> " + participant.hiResImageUri 
				          + ", isConnected -> " + participant.isConnected);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "participants[" + i + "]: participantId -> " + participant.participantId 
					+ ", displayName -> " + participant.displayName 
						+ ", status -> " + participant.status 
						+ ", iconImageUri -> " + participant.iconImageUri 
						+ ", hiResImageUri -> " + participant.hiResImageUri 
						+ ", isConnected -> " + participant.isConnected;
			}
		}
	}
	
	/// <summary>
	/// The one handler that sets g_n_Allow2Room. No handler here resets it, disconnection included.
	/// </summary>
	void OnGameReadyToStart() {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnGameReadyToStart() Fired.");
		g_gpgs_Msg = GetType().ToString () + " - OnGameReadyToStart() Fired.";
		g_n_Allow2Room = 1;
	}
	
	/// <summary>
	/// Reports a completed broadcast by room id only. Incoming messages arrive through
	/// OnMessageReceived instead.
	/// </summary>
	void OnReliabeMessageBroadcasted(string roomId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnReliabeMessageBroadcasted() Fired. roomId: " + roomId);
		g_gpgs_Msg = GetType().ToString () + " - OnReliabeMessageBroadcasted() Fired. roomId: " + roomId;
	}
	
	/// <summary>
	/// The room id and error go into g_gpgs_Msg whatever the debug flag.
	/// </summary>
	void OnFailedToBroadcastReliableMessage(string roomId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToBroadcastReliableMessage() Fired. roomId: " + roomId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToBroadcastReliableMessage() Fired. roomId: " + roomId + ", Error: " + err;
	}
	
	/// <summary>
	/// A reliable send reports a single recipient id, unlike the unreliable send, which reports a
	/// list.
	/// </summary>
	void OnReliableMessageSent(string roomId, string recipientParticipantId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnReliableMessageSent() Fired. roomId: " + roomId + ", recipientParticipantId: " + recipientParticipantId);
		g_gpgs_Msg = GetType().ToString () + " - OnReliableMessageSent() Fired. roomId: " + roomId + ", recipientParticipantId: " + recipientParticipantId;
	}
	
	/// <summary>
	/// The room, the recipient and the error are all kept in the one status string.
	/// </summary>
	void OnFailedToSendReliableMessage(string roomId, string recipientParticipantId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToSendReliableMessage() Fired. roomId: " + roomId + ", recipientParticipantId: " + recipientParticipantId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToSendReliableMessage() Fired. roomId: " + roomId + ", recipientParticipantId: " + recipientParticipantId + ", Error: " + err;
	}
	
	/// <summary>
	/// Status only, with no flag or forwarded data.
	/// </summary>
	void OnUnreliableMessageBroadcasted(string roomId) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnUnreliableMessageBroadcasted() Fired. roomId: " + roomId);
		g_gpgs_Msg = GetType().ToString () + " - OnUnreliableMessageBroadcasted() Fired. roomId: " + roomId;
	}
	
	/// <summary>
	/// Unlike the unreliable send failure, this reaches g_gpgs_Msg even with debugging off.
	/// </summary>
	void OnFailedToBroadcastUnreliableMessage(string roomId, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToBroadcastUnreliableMessage() Fired. roomId: " + roomId + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToBroadcastUnreliableMessage() Fired. roomId: " + roomId + ", Error: " + err;
	}
	
	/// <summary>
	/// Recipient ids are written to g_gpgs_Msg2 without separators, and only in debug mode. With
	/// debugging off, all three strings stay empty.
	/// </summary>
	void OnUnreliableMessageSent(string roomId, List<string> recipientParticipantIds) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnUnreliableMessageSent() Fired. roomId: " + roomId + ", recipientParticipantIds.Count: " + recipientParticipantIds.Count);
			g_gpgs_Msg = GetType().ToString () + " - OnUnreliableMessageSent() Fired. roomId: " + roomId + ", recipientParticipantIds.Count: " + recipientParticipantIds.Count;
			for(int i=0; i<recipientParticipantIds.Count; ++i) {
				Debug.Log("recipientParticipantIds[" + i + "]: " + recipientParticipantIds[i]);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "recipientParticipantIds[" + i + "]: " + recipientParticipantIds[i];
			}
		}
	}
	
	/// <summary>
	/// The error text sits in the debug-only header. With debugging off, a failed unreliable send
	/// leaves all three strings empty, and pollers cannot see the error.
	/// </summary>
	void OnFailedToSendUnreliableMessage(string roomId, List<string> recipientParticipantIds, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnFailedToSendUnreliableMessage() Fired. roomId: " + roomId + ", recipientParticipantIds.Count: " + recipientParticipantIds.Count + ", Error: " + err);
			g_gpgs_Msg = GetType().ToString () + " - OnFailedToSendUnreliableMessage() Fired. roomId: " + roomId + ", recipientParticipantIds.Count: " + recipientParticipantIds.Count + ", Error: " + err;
			for(int i=0; i<recipientParticipantIds.Count; ++i) {
				Debug.Log("recipientParticipantIds[" + i + "]: " + recipientParticipantIds[i]);
				g_gpgs_Msg2 = g_gpgs_Msg2 + "recipientParticipantIds[" + i + "]: " + recipientParticipantIds[i];
			}
		}
	}
	
	/// <summary>
	/// Writes the status text, then decodes and forwards the payload whatever the debug setting.
	/// messageData.Length is read first, so a null array would throw before Net_Msg_In runs.
	/// </summary>
	void OnMessageReceived(string senderParticipantId, byte[] messageData) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnMessageReceived() Fired. senderParticipantId: " + senderParticipantId + ", messageData.Length: " + messageData.Length);
		g_gpgs_Msg = GetType().ToString () + " - OnMessageReceived() Fired. senderParticipantId: " + senderParticipantId + ", messageData.Length: " + messageData.Length;
		// Encoding.UTF8 replaces invalid byte sequences with U+FFFD rather than throwing, so only
		// UTF-8 text from the sender arrives intact. For example, the bytes 0x68 0x69 decode to
		// "hi".
		string As_MsgData = Encoding.UTF8.GetString (messageData);
		// Net_Msg_In runs synchronously inside the event callback, so the agent's raising of this
		// event does not return until the game has handled the message.
		work_ggs.Net_Msg_In (As_MsgData);
	}
	
	/// <summary>
	/// Logs both the stateKey argument and result.stateKey. Only the lengths of the byte arrays are
	/// reported, not their contents. result, localData and serverData are dereferenced only when
	/// debugging is on.
	/// </summary>
	void OnDataSavedToCloud(int stateKey, CloudDataResult result) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnDataSavedToCloud() Fired. stateKey: " + stateKey.ToString());
			Debug.Log("dataSavedResult.stateKey -> " + result.stateKey);
			Debug.Log("dataSavedResult.hasConflict -> " + result.hasConflict);
			Debug.Log("dataSavedResult.localData.Length -> " + result.localData.Length);
			Debug.Log("dataSavedResult.serverData.Length -> " + result.serverData.Length);
			Debug.Log("dataSavedResult.resolvedVersion -> " + result.resolvedVersion);
			g_gpgs_Msg = GetType().ToString () + " - OnDataSavedToCloud() Fired. stateKey: " + stateKey.ToString();
			g_gpgs_Msg2 = "dataSavedResult.stateKey -> " + result.stateKey;
			// g_gpgs_Msg3 joins four facts with no separator. hasConflict False, 10 local bytes,
			// 10 server bytes and version v give "dataSavedResult.hasConflict ->
			// FalsedataSavedResult.localData.Length -> 10dataSavedResult.serverData.Length ->
			// 10dataSavedResult.resolvedVersion -> v".
			g_gpgs_Msg3 = "dataSavedResult.hasConflict -> " + result.hasConflict;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataSavedResult.localData.Length -> " + result.localData.Length;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataSavedResult.serverData.Length -> " + result.serverData.Length;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataSavedResult.resolvedVersion -> " + result.resolvedVersion;
		}
	}
	
	/// <summary>
	/// The stateKey is printed with ToString, so a failed save for key 2 reads "stateKey: 2, Error:
	/// " followed by the error.
	/// </summary>
	void OnFailedToSaveDataToCloud(int stateKey, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToSaveDataToCloud() Fired. stateKey: " + stateKey.ToString() + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToSaveDataToCloud() Fired. stateKey: " + stateKey.ToString() + ", Error: " + err;
	}
	
	/// <summary>
	/// Loaded data is not handed on from here. Only the lengths and flags reach the message
	/// strings, and only in debug mode.
	/// </summary>
	void OnDataLoadedFromCloud(int stateKey, CloudDataResult result) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) {
			Debug.Log(GetType().ToString () + " - OnDataLoadedFromCloud() Fired. stateKey: " + stateKey.ToString());
			Debug.Log("dataLoadedResult.stateKey -> " + result.stateKey);
			Debug.Log("dataLoadedResult.hasConflict -> " + result.hasConflict);
			Debug.Log("dataLoadedResult.localData.Length -> " + result.localData.Length);
			Debug.Log("dataLoadedResult.serverData.Length -> " + result.serverData.Length);
			Debug.Log("dataLoadedResult.resolvedVersion -> " + result.resolvedVersion);
			g_gpgs_Msg = GetType().ToString () + " - OnDataLoadedFromCloud() Fired. stateKey: " + stateKey.ToString();
			g_gpgs_Msg2 = "dataLoadedResult.stateKey -> " + result.stateKey;
			g_gpgs_Msg3 = "dataLoadedResult.hasConflict -> " + result.hasConflict;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataLoadedResult.localData.Length -> " + result.localData.Length;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataLoadedResult.serverData.Length -> " + result.serverData.Length;
			g_gpgs_Msg3 = g_gpgs_Msg3 + "dataLoadedResult.resolvedVersion -> " + result.resolvedVersion;
		}
	}
	
	/// <summary>
	/// A load failure is reported in g_gpgs_Msg even when debugging is off.
	/// </summary>
	void OnFailedToLoadDataFromCloud(int stateKey, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToLoadDataFromCloud() Fired. stateKey: " + stateKey.ToString() + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToLoadDataFromCloud() Fired. stateKey: " + stateKey.ToString() + ", Error: " + err;
	}
	
	/// <summary>
	/// The resolved version is kept only inside the status text.
	/// </summary>
	void OnCloudSaveConflictResolved(int stateKey, string resolvedVersion) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnCloudSaveConflictResolved() Fired. stateKey: " + stateKey.ToString() + ", resolvedVersion: " + resolvedVersion);
		g_gpgs_Msg = GetType().ToString () + " - OnCloudSaveConflictResolved() Fired. stateKey: " + stateKey.ToString() + ", resolvedVersion: " + resolvedVersion;
	}
	
	/// <summary>
	/// Carries the key, the version that was attempted and the error, all in one g_gpgs_Msg line.
	/// </summary>
	void OnFailedToResolveCloudSaveConflict(int stateKey, string resolvedVersion, string err) {
		g_gpgs_Msg = string.Empty;
		g_gpgs_Msg2 = string.Empty;
		g_gpgs_Msg3 = string.Empty;
		if(_debug) Debug.Log(GetType().ToString () + " - OnFailedToResolveCloudSaveConflict() Fired. stateKey: " + stateKey.ToString() + ", resolvedVersion: " + resolvedVersion + ", Error: " + err);
		g_gpgs_Msg = GetType().ToString () + " - OnFailedToResolveCloudSaveConflict() Fired. stateKey: " + stateKey.ToString() + ", resolvedVersion: " + resolvedVersion + ", Error: " + err;
	}
}
