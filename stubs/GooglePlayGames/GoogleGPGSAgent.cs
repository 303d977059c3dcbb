// Stand-in for the Google Play Games plugin's callback side (GoogleGPGSAgent): the events that
// GoogleGPGSListener subscribes to, with its handlers' signatures, raised by GoogleGPGS on the main
// thread at the start of a frame; the debug mode; and keeping one listener object across level loads.
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 67 // the events of leaderboards, achievements, invitations and cloud saves are never raised here

public static class GoogleGPGSAgent
{
    public static event Action OnInitializationCompleted;
    public static event Action<string> OnInitializationFailed;
    public static event Action OnUserLoggedIn;
    public static event Action<string> OnUserFailedToLogIn;
    public static event Action OnUserLoggedOut;
    public static event Action<GooglePlayerInfo> OnUserInfoArrived;
    public static event Action<string> OnFailedToGetUserInfo;
    public static event Action<string, GoogleLeaderboardInfo> OnLeaderboardMetadataLoaded;
    public static event Action<string, string> OnFailedToLoadLeaderboardMetadata;
    public static event Action<string, List<GoogleScoreInfo>> OnLeaderboardScoresLoaded;
    public static event Action<string, string> OnFailedToLoadLeaderboardScores;
    public static event Action<string, GoogleScoreInfo> OnCurrentPlayerLeaderboardScoreLoaded;
    public static event Action<string, string> OnFailedToLoadCurrentPlayerLeaderboardScore;
    public static event Action<List<GoogleAchievementInfo>> OnAchievementsLoaded;
    public static event Action<string> OnFailedToLoadAchievements;
    public static event Action OnLeaderboardsDismissed;
    public static event Action<string> OnFailedToShowLeaderboards;
    public static event Action OnAchievementsDismissed;
    public static event Action<string> OnFailedToShowAchievements;
    public static event Action<string> OnScoreSubmitted;
    public static event Action<string, string> OnFailedToSubmitScore;
    public static event Action<string> OnAchievementUnlocked;
    public static event Action<string, string> OnFailedToUnlockAchievement;
    public static event Action<string> OnAchievementIncremented;
    public static event Action<string, string> OnFailedToIncrementAchievement;
    public static event Action<string, string, string> OnInvitationReceived;
    public static event Action<string> OnInvitationAccepted;
    public static event Action<string> OnInvitationDeclined;
    public static event Action<string> OnInvitationRemoved;
    public static event Action OnInvitationInboxDismissed;
    public static event Action<string> OnFailedToShowInvitationInbox;
    public static event Action OnQuickGameStarted;
    public static event Action<string> OnFailedToStartQuickGame;
    public static event Action<List<string>> OnPlayersInvitedToRoom;
    public static event Action<string> OnFailedToInvitePlayersToRoom;
    public static event Action<string, List<GoogleParticipant>> OnConnectedToRoom;
    public static event Action<string, List<GoogleParticipant>> OnDisconnectedFromRoom;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeerDeclined;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeerInvitedToRoom;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeerJoined;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeerLeft;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeersConnected;
    public static event Action<string, List<GoogleParticipant>, List<string>> OnPeersDisconnected;
    public static event Action<string> OnP2PConnected;
    public static event Action<string> OnP2PDisconnected;
    public static event Action<string, List<GoogleParticipant>> OnRoomAutoMatching;
    public static event Action<string, List<GoogleParticipant>> OnRoomConnecting;
    public static event Action OnGameReadyToStart;
    public static event Action<string> OnReliabeMessageBroadcasted;
    public static event Action<string, string> OnFailedToBroadcastReliableMessage;
    public static event Action<string, string> OnReliableMessageSent;
    public static event Action<string, string, string> OnFailedToSendReliableMessage;
    public static event Action<string> OnUnreliableMessageBroadcasted;
    public static event Action<string, string> OnFailedToBroadcastUnreliableMessage;
    public static event Action<string, List<string>> OnUnreliableMessageSent;
    public static event Action<string, List<string>, string> OnFailedToSendUnreliableMessage;
    public static event Action<string, byte[]> OnMessageReceived;
    public static event Action<int, CloudDataResult> OnDataSavedToCloud;
    public static event Action<int, string> OnFailedToSaveDataToCloud;
    public static event Action<int, CloudDataResult> OnDataLoadedFromCloud;
    public static event Action<int, string> OnFailedToLoadDataFromCloud;
    public static event Action<int, string> OnCloudSaveConflictResolved;
    public static event Action<int, string, string> OnFailedToResolveCloudSaveConflict;

    static readonly Dictionary<string, GameObject> retained = new Dictionary<string, GameObject>();

    /// <summary>The plugin's debug mode: off.</summary>
    public static void RetrieveDebugMode(ref bool debug) { debug = false; }

    /// <summary>Keeps the first object of that name across level loads; a later one, while the kept one
    /// is still there, is destroyed at once, so it never takes a callback or runs a frame beside it.</summary>
    public static void RetainGameObject(ref bool instanceFound, GameObject gameObject, string name)
    {
        GameObject kept;
        if (instanceFound && retained.TryGetValue(name, out kept) && kept != null && kept != gameObject)
        {
            UnityEngine.Object.DestroyImmediate(gameObject);
            return;
        }
        instanceFound = true;
        retained[name] = gameObject;
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
    }

    // The callbacks that GoogleGPGS raises.
    internal static void InitializationCompleted() { if (OnInitializationCompleted != null) OnInitializationCompleted(); }
    internal static void UserLoggedIn() { if (OnUserLoggedIn != null) OnUserLoggedIn(); }
    internal static void UserInfoArrived(GooglePlayerInfo info) { if (OnUserInfoArrived != null) OnUserInfoArrived(info); }
    internal static void FailedToGetUserInfo(string err) { if (OnFailedToGetUserInfo != null) OnFailedToGetUserInfo(err); }
    internal static void QuickGameStarted() { if (OnQuickGameStarted != null) OnQuickGameStarted(); }
    internal static void FailedToStartQuickGame(string err) { if (OnFailedToStartQuickGame != null) OnFailedToStartQuickGame(err); }
    internal static void PeerJoined(string roomId, List<GoogleParticipant> all, List<string> peers) { if (OnPeerJoined != null) OnPeerJoined(roomId, all, peers); }
    internal static void PeerLeft(string roomId, List<GoogleParticipant> all, List<string> peers) { if (OnPeerLeft != null) OnPeerLeft(roomId, all, peers); }
    internal static void PeersConnected(string roomId, List<GoogleParticipant> all, List<string> peers) { if (OnPeersConnected != null) OnPeersConnected(roomId, all, peers); }
    internal static void PeersDisconnected(string roomId, List<GoogleParticipant> all, List<string> peers) { if (OnPeersDisconnected != null) OnPeersDisconnected(roomId, all, peers); }
    internal static void ConnectedToRoom(string roomId, List<GoogleParticipant> all) { if (OnConnectedToRoom != null) OnConnectedToRoom(roomId, all); }
    internal static void DisconnectedFromRoom(string roomId, List<GoogleParticipant> all) { if (OnDisconnectedFromRoom != null) OnDisconnectedFromRoom(roomId, all); }
    internal static void GameReadyToStart() { if (OnGameReadyToStart != null) OnGameReadyToStart(); }
    internal static void ReliableMessageSent(string roomId, string to) { if (OnReliableMessageSent != null) OnReliableMessageSent(roomId, to); }
    internal static void MessageReceived(string from, byte[] data) { if (OnMessageReceived != null) OnMessageReceived(from, data); }
}
