// Stand-in for the game's server: listens on 127.0.0.1 at the port given and passes every line from one
// client to all the others.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class Relay
{
    readonly TcpListener Listener;
    readonly List<StreamWriter> Writers = new List<StreamWriter>();

    public static void Main(string[] args)
    {
        new Relay(int.Parse(args[0])).Run();
    }

    public Relay(int port)
    {
        Listener = new TcpListener(IPAddress.Loopback, port);
        Listener.Start();
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                TcpClient Client = Listener.AcceptTcpClient();
                StreamWriter Writer = new StreamWriter(Client.GetStream()) { AutoFlush = true };
                lock (Writers) Writers.Add(Writer);
                new Thread(() => Pass(new StreamReader(Client.GetStream()), Writer)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
            // Stopped.
        }
    }

    public void Stop()
    {
        Listener.Stop();
        lock (Writers) Writers.ForEach(w => w.Dispose());
    }

    void Pass(StreamReader Reader, StreamWriter From)
    {
        try
        {
            for (string Line = Reader.ReadLine(); Line != null; Line = Reader.ReadLine())
            {
                lock (Writers) foreach (StreamWriter To in Writers) if (To != From) Send(To, Line);
            }
        }
        catch (Exception)
        {
            // The client has gone.
        }
        lock (Writers) Writers.Remove(From);
        From.Dispose();
    }

    static void Send(StreamWriter To, string Line)
    {
        try
        {
            To.WriteLine(Line);
        }
        catch (Exception)
        {
            // That client has gone; its own reader drops it.
        }
    }
}
