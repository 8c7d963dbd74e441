// The two-player link, through the relay that stands in for the game's server.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    static int Port;

    // Starts the relay on a free port of this machine and points the players at it.
    static Relay Serve()
    {
        Port = Play.FreePort();
        Environment.SetEnvironmentVariable("SERVER_PORT", Port.ToString());
        Relay Server = new Relay(Port);
        new Thread(Server.Run) { IsBackground = true }.Start();
        return Server;
    }

    // Stops the relay and plays until this player has seen the link close.
    static void Stop(Relay Server)
    {
        Server.Stop();
        FramesUntil(() => NetWork.SendingData == "");
    }

    // Runs frames until the condition holds, the lines from the link coming in meanwhile.
    static void FramesUntil(Func<bool> done)
    {
        for (DateTime Deadline = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < Deadline; Thread.Sleep(5)) Play.Frames(1);
        Assert.True(done());
    }

    [Fact]
    public void TwoPlayersTradeTheirSticksAndButtons()
    {
        Relay Server = Serve();
        Play.Load("Game", 40, 2);
        FramesUntil(() => NetWork.SendingData != "");
        Daemon.OtherJoyStick = Daemon.OtherButtonA = 0;

        // Player 1 is the start itself: row 1 of the menu, a click on the title, then up and A held.
        ProcessStartInfo Start = new ProcessStartInfo("dotnet", typeof(Scenes).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
        Start.Environment["SERVER_IP"] = "127.0.0.1";
        Start.Environment["SERVER_PORT"] = Port.ToString();
        using (Process One = Process.Start(Start))
        {
            One.StandardInput.Write("1 640,480\n70 Mouse0\n1\n1 Mouse0\n200\n30 UpArrow Z\n");
            One.StandardInput.Close();
            Assert.Contains("scene Game", One.StandardOutput.ReadToEnd());
            One.WaitForExit();
        }
        FramesUntil(() => Daemon.OtherJoyStick == 1 && Daemon.OtherButtonA == 30);
        Stop(Server);
    }

    [Fact]
    public void RecordsGoOutEachFrameAndComeInByTheirIds()
    {
        Relay Server = Serve();
        using TcpClient Peer = new TcpClient("127.0.0.1", Port) { ReceiveTimeout = 10000 };
        StreamReader Reader = new StreamReader(Peer.GetStream());
        StreamWriter Writer = new StreamWriter(Peer.GetStream()) { AutoFlush = true };
        Play.Load("Game", 40, 1);
        Play.Frames(3);
        Assert.Equal("RecerveData\t5,0,0,0,0;", Reader.ReadLine());
        Assert.Equal("RecerveData\t0,0.017,-1,1;5,0,0,0,0;", Reader.ReadLine());

        Daemon.OtherJoyStick = 0;
        Writer.WriteLine("RecerveData\t10,1.5,-2,3;11,0,90,180.5;5,4,1,2,3;");
        FramesUntil(() => Daemon.OtherJoyStick == 4);
        Assert.Equal((1.5f, -2f, 3f), (Daemon.OtherPositionX, Daemon.OtherPositionY, Daemon.OtherPositionZ));
        Assert.Equal((0f, 90f, 180.5f), (Daemon.OtherRotationX, Daemon.OtherRotationY, Daemon.OtherRotationZ));
        Assert.Equal((1, 2, 3), (Daemon.OtherButtonA, Daemon.OtherButtonB, Daemon.OtherButtonC));

        // A cluster from another project is dropped from that record on.
        Writer.WriteLine("RecerveData\t5,6,0,0,0;0,1.000,-1,2;5,7,0,0,0;0,1.000,9,2;5,2,0,0,0;");
        FramesUntil(() => Daemon.OtherJoyStick != 4);
        Assert.Equal(7, Daemon.OtherJoyStick);
        Stop(Server);
    }

    [Fact]
    public void WithNoServerThePlayerStaysUnconnectedAndSendsNothing()
    {
        Environment.SetEnvironmentVariable("SERVER_PORT", Play.FreePort().ToString());
        Play.Load("Game", 40, 1);
        Play.Frames(3);
        NetWork Link = GameObject.Find("NetWork").GetComponent<NetWork>();
        Assert.Equal(-1, typeof(NetWork).GetField("StateNumber", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Link));
        Assert.Equal("", NetWork.SendingData);
    }
}
