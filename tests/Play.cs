// Test helper: loads the example's scenes and runs frames with the stand-in's Input held, as the start does.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static Play()
    {
        Scenes.Register();
        // No test may reach the address in NetWork.cs.
        Environment.SetEnvironmentVariable("SERVER_IP", "127.0.0.1");
        Environment.SetEnvironmentVariable("SERVER_PORT", FreePort().ToString());
    }

    // Loads a scene as Daemon would for that scene number, with the shared statics at their start values.
    public static void Load(string scene, int sceneNumber, int playerSetting = 0)
    {
        Daemon.SceneNumber = Daemon.SceneRequest = sceneNumber;
        Daemon.PlayerSetting = playerSetting;
        Daemon.TimeCounter = 0;
        Daemon.UpdatePerSecond = 60;
        AircraftController.Gimbal = 0;
        NetWork.SendingData = "";
        Input.Held.Clear();
        Input.Touches.Clear();
        Input.mousePosition = Vector3.zero;
        Player.Selected = null;
        Player.Quitting = false;
        Player.Load(scene);
    }

    // Runs frames with these keys and buttons held, the mouse at the canvas point given.
    public static void Frames(int count, params KeyCode[] held)
    {
        Input.Held.Clear();
        Input.Held.UnionWith(held);
        for (int i = 0; i < count; i++) Player.Frame();
    }

    // Canvas (-640..640, -360..360) to the pixel the stand-in's Input takes.
    public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x + 640, y + 360, 0);

    public static void Touch(float x, float y) => Input.Touches.Add(new Vector2(x + 640, y + 360));

    public static Transform Find(string name) => GameObject.Find(name).transform;

    public static string Shown(string name) => GameObject.Find(name).GetComponent<RawImage>().texture.name;

    // What the frames print: sounds and gizmos.
    public static string Printed(Action frames)
    {
        TextWriter Before = Console.Out;
        StringWriter Caught = new StringWriter();
        Console.SetOut(Caught);
        try
        {
            frames();
        }
        finally
        {
            Console.SetOut(Before);
        }
        return Caught.ToString();
    }

    public static int FreePort()
    {
        TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
        Probe.Start();
        int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
        Probe.Stop();
        return Port;
    }
}
