// Stand-in for the Google Play Games room service: a relay on 127.0.0.1 that the example runs on this
// machine share. The first run that starts a quick game and finds no relay on the port starts it in a
// background thread; every run (that one too) then joins through a TCP connection.
// Lines, tab-separated, UTF-8; names are URI-escaped, message data is base64:
//   to the relay:   JOIN <minOpponents> <name>              SEND <participantId> <data>
//   from the relay: STATE <roomId> <yourId> <0|1 connected> (<participantId> <status> <name>)...
//                   MSG <senderId> <data>
// A room takes players of the same size (1 + minOpponents) until it is full, then it is connected and
// closed to others. A closed connection is a participant that left (status Left); a STATE goes to each
// joined participant whenever the room changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

internal static class GoogleGPGSRelay
{
    sealed class Member { public string id, name; public int status; public StreamWriter writer; public Room room; }
    sealed class Room { public string id; public int size; public bool connected; public readonly List<Member> members = new List<Member>(); }

    static readonly object gate = new object();
    static readonly List<Room> open = new List<Room>();
    static int next;

    /// <summary>A connection to the relay on 127.0.0.1:port, starting the relay here when none answers;
    /// null when neither works.</summary>
    public static TcpClient Connect(int port)
    {
        TcpClient c = TryConnect(port);
        if (c != null) return c;
        try
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread t = new Thread(() => Accept(listener));
            t.IsBackground = true;
            t.Start();
        }
        catch (SocketException) { } // another run has just started it
        return TryConnect(port);
    }

    static TcpClient TryConnect(int port)
    {
        TcpClient c = new TcpClient();
        try
        {
            c.Connect(IPAddress.Loopback, port);
            c.NoDelay = true;
            return c;
        }
        catch (SocketException)
        {
            c.Close();
            return null;
        }
    }

    internal static StreamWriter Writer(TcpClient c)
    {
        StreamWriter w = new StreamWriter(c.GetStream(), new UTF8Encoding(false));
        w.AutoFlush = true;
        return w;
    }

    internal static void Write(StreamWriter w, string line)
    {
        try { w.Write(line + "\n"); }
        catch (IOException) { } // the reader sees the connection close
        catch (ObjectDisposedException) { }
    }

    static void Accept(TcpListener listener)
    {
        while (true)
        {
            TcpClient c = listener.AcceptTcpClient();
            Thread t = new Thread(() => Serve(c));
            t.IsBackground = true;
            t.Start();
        }
    }

    static void Serve(TcpClient c)
    {
        Member me = null;
        try
        {
            StreamReader reader = new StreamReader(c.GetStream(), Encoding.UTF8);
            StreamWriter writer = Writer(c);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] f = line.Split('\t');
                lock (gate)
                {
                    if (f[0] == "JOIN" && me == null) me = Join(1 + int.Parse(f[1]), f[2], writer);
                    else if (f[0] == "SEND" && me != null)
                        foreach (Member to in me.room.members)
                            if (to.id == f[1] && to.status == ParticipantStatus.Joined) Write(to.writer, "MSG\t" + me.id + "\t" + f[2]);
                }
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        finally
        {
            lock (gate)
            {
                if (me != null)
                {
                    me.status = ParticipantStatus.Left;
                    if (Joined(me.room) == 0) open.Remove(me.room);
                    Broadcast(me.room);
                }
            }
            c.Close();
        }
    }

    static Member Join(int size, string name, StreamWriter writer)
    {
        Room room = open.Find(r => r.size == size);
        if (room == null)
        {
            room = new Room { id = "room_" + (++next).ToString("D4"), size = size };
            open.Add(room);
        }
        Member m = new Member { id = "p_" + (++next).ToString("D4"), name = name, status = ParticipantStatus.Joined, writer = writer, room = room };
        room.members.Add(m);
        if (Joined(room) >= size)
        {
            room.connected = true;
            open.Remove(room);
        }
        Broadcast(room);
        return m;
    }

    static int Joined(Room room)
    {
        int n = 0;
        foreach (Member m in room.members) if (m.status == ParticipantStatus.Joined) n++;
        return n;
    }

    static void Broadcast(Room room)
    {
        StringBuilder list = new StringBuilder();
        foreach (Member m in room.members) list.Append('\t').Append(m.id).Append('\t').Append(m.status).Append('\t').Append(m.name);
        foreach (Member m in room.members)
            if (m.status == ParticipantStatus.Joined)
                Write(m.writer, "STATE\t" + room.id + "\t" + m.id + "\t" + (room.connected ? "1" : "0") + list);
    }
}
