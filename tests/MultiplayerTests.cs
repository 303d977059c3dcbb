using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The room logic through the Google Play Games stand-in: the game in a room with a second participant,
    /// a plain connection to the relay that answers work_ggs's requests as another game would.</summary>
    public class MultiplayerTests
    {
        /// <summary>A free port of this test run for the relay, so that parallel runs do not meet.</summary>
        static readonly int Port = FreePort();

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>The other participant, speaking the relay's protocol (GoogleGPGSRelay.cs): it answers the requests
        /// for its Google+ id (010), host value (030), name (040) and the host (020), and keeps what it was sent.</summary>
        sealed class Peer : IDisposable
        {
            readonly TcpClient client = new TcpClient();
            readonly StreamWriter writer;
            readonly int hostValue;
            public readonly ConcurrentQueue<string[]> Got = new ConcurrentQueue<string[]>();
            public volatile string Id, GameId;

            public Peer(int hostValue)
            {
                this.hostValue = hostValue;
                client.Connect(IPAddress.Loopback, Port);
                writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                Thread t = new Thread(() =>
                {
                    try { for (string line; (line = reader.ReadLine()) != null;) Take(line.Split('\t')); }
                    catch (IOException) { }
                    catch (ObjectDisposedException) { } // Dispose closed the connection
                });
                t.IsBackground = true;
                t.Start();
                Write("JOIN\t1\tPeer");
            }

            void Take(string[] f)
            {
                if (f[0] == "STATE")
                {
                    Id = f[2];
                    for (int i = 4; i + 2 < f.Length; i += 3) if (f[i] != Id) GameId = f[i];
                    return;
                }
                using (JsonDocument doc = JsonDocument.Parse(Convert.FromBase64String(f[2])))
                {
                    string a = doc.RootElement.GetProperty("a").GetString();
                    Got.Enqueue(new[] { a, doc.RootElement.GetProperty("d").GetString() });
                    if (a == "010") Send("011", "100000000000000000009");
                    if (a == "030") Send("031", hostValue.ToString());
                    if (a == "040") Send("041", "Peer");
                    if (a == "020") Send("021", "100000000000000000009");
                }
            }

            /// <summary>A message to the game: type a, payload d, from c (this participant's id, or its name for a chat line).</summary>
            public void Send(string a, string d, string c = null)
            {
                string json = JsonSerializer.Serialize(new { a = a, b = "", c = c ?? Id, d = d });
                Write("SEND\t" + GameId + "\t" + Convert.ToBase64String(Encoding.UTF8.GetBytes(json)));
            }

            void Write(string line) { lock (writer) writer.Write(line + "\n"); }

            public bool Received(string a, string d = null)
            {
                foreach (string[] m in Got) if (m[0] == a && (d == null || m[1] == d)) return true;
                return false;
            }

            public void Dispose() { client.Close(); }
        }

        /// <summary>The menu, its multiplayer screen, sign-in and a quick game; then the peer joins the room.</summary>
        static Game Room(out Peer peer, int peerHostValue)
        {
            Environment.SetEnvironmentVariable("GAME_RELAY_PORT", Port.ToString());
            Game game = new Game().AtMenu();
            game.Run("click button98", "frames 2", "click button112", "click button114", "frames 3", "click button115", "frames 1");
            peer = Join(game, peerHostValue);
            return game;
        }

        /// <summary>The peer joins the quick game just started; the room is entered and the host checked.</summary>
        static Peer Join(Game game, int peerHostValue)
        {
            Peer peer = new Peer(peerHostValue);
            game.Run("wait GoogleGPGSListener.g_n_Allow2Room 2 10", "wait work_ggs.g_n_RoomHost 2|3 10");
            return peer;
        }

        /// <summary>Leaves the room and lets the relay take the leave before the next run.</summary>
        static void Leave(Game game, Peer peer)
        {
            GoogleGPGS.Instance().LeaveRoom(GoogleGPGS.Instance().GetCurrentRoom().roomId);
            peer.Dispose();
            Thread.Sleep(100);
            game.Dispose();
        }

        static int Row(string participantId)
        {
            return work_ggs.g_lis_RoomMemeber.FindIndex(m => m.bUse && m.ParticipantId == participantId);
        }

        [Theory]
        [InlineData(1, "3")]
        [InlineData(999999, "2")]
        public void TheMemberWithTheHigherHostValueIsTheHost(int peerHostValue, string roomHost)
        {
            Peer peer;
            Game game = Room(out peer, peerHostValue);
            Assert.Equal(roomHost, game.Get("work_ggs.g_n_RoomHost"));
            // The host's row shows the host mark (image269 + row); the other does not.
            int host = Row(roomHost == "3" ? GoogleGPGS.Instance().GetSelfParticipantId() : peer.Id);
            string[] shown = game.Run("frames 1", "screen").Split('\n');
            Assert.Contains("image" + (269 + host), shown);
            Assert.DoesNotContain("image" + (269 + 1 - host), shown);
            if (roomHost == "2")
            {
                // Not the host: it asks who is (020) and the host answers (021).
                game.Run("wait work_ggs.g_n_Find_The_Room_Host 2 5");
                Assert.True(peer.Received("020"));
            }
            // Back out of the room (it is left and reset) and into a new quick game: a host is elected again.
            peer.Dispose();
            game.Run("click button120", "frames 2", "click button112", "frames 2", "click button115", "frames 1");
            peer = Join(game, peerHostValue);
            Assert.Equal(roomHost, game.Get("work_ggs.g_n_RoomHost"));
            Leave(game, peer);
        }

        [Fact]
        public void ChatReadyAndFightStartTheOnlineRaceWhereTheOthersTransformMovesItsCar()
        {
            Peer peer;
            Game game = Room(out peer, 1);
            game.Run("type textfield2 hi", "click button116");
            peer.Send("000", "hello", "Peer");
            int other = Row(peer.Id);
            game.Run("wait work_ggs.g_lis_ChatMsg.0.strMsg hello 5");
            Assert.True(peer.Received("000", "hi"));

            // A member leaves and a player later joins its row (here the peer again, in a room that goes on: no close
            // request): the row asks for the newcomer's Google+ id and picture afresh.
            game.Run("wait work_ggs.g_lis_RoomMemeber." + other + ".nGetProfilePicStage 5 5");
            work_ggs.Member_Remove(peer.Id, "Peer");
            work_ggs.g_n_RoomCloseReq = 0;
            work_ggs.Member_Add(peer.Id, "Peer");

            // The peer is ready (050: not the host, track 0, car 0, its colour and part levels); the host's fight
            // button shows only when every member is ready and has its picture.
            peer.Send("050", "2_0_0_0_0_0_0_0_0_0_000");
            game.Run("wait work_ggs.g_lis_RoomMemeber." + other + ".strStatus Ready 5",
                "wait work_ggs.g_lis_RoomMemeber." + other + ".nGetProfilePicStage 5 5", "frames 1");
            Assert.Equal("5", game.Get("work_ggs.g_lis_RoomMemeber." + other + ".nGetProfilePicStage"));
            Assert.DoesNotContain("button119", game.Run("screen"));
            game.Run("click button118", "frames 1");
            Assert.Contains("button119", game.Run("screen"));
            // The host answered the peer's ready with the start positions (060).
            Assert.True(peer.Received("060"));

            game.Run("click button119", "wait Application.loadedLevel 2 5", "frames 1");
            Assert.True(peer.Received("070"));
            Assert.Equal("10", game.Get("iGUICode_Scence0.instance.g_nGameMode"));
            Assert.Equal("2", game.Get("iGUICode_Scence0.instance.g_nTotalCar"));
            string car = "iGUICode_Scence0.instance.gobjs_Car.1";
            Assert.Equal(peer.Id, game.Get(car + ".CarAI_CKIT.g_str_ParticipantId"));

            // On a phone whose numbers use a decimal comma the transforms go and come as on any other.
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                game.Run("move Car_0(Clone) 150.5 0.5 0", "frames 2");
                Assert.True(SpinWait.SpinUntil(() => peer.Got.Any(m => m[0] == "080" && m[1].StartsWith("150.5_0.5_0_")), 5000));
                // The peer's car at (10.5, 2, 30), then moving 1 along x each step: its fields as CarAI_CKIT joins them.
                peer.Send("080", "10.5_2_30_0_90_0_0_0_0_0_6000_0_1_0_0_0_0_000");
                game.Run("wait " + car + ".CarAI_CKIT.g_Net_n_Transform_In 2 5", "frames 1");
            }
            finally { CultureInfo.CurrentCulture = culture; }
            Transform remote = ((GameObject)Example.Host.Get(car)).transform;
            Assert.Equal(10.5f, remote.position.x);
            Assert.Equal(2.05f, remote.position.y, 4);
            Assert.Equal(30f, remote.position.z);
            peer.Send("080", "11_2_30_0_90_0_1_1_0_0_6000_0_1_0_0_0_1_000");
            game.Run("wait " + car + ".CarAI_CKIT.g_Net_v3_Pos.x 11 5", "frames 3");
            Assert.True(remote.position.x > 11f);
            Assert.Equal(30f, remote.position.z);
            Leave(game, peer);
        }
    }
}
