// Stand-in for the Google Play Games plugin's call side (GoogleGPGS) and its data types. Sign-in gives
// the local player named by GAME_GPGS_PLAYER_ID and GAME_GPGS_PLAYER_NAME; a quick game joins a room
// on the relay at 127.0.0.1:GAME_RELAY_PORT (GoogleGPGSRelay.cs), shared by the example runs on this
// machine. What the relay sends is queued by a socket thread and applied at the start of the next
// frame on the main thread, where the callbacks reach the game through GoogleGPGSAgent's events.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class GoogleGPGS
{
    static GoogleGPGS instance;
    readonly List<Action> callbacks = new List<Action>();
    GooglePlayerInfo player;
    Connection connection;
    GoogleRoom room;
    string selfId;
    bool roomConnected;

    static GoogleGPGS()
    {
        Player.FrameStarting += () => { if (instance != null) instance.Deliver(); };
        Player.Resetting += () =>
        {
            if (instance != null) instance.Close();
            instance = null;
        };
    }

    /// <summary>The service; the first call initialises it (OnInitializationCompleted).</summary>
    public static GoogleGPGS Instance()
    {
        if (instance == null)
        {
            instance = new GoogleGPGS();
            instance.callbacks.Add(GoogleGPGSAgent.InitializationCompleted);
        }
        return instance;
    }

    static string Setting(string name, string fallback)
    {
        string v = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(v) ? fallback : v;
    }

    /// <summary>Signs in the local player of the settings (OnUserLoggedIn).</summary>
    public void Login()
    {
        player = new GooglePlayerInfo();
        player.id = Setting("GAME_GPGS_PLAYER_ID", "100000000000000000001");
        player.name = Setting("GAME_GPGS_PLAYER_NAME", "Player");
        player.userName = player.name;
        callbacks.Add(GoogleGPGSAgent.UserLoggedIn);
    }

    /// <summary>The signed-in player (OnUserInfoArrived), or OnFailedToGetUserInfo before sign-in.</summary>
    public void GetUserInfo()
    {
        GooglePlayerInfo p = player;
        if (p == null) callbacks.Add(() => GoogleGPGSAgent.FailedToGetUserInfo("not signed in"));
        else callbacks.Add(() => GoogleGPGSAgent.UserInfoArrived(p));
    }

    /// <summary>Joins a room of 1 + minOpponents players on the relay, starting the relay in this process
    /// when none answers. The room is connected when that many have joined; maxOpponents is taken as
    /// the plugin takes it, but a room does not grow past 1 + minOpponents.</summary>
    public void StartQuickGame(int minOpponents, int maxOpponents)
    {
        if (player == null)
        {
            callbacks.Add(() => GoogleGPGSAgent.FailedToStartQuickGame("not signed in"));
            return;
        }
        Close();
        int port;
        if (!int.TryParse(Setting("GAME_RELAY_PORT", "47800"), out port)) port = 47800;
        TcpClient client = GoogleGPGSRelay.Connect(port);
        if (client == null)
        {
            callbacks.Add(() => GoogleGPGSAgent.FailedToStartQuickGame("no relay on 127.0.0.1:" + port));
            return;
        }
        connection = new Connection(client);
        connection.Send("JOIN\t" + minOpponents + "\t" + Uri.EscapeDataString(player.name));
        callbacks.Add(GoogleGPGSAgent.QuickGameStarted);
    }

    /// <summary>This player's id in the current room; empty when not in a room.</summary>
    public string GetSelfParticipantId() { return selfId ?? string.Empty; }

    /// <summary>The room joined, or null.</summary>
    public GoogleRoom GetCurrentRoom() { return room; }

    public void SendReliableMessage(string roomId, string participantId, byte[] data)
    {
        if (!Send(roomId, participantId, data)) return;
        callbacks.Add(() => GoogleGPGSAgent.ReliableMessageSent(roomId, participantId));
    }

    /// <summary>Goes the same way as a reliable message (the relay loses nothing), without a callback.</summary>
    public void SendUnreliableMessage(string roomId, string participantId, byte[] data) { Send(roomId, participantId, data); }

    bool Send(string roomId, string participantId, byte[] data)
    {
        if (connection == null || room == null || room.roomId != roomId) return false;
        connection.Send("SEND\t" + participantId + "\t" + Convert.ToBase64String(data));
        return true;
    }

    /// <summary>Leaves the room (OnDisconnectedFromRoom here; the others see this player leave).</summary>
    public void LeaveRoom(string roomId)
    {
        if (room == null || room.roomId != roomId) return;
        GoogleRoom left = room;
        Close();
        callbacks.Add(() => GoogleGPGSAgent.DisconnectedFromRoom(left.roomId, left.participants));
    }

    void Close()
    {
        if (connection != null) connection.Close();
        connection = null;
        room = null;
        selfId = null;
        roomConnected = false;
    }

    /// <summary>On the main thread at the start of a frame: applies what the relay sent, then raises the
    /// callbacks queued until now; a handler's exception is logged, as the engine logs a script's.</summary>
    void Deliver()
    {
        string line;
        while (connection != null && connection.Incoming.TryDequeue(out line)) Apply(line);
        Action[] now = callbacks.ToArray();
        callbacks.Clear();
        foreach (Action a in now)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    void Apply(string line)
    {
        string[] f = line.Split('\t');
        if (f[0] == "STATE") State(f);
        else if (f[0] == "MSG")
        {
            byte[] data = Convert.FromBase64String(f[2]);
            callbacks.Add(() => GoogleGPGSAgent.MessageReceived(f[1], data));
        }
        else if (f[0] == Connection.Closed)
        {
            GoogleRoom lost = room;
            Close();
            if (lost != null) callbacks.Add(() => GoogleGPGSAgent.DisconnectedFromRoom(lost.roomId, lost.participants));
        }
    }

    /// <summary>"STATE room self connected (id status name)...": the room's participants as the relay
    /// holds them; peers that joined or left since the last state, and the room's connection, become
    /// the callbacks.</summary>
    void State(string[] f)
    {
        if (room == null)
        {
            room = new GoogleRoom();
            room.roomId = f[1];
            room.participants = new List<GoogleParticipant>();
            selfId = f[2];
        }
        bool connectedNow = f[3] == "1";
        List<string> joined = new List<string>(), left = new List<string>(), peers = new List<string>();
        for (int i = 4; i + 2 < f.Length; i += 3)
        {
            GoogleParticipant p = room.participants.Find(x => x.participantId == f[i]);
            if (p == null)
            {
                p = new GoogleParticipant();
                p.participantId = f[i];
                p.displayName = Uri.UnescapeDataString(f[i + 2]);
                room.participants.Add(p);
            }
            int status = int.Parse(f[i + 1]);
            if (p.participantId != selfId)
            {
                if (status == ParticipantStatus.Joined && p.status != ParticipantStatus.Joined) joined.Add(p.participantId);
                if (status != ParticipantStatus.Joined && p.status == ParticipantStatus.Joined) left.Add(p.participantId);
                if (status == ParticipantStatus.Joined) peers.Add(p.participantId);
            }
            p.status = status;
            p.isConnected = connectedNow && status == ParticipantStatus.Joined;
        }
        string id = room.roomId;
        List<GoogleParticipant> all = room.participants;
        if (joined.Count > 0) callbacks.Add(() => GoogleGPGSAgent.PeerJoined(id, all, joined));
        if (connectedNow && !roomConnected)
        {
            roomConnected = true;
            callbacks.Add(() => GoogleGPGSAgent.ConnectedToRoom(id, all));
            callbacks.Add(() => GoogleGPGSAgent.PeersConnected(id, all, peers));
            callbacks.Add(GoogleGPGSAgent.GameReadyToStart);
        }
        if (left.Count > 0)
        {
            callbacks.Add(() => GoogleGPGSAgent.PeerLeft(id, all, left));
            callbacks.Add(() => GoogleGPGSAgent.PeersDisconnected(id, all, left));
        }
    }

    /// <summary>A line connection to the relay; a socket thread queues the lines it reads.</summary>
    sealed class Connection
    {
        public const string Closed = "CLOSED";
        public readonly ConcurrentQueue<string> Incoming = new ConcurrentQueue<string>();
        readonly TcpClient client;
        readonly StreamWriter writer;

        public Connection(TcpClient client)
        {
            this.client = client;
            writer = GoogleGPGSRelay.Writer(client);
            StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            Thread t = new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null) Incoming.Enqueue(line);
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
                Incoming.Enqueue(Closed);
            });
            t.IsBackground = true;
            t.Start();
        }

        public void Send(string line) { GoogleGPGSRelay.Write(writer, line); }
        public void Close() { client.Close(); }
    }
}

public class GoogleRoom
{
    public string roomId;
    public List<GoogleParticipant> participants;
}

public class GoogleParticipant
{
    public string participantId;
    public string displayName;
    /// <summary>A ParticipantStatus value.</summary>
    public int status;
    public string iconImageUri = "";
    public string hiResImageUri = "";
    public bool isConnected;
}

public static class ParticipantStatus
{
    public const int Joined = 2;
    public const int Left = 4;
}

public class GooglePlayerInfo
{
    public string id, userName, firstName, middleName, lastName, name, gender, email, locale, birthday,
        link, country, state, city, profilePicture;
}

public class GoogleLeaderboardInfo
{
    public string leaderboardId, displayName, iconImageUri;
    public int scoreOrder;
}

public class GoogleScoreInfo
{
    public string playerId, displayName, displayRank, displayScore, scoreHolderIconImageUri, scoreHolderHiResImageUri;
    public long rank, rawScore, timestampMillis;
}

public class GoogleAchievementInfo
{
    public string achievementId, name, description, formattedTotalSteps, formattedCurrentSteps, playerId,
        unlockedImageUri, revealedImageUri;
    public int type, state, totalSteps, currentSteps;
    public long lastUpdatedTimestamp;
}

public class CloudDataResult
{
    public int stateKey;
    public bool hasConflict;
    public byte[] localData, serverData;
    public string resolvedVersion;
}
